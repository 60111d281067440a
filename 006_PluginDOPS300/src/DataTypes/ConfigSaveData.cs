using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// The module's answer to stage 1 of a configuration write: the counter of the stored
    /// configuration and the safety-relevant values as the module understood them, for the user to
    /// confirm before stage 2. 24 data bytes; the CRC follows (read as GetLength() + 2).
    /// Thresholds travel in mV and are shown in V, like the configuration.
    /// </summary>
    [XmlRoot("ConfigSaveData")]
    public class ConfigSaveData : Data_3_0
    {
        public const int TELEGRAM_DATA_LENGTH = 24;

        [ByteSerializer(0)]
        private UInt16 _counter;
        [ByteSerializer(2)]
        private byte _tripMode;
        [ByteSerializer(3)]
        private byte _messMode;
        [ByteSerializer(4)]
        private byte _messart;
        [ByteSerializer(5)]
        private byte _symmetry;
        [ByteSerializer(6)]
        private UInt16 _zaehne;
        [ByteSerializer(8)]
        private UInt16 _maxDrehzahl;
        [ByteSerializer(10)]
        private UInt16 _minDrehzahl;
        [ByteSerializer(12)]
        private Int16 _sensorSpgGrenze;
        [ByteSerializer(14)]
        private Int16 _ob_Tr_Schw;
        [ByteSerializer(16)]
        private Int16 _un_Tr_Schw;
        [ByteSerializer(18)]
        private byte _sensorType;
        [ByteSerializer(19)]
        private byte _offsNachf;
        [ByteSerializer(20)]
        private byte _vorzDrehrichtung;
        [ByteSerializer(21)]
        private byte _free;
        [ByteSerializer(22)]
        private UInt16 _gw_Trip;

        public UInt16 Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        public byte TripMode { get { return _tripMode; } }
        public byte MessMode { get { return _messMode; } }
        public byte MessArt { get { return _messart; } }
        public byte Symmetry { get { return _symmetry; } }
        public UInt16 Zaehne { get { return _zaehne; } }
        public UInt16 MaxDrehzahl { get { return _maxDrehzahl; } }
        public UInt16 MinDrehzahl { get { return _minDrehzahl; } }
        public byte SensorType { get { return _sensorType; } }
        public UInt16 TrippDrehzahl { get { return _gw_Trip; } }

        /// <summary>
        /// Triggerschwellennachführung an (1) oder aus (0)
        /// </summary>
        public byte OffsetNachführung { get { return _offsNachf; } }

        /// <summary>
        /// Vorzugsdrehrichtung normal (0) oder invertiert (1)
        /// </summary>
        public byte VorzugsDrehrichtung { get { return _vorzDrehrichtung; } }

        /// <summary>
        /// Obere Sensorspannungsgrenze in V
        /// </summary>
        public double MaxSensGrenzwert { get { return _sensorSpgGrenze / 1000.0; } }

        /// <summary>
        /// Obere Triggerschwelle in V
        /// </summary>
        public double ObereTriggerSchwelle { get { return _ob_Tr_Schw / 1000.0; } }

        /// <summary>
        /// Untere Triggerschwelle in V
        /// </summary>
        public double UntereTriggerSchwelle { get { return _un_Tr_Schw / 1000.0; } }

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
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));
            return bytes.ToArray();
        }
    }
}
