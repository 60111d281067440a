// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the event log (the plug-in's MMS6370EventLog: 42 entries of 6 bytes and a CRC).
using System;

namespace DopsDevice
{
    /// <summary>
    /// A ring of 42 entries {u32 time (seconds since 1970), u8 module, u8 code}. The entry
    /// 0xFF/0xFF marks where the next event goes, so the entry after it is the oldest one; an empty
    /// slot is all zero. The marker takes one slot, so the log keeps the last 41 events.
    /// </summary>
    public class EventLog
    {
        public const int Entries = 42;
        public const int BlockLength = Entries * 6 + 2;

        private readonly uint[] time = new uint[Entries];
        private readonly byte[] module = new byte[Entries];
        private readonly byte[] code = new byte[Entries];
        private int marker;

        public EventLog()
        {
            Clear();
        }

        public int Count { get; private set; }

        public void Clear()
        {
            Array.Clear(time, 0, Entries);
            Array.Clear(module, 0, Entries);
            Array.Clear(code, 0, Entries);
            marker = 0;
            module[0] = code[0] = 0xFF;
            Count = 0;
        }

        public void Add(byte mod, byte c)
        {
            time[marker] = (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            module[marker] = mod;
            code[marker] = c;
            marker = (marker + 1) % Entries;
            time[marker] = 0;
            module[marker] = code[marker] = 0xFF;
            Count = Math.Min(Count + 1, Entries - 1);
        }

        /// <summary>
        /// The 252 data bytes (the caller appends the CRC).
        /// </summary>
        public byte[] ToPayload()
        {
            byte[] b = new byte[Entries * 6];
            for (int i = 0; i < Entries; i++)
            {
                Bytes.Put32(b, i * 6, time[i]);
                b[i * 6 + 4] = module[i];
                b[i * 6 + 5] = code[i];
            }
            return b;
        }
    }
}
