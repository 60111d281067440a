/*
 * Six-byte telegram that carries a minimum and a maximum threshold as short values at offsets 0
 * and 2. FromBytes fills both fields from a buffer through ByteSerializerFactory, and GetLength
 * reports the fixed length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Plugin_DOPS_300.Exceptions;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    [XmlRoot("MMS6370TriggerlevelData")]
    public class MMS6370TriggerlevelData : Data_3_0
    {

        public const int TELEGRAM_LENGTH = 6;

        [ByteSerializer(0)]
        short _minSchwelle;
        public short MinSchwelle
        {
            get { return _minSchwelle; }
            set { _minSchwelle = value; }
        }

        [ByteSerializer(2)]
        short _maxSchwelle;
        public short MaxSchwelle
        {
            get { return _maxSchwelle; }
            set { _maxSchwelle = value; }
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
            // The CRC covers only the serialized fields. Its BitConverter bytes, in the machine's
            // byte order, are then appended to make the outgoing telegram.
            List<byte> bytes = ByteSerializerFactory.ToBytes(this).ToList();
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));
            return bytes.ToArray();
        }
    }
}
