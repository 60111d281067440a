/*
 * Holds a module address as a 16-bit value for the byte telegram protocol and serializes it with a
 * CRC appended. The single field sits at byte offset 0. TELEGRAM_LENGTH of 4 covers those two
 * bytes plus the two trailing bytes that a sender such as CmdGroup3.runStep_3 treats as the
 * checksum slot.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

#endregion

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("MMS6370AddrData")]
    public class MMS6370AddrData : Data_3_0
    {
        [ByteSerializer(0)]
        private UInt16 _adresse;

        public const int TELEGRAM_LENGTH = 4;

        public UInt16 Adresse
        {
            get { return _adresse; }
            set { _adresse = value; }
        }


        /// <summary>
        ///     Methode, um die aktuelle Groesse anzugeben.
        /// </summary>
        /// <returns></returns>
        public override int GetLength()
        {
            return TELEGRAM_LENGTH;
        }

        /// <summary>
        ///     Methode, um die Objektattribute zu setzen.
        /// </summary>
        /// <param name="buffer"></param>
        protected override void FromBytes(byte[] buffer)
        {
            ByteSerializerFactory.FillFields(buffer, this);
        }

        public override byte[] getBytes()
        {
            List<byte> list = ByteSerializerFactory.ToBytes(this).ToList();
            // BitConverter uses the machine's byte order, which is little-endian on common .NET
            // platforms, so there the CRC is appended low byte first.
            list.AddRange(System.BitConverter.GetBytes(CRC.CalcNewCRC(list.ToArray())));
            return list.ToArray();
        }
    }
}
