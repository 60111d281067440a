/*
 * Maps the device identification telegram onto fields by byte offset: module type, subtype, a
 * 22-character serial number at offset 4, hardware options at 28, firmware version at 32 and
 * communication version at 34. The "Free" fields occupy the bytes in between.
 * ByteSerializerFactory fills the fields from a buffer and turns them back into bytes, and
 * getBytes appends a checksum over those bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("DeviceIdData")]
    public class DeviceIdData : Data_3_0
    {
        public const int TELEGRAM_LENGTH = 38;
        [ByteSerializer(0)]
        byte ucModultyp;
        [ByteSerializer(1)]
        byte ucFreeByte2;
        [ByteSerializer(2)]
        byte ucSubTyp;
        [ByteSerializer(3)]
        byte ucFreeByte4;
        [ByteSerializer(4, 22)]
        string ucSerialNr = "";
        [ByteSerializer(26)]
        ushort uiFreeInt27;
        [ByteSerializer(28)]
        uint uiHardwareOption;
        [ByteSerializer(32)]
        short iFirmwareDops;
        [ByteSerializer(34)]
        public short iCommVersion;

        public short IFirmwareDops
        {
            get { return iFirmwareDops; }
            set { iFirmwareDops = value; }
        }

        public string FirmwareDops
        {
            // The raw short is formatted by the inherited VersionString.
            get { return VersionString(iFirmwareDops); }
        }

        public string SerialNo
        {
            // The serial number field is fixed width, so trailing '\0' padding is stripped on
            // read.
            get { return ucSerialNr.ToString().TrimEnd('\0'); }
            set { ucSerialNr = value.Substring(0, Math.Min(value.Length, TELEGRAM_LENGTH));}
        }
        public short CommVersion
        {
            get { return iCommVersion; }
            set { iCommVersion = value; }
        }
        public override int GetLength()
        {
            return TELEGRAM_LENGTH;
        }

        protected override void FromBytes(byte[] buffer)
        {
            ByteSerializerFactory.FillFields(buffer, this);
        }

        public override byte[] getBytes()
        {
            List<byte> bytes = ByteSerializerFactory.ToBytes(this).ToList<byte>();
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));
            return bytes.ToArray();
        }

        public byte Modultyp
        {
            get { return ucModultyp; }
            set { ucModultyp = value; }
        }
        public byte SubTyp
        {
            get { return ucSubTyp; }
            set { ucSubTyp = value; }
        }
        public uint HardwareOption
        {
            get { return uiHardwareOption; }
            set { uiHardwareOption = value; }
        }
    }
}
