// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the pieces of the wire format (CRC, byte access, the 14-byte intro, the 10-byte ack).
using System;
using System.Text;

namespace DopsDevice
{
    /// <summary>
    /// CRC-16/CCITT-FALSE (polynomial 0x1021, start 0xFFFF, MSB first, no final XOR), as the
    /// plug-in computes it. A block carries it in its last two bytes, low byte first.
    /// </summary>
    public static class Crc16
    {
        public static ushort Compute(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// The CRC over all bytes but the last two, as the block's last two bytes hold it.
        /// </summary>
        public static ushort OfBlock(byte[] block)
        {
            return Compute(block, 0, block.Length - 2);
        }

        /// <summary>
        /// Writes the CRC of all bytes but the last two into the last two bytes (low byte first).
        /// </summary>
        public static byte[] Seal(byte[] block)
        {
            ushort crc = OfBlock(block);
            block[block.Length - 2] = (byte)crc;
            block[block.Length - 1] = (byte)(crc >> 8);
            return block;
        }

        /// <summary>
        /// A payload (without CRC) as a block: the payload followed by its CRC.
        /// </summary>
        public static byte[] Block(byte[] payload)
        {
            byte[] block = new byte[payload.Length + 2];
            Array.Copy(payload, block, payload.Length);
            return Seal(block);
        }

        /// <summary>
        /// True when the last two bytes hold the full CRC of the bytes before them.
        /// </summary>
        public static bool Check(byte[] block)
        {
            return block.Length >= 2 && Bytes.U16(block, block.Length - 2) == OfBlock(block);
        }

        /// <summary>
        /// True when the last two bytes hold only the high byte of the CRC (high byte, then 0), the
        /// short form some commands use.
        /// </summary>
        public static bool CheckHighByteOnly(byte[] block)
        {
            return block.Length >= 2 && Bytes.U16(block, block.Length - 2) == (OfBlock(block) >> 8);
        }
    }

    /// <summary>
    /// Little-endian fields and fixed-width ISO-8859-15 strings, as the plug-in's data types lay
    /// them out.
    /// </summary>
    public static class Bytes
    {
        private static readonly Encoding Text = PickEncoding();

        private static Encoding PickEncoding()
        {
            try { return Encoding.GetEncoding("iso-8859-15"); }
            catch (Exception) { return Encoding.GetEncoding(28591); }
        }

        public static ushort U16(byte[] b, int o) { return (ushort)(b[o] | (b[o + 1] << 8)); }
        public static short I16(byte[] b, int o) { return (short)U16(b, o); }
        public static uint U32(byte[] b, int o) { return BitConverter.ToUInt32(b, o); }

        public static void Put16(byte[] b, int o, int v)
        {
            b[o] = (byte)v;
            b[o + 1] = (byte)(v >> 8);
        }

        public static void Put32(byte[] b, int o, long v)
        {
            for (int i = 0; i < 4; i++) b[o + i] = (byte)(v >> (8 * i));
        }

        public static void Put64(byte[] b, int o, long v)
        {
            for (int i = 0; i < 8; i++) b[o + i] = (byte)(v >> (8 * i));
        }

        /// <summary>
        /// The text of a fixed-width field, up to its first NUL.
        /// </summary>
        public static string Str(byte[] b, int o, int len)
        {
            string s = Text.GetString(b, o, len);
            int nul = s.IndexOf('\0');
            return nul < 0 ? s : s.Substring(0, nul);
        }

        /// <summary>
        /// Writes the text NUL-padded into a fixed-width field; longer text is cut.
        /// </summary>
        public static void PutStr(byte[] b, int o, int len, string s)
        {
            for (int i = 0; i < len; i++) b[o + i] = 0;
            if (string.IsNullOrEmpty(s)) return;
            byte[] t = Text.GetBytes(s);
            Array.Copy(t, 0, b, o, Math.Min(len, t.Length));
        }

        public static string Hex(byte[] b, int offset, int count)
        {
            StringBuilder sb = new StringBuilder(count * 3);
            for (int i = offset; i < offset + count; i++) sb.Append(b[i].ToString("X2")).Append(' ');
            return sb.ToString().TrimEnd();
        }

        public static string Hex(byte[] b)
        {
            return Hex(b, 0, b.Length);
        }
    }

    /// <summary>
    /// The 14-byte intro the host sends first: address, command, three parameters, the length
    /// field, the module type and the CRC over bytes 0..11.
    /// </summary>
    public class Intro
    {
        public const int Length = 14;

        public byte[] Raw;
        public byte Addr { get { return Raw[0]; } }
        public byte Cmd { get { return Raw[1]; } }
        public ushort Param1 { get { return Bytes.U16(Raw, 2); } }
        public ushort Param2 { get { return Bytes.U16(Raw, 4); } }
        public ushort Param3 { get { return Bytes.U16(Raw, 6); } }
        public ushort Len { get { return Bytes.U16(Raw, 8); } }
        public ushort ModuleType { get { return Bytes.U16(Raw, 10); } }

        /// <summary>
        /// True when the CRC is the short form (high byte only), which CMD_STOP and LoaderCommand
        /// intros carry.
        /// </summary>
        public bool ShortCrc;

        public Intro(byte[] raw, bool shortCrc)
        {
            Raw = raw;
            ShortCrc = shortCrc;
        }

        public override string ToString()
        {
            return string.Format("addr {0} cmd 0x{1:X2} p1 {2} p2 {3} p3 0x{4:X4} len {5} mod 0x{6:X2}",
                Addr, Cmd, Param1, Param2, Param3, Len, ModuleType);
        }
    }

    /// <summary>
    /// The answer code of an acknowledgement: 0xAA accepts, anything else is an error code with a
    /// sub-code (for configuration errors the number of the offending field).
    /// </summary>
    public struct Ack
    {
        public const byte OK = 0xAA;
        public const byte ERR_MODULTYPE = 1;
        public const byte ERR_CMD = 2;
        public const byte ERR_PARAMETER1 = 3;
        public const byte ERR_PARAMETER2 = 4;
        public const byte ERR_PARAMETER3 = 5;
        public const byte ERR_LEN = 6;
        public const byte ERR_CRC = 7;
        public const byte ERR_CFG = 32;
        public const byte ERR_NO_CFG = 34;
        public const byte ERR_NO_DATA = 38;
        public const byte ERR_WRONG_DATA = 39;
        public const byte ERR_PASSW = 160;
        public const byte ERR_INPROGRESS = 204;

        public byte Code;
        public byte Sub;

        public Ack(byte code, byte sub = 0)
        {
            Code = code;
            Sub = sub;
        }

        public static readonly Ack Accepted = new Ack(OK);

        public bool IsOk { get { return Code == OK; } }

        /// <summary>
        /// The 10-byte acknowledgement: address, command, code, sub-code, length (low byte), 0,
        /// module type (low byte), 0, CRC over bytes 0..7.
        /// </summary>
        public byte[] ToBytes(byte addr, byte cmd, int length, int moduleType)
        {
            byte[] b = new byte[10];
            b[0] = addr;
            b[1] = cmd;
            b[2] = Code;
            b[3] = Sub;
            b[4] = (byte)length;
            b[6] = (byte)moduleType;
            return Crc16.Seal(b);
        }

        public override string ToString()
        {
            return IsOk ? "0xAA" : string.Format("error {0} sub {1}", Code, Sub);
        }
    }
}
