/*
 * Carries a 16-bit random value and a serial number string that ByteSerializerFactory maps to and
 * from a 26-byte telegram. getBytes appends a CalcNewCRC checksum, the one CRC.checkNewCRC
 * verifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Plugin_DOPS_300.DataTypes;
using JalsaLia;

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("MMS6370PasswordResetIdData")]
    public class MMS6370PasswordResetIdData : Data_3_0
    {

        public const int TELEGRAM_LENGTH = 26;
        [ByteSerializer(0)]
        private UInt16 _random;
        [ByteSerializer(2, 22)]
        private String _serNo;

        public UInt16 Random
        {
            get { return _random; }
            set { _random = value; }
        }
        public String SerNo
        {
            get { return _serNo; }
            set { _serNo = value; }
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
            List<byte> telegram = new List<byte>(ByteSerializerFactory.ToBytes(this));
            // BitConverter writes the CRC low byte first on little-endian hosts, the order in
            // which checkNewCRC reads it back. The checksum covers every serialized byte before
            // it.
            telegram.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(telegram.ToArray())));
            return telegram.ToArray();
        }
    }
}
