/*
 * Holds a block of module information (versions, last save time and name strings) and converts it
 * to and from its 252-byte telegram. Each private field sits at the byte offset given in its
 * ByteSerializer attribute. Reading fills the fields from a buffer, and writing serializes them
 * and appends a CRC computed over those bytes. Fixed-width strings keep their padding internally,
 * while the public properties strip trailing NUL characters. CheckValidity replaces a block marked
 * with validity 255 by defaults. Update and Copy are two ways to duplicate an instance: the first
 * copies private fields by reflection, the second round-trips through XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Plugin_DOPS_200.DataTypes
{

    [XmlRoot("MMS6370InfoData")]
    public class MMS6370InfoData : Data_3_0
    {
        /// <summary>
        /// The fields end at byte 250 (configName spans 210 to 249), and bytes 208 and 209 have no
        /// field.
        /// </summary>
        public const int TELEGRAM_LENGTH = 252;

        [ByteSerializer(0)]
        private byte _dataBlockId;
        [ByteSerializer(1)]
        private byte _validity;
        [ByteSerializer(2)]
        private ushort _lastFwVersion;

        [ByteSerializer(4)]
        private ushort _lastCommVersion;
        [ByteSerializer(6)]
        private ushort _lastSubmCVersion;

        /// <summary>
        /// Stores DateTime ticks in eight bytes, so the next field starts at offset 16.
        /// </summary>
        [ByteSerializer(8)]
        private long _lastSaveTime;
        [ByteSerializer(16, 32)]
        private string _user;

        [ByteSerializer(48, 32)]
        private string _nameOfMeasuring;
        [ByteSerializer(80, 32)]
        private string _plant;
        [ByteSerializer(112, 32)]
        private string _block;

        [ByteSerializer(144, 64)]
        private string _nameKKS;

        [ByteSerializer(210, 40)]
        private string _configName;

        public byte DataBlockId
        {
            get { return _dataBlockId; }
            set { _dataBlockId = value; }
        }

        public string ConfigName
        {
            get { return _configName.TrimEnd('\0'); }
            set { _configName = value; }
        }

        public ushort LastFwVersion
        {
            get { return _lastFwVersion; }
            set { _lastFwVersion = value; }
        }

        public ushort LastCommVersion
        {
            get { return _lastCommVersion; }
            set { _lastCommVersion = value; }
        }

        public ushort LastSubmCVersion
        {
            get { return _lastSubmCVersion; }
            set { _lastSubmCVersion = value; }
        }

        public DateTime LastSaveTime
        {
            // Rebuilds a DateTime from the stored ticks; the setter stores value.Ticks, so the two
            // round-trip exactly.
            get { return new DateTime(_lastSaveTime); }
            set { _lastSaveTime = value.Ticks; }
        }

        public string User
        {
            get { return _user.TrimEnd('\0'); }
            set { _user = value; }
        }

        public string NameOfMeasuring
        {
            get { return _nameOfMeasuring.TrimEnd('\0'); }
            set { _nameOfMeasuring = value; }
        }

        public string NameKKS
        {
            get { return _nameKKS.TrimEnd('\0'); }
            set { _nameKKS = value; }
        }

        public string Plant
        {
            get { return _plant.TrimEnd('\0'); }
            set { _plant = value; }
        }

        public string Block
        {
            get { return _block.TrimEnd('\0'); }
            set { _block = value; }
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
            var buffer = ByteSerializerFactory.ToBytes(this).ToList();
            // The CRC covers every serialized byte and is appended after them rather than stored
            // in a field.
            buffer.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(buffer.ToArray())));

            return buffer.ToArray();
        }

        public void Update(MMS6370InfoData o)
        {
            var target = this;

            // Walks from the runtime type up to object, because GetFields returns private fields
            // only for the type it is called on; without the walk, private fields declared in
            // Data_3_0 would not be copied.
            for (var objType = o.GetType(); objType != null; objType = objType.BaseType)
            {
                UpdateForType(objType, o, target);
            }
        }

        private static void UpdateForType(Type type, MMS6370InfoData source, MMS6370InfoData destination)
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var fields = type.GetFields(flags);

            foreach (var field in fields)
            {
                // Copies values as they are, so reference-type fields end up shared between both
                // objects.
                field.SetValue(destination, field.GetValue(source));
            }
        }

        public override bool CheckValidity()
        {
            // In this case the method returns false and rewrites the block with defaults, while
            // _lastFwVersion keeps the value that was read.
            if (_validity == 255)
            {
                _validity = 1; // mark as valid
                _dataBlockId = 0; // default datablock
                _configName = "";
                _lastSubmCVersion = 0;
                _lastCommVersion = 0;
                _lastSaveTime = DateTime.MinValue.Ticks; // Zeitstempel
                _user = ""; // user
                _nameOfMeasuring = ""; // name of measuring
                _nameKKS = ""; // KKS
                _plant = ""; // plant
                _block = ""; // block

                return false;
            }
            return true;
        }

        /// <summary>
        /// _validity is set to 255 on the new instance so that CheckValidity writes the defaults
        /// into the result.
        /// </summary>
        public new static MMS6370InfoData getStandardValues()
        {
            var info = new MMS6370InfoData();
            info._validity = 255;
            info.CheckValidity();
            return info;
        }

        public MMS6370InfoData Copy()
        {
            // XmlSerializer writes only public read/write members. As a result, _validity, which
            // has no property, comes back at its default, and strings come back with trailing NULs
            // already trimmed by the getters.
            StringWriter writer = new StringWriter();
            var serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(writer, this);

            StringReader reader = new StringReader(writer.ToString());
            MMS6370InfoData copy = (MMS6370InfoData)serializer.Deserialize(reader);
            return copy;
        }
    }
}
