using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using JalsaLia;
using MultiLang;
using Plugin_DOPS_300.Core;
using log4net;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Data storage for service report requests
    /// </summary>
    [Serializable]
    public class MMS6370ServiceReportData
    {
        #region Fields and properties

        /// <summary>
        /// version of the service report
        /// </summary>
        private ushort _version = 1;

        /// <summary>
        /// Version of the service report
        /// </summary>
        public ushort Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// comment of the service report
        /// </summary>
        private string _comment = ml.ml_string(565, "Kommentar zu Version 1!");

        /// <summary>
        /// Comment of the service report
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// data of the info
        /// </summary>
        private MMS6370InfoData _infoData;

        /// <summary>
        /// Data of the info
        /// </summary>
        public MMS6370InfoData InfoData
        {
            get { return _infoData; }
            set { _infoData = value; }
        }

        /// <summary>
        /// data of the status
        /// </summary>
        private MMS6370StatusData _statusData;

        /// <summary>
        /// Data of the status.
        /// </summary>
        public MMS6370StatusData StatusData
        {
            get { return _statusData; }
            set { _statusData = value; }
        }

        /// <summary>
        /// data of the configuration
        /// </summary>
        private MMS6370ConfigData _configData;

        /// <summary>
        /// Data of the configuration.
        /// </summary>
        public MMS6370ConfigData ConfigData
        {
            get { return _configData; }
            set { _configData = value; }
        }

        private DeviceIdData _deviceIdData;
        public DeviceIdData DeviceIdData
        {
            get { return _deviceIdData; }
            set { _deviceIdData = value; }
        }

        private ExtVersionData _extendedVersionData;
        public ExtVersionData ExtendedVersionData
        {
            get { return _extendedVersionData; }
            set { _extendedVersionData = value; }
        }

        private MMS6370EventLog _eventData;
        public MMS6370EventLog EventData
        {
            get { return _eventData; }
            set { _eventData = value; }
        }
        #endregion

        #region Variables

        private Module _module;

        // Create an instance of the Log utility
        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Properties
        /// <summary>
        /// The module reference is private and is not written to the report file.
        /// </summary>
        [XmlIgnore]
        private Module Module
        {
            get { return _module; }
            set { _module = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Class constructor
        /// </summary>
        public MMS6370ServiceReportData()
        {

        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="module">module</param>
        public MMS6370ServiceReportData(Module module)
        {
            // Serialize and Deserialize both use this module, so use this constructor for them.
            _module = module;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Serializes the data and saves them in the service report file.
        /// </summary>
        /// <param name="completeFileName">complete file name of the service report file</param>
        public void Serialize(string completeFileName)
        {
            try
            {

                if (_module == null)
                {
                    throw new Exception(ml.ml_string(566, "Es ist kein Monitor angegeben!"));
                }

				// Config comes from configData, the edited values; everything else comes from
				// realData, the values read from the device.
				_infoData = _module.realData.Info;
				_statusData = _module.realData.Status;
				_configData = _module.configData.ConfigGen;
				_deviceIdData = _module.realData.DeviceId;
				_extendedVersionData = _module.realData.ExtVersion;
				// EventData is written as is and has no null check, unlike the parts below.
				_eventData = _module.realData.EventData;

				// The first missing part decides which message is thrown.
				if (_configData == null)
				{
					throw new Exception(ml.ml_string(567, "Monitor Konfiguration ist nicht initialisiert!"));
				}

				if (_statusData == null)
				{
					throw new Exception(ml.ml_string(634, "Monitor Status ist nicht initialisiert!"));
				}

				if (_infoData == null)
				{
					throw new Exception(ml.ml_string(568, "Monitor Info ist nicht initialisiert!"));
				}

				if (_deviceIdData == null)
				{
					throw new Exception(ml.ml_string(664, "Monitor DeviceId ist nicht initialisiert!"));
				}

				if (_extendedVersionData == null)
				{
					throw new Exception(ml.ml_string(665, "Monitor ExtVersion ist nicht initialisiert!"));
				}

                //Create an instance of the XmlSerializer using
                //the type of the object to serialize.
                XmlSerializer serializer =
                    new XmlSerializer(typeof(MMS6370ServiceReportData));

                //Create an instance of the TextWriter using a FileStream
                //and the given path and filename.
                //A TextWriter instance is used to serialize
                //the data because it automatically writes
                //using UTF-8 encoding, which is the encoding
                //desired for the resulting XML.
                TextWriter writer = new StreamWriter(completeFileName);

                //Serialize this instance.
                serializer.Serialize(writer, this);
                writer.Close();

            }
            catch (Exception e)
            {
                // Logged and rethrown with its original stack, so the caller shows the message.
                Log.Debug(e.Message);
                throw;
            }
        }

        /// <summary>
        /// returns an object MMS6370ServiceReportData with the data from the file
        /// </summary>
        /// <param name="completeFileName">complete file name and path of the file</param>
        /// <returns>MMS6370ServiceReportData data</returns>
        public static MMS6370ServiceReportData GetServiceReportDataFromFile(string completeFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MMS6370ServiceReportData));
            //Create an instance of the TextReader using a FileStream
            //and the given path and filename.
            TextReader reader = new StreamReader(completeFileName);

            //Deserialize the data of the file.
            MMS6370ServiceReportData serviceReportData = (MMS6370ServiceReportData)serializer.Deserialize(reader);

            reader.Close();
			// Only reports with CommVersion 4 are accepted. A file without DeviceIdData fails here
			// with a NullReferenceException instead of the version message.
			if (serviceReportData._deviceIdData.CommVersion != 4)
            {
                throw new Exception(ml.ml_string(665, "Wrong version for service report!"));
            }
            return serviceReportData;
        }

        /// <summary>
        /// Deserializes the data from the service report file and saves them in the modul.
        /// </summary>
        /// <param name="completeFileName">complete file name of the service report file</param>
        public void Deserialize(string completeFileName)
        {

            MMS6370ServiceReportData serviceReportData =
                GetServiceReportDataFromFile(completeFileName);

            // EventData is read from the file but not passed on to the module.
            InfoData = serviceReportData.InfoData;
            ConfigData = serviceReportData.ConfigData;
            DeviceIdData = serviceReportData.DeviceIdData;
            ExtendedVersionData = serviceReportData.ExtendedVersionData;
            StatusData = serviceReportData.StatusData;
            Version = serviceReportData.Version;
            Comment = serviceReportData.Comment;


            // configData and realData get the same object references, so a later edit of one is
            // seen through the other.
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
        #endregion
    }

}
