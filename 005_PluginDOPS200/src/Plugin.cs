using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows.Forms;

using Plugin_DOPS_200.Core;

using JalsaLia;
using JalsaLia.Interfaces;
using JalsaLia.Com;
using JalsaLia.Modules;
using JalsaLia.UserAdmin;
using JalsaLia.PluginInterfaces;

namespace Plugin_DOPS_200
{

    /// <summary>
    /// Plugin class with methods for module creation and event handling to the plug-in system
    /// </summary>
    [Export(typeof(IPlugin))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PluginTypeAttribute(Type = M6Modules.MMS6370_GEN, Version = supportedFWVersion)]
    public class Plugin : IPlugin
    {
        // supported firmware version
        public const int supportedFWVersion = 2;
        public const M6Modules supportedModuleTyp = M6Modules.MMS6370_GEN;

        /// <summary>
        /// Defines the UseAsynchronCommunication to false, true means, that the configuration communication is asynchron (= use the ThreadStart Command and answer Anonymous Function support)
        /// </summary>
        public bool UseAsynchronCommunication { get; set; }

        /// <summary>
        /// A logger -> throws log messages to file or cmd window
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // name of the plug-in -> shown in UI
        private string myName = "Plugin_DOPS_200";
        // short description of the plug-in -> shown in UI
        private string myDescription = "This is a set of commands and UI for the DOPS system with firmware 40";
        private string myAuthor = "Max Mustermann";

        // my host for all the services between plug-in and CS
        private IPluginContainer myHost;

        // userAuthentification object -> de/activation of buttons functions on authcode account tags
        private IUserAuthentification userAuthend;

        // the module Table needed, so that each module in the plugin has got a unique address in that system
        private Dictionary<IModuleKey, IModule> moduleTable = new Dictionary<IModuleKey, IModule>();

        // the constructor
        public Plugin()
        {
            // Configuration communication is synchronous unless the host sets this property
            // afterwards.
            UseAsynchronCommunication = false;
        }

        #region IPlugin Member

        public string Description
        { get { return myDescription; } }
        public string Author
        { get { return myAuthor; } }

        public IPluginContainer Host
        { get { return myHost; } set { myHost = value; } }

        public IUserAuthentification UserAuthend
        { get { return userAuthend; } set { userAuthend = value; } }

        public string Name
        { get { return myName; } }

        public int SupportedFWVersion
        { get { return supportedFWVersion; } }

        public M6Modules SupportedModuleTyp
        { get { return supportedModuleTyp; } }

        // not needed at this time
        public void Initialize()
        { }

        public void Dispose()
        { }

        // not needed at this time
        public void Start()
        { }

        public void RemoveBinding(IComModule Port, IModuleKey key)
        {
            this.Host.RemoveBinding(Port, key);
        }

        // stop the running threads of each module in the list
        public void Stop()
        {
            // Stop only sets the flag; modules stay in the table and can be fetched again
            // afterwards.
            foreach (KeyValuePair<IModuleKey, IModule> entry in this.moduleTable)
            {
                IModule module = entry.Value;
                // Entries may be null, so they are skipped rather than dereferenced.
                if (module != null)
                {
                    module.StopThreadRunning = true;
                }
            }
        }

        public List<IModuleKey> getAvailableModules()
        {
            // A copy of the keys, so callers may add or remove modules while walking this list
            // without breaking the enumeration.
            return new List<IModuleKey>(this.moduleTable.Keys);
        }

        public bool IsModuleAvailable(IModuleKey key)
        {
            return this.moduleTable.ContainsKey(key);
        }

        public IModule getModule(IModuleKey key)
        {
            if (!this.IsModuleAvailable(key))
            {
                try
                {
                    Module module = new ModuleGUI(key, this);

                    // A key without a firmware version or with module type inaktiv is given this
                    // plugin's values before it is stored; the key object itself is changed, so
                    // the caller sees the change too.
                    if (key.FwVersion == 0)
                        key.FwVersion = supportedFWVersion;

                    if (key.ModuleType == JalsaLia.M6Modules.inaktiv)
                        key.ModuleType = supportedModuleTyp;

                    // Key and module are only stored once the ModuleGUI was built; if construction
                    // throws, nothing is added and null is returned, so the next call with the
                    // same key tries again.
                    this.moduleTable.Add(key, module);
                    return module;
                }
                catch (Exception e)
                {
                    Log.Error(e.Message);
                    System.Diagnostics.Trace.WriteLine("Exception: " + e.Message);
                    return null;
                }
            }
            // An existing entry is returned as it is; its key is not updated with firmware version
            // or module type.
            return this.moduleTable[key];
        }

        // returns the module as the plugin's own module type (no cast needed)
        public Module getInternModule(IModuleKey key)
        {
            // Builds and stores a module the same way as getModule, so both calls share one table
            // entry per key.
            if (!this.IsModuleAvailable(key))
            {
                try
                {
                    Module module = new ModuleGUI(key, this);

                    if (key.FwVersion == 0)
                        key.FwVersion = supportedFWVersion;

                    if (key.ModuleType == JalsaLia.M6Modules.inaktiv)
                        key.ModuleType = supportedModuleTyp;

                    this.moduleTable.Add(key, module);
                    return module;
                }
                catch (Exception e)
                {
                    Log.Error(e.Message);
                    System.Diagnostics.Trace.WriteLine("Exception: " + e.Message);
                    return null;
                }
            }
            // The cast holds only as long as every entry in the table is created as ModuleGUI, as
            // in both creation paths here.
            return (Module)this.moduleTable[key];
        }

        public void removeModule(IModuleKey key)
        {
            if (this.IsModuleAvailable(key))
            {
                try
                {
                    // The module to stop is taken from key.Module, not from the table; if the key
                    // has no module set, the entry is removed without stopping anything.
                    IModule module = null;
                    if (key.Module != null)
                    {
                        module = key.Module;
                    }
                    // Removal comes before the stop flag, as the existing comment explains; the
                    // order must stay this way.
                    this.moduleTable.Remove(key);
                    // set stop flag after delete, if not exception in random start commands may be thrown (module = null) and then Host.BackgroundProcessIsRunning(this.StopThreadRunning)
                    if (module != null)
                    {
                        module.StopThreadRunning = true;
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e.Message);
                    System.Diagnostics.Trace.WriteLine("Exception: " + e.Message);
                }
            }
        }

        public IWin32Window getParentWindow()
        {
            return this.myHost.getParentWindow();
        }

        /// <summary>
        /// Check if file is a service report
        /// </summary>
        /// <param name="fileName">file name of the service report</param>
        /// <returns></returns>
        public bool CanOpenSrpt(string fileName)
        {
            try
            {
                // The file is fully read only to see whether it parses; the result is discarded
                // and any exception means "not a service report".
                DataTypes.MMS6370ServiceReportData.GetServiceReportDataFromFile(fileName);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create a module for a service report
        /// </summary>
        /// <param name="fileName">file name of the service report</param>
        /// <returns></returns>
        public IModule OpenSrpt(string fileName)
        {
            DataTypes.MMS6370ServiceReportData data;
            // No try here: an unreadable or invalid file throws to the caller, unlike CanOpenSrpt,
            // which only reports false.
            data = DataTypes.MMS6370ServiceReportData.GetServiceReportDataFromFile(fileName);

            // The "(Service Report)" suffix keeps a report's key apart from the key of a connected
            // device with the same serial number.
            ModuleKey key = new ModuleKey(data.DeviceIdData.SerialNo + "(Service Report)", (M6Modules)data.DeviceIdData.Modultyp);
            key.Name = data.InfoData.NameOfMeasuring;
            key.SubType = data.DeviceIdData.SubTyp;
            key.Profibus = data.StatusData.F_ProfibusHardwareVorhanden;

            // If this key is already in the module table, the existing module is returned and its
            // data is overwritten with the report contents.
            IModule module = getModule(key);

            // Same key as the getModule call above, so this returns the module just created (or
            // already tracked) as the plugin's own type instead of a second instance.
            Module intern = getInternModule(key);

            // The live data takes the report objects as they are, while ConfigGen and Info on the
            // config side below get new objects filled by Update, so changing the configuration
            // does not change the loaded report values.
            intern.realData.Status = data.StatusData;
            intern.realData.Info = data.InfoData;
            intern.realData.ConfigGen = data.ConfigData;
            intern.realData.DeviceId = data.DeviceIdData;
            intern.realData.ExtVersion = data.ExtendedVersionData;

            DataTypes.MMS6370ConfigData cfg = new DataTypes.MMS6370ConfigData();
            cfg.Update(data.ConfigData);

            intern.configData.ConfigGen = cfg;
            intern.configData.Status = data.StatusData;

            DataTypes.MMS6370InfoData info = new DataTypes.MMS6370InfoData();
            info.Update(data.InfoData);
            intern.configData.Info = info;
            intern.configData.DeviceId = data.DeviceIdData;
            intern.configData.ExtVersion = data.ExtendedVersionData;

            return module;
        }

        #endregion
    }
}
