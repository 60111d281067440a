using System;
using Plugin_DOPS_200.Core;
using System.Xml.Serialization;
using System.IO;

namespace Plugin_DOPS_200.DataTypes
{
    /// <summary>
    /// Structure for MMS6370 Service Report 
    /// </summary>
    [Serializable()]
    public class MMS6370ServiceReportData
    {
        /// <summary>
        /// Service Report Version
        /// </summary>
        public ushort Version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Comment field (no function)
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        /// <summary>
        /// Device Info Data
        /// </summary>
        public MMS6370InfoData InfoData
        {
            get { return _infoData; }
            set { _infoData = value; }
        }
        /// <summary>
        /// Device Status
        /// </summary>
        public MMS6370StatusData StatusData
        {
            get { return _statusData; }
            set { _statusData = value; }
        }
        /// <summary>
        /// Device General Configuration Data
        /// </summary>
        public MMS6370ConfigData ConfigData
        {
            get { return _configData; }
            set { _configData = value; }
        }
        /// <summary>
        /// Device Device ID 
        /// </summary>
        public DeviceIdData DeviceIdData
        {
            get { return _deviceIdData; }
            set { _deviceIdData = value; }
        }
        /// <summary>
        /// Device Extended Version Info
        /// </summary>
        public ExtVersionData ExtendedVersionData
        {
            get { return _extendedVersionData; }
            set { _extendedVersionData = value; }
        }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public MMS6370ServiceReportData()
        {
        }
        /// <summary>
        /// Initialize the class with a device.
        /// Only needed for serializing.
        /// </summary>
        /// <param name="module">Module to be serialized.</param>
        public MMS6370ServiceReportData(Module module)
        {
            _module = module;
        }

        /// <summary>
        /// Monitor  to be serialized..
        /// </summary>
        [XmlIgnore]
        private Module Module
        {
            get { return _module; }
            set { _module = value; }
        }
        /// <summary>
        /// Serialize the attached device into a xml-Format und save it in the file specified.
        /// </summary>
        /// <param name="completeFileName">Fully qualified 
        /// name of the  file to write to</param>
        public void Serialize(string completeFileName)
        {
            try
            {
                if (_module == null)
                {
                    throw new Exception(MultiLang.ml.ml_string(566, "Es ist kein Monitor angegeben!"));
                }
                
                // These are the module's own instances, not copies, so the report always writes
                // the state the module holds at the moment Serialize is called.
                _infoData = _module.realData.Info;
                _statusData = _module.realData.Status;
                _configData = _module.configData.ConfigGen;
                _deviceIdData = _module.realData.DeviceId;
                _extendedVersionData = _module.realData.ExtVersion;
                
                // Each part is checked for null before any file is opened. A missing part then
                // never leaves a partly written file behind.
                if (_configData == null)
                {
                    throw new Exception(MultiLang.ml.ml_string(567, "Monitor Konfiguration ist nicht initialisiert!"));
                }

                if (_statusData == null)
                {
                    throw new Exception(MultiLang.ml.ml_string(634, "Monitor Status ist nicht initialisiert!"));
                }
                if (_infoData == null)
                {
                    throw new Exception(MultiLang.ml.ml_string(568, "Monitor Info ist nicht initialisiert!"));
                }
                if (_deviceIdData == null)
                {
                    throw new Exception(MultiLang.ml.ml_string(664, "Monitor DeviceId ist nicht initialisiert!"));
                }
                if (_extendedVersionData == null)
                {
                    throw new Exception(MultiLang.ml.ml_string(665, "Monitor ExtVersion ist nicht initialisiert!"));
                }

                // XmlSerializer writes only public read/write properties, so Module is left out
                // because it is private. Version and Comment are written with the values they hold
                // on this instance.
                XmlSerializer xmlS = new XmlSerializer(typeof(MMS6370ServiceReportData));
                // StreamWriter creates the file or overwrites an existing one. If Serialize
                // throws, Close is never reached and the writer stays open until it is collected.
                TextWriter textWriter = new StreamWriter(completeFileName);
                xmlS.Serialize(textWriter, this);
                textWriter.Close();
            }
            catch (System.Exception tex) 
            {
                // The exception is only logged at debug level and then rethrown unchanged, so the
                // caller still has to handle it.
                Log.Debug(tex.Message);
                throw;
            }
        }

        /// <summary>
        /// Deserieliert Objekt from file.
        /// </summary>
        /// <param name="completeFileName">Fully qualified 
        /// name of file to read from.</param>
        static public MMS6370ServiceReportData GetServiceReportDataFromFile(string completeFileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(MMS6370ServiceReportData));
            // As with writing, the reader is not closed if Deserialize throws on malformed XML.
            TextReader tr = new StreamReader(completeFileName);
            MMS6370ServiceReportData sReportData = (MMS6370ServiceReportData)xs.Deserialize(tr);
            tr.Close();

            // Only reports whose device identity carries communication version 2 are accepted; any
            // other value throws after the file has been fully read. A file with no DeviceIdData
            // element leaves the field null, so this check fails with a null reference rather than
            // the version message.
            if (sReportData._deviceIdData.CommVersion != 2)
            {
                throw new System.Exception("Wrong version for service report!");
            }

            return sReportData;
        }


        /// <summary>
        /// Method to deserialize the given path to the object.
        /// </summary>
        /// <param name="completeFileName">Fully qualified 
        /// name of file to read from.</param>
        public void Deserialize(string completeFileName)
        {
            // This throws if the file holds the wrong communication version. In that case nothing
            // below runs, so neither this object nor the module is changed.
            MMS6370ServiceReportData sReportData = GetServiceReportDataFromFile(completeFileName);
           
            // These assignments run before anything touches _module. If no module was passed to
            // the constructor, this object still gets the loaded values before the null module
            // reference throws.
            InfoData = sReportData.InfoData;
            ConfigData = sReportData.ConfigData;
            DeviceIdData = sReportData.DeviceIdData;
            ExtendedVersionData = sReportData.ExtendedVersionData;
            StatusData = sReportData.StatusData;
            Version = sReportData.Version;
            Comment = sReportData.Comment;
            
            // copy loaded protocoll data to module
            _module.configData.Status = StatusData;
            _module.configData.Info = InfoData;
            _module.configData.ConfigGen = ConfigData;
            _module.configData.DeviceId = DeviceIdData;
            _module.configData.ExtVersion = ExtendedVersionData;

            _module.realData.Status = StatusData;
            _module.realData.Info = InfoData;
            _module.realData.ConfigGen = ConfigData;
            _module.realData.DeviceId = DeviceIdData;
            _module.realData.ExtVersion = ExtendedVersionData;
        }

        private MMS6370InfoData _infoData;
        private MMS6370StatusData _statusData;
        private MMS6370ConfigData _configData;
        private DeviceIdData _deviceIdData;
        private ExtVersionData _extendedVersionData;
        private Module _module;
        /// <summary>
        /// A new report starts at version 1 with a default comment. After a load, both are replaced
        /// by the values stored in the file.
        /// </summary>
        private ushort _version = 1;
        private string _comment = MultiLang.ml.ml_string(565, "Kommentar zu Version 1!");
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
