using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalsaLia;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Klasse zum lesen + schreiben (obwohl es nicht zu schreiben gibt) der allgemeinen Daten (z.B. Seriennummer)
    /// </summary>
    [XmlRoot("MMS6370InfoData")]
    public class MMS6370InfoData : Data_3_0
    {
        //Länge der Daten
        public const Int32 TELEGRAM_LENGTH = 252;

        /// <summary>
        /// //0: DataBlockId: 0x08 (1 byte)
        /// </summary>
        [ByteSerializer(0)]
        private Byte _dataBlockId;
        /// <summary>
        /// Fields are serialized by their ByteSerializer offset, not by their order in the source,
        /// so the offsets must not overlap and must stay within TELEGRAM_LENGTH.
        /// </summary>
        public Byte DataBlockId
        {
            get { return _dataBlockId; }
            set { _dataBlockId = value; }
        }

        /// <summary>
        /// //1: Validity: Gültigkeit der Daten (0: nicht gültig, 1: gültig) (1 byte)
        /// </summary>
        [ByteSerializer(1)]
        private Byte _validity;

        /// <summary>
        /// Occupies bytes 210 to 249, the last text field before the end of the block.
        /// </summary>
        [ByteSerializer(210, 40)]
        private string _configName;
        public string ConfigName
        {
            // Fixed-length text fields are padded with NUL characters; the getters strip trailing
            // NULs, so "ABC\0\0" reads as "ABC". They throw while the field is still null.
            get { return _configName.TrimEnd("\0".ToCharArray()); }
            set { _configName = value; }
        }

        /// <summary>
        /// //2: LastFwVersion: Genutzte Firmware Version (2 bytes)
        /// </summary>
        [ByteSerializer(2)]
        private UInt16 _lastFwVersion;
        public UInt16 LastFwVersion
        {
            get { return _lastFwVersion; }
            set { _lastFwVersion= value; }
        }

        /// <summary>
        /// //4: LastCommVersion: Genutzte Communication Version (2 bytes)
        /// </summary>
        [ByteSerializer(4)]
        private UInt16 _lastCommVersion;
        public UInt16 LastCommVersion
        {
            get { return _lastCommVersion; }
            set { _lastCommVersion = value; }
        }

        /// <summary>
        /// //6: LastSubmCVersion: Genutzte Submapping Version (2 bytes)
        /// </summary>
        [ByteSerializer(6)]
        private UInt16 _lastSubmCVersion;
        public UInt16 LastSubmCVersion
        {
            get { return _lastSubmCVersion; }
            set { _lastSubmCVersion = value; }
        }

        /// <summary>
        /// //8: LastSaveTimeUTC: Zeit des letzen speicherns im Flash (UTC) (8 bytes)
        /// </summary>
        [ByteSerializer(8)]
        private Int64 _lastSaveTime;
        /// <summary>
        /// The stored value is read as .NET ticks, not as Unix time; 0 gives DateTime.MinValue.
        /// </summary>
        public DateTime LastSaveTime
        {
            get { return new DateTime(_lastSaveTime); }
            set { _lastSaveTime = value.Ticks; }
        }

        /// <summary>
        /// //16: User: Name des Users (32 char)
        /// </summary>
        [ByteSerializer(16, 32)]
        private string _user;
        public string User
        {
            get { return _user.TrimEnd("\0".ToCharArray()); }
            set { _user = value; }
        }

        /// <summary>
        /// //48: NameOfMeasuring: Name der Messung (32 char)
        /// </summary>
        /// 
        [ByteSerializer(48, 32)]
        private string _nameOfMeasuring;
        public string NameOfMeasuring
        {
            get { return _nameOfMeasuring.TrimEnd("\0".ToCharArray()); }
            set { _nameOfMeasuring = value; }
        }

        /// <summary>
        /// //144: NameKKS: KKS-Nr der Messung (64 char)
        /// </summary>
        /// 
        [ByteSerializer(144, 64)]
        private string _nameKKS;
        public string NameKKS
        {
            get { return _nameKKS.TrimEnd("\0".ToCharArray()); }
            set { _nameKKS = value; }
        }

        /// <summary>
        /// //80: Plant: Name der Anlage (32 char)
        /// </summary>
        /// 
        [ByteSerializer(80, 32)]
        private string _plant;
        public string Plant
        {
            get { return _plant.TrimEnd("\0".ToCharArray()); }
            set { _plant = value; }
        }

        /// <summary>
        /// //112: Block:  Name des Blocks (32 char)
        /// </summary>
        [ByteSerializer(112, 32)]
        private string _block;
        public string Block
        {
            get { return _block.TrimEnd("\0".ToCharArray()); }
            set { _block = value; }
        }

        /// <summary>
        /// 252 bytes of data; getBytes appends the CRC after these, so the sent telegram is longer
        /// than GetLength.
        /// </summary>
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
            // The CRC is computed over the serialized data only and appended using the machine's
            // byte order.
            List<Byte> Telegram = ByteSerializerFactory.ToBytes(this).ToList();

            //Add CRC
            Telegram.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(Telegram.ToArray())));

            return Telegram.ToArray();
        }

        /// <summary>
        /// Calls the update-methode in kind value recursivly for all classes
        /// </summary>
        /// <param name="o"></param>
        public void Update(MMS6370InfoData o)
        {
            // Copies every private instance field of o into this object, walking up through the
            // base classes so inherited fields are copied too.
            MMS6370InfoData oldValue = this;
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                UpdateForType(t, o, oldValue);
            }
        }

        /// <summary>
        /// Coped the data from one file into the other
        /// </summary>
        /// <param name="t"></param>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        private static void UpdateForType(Type type, MMS6370InfoData source, MMS6370InfoData destination)
        {
            // Only non-public fields are copied; public fields and auto-property backing fields
            // outside this filter are skipped.
            FieldInfo[] fi = type.GetFields(BindingFlags.NonPublic | //Alle privaten
                                            BindingFlags.Instance);

            foreach (FieldInfo f in fi)
            {
                f.SetValue(destination, f.GetValue(source));
            }
        }

        public override bool CheckValidity()
        {
            // A validity byte of 0xFF marks a block that was never written; the fields are set to
            // defaults and false is returned.
            if (_validity == 0xFF)
            {
                // _lastFwVersion is not reset here and keeps its existing value.
                _validity = 0x01;
                _dataBlockId = 0;
                _configName = "";
                _lastSubmCVersion = 0;
                _lastCommVersion = 0;
                _lastSaveTime = DateTime.MinValue.Ticks;
                _user = "";
                _nameOfMeasuring = "";
                _nameKKS = "";
                _plant = "";
                _block = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// A newly created object is marked as never written (0xFF), so CheckValidity sets its
        /// fields to defaults.
        /// </summary>
        public static MMS6370InfoData getStandardValues()
        {
            MMS6370InfoData oRet = new MMS6370InfoData();
            oRet._validity = 0xFF;
            oRet.CheckValidity();
            return oRet;
        }

        /// <summary>
        /// The deep copy goes through XML serialization, so only what XmlSerializer writes is
        /// copied across.
        /// </summary>
        public MMS6370InfoData Copy()
        {
            StringWriter stringWriter = new StringWriter();//where save
            XmlSerializer sz = new XmlSerializer(this.GetType());
            sz.Serialize(stringWriter, this);
            StringReader stringReader = new StringReader(stringWriter.ToString());//where get
            return (MMS6370InfoData)sz.Deserialize(stringReader);
        }
    }
}
