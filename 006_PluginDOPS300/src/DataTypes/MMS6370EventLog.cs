/*
 * Describes the 254-byte event log telegram as 42 event entries of 6 bytes each, filling offsets 0
 * to 251, followed by a 16-bit CRC at offset 252. Decoding and encoding both go through
 * ByteSerializerFactory, using the ByteSerializer positions on the private fields. getBytes
 * replaces the CRC slot with one computed over the first 252 bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Plugin_DOPS_300.DataTypes
{
    [System.Xml.Serialization.XmlRoot("MMS6370EventLog")]
    public class MMS6370EventLog : Data_3_0
    {
        public const Int32 TELEGRAM_LENGTH = 254;

        /// <summary>
        /// TELEGRAM_LENGTH - 2 = 252, the two bytes right after the 42 × 6 entry bytes.
        /// </summary>
        [ByteSerializer(TELEGRAM_LENGTH - 2)]
        private UInt16 _crc;
        /// <summary>
        /// CRC vom Modul berechnet und mitgesendet
        /// </summary>
        public UInt16 Crc
        {
            get { return _crc; }
            set { _crc = value; }
        }

        /// <summary>
        /// Liste der Ereignisse, es sind 42 Meldungen an der Zahl
        /// </summary>
        [ByteSerializer(0)]
        private EventEntry[] log = new EventEntry[42];

        /// <summary>
        /// Every slot must hold an EventEntry, because FillFields reuses this array, sizes elements
        /// by serializing entry 0 and fills each entry in place.
        /// </summary>
        public MMS6370EventLog()
        {
            for (int i = 0; i < log.Length; i++)
            {
                log[i] = new EventEntry();
            }
        }

        public EventEntry[] Log
        {
            get { return log; }
            set { log = value; }
        }

        /// <summary>
        /// Länge des Telegrammes
        /// </summary>
        /// <returns>länge des Telegrammes</returns>
        public override int GetLength()
        {
            return TELEGRAM_LENGTH;
        }

        protected override void FromBytes(byte[] buffer)
        {
            ByteSerializerFactory.FillFields(buffer, this);
        }

        /// <summary>
        /// Telegramm Bytes erzeugen
        /// </summary>
        /// <returns></returns>
        public override byte[] getBytes()
        {
            List<byte> ret = Enumerable.ToList(ByteSerializerFactory.ToBytes(this));
            // ToBytes yields 254 bytes here. The CRC held at 252 and 253 is dropped, and a fresh
            // CRC over bytes 0 to 251 is appended in BitConverter byte order.
            ret.RemoveRange(TELEGRAM_LENGTH - 2, 2);
            ret.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(ret.ToArray())));
            return ret.ToArray();
        }

        public MMS6370EventLog Copy()
        {
            // Makes a deep copy by XML round trip. Only members that XmlSerializer handles are
            // carried over, namely the public read/write properties, including Crc, Log and each
            // entry's four properties.
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            System.Xml.Serialization.XmlSerializer stringSer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            stringSer.Serialize(stringWriter, this);
            System.IO.StringReader sr = new System.IO.StringReader(stringWriter.ToString());
            return (MMS6370EventLog)stringSer.Deserialize(sr);
        }
    }

    /// <summary>
    /// Takes six bytes on the wire: a UInt32 time at 0 and single bytes at 4 and 5. Message has no
    /// ByteSerializer attribute, so the telegram never carries it.
    /// </summary>
    public class EventEntry
    {
        /// <summary>
        /// Zeit der Meldung im Long-Time Format (s seit 1.1.1970)
        /// </summary>
        [ByteSerializer(0)]
        private UInt32 _eventTime;

        public UInt32 EventTime
        {
            get { return _eventTime; }
            set { _eventTime = value; }
        }

        /// <summary>
        /// Modulbezeichnung zu der Meldung
        /// </summary>
        [ByteSerializer(4)]
        private Byte _eventModule;

        public byte EventModule
        {
            get { return _eventModule; }
            set { _eventModule = value; }
        }

        /// <summary>
        /// Fehlercode des Moduls; Kap 6.2.6
        /// </summary>
        [ByteSerializer(5)]
        private Byte _eventErrorCode;

        public byte EventErrorCode
        {
            get { return _eventErrorCode; }
            set { _eventErrorCode = value; }
        }

        private string _message;

        public string Message { get { return _message; } set { _message = value; } }

    }
}
