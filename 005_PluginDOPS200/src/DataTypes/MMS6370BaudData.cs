/*
 * Six-byte telegram holding a baud rate as a uint at offset 0, followed by a CRC. FromBytes fills
 * the field from a buffer through ByteSerializerFactory. getBytes serializes the fields, computes
 * the CRC over those bytes, and appends the CRC's BitConverter bytes in the machine's byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Plugin_DOPS_300.Exceptions;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("MMS6370BaudData")]
    public class MMS6370BaudData : Data_3_0
    {

        public const int TELEGRAM_LENGTH = 6;

        [ByteSerializer(0)]
        uint _baudrate;
        public uint Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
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
            List<byte> bytes = ByteSerializerFactory.ToBytes(this).ToList();
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));
            return bytes.ToArray();
        }
    }
}
