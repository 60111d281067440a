/*
 * Models a four-byte save-confirmation telegram that holds two 16-bit values: an id at offset 0
 * and a counter at offset 2. ByteSerializerFactory maps these fields to and from bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("ConfigSaveResponse")]
    class ConfigSaveResponse : Data_3_0
    {
        public const int TELEGRAM_DATA_LENGTH = 4;

        [ByteSerializer(0)]
        private UInt16 _id;
        [ByteSerializer(2)]
        private UInt16 _counter;

        public UInt16 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public UInt16 Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        //
        // Allgemeine Methoden
        //
        public override int GetLength()
        {
            return TELEGRAM_DATA_LENGTH;
        }

        protected override void FromBytes(byte[] buffer)
        {
            ByteSerializerFactory.FillFields(buffer, this);
        }

        public override byte[] getBytes()
        {
            List<byte> bytes = ByteSerializerFactory.ToBytes(this).ToList<byte>();
            // The checksum is computed over the serialized data bytes and appended after them, so
            // the returned array is longer than GetLength reports.
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));
            return bytes.ToArray();
        }
    }
}
