/*
 * Holds a password as a fixed-length telegram for the device. Its text field is mapped to the
 * first 20 bytes by ByteSerializer, and outgoing bytes get a CRC appended. GetLength reports only
 * those 20 bytes, so the sent telegram is longer than GetLength by the checksum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("MMS6370PasswordData")]
    public class MMS6370PasswordData : Data_3_0
    {
        public const int TELEGRAM_LENGTH = 20;

        [ByteSerializer(0, TELEGRAM_LENGTH)]
        private string _password = "";
        /// <summary>
        /// Text longer than TELEGRAM_LENGTH is cut to its first 20 characters; shorter text is kept
        /// as it is.
        /// </summary>
        public string Password { get { return _password; } set { _password = value.Substring(0, Math.Min(value.Length, TELEGRAM_LENGTH)); } }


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
            List<byte> TelList = ByteSerializerFactory.ToBytes(this).ToList();
            // The CRC is computed over the serialized password bytes only and appended after them.
            TelList.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(TelList.ToArray())));
            return TelList.ToArray();
        }
    }
}
