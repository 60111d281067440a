// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the telegram layer. It cuts the byte stream into intros and data telegrams, checks
// address and CRC, and answers in the pattern of the command's group.
using System;
using System.Collections.Generic;
using JalsaLia;

namespace DopsDevice
{
    public class Link
    {
        /// <summary>
        /// Bytes of an incomplete intro older than this are dropped when new bytes come: the host
        /// writes each telegram in one piece, so a pause means a new telegram starts.
        /// </summary>
        private static readonly TimeSpan FrameGap = TimeSpan.FromMilliseconds(60);

        /// <summary>
        /// The host sends the data telegram as soon as it has the ack; a longer pause means it gave
        /// up (it resends the intro after about 250 ms).
        /// </summary>
        private static readonly TimeSpan DataWait = TimeSpan.FromMilliseconds(600);

        private readonly Line line;
        private readonly DopsModule module;
        private readonly Options options;
        private readonly List<byte> buffer = new List<byte>();
        private DateTime lastByte = DateTime.MinValue;

        // waiting for a data telegram
        private Command dataFor;          // null with skipping set: data of a telegram to another device
        private Intro dataIntro;
        private int dataNeeded;
        private bool skipping;
        private DateTime dataSince;

        public Link(Line line, DopsModule module, Options options)
        {
            this.line = line;
            this.module = module;
            this.options = options;
        }

        private bool Waiting { get { return dataNeeded > 0; } }

        /// <summary>
        /// Reads the line until it closes.
        /// </summary>
        public void Run()
        {
            byte[] chunk = new byte[1024];
            while (true)
            {
                int n = line.Read(chunk);
                if (n <= 0) return;
                Received(chunk, n);
            }
        }

        public void Received(byte[] chunk, int n)
        {
            DateTime now = DateTime.Now;
            bool pause = now - lastByte > FrameGap;
            if (Waiting && now - dataSince > DataWait && pause)
            {
                Trace("data telegram not complete after " + (int)(now - dataSince).TotalMilliseconds + " ms, dropped " + buffer.Count + " bytes");
                EndData();
            }
            else if (!Waiting && pause && buffer.Count > 0)
            {
                Trace("dropped " + buffer.Count + " bytes of an incomplete telegram: " + Bytes.Hex(buffer.ToArray()));
                buffer.Clear();
            }
            lastByte = now;
            for (int i = 0; i < n; i++) buffer.Add(chunk[i]);
            if (options.Trace) Console.WriteLine("  rx " + Bytes.Hex(chunk, 0, n));
            Process();
        }

        private void Process()
        {
            while (true)
            {
                if (Waiting)
                {
                    if (buffer.Count < dataNeeded) return;
                    byte[] data = Take(dataNeeded);
                    if (skipping) Trace("skipped the data telegram of another device");
                    else HandleData(data);
                    EndData();
                    continue;
                }
                if (buffer.Count < Intro.Length) return;
                byte[] raw = Take(Intro.Length);
                if (!HandleIntro(raw))
                {
                    // not a telegram: start again with the next bytes that come after a pause
                    buffer.Clear();
                    return;
                }
            }
        }

        private byte[] Take(int n)
        {
            byte[] b = buffer.GetRange(0, n).ToArray();
            buffer.RemoveRange(0, n);
            return b;
        }

        private void EndData()
        {
            dataNeeded = 0;
            dataFor = null;
            dataIntro = null;
            skipping = false;
            buffer.Clear();
        }

        private void ExpectData(Command c, Intro intro, int count, bool skip)
        {
            dataFor = c;
            dataIntro = intro;
            dataNeeded = count;
            skipping = skip;
            dataSince = DateTime.Now;
        }

        /// <summary>
        /// False when the 14 bytes are no intro (bad CRC, not for this device).
        /// </summary>
        private bool HandleIntro(byte[] raw)
        {
            bool full = Crc16.Check(raw);
            bool shortCrc = !full && Crc16.CheckHighByteOnly(raw)
                && (raw[1] == (byte)M6Comands.CMD_STOP || raw[1] == (byte)M6Comands.LoaderCommand);
            byte address;
            lock (module.Sync) address = module.Address;
            bool forMe = raw[0] == address || (raw[0] == 0 && raw[1] == (byte)M6Comands.CMD_REQUEST_ACK);
            if (!full && !shortCrc)
            {
                if (raw[0] != address) return false;
                Intro bad = new Intro(raw, false);
                Say(bad, "CRC error in the intro", new Ack(Ack.ERR_CRC));
                Send(new Ack(Ack.ERR_CRC).ToBytes(raw[0], raw[1], raw[8], Cfg.ModuleTypeDops));
                return false;
            }
            Intro intro = new Intro(raw, shortCrc);
            Command c = module.Commands.Find(intro.Cmd);
            if (!forMe)
            {
                // another device's telegram: its data telegram (if any) is not an intro either
                if (c != null && (c.Group == Group.G3 || c.Group == Group.G5))
                    ExpectData(c, intro, DataLength(c, intro) + 2, true);
                Trace("for address " + intro.Addr + ": " + intro);
                return true;
            }
            if (intro.Cmd == (byte)M6Comands.CMD_STOP)
            {
                // answered with the error-code byte alone
                lock (module.Sync) module.Stop();
                Say(intro, "CMD_STOP", Ack.Accepted);
                Send(new[] { Ack.OK });
                return true;
            }
            if (c == null || shortCrc)
            {
                Reply(intro, c, new Ack(Ack.ERR_CMD), null, "unknown command");
                return true;
            }
            if (!c.AcceptsModuleType(intro.ModuleType))
            {
                Reply(intro, c, new Ack(Ack.ERR_MODULTYPE), null, "module type 0x" + intro.ModuleType.ToString("X2"));
                return true;
            }
            if ((c.Group == Group.G3 || c.Group == Group.G5) && c.DataLength >= 0 && intro.Len != c.DataLength)
            {
                if (options.StrictLength)
                {
                    Reply(intro, c, new Ack(Ack.ERR_LEN), null, "length field " + intro.Len + ", the block has " + c.DataLength);
                    return true;
                }
                Log("note: " + c.Name + " announces " + intro.Len + " bytes, its block has " + c.DataLength + " (taken as " + c.DataLength + ")");
            }
            Ack ack = Ack.Accepted;
            byte[] block = null;
            string why = null;
            lock (module.Sync)
            {
                try
                {
                    if (c.Protected && !module.Authorized)
                        throw new DeviceError(Ack.ERR_PASSW, 0, "password check missing or failed");
                    if (c.OnIntro != null) c.OnIntro(intro);
                    if (c.Group == Group.G4) block = Crc16.Block(c.Read(intro));
                }
                catch (DeviceError e)
                {
                    ack = e.Ack;
                    why = e.Message;
                }
            }
            Reply(intro, c, ack, block, why);
            if (ack.IsOk && (c.Group == Group.G3 || c.Group == Group.G5))
                ExpectData(c, intro, DataLength(c, intro) + 2, false);
            return true;
        }

        private static int DataLength(Command c, Intro intro)
        {
            return c.DataLength >= 0 ? c.DataLength : intro.Len;
        }

        private void HandleData(byte[] data)
        {
            Command c = dataFor;
            Intro intro = dataIntro;
            bool crcOk = c.ShortDataCrc ? Crc16.CheckHighByteOnly(data) : Crc16.Check(data);
            Ack ack = Ack.Accepted;
            byte[] response = null;
            string why = null;
            if (!crcOk)
            {
                ack = new Ack(Ack.ERR_CRC);
                why = "CRC error in the data telegram";
            }
            else
            {
                byte[] payload = new byte[data.Length - 2];
                Array.Copy(data, payload, payload.Length);
                lock (module.Sync)
                {
                    try
                    {
                        response = c.Write(intro, payload);
                    }
                    catch (DeviceError e)
                    {
                        ack = e.Ack;
                        why = e.Message;
                    }
                }
            }
            byte[] block = ack.IsOk && c.Group == Group.G5 ? Crc16.Block(response ?? new byte[0]) : null;
            Reply(intro, c, ack, block, why, " data");
        }

        private void Reply(Intro intro, Command c, Ack ack, byte[] block, string why, string stage = "")
        {
            bool routine = c != null && c.Group == Group.G4;
            Say(intro, (c != null ? c.Label : "0x" + intro.Cmd.ToString("X2")) + stage, ack, why, routine);
            byte[] a = ack.ToBytes(intro.Addr, intro.Cmd, intro.Len, Cfg.ModuleTypeDops);
            if (block == null)
            {
                Send(a);
                return;
            }
            byte[] both = new byte[a.Length + block.Length];
            a.CopyTo(both, 0);
            block.CopyTo(both, a.Length);
            Send(both);
        }

        private void Send(byte[] b)
        {
            if (options.Trace) Console.WriteLine("  tx " + Bytes.Hex(b));
            line.Write(b);
        }

        /// <summary>
        /// One line per answer. Reads (the program polls them several times a second) only with
        /// --verbose; refusals always.
        /// </summary>
        private void Say(Intro intro, string what, Ack ack, string why = null, bool routine = false)
        {
            if (ack.IsOk && (options.Quiet || (routine && !options.Verbose))) return;
            Log(string.Format("{0,-48} -> {1}{2}", what, ack, why != null ? " (" + why + ")" : ""));
        }

        private void Log(string s)
        {
            module.Log(s);
        }

        private void Trace(string s)
        {
            if (options.Trace) module.Log(s);
        }
    }
}
