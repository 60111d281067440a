/*
 * Carries a module serial number as a text field of up to 22 characters at byte offset 0. A CRC is
 * appended when it is serialized, and a separate method checks the length and characters of a
 * candidate serial string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Plugin_DOPS_200.DataTypes
{
    [XmlRoot("MMS6370SerialNoData")]
    public class MMS6370SerialNoData : Data_3_0
    {
        public const int TELEGRAM_LENGTH = 22;

        [ByteSerializer(0, 22)]
        private String _serialNo;
        public String SerialNo
        { 
            get { return _serialNo.ToString(); }
            set {
                    // Longer input is cut, so a 30-character value is stored as its first 22
                    // characters. Shorter input is kept as it is.
                    _serialNo = value.Substring(0, Math.Min(value.Length, TELEGRAM_LENGTH)); 
                }
        }
       
        #region serialize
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
            List<byte> bytes = ByteSerializerFactory.ToBytes(this).ToList();

            // Add CRC
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));

            return bytes.ToArray();
        }
        #endregion serialize

        public bool check(String serial)
        {
            const string charset = @"^([\x00-\xff]*)$";
            // Accepts 3 to 22 characters, each with a code below 256. For example, "AB" fails on
            // length, and a string containing a character above U+00FF fails the pattern.
            if (serial.Length >= 3 && serial.Length <= TELEGRAM_LENGTH)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(serial, charset, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
