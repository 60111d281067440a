using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Extended version of the two processors (safety and sub controller): firmware version and
    /// build number of each. 10 data bytes, then the CRC: 12 bytes on the line.
    /// </summary>
    [XmlRoot("ExtVersionData")]
    public class ExtVersionData : Data_3_0
    {
        public const int TELEGRAM_LENGTH = 12;

        [ByteSerializer(0)]
        public short iVersionSafe;
        [ByteSerializer(2)]
        public short iVersionSub;
        [ByteSerializer(4)]
        public ushort uiReleaseSafe;
        [ByteSerializer(6)]
        public ushort uiReleaseNonSafe;
        [ByteSerializer(8)]
        private ushort uiFree;

        public string VersionSafe
        {
            get { return VersionString(iVersionSafe); }
        }

        public string VersionSub
        {
            get { return VersionString(iVersionSub); }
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
    }
}
