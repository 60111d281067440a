/*
 * Holds a module serial number as a 22-character block for the byte serializer. FromBytes fills
 * the field from a received buffer, getBytes serializes it and appends a CRC, and check tests a
 * candidate string against the allowed length and character range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalsaLia;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Klasse zum schreiben + lesen der Seriennummer
    /// </summary>
    [XmlRoot("MMS6370SerialNoData")]
    public class MMS6370SerialNoData : Data_3_0
    {
        /// <summary>
        /// This length also caps the string the SerialNo setter keeps.
        /// </summary>
        public const Int32 TELEGRAM_LENGTH = 22;

        /// <summary>
       /// //0: SerialNo: Seriennumber (22 char)
        /// </summary>
        [ByteSerializer(0, 22)]
        private string _serialNo;
        /// <summary>
        /// The setter cuts longer input to its first 22 characters, so a 25-character value loses
        /// its last 3; a null value throws in the setter because Length is read. Unlike the info
        /// data strings, the getter does not trim trailing zero characters.
        /// </summary>
        public string SerialNo
        {
            get { return _serialNo.ToString(); }
            set { _serialNo = value.Substring(0, Math.Min(value.Length, TELEGRAM_LENGTH)); }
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
            // The bytes of the CRC value come from BitConverter in the machine's byte order and
            // are appended after the serialized data.
            List<Byte> Telegram = ByteSerializerFactory.ToBytes(this).ToList();

            //Add CRC
            Telegram.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(Telegram.ToArray())));

            return Telegram.ToArray();
        }

        /// <summary>
        /// Überprüft ob die SN gültig ist: 3 bis 22 Zeichen im Bereich 0x00-0xFF
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        public bool check(string serial)
        {
            string pattern = "^([\x0-\xFF]*)$";
            // The length test comes first and && short-circuits, so a two-character string such as
            // "AB" is rejected before the regex runs.
            if (serial.Length >= 3 && serial.Length <= 22 && Regex.IsMatch(serial, pattern, RegexOptions.IgnoreCase))
            {
                return true;
            }
            else
                return false;
        }
    }
}
