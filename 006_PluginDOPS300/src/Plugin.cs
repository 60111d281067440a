/*
 * Implements the MEF-exported host plugin for DOPS modules with firmware version 4. The host
 * creates a fresh instance per import, then assigns Host and UserAuthend. Modules are created on
 * demand for each IModuleKey and cached in moduleTable, so later lookups with the same key return
 * the same object. Stop and removeModule end module work by setting StopThreadRunning rather than
 * waiting for threads. OpenSrpt reads a service report file, builds a module for it through the
 * same cache, and fills that module's real and config data from the file's contents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalsaLia;
using JalsaLia.PluginInterfaces;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using JalsaLia.UserAdmin;
using JalsaLia.Plugin;
using JalsaLia.Modules;
using JalsaLia.LanguageManagement;
using System.Diagnostics;
using log4net;

using System.ComponentModel;
using System.ComponentModel.Composition;

using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Commands;

namespace Plugin_DOPS_300
{
    /// <summary>
    /// The attribute's Version and Type repeat supportedFWVersion and supportedModuleTyp, so
    /// changing one without the other lets them disagree.
    /// </summary>
    [PluginType(Type = M6Modules.DOPS, Version = 4)]
    [Export(typeof(IPlugin))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class Plugin : IPlugin
    {
        /// <summary>
        /// Also serves as the default FwVersion written into keys that arrive with 0.
        /// </summary>
        public const int supportedFWVersion = 4;
        /// <summary>
        /// Also serves as the default ModuleType written into keys that arrive as Invalid.
        /// </summary>
        public const M6Modules supportedModuleTyp = M6Modules.DOPS;

        public bool UseAsynchronCommunication { get; set; }

        //supplied handles and interfaces
        private IPluginContainer myHost;
        private IUserAuthentification userAuthend = null;
        /// <summary>
        /// Static, so the first instance whose Host implements IExtendedPlugin fixes this value for
        /// every instance in the process.
        /// </summary>
        private static volatile IExtendedPlugin _extHost;
        //plugins
        private string myName = "Plugin_DOPS_300";
        private string myDescription = "This is a set of commands and UI for the DOPS system with firmware 40";
        private string myAuthor = "Jan Beispiel";
        // moduleManagement
        private Dictionary<IModuleKey, IModule> moduleTable = new Dictionary<IModuleKey, IModule>();

        /// <summary>
        /// The logger is named after the declaring type, resolved through reflection when the class
        /// is initialized.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static object syncRoot = new Object();

        #region Plugin Header Members
        /// <summary>
        /// Communication defaults to synchronous until a caller sets UseAsynchronCommunication.
        /// </summary>
        public Plugin()
            : base()
        {
            UseAsynchronCommunication = false;
        }
        public string Description
        {
            get
            {
                return myDescription;
            }
        }
        public string Author
        {
            get
            {
                return myAuthor;
            }
        }
        /// <summary>
        /// Der Controlflow initalisiert den Host
        /// </summary>
        public IPluginContainer Host
        {
            get
            {
                return myHost;
            }
            set
            {
                myHost = value;
            }
        }
        /// <summary>
        /// Der Controlflow übergibt die aktuelle Userinformation.
        /// </summary>
        public IUserAuthentification UserAuthend
        {
            get
            {
                return userAuthend;
            }
            set
            {
                userAuthend = value;
            }
        }
        public string Name
        {
            get
            {
                return myName;
            }
        }
        /// <summary>
        /// Die unterstützte Firmwareversion wird zum Lesen der InbetriebnahmeConfig benötigt.
        /// </summary>
        public int SupportedFWVersion
        {
            get
            {
                return supportedFWVersion;
            }
        }
        /// <summary>
        /// Der unterstützte ModulTyp
        /// </summary>
        public M6Modules SupportedModuleTyp
        {
            get
            {
                return supportedModuleTyp;
            }
        }
        #endregion Plugin Header Members

        /// <summary>
        /// Initializes plugin
        /// </summary>
        public void Initialize()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Start the plugin
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Forwards to the host, so Host must be set before this is called.
        /// </summary>
        public void RemoveBinding(IComModule Port, IModuleKey key)
        {
            Host.RemoveBinding(Port, key);
        }
        /// <summary>
        /// Stop all modulethreads
        /// </summary>
        public void Stop()
        {
            // Only raises each module's stop flag; entries stay in moduleTable and the method does
            // not wait for threads to finish.
            IModule mod;
            foreach (KeyValuePair<IModuleKey, IModule> kvp in moduleTable)
            {
                mod = kvp.Value;
                if (mod != null)
                    mod.StopThreadRunning = true;
            }
        }

 

        public IExtendedPlugin ExtHost
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the value is set, and
                // the inner test stops a second thread from repeating the cast after it waited on
                // the lock.
                if (_extHost == null)
                {
                    lock (syncRoot)
                    {
                        if (_extHost == null)
                        {
                            var temp = Host as IExtendedPlugin;
                            // If Host is not an IExtendedPlugin, nothing is cached and null is
                            // returned, so a later call tries again.
                            if (temp != null)
                            {
                                // assignment should be the last step
                                // to avoid race conditions
                                _extHost = temp;
                                return _extHost;
                            }
                        }
                    }
                }

                return _extHost;
            }
        }

        /// <summary>
        /// Returns the list of available modules
        /// </summary>
        public List<IModuleKey> getAvailableModules()
        {
            // Returns a new list, so callers can change it without touching moduleTable.
            return new List<IModuleKey>(moduleTable.Keys);
        }
        /// <summary>
        /// Return whether there is a module with key key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool IsModuleAvailable(IModuleKey key)
        {
            return moduleTable.ContainsKey(key);
        }
        /// <summary>
        /// Versucht das Modul herauszugeben, falls es vorhanden ist.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IModule getModule(IModuleKey key)
        {
            // A missing key creates and caches a module, while a known key returns the cached one.
            // Defaults are filled into the key after construction. For example, a key with
            // FwVersion 0 and ModuleType Invalid leaves with 4 and DOPS. Any exception during
            // creation is logged and the method falls through to return null.
            if (!IsModuleAvailable(key))
            {
                try
                {
                    Module newMod = new ModuleGUI(key, this); 
                    if (key.FwVersion == 0)
                        key.FwVersion = SupportedFWVersion;
                    if (key.ModuleType == M6Modules.Invalid)
                        key.ModuleType = SupportedModuleTyp;
                    moduleTable.Add(key, newMod);
                    return newMod;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    Trace.WriteLine("Exception: " + ex.Message);
                }
            }
            else
            {
                return moduleTable[key];
            }
            return null;
        }
        
         /// <summary>
         /// Same lookup and creation as getModule, but it returns the concrete Module so callers
         /// can reach realData and configData. A cached entry is cast, so it must have been created
         /// as a Module.
         /// </summary>
         public Module getInternModule(IModuleKey key)
        {
            if (!IsModuleAvailable(key))
            {
                try
                {
                    Module newMod = new ModuleGUI(key, this); 
                    if (key.FwVersion == 0)
                        key.FwVersion = SupportedFWVersion;
                    if (key.ModuleType == M6Modules.Invalid)
                        key.ModuleType = SupportedModuleTyp;
                    moduleTable.Add(key, newMod);
                    return newMod;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    Trace.WriteLine("Exception: " + ex.Message);
                }
            }
            else
            {
                return (Module)moduleTable[key];
            }
            return null;
        }
        public void removeModule(IModuleKey key)
        {
            if (IsModuleAvailable(key))
            {
               
                try
                {
                    IModule m = null;
                    // The module to stop is taken from key.Module, not from the dictionary entry,
                    // so nothing is stopped when the key carries no module.
                    if(key.Module!=null)
                       m= key.Module ;
                    moduleTable.Remove(key);
                    // The flag is set after removal, so the module is already unreachable through
                    // the table when it is told to stop.
                    if (m != null)
                        m.StopThreadRunning = true;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    Trace.WriteLine("Exception: " + ex.Message);
                }
            }
        }
        public IWin32Window getParentWindow()
        {
            // Uses myHost directly, so this fails if the host has not been assigned yet.
            return myHost.getParentWindow();
        }

        #region MMReport
        public bool CanOpenSrpt(string fileName)
        {
            // A parse attempt used as a probe: any exception means false, and the parsed data is
            // discarded.
            try
            {
                MMS6370ServiceReportData.GetServiceReportDataFromFile(fileName);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public IModule OpenSrpt(string fileName)
        {
            // Unlike CanOpenSrpt, exceptions from reading the file propagate to the caller.
            MMS6370ServiceReportData data = MMS6370ServiceReportData.GetServiceReportDataFromFile(fileName);
            // The key is the serial number plus the localized "(Service Report)" suffix, and the
            // module type is cast from the report's Modultyp.
            ModuleKey modKey = new ModuleKey(data.DeviceIdData.SerialNo + Locale.GetStandardLanguage("(Service Report)"), (M6Modules)data.DeviceIdData.Modultyp);
            modKey.Name = data.InfoData.NameOfMeasuring;
            modKey.SubType = data.DeviceIdData.SubTyp;
            modKey.Profibus = data.StatusData.F_ProfibusHardwareVorhanden;
            // getModule creates and caches the module, then getInternModule finds that cached
            // entry and returns it as a Module. Both names therefore refer to one object, and that
            // object is returned.
            IModule modul = getModule(modKey);
            Module extModul = getInternModule(modKey);
            extModul.realData.Status = data.StatusData;
            extModul.realData.Info = data.InfoData;
            extModul.realData.ConfigGen = data.ConfigData;
            extModul.realData.DeviceId = data.DeviceIdData;
            extModul.realData.ExtVersion = data.ExtendedVersionData;
            extModul.realData.EventData = data.EventData;
            // The config and info parts of configData are new objects filled through Update. The
            // other configData fields and all realData fields are assigned the objects loaded from
            // the file.
            MMS6370ConfigData convData = new MMS6370ConfigData();
            convData.Update(data.ConfigData);
            extModul.configData.ConfigGen = convData;
            extModul.configData.Status = data.StatusData;
            MMS6370InfoData iyData = new MMS6370InfoData();
            iyData.Update(data.InfoData);
            extModul.configData.Info = iyData;
            extModul.configData.DeviceId = data.DeviceIdData;
            extModul.configData.ExtVersion = data.ExtendedVersionData;
            return modul;
        }
        #endregion
    }
}
