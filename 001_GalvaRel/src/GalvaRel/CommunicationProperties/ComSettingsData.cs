/*
 * Keeps the list of communication settings in memory and stores it as an XML file under the local
 * application data folder. Lookup, creation and deletion match entries by name and touch the list
 * under one lock object. load replaces the list with the one read from disk, and save writes this
 * whole object back with XmlSerializer. Assigning ComList copies entries in and then enables the
 * com port checker. EditComList hands out new ComSettings objects built from each entry whose name
 * does not start with USB.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using JalsaLia.Com;

namespace GalvaRel.CommunicationProperties
{
    [Serializable, XmlRoot(ElementName = "ComSettingsData")]
    public class ComSettingsData
    {
        /// <summary>
        /// The field initializer creates this on every construction, including the instance
        /// XmlSerializer builds while loading. Being private, it is never written to the XML.
        /// </summary>
        [NonSerialized]
        private object mutex = new object();

        #region private attributes
        private const string COM_SET_FILE_NAME = "comsettings";
        private const string COM_SET_FILE_EXT = ".xml";
        private List<ComSettings> comList = new List<ComSettings>();
        /// <summary>
        /// Reused buffer behind EditComList; each read of that property empties and refills it, so
        /// a list returned earlier changes on the next read.
        /// </summary>
        private  List<ComSettings> editComList = new List<ComSettings>();
        #endregion

        #region properties

        public List<ComSettings> ComList
        {
            get
            {
                return comList;
            }
            // Rebuilds the existing list in place from new ComSettings made from each given entry.
            // Only after leaving the lock does it ask the ComSettingsManager singleton to enable
            // its port checker.
            set
            {
                lock (mutex)
                {
                    comList.Clear();
                    foreach (var comSetting in value)
                    {
                        var comsetting = new ComSettings(comSetting);
                        comList.Add(comsetting);
                    }
                }
                
                ComSettingsManager.Instance.EnableComPortChecker();
            }
        }

        [XmlIgnore]
        public List<ComSettings> EditComList
        {
            get
            {
                editComList.Clear();
                lock (mutex)
                {
                    // Entries with the USB prefix are left out, e.g. USB0 is skipped while COM3 is
                    // returned.
                    foreach (var comSetting in comList.Where(x => !x.Name.StartsWith("USB")))
                    {
                        var comsetting = new ComSettings(comSetting);
                        editComList.Add(comsetting);
                    }
                }
                return editComList;
            }
        }

        #endregion

        #region public methods
        /// <summary>
	    /// serialize the com settings to disk
        /// </summary>
        public void save()
        {
            try
            {
                SerializeComSettings(getComSettingsFile());
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
         }

        /// <summary>
        /// deserialize the com settings from disk
        /// </summary>
        public bool load()
        {
            try
            {
                // A missing file returns false before any reader is opened; getComSettingsFile
                // also creates the data folder if it is absent.
                if (!checkComSettingsFile())
                    return false;

                DeserializeComSettings(getComSettingsFile());
            }
            catch (Exception e)
            {
                // Any read or parse failure yields false, and unlike save, nothing is logged.
                string msg = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true if a comsetting with the given <name> already exists.
        /// </summary>
        public bool isComSettingsAvailable(string name)
        {
            lock (mutex)
            {
                IEnumerable<ComSettings> containingComSetting = comList.Where(comSettings => comSettings.Name.ToString() == name);
                
                // Returns on the first match, so the result is true as soon as one entry has the
                // name.
                foreach (ComSettings comSettings in containingComSetting)
                    return true;
                return false;
            }
        }

        public ComSettings getComSettings(string name)
        {
            lock(mutex)
            {
            IEnumerable<ComSettings> containingComSetting = comList.Where(comSettings => comSettings.Name.ToString() == name);

            foreach (ComSettings comSettingsStructure in containingComSetting)
                return comSettingsStructure;
            }
            // Reached only when no entry matches; deleteComSettings checks isComSettingsAvailable
            // first to avoid this exception.
            throw new Exception("ComSettings not available!");
        }

        /// <summary>
        /// creates a new comsettings
        /// </summary>
        public bool createNewComSettings(string name)
        {
            
            // duplicate name?
            if (isComSettingsAvailable(name))
            {
                return false;
            }

            // New entries start enabled and preferred, use the CSPOWER protocol and cover
            // addresses 0 through 20.
            ComSettings comSettings = new ComSettings();
            comSettings.Name = name;
            comSettings.ProtokollEnum = ProtokollTypeEnum.CSPOWER;
            comSettings.Enabled = true;
            comSettings.Prefered = true;
            comSettings.AddressMin = 0;
            comSettings.AddressMax = 20;
            comSettings.Ignore = false;
            lock (mutex)
            {
                comList.Add(comSettings);
            }
            // Confirms the add by looking the name up again.
            return isComSettingsAvailable(name);
        }

        /// <summary>
        /// deletes the com settings with the given name
        /// </summary>
        public bool deleteComSettings(string comSettingsName)
        {
            if (!isComSettingsAvailable(comSettingsName))
                return false;
            
            ComSettings comSettings = getComSettings(comSettingsName);
            lock (mutex)
            {
                // Removes only the entry getComSettings returned, which is the first one with that
                // name.
                comList.Remove(comSettings);
            }
            // True only when no entry with the name remains, so with two entries named COM3, one
            // is removed and false is returned.
            return !isComSettingsAvailable(comSettingsName);
            }
        #endregion

        #region private methods

        private bool checkComSettingsFile()
        {
            string completeFilename = getComSettingsFile();
            FileInfo comSettingsFileInfo = new FileInfo(completeFilename);
            if (!comSettingsFileInfo.Exists)
                return false;

            return true;
        }

        private string getComSettingsFile()
        {
            string comSettingsFolder = getComSettingsFolder();
            // Yields the local application data path followed by
            // EXAMPLE_VENDOR_DATA/comsettings.xml, with a forward slash joining folder and file
            // name.
            string comSettingsFile = comSettingsFolder + "/" + COM_SET_FILE_NAME
                + COM_SET_FILE_EXT;
            return comSettingsFile;
        }

        private static string getComSettingsFolder()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            folder = Path.Combine(folder, "EXAMPLE_VENDOR_DATA");

            // Creating the folder here lets save write its file on a first start.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            return folder;
        }

        private void SerializeComSettings(string completeFileName)
        {
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(
                typeof(ComSettingsData));

            TextWriter textWriter = new StreamWriter(completeFileName);
            // Writes this whole object; EditComList is marked XmlIgnore, so only the entries of
            // ComList are stored.
            xmlSerializer.Serialize(textWriter, this);
            textWriter.Close();
        }

        private void DeserializeComSettings(string completeFileName)
        {
            System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(
                typeof(ComSettingsData));

            TextReader textReader = new StreamReader(completeFileName);
            ComSettingsData comSettingsData = (ComSettingsData)xmlSerializer.Deserialize(textReader);
            textReader.Close();
            lock (mutex)
            {
            // Takes over the list of the separately deserialized instance by assigning the field,
            // so the ComList setter and its port checker call do not run during load.
            comList = comSettingsData.comList;
            }
        }

        #endregion

        #region private attributes
        /// <summary>
        /// Logger named after ComSettingsData; save uses it to record failures.
        /// </summary>
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    } // class ComSettingsData
} // namespace GalvaRel
