/*
 * Describes the 10-byte response frame a module returns. It has one byte each for address,
 * command, error code, error subcode, length, module type and CRC, placed at the offsets in the
 * ByteSerializer attributes. Parsing fills these fields from a buffer; getBytes serializes them
 * and appends a freshly calculated CRC.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{

    [XmlRoot("MMS6370ModuleResponse")]
    public class MMS6370ModuleResponse : Data_3_0
    {
        public const int TELEGRAM_LENGTH = 10;

        [ByteSerializer(0)]
        private byte _address;
        [ByteSerializer(1)]
        private byte _command;
        [ByteSerializer(2)]
        private byte _errorCode;
        [ByteSerializer(3)]
        private byte _errorSubCode;
        [ByteSerializer(4)]
        private byte _length;
        /// <summary>
        /// Offsets 5 and 7 have no field, so those bytes are not read into this object.
        /// </summary>
        [ByteSerializer(6)]
        private byte _moduleType;

        /// <summary>
        /// Holds the CRC byte as received; getBytes does not reuse it but appends a new one
        /// computed over the serialized bytes.
        /// </summary>
        [ByteSerializer(8)]
        private byte _crc;

        public byte Address { get { return _address; } set { _address = value; } }
        public byte Command { get { return _command; } set { _command = value; } }
        public byte ErrorCode { get { return _errorCode; } set { _errorCode = value; } }
        public byte ErrorSubCode { get { return _errorSubCode; } set { _errorSubCode = value; } }
        public byte Length { get { return _length; } set { _length = value; } }
        public byte ModuleType { get { return _moduleType; } set { _moduleType = value; } }
        public byte Crc { get { return _crc; } set { _crc = value; } }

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
            var buffer = ByteSerializerFactory.ToBytes(this).ToList();
            buffer.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(buffer.ToArray())));

            return buffer.ToArray();
        }
    }
}
