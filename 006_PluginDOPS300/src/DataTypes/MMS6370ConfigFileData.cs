using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using log4net;
using MultiLang;
using Plugin_DOPS_300.Properties;
using Plugin_DOPS_300.Core;


namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// Serializable Datastructure for make a default config
    /// </summary>
    [Serializable]
    public class MMS6370ConfigFileData
    {
        /// <summary>
        /// Static, so all instances share one logger named after this type.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region PROPERTIES
        private ushort _version = 1;

        public ushort Version
        {
            get { return _version; }
            set { _version = value; }
        }
        
        /// <summary>
        /// Localised default text; a deserialised file replaces it with its own comment.
        /// </summary>
        private string _comment = ml.ml_string(565, "Kommentar zu Version 1!");

        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        private MMS6370InfoData _infoData;

        public MMS6370InfoData InfoData
        {
            get { return _infoData; }
            set { _infoData = value; }
        }

        private MMS6370ConfigData _configData;

        public MMS6370ConfigData ConfigData
        {
            get { return _configData; }
            set { _configData = value; }
        }

        private Plugin_DOPS_300.Core.Module _module;
        /// <summary>
        /// The module is a runtime link only and is kept out of the XML file.
        /// </summary>
        [XmlIgnore()]
        private Plugin_DOPS_300.Core.Module Module
        {
            get { return _module; }
            set { _module = value; }
        }

        #endregion

        /// <summary>
        /// A parameterless constructor is required by XmlSerializer; instances built this way have
        /// no module, so Serialize throws and Deserialize and LoadDefaultConfig fail when they
        /// reach the module.
        /// </summary>
        public MMS6370ConfigFileData()
        {

        }

        public MMS6370ConfigFileData(Plugin_DOPS_300.Core.Module module)
        {
            _module = module;
        }

        #region XML methods

        /// <summary>
        /// Serialize MMS6370ConfigData data to a given XML formated file.
        /// Method checks if all necessary data is available.
        /// </summary>
        /// <param name="completeFileName"></param>
        /// <returns></returns>
        public void Serialize(string completeFileName)
        {
            try
            {
                if( _module == null )
                    throw new Exception(ml.ml_string(566, "Es ist kein Monitor angegeben!"));

                //Because MMS6370Cfg updates module.ConfigData so we implicitly have to 
                this._infoData = _module.configData.Info;
                // Info and config are taken from the module right before writing, so the file
                // holds the module's current state rather than values set on this object.
                this._configData = _module.configData.ConfigGen;

                if( this._configData == null )
                    throw new Exception(ml.ml_string(567, "Monitor Konfiguration ist nicht initialisiert!"));

                if( this._infoData == null )
                    throw new Exception(ml.ml_string(568, "Monitor Info ist nicht initialisiert!"));

                XmlSerializer serializer = new XmlSerializer(typeof(MMS6370ConfigFileData));
                TextWriter W = new StreamWriter(completeFileName);
                // An exception here skips Close, leaving the writer open until it is finalised.
                serializer.Serialize(W, this);
                W.Close();
            }
            catch (Exception e)
            {
                Log.Debug(e.Message);
                // The message is logged at debug level only, and the original exception is
                // rethrown unchanged for the caller to handle.
                throw;
            }
        }

        /// <summary>
        /// Deserialise MMS6370ConfigData data from a given XML formated file.
        /// </summary>
        /// <param name="completeFileName"></param>
        /// <returns></returns>
        public void Deserialize(string completeFileName)
        {
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(MMS6370ConfigFileData));
                TextReader R = new StreamReader(completeFileName);

                MMS6370ConfigFileData MMSconfigfiledata = (MMS6370ConfigFileData)deserializer.Deserialize(R);
                R.Close();

                // This code reads file versions up to 1 and config versions up to 2; newer files
                // are rejected before any state changes, e.g. Version 2 throws "FileVersion 1 <
                // 2".
                if (MMSconfigfiledata.Version > 1)
                    throw new Exception(String.Format("Configuration incompatible! (FileVersion  1 < {0:0})", MMSconfigfiledata.Version));

                // A file without ConfigData fails here with a null reference rather than the
                // version message.
                if (MMSconfigfiledata.ConfigData.CfgVersion > 2)
                    throw new Exception(String.Format("Configuration incompatible! (ConfigVersion  2 < {0:0})", MMSconfigfiledata.ConfigData.CfgVersion));

                InfoData = MMSconfigfiledata.InfoData;
                ConfigData = MMSconfigfiledata.ConfigData;
                Version = MMSconfigfiledata.Version;
                Comment = MMSconfigfiledata.Comment;

                //Also update main modules config and info data
                _module.configData.Info = InfoData;
                // The module receives the same instances that were read, so later edits through
                // either reference affect both.
                _module.configData.ConfigGen = ConfigData;
            }
            catch (Exception e)
            {
                Log.Debug(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Loads a default config from Resources/Config folder
        /// </summary>
        /// <param name="backplaneTypCode">Backplane code of the module, written into the loaded config.</param>
        public void LoadDefaultConfig(byte backplaneTypCode = 0xFF)
        {
            try
            {
                // The embedded default configuration is read from memory, so no file path is
                // involved.
                MemoryStream memStream = new MemoryStream(Resources._6370_Default_Config);
                XmlSerializer deserializer = new XmlSerializer(typeof(MMS6370ConfigFileData));
                MMS6370ConfigFileData MMSconfigfiledata = (MMS6370ConfigFileData)deserializer.Deserialize(memStream);
                memStream.Close();
                memStream.Dispose();

                InfoData = MMSconfigfiledata.InfoData;
                ConfigData = MMSconfigfiledata.ConfigData;
                Version = MMSconfigfiledata.Version;
                Comment = MMSconfigfiledata.Comment;

                //Backplane code, gets loaded from module and doesnt have to match with serialize from file...
                //in worst case, we OVERWRITE this back. (the backplane code, the hw will definitely overwrite it anyway after a write command!)
                _module.configData.Info = InfoData;
                // The backplane code from the resource is replaced by the caller's value; the
                // default 0xFF is used when none is given.
                ConfigData.BackplaneCode = backplaneTypCode;
                _module.configData.ConfigGen = ConfigData;
            }
            catch (Exception e)
            {
                Log.Debug(e.Message);
                throw;
            }
        }
        #endregion
    }
}
