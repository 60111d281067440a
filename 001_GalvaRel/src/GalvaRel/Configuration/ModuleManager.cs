using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JalsaLia;
using JalsaLia.Interfaces;
using JalsaLia.Modules;
using JalsaLia.PluginInterfaces;
using log4net;
using JalsaLia.UserAdmin;
using MultiLang;
namespace GalvaRel.Configuration
{
    /// <summary>
    /// Singleton that keeps three lists of module keys (newly found, project, no plugin) and turns
    /// keys into live modules through the MEFHelper plugin manager. Each key that is resolved
    /// carries its module and plugin back on itself.
    /// </summary>
    public class ModuleManager
    {
        #region Singleton Instance

        /// <summary>
        /// Read and written by the Instance getter with double-checked locking on syncRoot;
        /// volatile makes sure other threads see the finished instance.
        /// </summary>
        private static volatile ModuleManager instance;

        #endregion

        #region Fields

        /// <summary>
        /// One logger for the class; it is static, so the static factory methods can log before or
        /// without an instance.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Keys made by createNewFoundModule, each with a DummyModule. Every access locks the list
        /// itself, and a key leaves it when createNewModule succeeds for an equal key.
        /// </summary>
        private List<IModuleKey> newFoundModulesList = new List<IModuleKey>();
        /// <summary>
        /// Keys made by createProjectModule. Duplicates are avoided by Contains before Add.
        /// </summary>
        private List<IModuleKey> projectModulesList = new List<IModuleKey>();
        /// <summary>
        /// Keys that getModule could not resolve to any plugin. It is checked so the missing-plugin
        /// message box is shown only once for each equal key.
        /// </summary>
        private List<IModuleKey> noPluginModulesList = new List<IModuleKey>();
        /// <summary>
        /// CreateNewModule draws serials from 1 while the counter is below NEW_SN_MAX, so 1 to 299.
        /// Each is formatted as eight digits, for example 1 becomes "00000001".
        /// </summary>
        private static int NEW_SN_START = 1;
        /// <summary>
        /// Static and never reset, so serials used or skipped by failed attempts are not tried
        /// again during the process's lifetime.
        /// </summary>
        private static int newSerialNumber = NEW_SN_START;
        private static int NEW_SN_MAX = 300;
        /// <summary>
        /// Serials for CreateProjectModule without a serial start at 301 and only grow, so they
        /// stay above the CreateNewModule range.
        /// </summary>
        private static int NEW_DUMMY_SN_START = 301;
        private static int newDummySerialNumber = NEW_DUMMY_SN_START;
        private MEFHelper pluginManager;
        private IPluginContainer parentWindow;
        /// <summary>
        /// Lock object used only for creating the singleton.
        /// </summary>
        private static object syncRoot = new Object();
        #endregion

        #region Properties
        public List<IModuleKey> NewFoundModulesList
        {
            // Returns null when the constructor could not obtain the plugin manager. Otherwise it
            // builds a new list on each call, with the modules of active plugins first and then
            // the newly found keys. A key present in both appears twice, and changes to the
            // returned list do not touch the internal one.
            get 
            {
                if (pluginManager == null)
                {
                    return null;
                }
                lock (newFoundModulesList)
                {
                    List<IModuleKey> retList = new List<IModuleKey>();
                    // Geräte die im ActivePlugins sind werden bei einem Scan nicht gefunden. deshalb:
                    // Die Geräte der Plugins die schon geladen sind der Liste addieren.
                    foreach (KeyValuePair<string, IPlugin> entry in pluginManager.ActivePlugins)
                    {
                        IPlugin myPlugin = entry.Value;
                        List<IModuleKey> allModules = myPlugin.getAvailableModules();
                        foreach (IModuleKey plugModule in allModules)
                        {
                            retList.Add(plugModule);
                        }
                    }
                    retList.AddRange(newFoundModulesList);
                    return retList;
                }
            }
        }

        public List<IModuleKey> ProjectModulesList
        {
            // Returns the live list, so callers see and can change the manager's own contents.
            get { return projectModulesList; }
        }

        public List<IModuleKey> NoPluginModulesList
        {
            get { return noPluginModulesList; }
            set { noPluginModulesList = value; }
        }
   
        public IPluginContainer ParentWindow
        {
            get { return parentWindow; }
            // The constructor copies ParentWindow while it is still null, so this setter is what
            // actually hands the window to the plugin manager.
            set 
            {
                parentWindow = value;
                if (pluginManager != null)
                {
                    pluginManager.Container = value;
                }
            }
        }

        /// <summary>
        /// Instance des Singletons. Wird der ModuleManager das erstmal aufgerufen,
        /// so wird in der get-Methode die private Konstruktor aufgerufen
        /// </summary>
        public static ModuleManager Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from
                // building two managers.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            try
                            {
                                instance = new ModuleManager();
                            }
                            catch (Exception e)
                            {
                                // If construction throws, instance stays null and this getter
                                // returns null. The next access tries again, and the static
                                // wrappers would then fail on the null instance.
                                Log.Debug(e.Message);
                            }
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Errors are logged, not thrown, so pluginManager may remain null. Only
        /// NewFoundModulesList checks for that; the other members use it directly.
        /// </summary>
        private ModuleManager()
        {
            try
            {
                // ParentWindow is still null here, so the container set on the next line is null
                // until the property is assigned.
                pluginManager = MEFHelper.Instance;
                // Window (IPluginContainer), der als Client von den Modulen genutzt wird
                pluginManager.Container = ParentWindow;
                pluginManager.UserManager = UserManager.Instance;
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
        }
        #endregion


        /// <summary>
        /// Stops and disposes every active plugin, then empties the plugin dictionary.
        /// </summary>
        public void stopAllModules()
        {
            // All Plugins stoppen und löschen
            foreach (KeyValuePair<string, IPlugin> entry in pluginManager.ActivePlugins)
            {
                IPlugin myPlugin = entry.Value;
                myPlugin.Stop();
                myPlugin.Dispose();
            }
            // Cleared after the loop and not inside it, because changing a dictionary while
            // enumerating it throws.
            pluginManager.ActivePlugins.Clear();
       }


        /// <summary>
        /// Answers the same question as getModule but only checks for a plugin. It creates no
        /// module, changes nothing on the key and shows no message.
        /// </summary>
        public bool IsPluginAvailable(IModuleKey key)
        {
            // Version ist 0 bei Suche nach neuen Monitoren
            if (key.FwVersion == 0)
            {
                // This follows the same order as getModule: first the highest M6_20 plugin for
                // version 0, then an exact version match, then a compatible mapping. As in
                // getModule, this exact lookup uses key.ModuleType, but nothing here catches
                // errors, so an overflowing version throws to the caller.
                IPlugin highestVersPlugin = pluginManager.GetPluginWithHighestVersion(M6Modules.M6_20);
                if (highestVersPlugin != null)
                {
                    return true;
                }
            }
            // ist Plugin vorhanden,
            // finde das Plugin mit den richtigen Moduletyp und der passenden Version, 
            // starte das Plugin wenn noch nicht im Pluginpool vorhanden
            IPlugin myPlugin = pluginManager.GetPlugin(key.ModuleType, Convert.ToInt16(key.FwVersion));
            if (myPlugin != null)
            {
                return true;
            }

            // ein kompatible Pluginversion bereitstellen
            // als Standard beim DP und beim KA: 0800
            string compVersionForFw = getCompatiblePluginForFirmware(key);
            // Non-null only when the mapped plugin name is also available for this module type.
            if (compVersionForFw != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only if an equal key was in the list and has been removed. Equality is
        /// whatever ModuleKey.Equals defines.
        /// </summary>
        public bool removeNewFoundModule(IModuleKey key)
        {
            lock (newFoundModulesList)
            {
                if (newFoundModulesList.Contains(key))
                {
                    newFoundModulesList.Remove(key);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Static wrapper that goes through the singleton.
        /// </summary>
        public static ModuleKey CreateNewFoundModule(string serialNumber, JalsaLia.M6Modules type,
                long fwVersion = 0, int address = 0)       
        {
            return Instance.createNewFoundModule(serialNumber, type, fwVersion, address);
        }

        private ModuleKey createNewFoundModule(string serialNumber, JalsaLia.M6Modules type,
                long fwVersion = 0, int address = 0)
        {
            ModuleKey newKey = new ModuleKey(serialNumber, type,  fwVersion, address);
            // A key of type UNKNOWN gets null here, and it is neither stored nor given a module.
            if (newKey.ModuleType == M6Modules.UNKNOWN)
            {
                return null;
            }
            lock (newFoundModulesList)
            {
                // If an equal key is already listed, the stored instance is returned instead of
                // the new one, so all callers share one object and its DummyModule.
                if (newFoundModulesList.Contains(newKey))
                {
                    int index = newFoundModulesList.IndexOf(newKey);
                    ModuleKey foundKey = (ModuleKey)newFoundModulesList[index];
                    return foundKey;
                }
                else
                {
                    // A new key gets a placeholder DummyModule before it is added; createNewModule
                    // accepts such keys even if a plugin already lists them.
                    DummyModule newModul = new DummyModule(newKey);
                    newKey.Module = newModul;
                    if (newKey.ModuleType != M6Modules.UNKNOWN)
                    {
                        newFoundModulesList.Add(newKey);
                    }
                    return newKey;
                }
            }
        }
        public static ModuleKey CreateProjectModule(JalsaLia.M6Modules type, long fwVersion = 0, int address = 0)
        {
            // Post-increment: the first call uses "301", the next "302". The number is consumed
            // even if the type is UNKNOWN.
            int sn = newDummySerialNumber++;
            return CreateProjectModule(sn.ToString(), type, fwVersion, address);    
        }
        public static ModuleKey CreateProjectModule(string serialNumber, JalsaLia.M6Modules type,
                long fwVersion = 0, int address = 0)
        {
            return Instance.createProjectModule(serialNumber, type, fwVersion, address);
        }

        /// <summary>
        /// Unlike createNewFoundModule, an UNKNOWN type returns the new key (not null), without a
        /// module and without adding it to the list.
        /// </summary>
        private ModuleKey createProjectModule(string serialNumber, JalsaLia.M6Modules type,
                long fwVersion = 0, int address = 0)
        {
            ModuleKey newKey = new ModuleKey(serialNumber, type, fwVersion, address);
            if(newKey.ModuleType == M6Modules.UNKNOWN)
            {
                return newKey;
            }
            if (projectModulesList.Contains(newKey))
            {
                int index = projectModulesList.IndexOf(newKey);
                ModuleKey foundKey = (ModuleKey)projectModulesList[index];
                return foundKey;
            }
            {
                // Reached only when no equal key is listed. The key gets a DummyModule and is
                // stored.
                DummyModule newModul = new DummyModule(newKey);
                newKey.Module = newModul;
                if (newKey.ModuleType != M6Modules.UNKNOWN)
                {
                    projectModulesList.Add(newKey);
                }
                return newKey;
            }
        }

        /// <summary>
        /// This Mehtod searches for the next working serialnumber und creates the correspsonding ModuleKey
        /// </summary>
        /// <param name="type">type of the Module to create</param>
        /// <param name="fwVersion"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static ModuleKey CreateNewModule(JalsaLia.M6Modules type, long fwVersion = 0,
                int address = 0)
        {
            // Each serial is taken before the attempt. When createNewModule throws (module already
            // present or no plugin), the exception is logged and the next serial is tried. For
            // example, a failure on "00000001" moves on to "00000002". The method returns null
            // once the counter reaches 300.
            while (newSerialNumber < NEW_SN_MAX)
            {
                try
                {
                    String sn = (newSerialNumber++).ToString("00000000");
                    ModuleKey key = Instance.createNewModule(sn, type, fwVersion, address);
                    // createNewModule only returns after getModule yielded a module, so this check
                    // mainly guards the key's state.
                    if (key != null && key.Module != null) 
                    {
                        return key;
                    }
                }
                catch (Exception e)
                {
                    Log.Debug(e.Message);
                    continue;
                }
            }
            return null;
        }

        public static ModuleKey CreateNewModule(ModuleKey key)
        {
            return Instance.createNewModule(key);
        }

        public static ModuleKey CreateNewModule(string serialNumber, JalsaLia.M6Modules type,
                long fwVersion = 0, int address = 0)
        {
            return Instance.createNewModule(serialNumber, type, fwVersion, address);
        }

        private ModuleKey createNewModule(string serialNumber, JalsaLia.M6Modules type,
                long fwVersion, int address)
        {
            ModuleKey newKey = new ModuleKey(serialNumber, type, fwVersion, address);
            return createNewModule(newKey);
        }

        /// <summary>
        /// Rejects a key that an active plugin already holds with a real module. A key whose module
        /// is a DummyModule may be turned into a real one. getModule stores the module and plugin
        /// on the key. On success an equal key is dropped from the newly found list, and the same
        /// key object is returned.
        /// </summary>
        private ModuleKey createNewModule(ModuleKey key)
        {
            if (isModuleAvailable(key)
                && !(key.Module is DummyModule))
            {
                throw new Exception(ml.ml_string(181, "Monitor ist schon vorhanden!"));
            }
            // holt das Modul über dessen Plugin
            IModule module = getModule(key);
            if (module == null)
            {
                throw new Exception(ml.ml_string(180, "Monitor konnte nicht erzeugt werden!"));
            }
            removeNewFoundModule(key);

            return key;
        }

        public static void DeleteModule(ModuleKey key)
        {
            Instance.deleteModule(key);
        }

        /// <summary>
        /// When the key has a plugin, both branches ask that plugin to remove it. Without a plugin
        /// but with a module, only StopThreadRunning is set. With neither, a localized exception is
        /// thrown.
        /// </summary>
        private void deleteModule(ModuleKey key)
        {
            if (isModuleAvailable(key) && key.Plugin != null)
            {
                key.Plugin.removeModule(key);
            }
            else
            {
                if (key.Plugin != null)
                {
                    key.Plugin.removeModule(key);
                    return;
                }
                else if (key.Module != null)
                {
                    key.Module.StopThreadRunning = true;
                    return;
                }
                else
                {
                    throw new Exception(ml.ml_string(182, "Monitor konnte nicht gelöscht werden!"));
                }
            }
        }

        /// <summary>
        /// Checks the keys of all active plugins. It compares with ModuleKey's == operator, which
        /// is reference equality unless ModuleKey overloads it. The foreach cast throws
        /// InvalidCastException if a plugin lists an IModuleKey that is not a ModuleKey.
        /// </summary>
        public bool isModuleAvailable(ModuleKey key)
        {
            foreach (KeyValuePair<string, IPlugin> entry in pluginManager.ActivePlugins)
            {
                IPlugin myPlugin = entry.Value;
                List<IModuleKey> allModules = myPlugin.getAvailableModules();
                foreach (ModuleKey plugModule in allModules)
                {
                    if (plugModule == key)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search as isModuleAvailable, but it returns the instance the plugin holds, so
        /// callers can switch to that object.
        /// </summary>
        public ModuleKey getExistingKey(ModuleKey key)
        {
            foreach (KeyValuePair<string, IPlugin> entry in pluginManager.ActivePlugins)
            {
                IPlugin myPlugin = entry.Value;
                List<IModuleKey> allModules = myPlugin.getAvailableModules();
                foreach (ModuleKey plugModule in allModules)
                {
                    if (plugModule == key)
                    {
                        return plugModule;
                    }
                }
            }
            return null;
        }

        public IModule getModule(IModuleKey key)
        {
            try
            {
                System.Globalization.CultureInfo currentCI = System.Threading.Thread.CurrentThread.CurrentUICulture;

                IPlugin myPlugin = null;
                // wenn der Key schon ein Module kennt, dann Modul zurückgeben
	            if (key.Module != null && key.Plugin != null)
	            {
	                return key.Module;
	            }
                
                // Version ist 0 bei Suche nach neuen Monitoren
                if (key.FwVersion == 0)
                {
                    // For version 0 the highest M6_20 plugin is used whatever the key's ModuleType
                    // is.
                    IPlugin highestVersPlugin = pluginManager.GetPluginWithHighestVersion(M6Modules.M6_20);
                    if (highestVersPlugin != null)
                    {
                        IModule retModule = highestVersPlugin.getModule(key);
                        key.Module = retModule;
                        key.Plugin = highestVersPlugin;
                        return retModule;
                    }
                }
                // ist Plugin vorhanden,
                // finde das Plugin mit den richtigen Moduletyp und der passenden Version, 
                // starte das Plugin wenn noch nicht im Pluginpool vorhanden
                myPlugin = pluginManager.GetPlugin(key.ModuleType, Convert.ToInt16(key.FwVersion));
                if (myPlugin != null)
                {
                    IModule retModule = myPlugin.getModule(key);
                    key.Module = retModule;
                    key.Plugin = myPlugin;
                    return retModule;
                }

                // ein kompatible Pluginversion bereitstellen
                // als Standard beim DP und beim KA: 0800
                string compVersionForFw = getCompatiblePluginForFirmware(key);
                if (compVersionForFw != null)
                {
                    // Looks the plugin up a second time, now by the mapped version string instead
                    // of the numeric firmware version.
                    myPlugin = pluginManager.GetPlugin(key.ModuleType, compVersionForFw);
                    if (myPlugin != null)
                    {
                        // Both branches fetch the module and bind it and the plugin to the key in
                        // the same way.
                        if (myPlugin.IsModuleAvailable(key))
                        {
                            IModule retModule = myPlugin.getModule(key);
                            key.Module = retModule;
                            key.Plugin = myPlugin;
                            return retModule;
                        }
                        else
                        {
                            IModule retModule = myPlugin.getModule(key);
                            key.Module = retModule;
                            key.Plugin = myPlugin;
                            return retModule;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            // Reached after any swallowed exception or when no lookup matched. The blocking
            // message box appears only for the first failing key of each equal value; later calls
            // return null silently.
            if (!NoPluginModulesList.Contains(key))
            {
                NoPluginModulesList.Add(key);
                String errMesage = String.Format(ml.ml_string(37,
                    "Kein Plugin für das Modul: {0} vorhanden!\nKommunikations-Version: {1} wird nicht unterstützt\nModul S/N: {2}"),
                    key.Name, key.FwVersion, key.SerialNo);
                System.Windows.Forms.MessageBox.Show(errMesage, ml.ml_string(42, "Fehlendes Plugin"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
            }
            return null;
        }
        /// <summary>
        /// Methode gibt die passende Pluginversion zur Kommunkationsversion des Moduls zurück bzw. den
        /// String ,ausdem das passende Plugin bestimmt werden kann.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string getCompatiblePluginForFirmware(IModuleKey key)
        {
            ModulePluginMapping map = new ModulePluginMapping();
            string retVersion = map.getPluginName(key);
            if (pluginManager.IsPluginAvailable(key.ModuleType, retVersion))
            {
                return retVersion;
            }
            return null;
        }

        /// <summary>
        /// The plugin is chosen from the report file, which then opens it into a module. The key is
        /// linked back to that module and the workflow is marked as backed up. The module is not
        /// added to any of the manager's lists here.
        /// </summary>
        public void CreateFromServiceReport(string fileName)
        {
            IPlugin myPlugin = pluginManager.GetPluginForServicereport(fileName);
            IModule myModule = myPlugin.OpenSrpt(fileName);
            myModule.Key.Module = myModule;
            myModule.WorkFlow = WorkFlowState.ModuleBackuped;
        }
    }
}
