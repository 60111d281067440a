/*
 * Holds a two-field response telegram, an id and a counter, which is read from and written to raw
 * bytes through ByteSerializer attributes on its private fields. Writing appends a CRC computed
 * over the serialized fields.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Plugin_DOPS_200.DataTypes
{
    [XmlRoot("ConfigSaveResponse")]
    class ConfigSaveResponse : Data_3_0
    {
        #region Member
        /// <summary>
        /// Covers only the two 16-bit fields at offsets 0 and 2. The CRC that getBytes appends is
        /// not counted.
        /// </summary>
        public const int TELEGRAM_DATA_LENGTH = 4;

        [ByteSerializer(0)]
        private UInt16 _id;
        public UInt16 Id { get { return _id; } set { _id = value; } }
        [ByteSerializer(2)]
        private UInt16 _counter;
        public UInt16 Counter { get { return _counter; } set { _counter = value; } }
        #endregion Member

        public override int GetLength()
        {
            return TELEGRAM_DATA_LENGTH;
        }

        #region serialize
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
    }
}
