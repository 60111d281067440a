/*
 * Finds a folder for user configuration data that can be read and written, and saves the chosen
 * path in the appSettings of the application's exe config. A lazily created singleton caches the
 * path read from the ConfigurationFolder key. getUserDataFolder tries that path first, then a
 * folder under Personal, then the current directory, then a folder the user picks. Whichever
 * candidate first passes the create-and-write probe is written back. A folder counts as usable
 * only after a real file is created and deleted in it, rather than from inspecting permissions.
 */
using System;
using System.IO;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace JalsaLia.Application
{
    public class AppFolders
    {
        // ****************************** Singelton  *****************************
        private static object syncRoot = new Object();
        /// <summary>
        /// The field is volatile so a thread that skips the lock on the first null check sees a
        /// fully constructed instance.
        /// </summary>
        private static volatile AppFolders instance = null;
        public static AppFolders Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The second check inside the lock stops two threads that both saw null
                        // from creating two instances.
                        if (instance == null)
                            instance = new AppFolders();
                    }
                }
                return instance;
            }
        }
        // **************************************************************************
       
        public const string APPLICATION_SETTINGS_NAME = "Configuration-Software.exe";
        public const string DEFAULT_CONFIG_FOLDER = "AMS Configuration";
        /// <summary>
        /// This appSettings key holds the user data path; getAppSettingString reads it and
        /// writeAppSettingString writes it.
        /// </summary>
        public const string CONFIGURATION_DATA = @"ConfigurationFolder";
        public const string PROJECT_DATA_NAME = @"Project";

        private String appConfigUserDataPath = "";
        public String AppConfigUserDataPath {
            get {
                // An empty cache triggers a config read on every access, so a missing key, which
                // reads as empty, is retried until a path is set.
                if (appConfigUserDataPath.Length == 0)
                {
                    appConfigUserDataPath = getAppSettingString(CONFIGURATION_DATA);
                }
                return appConfigUserDataPath;
            }
            set
            {
                // Saving only on change means reassigning the already cached path causes no config
                // write.
                if (value != appConfigUserDataPath)
                    writeAppSettingString(CONFIGURATION_DATA, value);
                appConfigUserDataPath = value;
            }
        }
        
        private AppFolders() { }

        public String getProjectFolder()
        {
            string tmp = getUserDataFolder();
            return tmp;
        }

        public String getUserDataFolder()
        {
            string udp = "";
            string folder = "";
            string tmp = "";

            // Candidates are tried in order and the first one checkDir accepts is stored through
            // the setter, so a fallback found here is saved and tried first next time.
            udp = AppConfigUserDataPath; 
            if (checkDir(udp))
            {
                AppConfigUserDataPath = udp;
                return udp;
            }
            // Configured folder not usable => try a folder below Personal
            folder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            tmp = Path.Combine(folder, DEFAULT_CONFIG_FOLDER);
            if (checkDir(tmp))
            {
                AppConfigUserDataPath = tmp;
                return tmp;
            }
            // no access rights to personal => use local directory
            string loacalDirectory = System.IO.Directory.GetCurrentDirectory();
            folder = loacalDirectory;
            if (checkDir(folder))
            {
                AppConfigUserDataPath = folder;
                return folder;
            }
            // No Local Directory => do user select one
            FolderBrowserDialog fb = new FolderBrowserDialog();
            // On cancel, tmp keeps the Personal candidate from above, which is checked again
            // below.
            if (fb.ShowDialog() == DialogResult.OK)
            {
                tmp = fb.SelectedPath;
            }
            if (checkDir(tmp))
            {
                AppConfigUserDataPath = tmp;
                return tmp;
            }
            // An empty string means no usable folder was found.
            return "";
        }

        private Boolean checkDir(String dirName)
        {
            // An empty name is rejected before any filesystem call.
            if (dirName.Length > 0)
            {
                if (checkDirExists(dirName))
                {
                    if (checkDirReadWrite(dirName))
                        return true;
                }
                else
                {
                    // CreateDirectory throws on an invalid path or missing rights; that counts as
                    // an unusable folder.
                    try { createDir(dirName); }
                    catch (Exception) { return false; }
                    // The result of createDir is not used; the write probe decides whether the new
                    // folder is usable.
                    if (checkDirReadWrite(dirName))
                        return true;
                }
            }
            return false;
        }
        
        private Boolean checkDirExists(String dirName)
        {
            return Directory.Exists(dirName);
        }

        private Boolean createDir(String dirName)
        {
            Directory.CreateDirectory(dirName);
            return Directory.Exists(dirName);
        }

        private Boolean checkFileExists(String fileName)
        {
            FileInfo f = new FileInfo(fileName);
            return f.Exists;
        }

        private Boolean checkDirReadWrite(String dirName)
        {
             if (!checkDirExists(dirName))
                  return false;

            /* Folder Write Access have changed in Vista and XP
             * So we use a direct write access test */
            if (HasAccessToWrite(dirName))
                 return true;

             return false;
        }

        private Boolean HasAccessToWrite(String path)
        {
            try
            {
                // With DeleteOnClose, Access.txt is removed when the using block disposes the
                // stream, so the probe leaves no file behind. Any exception, such as access
                // denied, counts as not writable.
                using (File.Create(Path.Combine(path, "Access.txt"), 1, FileOptions.DeleteOnClose)) { }
                return true;
            }
            catch { return false; }
        }

        public String getAppSettingString(String tagName)
        {
            String tmp = "";

            // AppSettingsReader throws when the key is absent, and the swallowed exception turns a
            // missing or unreadable key into an empty string.
            try{
                AppSettingsReader appSettingsReader = new AppSettingsReader();
                tmp = (String)appSettingsReader.GetValue(tagName, typeof(System.String));
            }
            catch (Exception){}

            return tmp;
        }

        public void writeAppSettingString(String tagName, String wert)
        {
            string tmpDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            tmpDir = tmpDir.Replace(@"file:\", "");
            string fileName = Path.Combine(tmpDir, APPLICATION_SETTINGS_NAME);
            // OpenExeConfiguration opens the .config file belonging to that exe path.
            Configuration config = ConfigurationManager.OpenExeConfiguration(fileName);
            // Removing before adding leaves the key holding exactly wert.
            config.AppSettings.Settings.Remove(tagName);
            config.AppSettings.Settings.Add(tagName, wert);
            config.Save();
            // Refreshing the section makes later AppSettingsReader reads see the saved value.
            ConfigurationManager.RefreshSection("appSettings");
        }

    }
}
