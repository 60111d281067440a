/*
 * Maps a fixed 38-byte device identification telegram onto typed fields, each placed by a
 * ByteSerializer byte offset. FromBytes fills the fields from a received buffer through
 * ByteSerializerFactory. getBytes serializes them back and appends a CRC computed over those
 * serialized bytes. The public properties expose the fields, and the firmware version is also
 * exposed as formatted text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Plugin_DOPS_200.DataTypes
{
    [XmlRoot("DeviceIdData")]
    public class DeviceIdData : Data_3_0
    {
        public DeviceIdData()   // public for serialisation
            :base()
        {
        }
        /// <summary>
        /// GetLength returns this value. The declared fields cover offsets 0 to 35.
        /// </summary>
        public const int TELEGRAM_LENGTH = 38;
        
        [ByteSerializer( 0)] private byte ucModultyp;
        [ByteSerializer( 1)] private byte ucFreeByte2;
        [ByteSerializer( 2)] private byte ucSubTyp;
        [ByteSerializer( 3)] private byte ucFreeByte4;
        /// <summary>
        /// Taken with the next field starting at offset 26, the string spans 22 bytes starting at
        /// offset 4.
        /// </summary>
        [ByteSerializer(4, 22)] private string ucSerialNr = "";

        [ByteSerializer(26)] private UInt16 uiFreeInt27;
        [ByteSerializer(28)] private UInt32 uiHardwareOption;
        [ByteSerializer(32)] private Int16 iFirmwareDops;
        [ByteSerializer(34)] public Int16 iCommVersion;

        public Int16 IFirmwareDops { get { return this.iFirmwareDops; } set { this.iFirmwareDops = value; } }
        /// <summary>
        /// Both this property and IFirmwareDops read and write the same iFirmwareDops field.
        /// </summary>
        public Int16 IFirmewareDops { get { return this.iFirmwareDops; } set { this.iFirmwareDops = value; } }
        public string FirmwareDops { get { return VersionString(iFirmwareDops); } }
        public string SerialNo
        {
            // NUL padding left by the byte field is trimmed on read.
            get { return ucSerialNr.ToString().TrimEnd(new char[] { '\0' }); }
            set
            {
                // Input longer than TELEGRAM_LENGTH is cut to its first 38 characters, and shorter
                // input is stored unchanged.
                ucSerialNr = value.Substring(0, Math.Min(value.Length, TELEGRAM_LENGTH));
            }
        }
        public Int16 CommVersion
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
            List<byte> buffer = ByteSerializerFactory.ToBytes(this).ToList();
            // The CRC covers only the serialized field bytes. BitConverter appends it in the
            // platform's byte order.
            buffer.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(buffer.ToArray())));

            return buffer.ToArray();
        }

        public Byte Modultyp
        {
            get { return ucModultyp; }
            set { ucModultyp = value; }
        }
        public Byte SubTyp
        {
            get { return ucSubTyp; }
            set { ucSubTyp = value; }
        }
        public UInt32 HardwareOption
        {
            get { return uiHardwareOption; }
            set { uiHardwareOption = value; }
        }

    }
}
