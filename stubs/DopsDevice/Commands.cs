// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: what the device knows about each command (exchange pattern, data length, handler).
using System;
using System.Collections.Generic;
using JalsaLia;

namespace DopsDevice
{
    /// <summary>
    /// The exchange patterns of the plug-in's command groups.
    /// G2: intro, ack. G3: intro, ack, data telegram, second ack. G4: intro, ack, data block.
    /// G5: intro, ack, data telegram, second ack, response block.
    /// </summary>
    public enum Group { G2, G3, G4, G5 }

    /// <summary>
    /// A refusal: the device answers with this error code and sub-code instead of 0xAA.
    /// </summary>
    public class DeviceError : Exception
    {
        public readonly Ack Ack;

        public DeviceError(byte code, byte sub = 0, string why = null)
            : base(why ?? ("error " + code + " sub " + sub))
        {
            Ack = new Ack(code, sub);
        }
    }

    /// <summary>
    /// One command the device answers. Name is the M6Comands name the plug-in's command class
    /// sends; the code on the line is that name's value.
    /// </summary>
    public class Command
    {
        public string Name;
        public byte Code { get { return (byte)(M6Comands)Enum.Parse(typeof(M6Comands), Name); } }
        public Group Group;

        /// <summary>
        /// G3/G5: bytes of the data telegram without its CRC; -1 takes the intro's length field.
        /// </summary>
        public int DataLength;

        /// <summary>
        /// The data telegram carries only the high byte of its CRC (COMMAND_SEND_INTRO_CMD).
        /// </summary>
        public bool ShortDataCrc;

        /// <summary>
        /// Refused with ERR_PASSW (160) unless the device has no password or the last password
        /// check before it succeeded.
        /// </summary>
        public bool Protected;

        /// <summary>
        /// Module types accepted besides the module's own (0x16), "any" (0xFF) and "none" (0).
        /// </summary>
        public ushort[] ModuleTypes = new ushort[0];

        /// <summary>
        /// Runs on the intro. G2: the action itself. G3/G5: the check before the data is taken.
        /// Throws DeviceError to refuse.
        /// </summary>
        public Action<Intro> OnIntro;

        /// <summary>
        /// G4: the data block without CRC.
        /// </summary>
        public Func<Intro, byte[]> Read;

        /// <summary>
        /// G3: takes the data (without CRC). G5: takes it and returns the response without CRC.
        /// Throws DeviceError to refuse.
        /// </summary>
        public Func<Intro, byte[], byte[]> Write;

        public string Label { get { return Name + " (0x" + Code.ToString("X2") + ")"; } }

        public bool AcceptsModuleType(ushort type)
        {
            if (type == Cfg.ModuleTypeDops || type == (ushort)M6Modules._BROADCAST || type == (ushort)M6Modules.M6_UNDEF)
                return true;
            return Array.IndexOf(ModuleTypes, type) >= 0;
        }
    }

    /// <summary>
    /// The commands by code. Two names with one value would be two commands on one code: the
    /// table reports that instead of answering one of them wrongly.
    /// </summary>
    public class CommandTable
    {
        private readonly Dictionary<byte, Command> byCode = new Dictionary<byte, Command>();
        public readonly List<string> Clashes = new List<string>();

        public void Add(Command c)
        {
            Command other;
            if (byCode.TryGetValue(c.Code, out other))
            {
                Clashes.Add(c.Name + " and " + other.Name + " share code 0x" + c.Code.ToString("X2"));
                return;
            }
            byCode[c.Code] = c;
        }

        public Command Find(byte code)
        {
            Command c;
            return byCode.TryGetValue(code, out c) ? c : null;
        }

        public IEnumerable<Command> All { get { return byCode.Values; } }
    }
}
