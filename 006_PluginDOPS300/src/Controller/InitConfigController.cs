/*
 * Backs the new-configuration view. It registers with the view through AddListener and fills the
 * current module's configuration from one of several sources: a default file or built-in defaults,
 * a chosen file, another monitor, or nothing. Each path that replaces data first calls
 * askToOverwrite, and on success it raises NavigateConfigEvent so the parent form can switch
 * screens. WithOrWithoutConfigArg is a separate event argument that carries a LoadConfig flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Plugin_DOPS_300.Forms.Components;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.Core;
using MultiLang;

namespace Plugin_DOPS_300.Controller
{
    /// <summary>
    /// Event data carrying a LoadConfig flag; the field starts true, but the constructor always
    /// overwrites it with the given value.
    /// </summary>
    public class WithOrWithoutConfigArg : EventArgs
    {

        #region public Members LoadConfig

        public bool LoadConfig
        {
            get { return _loadConfig; }
            set { _loadConfig = value; }
        }

        private bool _loadConfig = true;

        #endregion

        public WithOrWithoutConfigArg(bool bLoadConfig)
        {
            _loadConfig = bLoadConfig;
        }

    }
    public class InitConfigController
    {
        #region Delegates and Events

        /// <summary>
        /// muss in parent Form behandelt werden
        /// </summary>
        public event Forms.Components.NavigateStatusDelegate NavigateStatusEvent;

        /// <summary>
        /// muss in parent Form behandelt werden
        /// </summary>
        public event NavigateConfigDelegate NavigateConfigEvent;

        #endregion

        #region Member Variables

        private Core.Module _module;
        private UCNewConfig _view;

        #endregion

        #region Properties

        public Core.Module Module
        {
            get { return _module; }
        }

        #endregion

        /// <summary>
        /// The controller registers itself with the view as soon as it is created.
        /// </summary>
        public InitConfigController(Core.Module module, UCNewConfig view)
        {
            _module = module;
            _view = view;
            this._view.AddListener(this);
        }

        public void NavigateToStatus()
        {
            // Raised only when a handler is attached; with none, the navigation request is
            // silently dropped.
            if (NavigateStatusEvent != null)
            {
                NavigateStatusEvent(this, new EventArgs());
            }
        }

        public void NavigateToConfig()
        {
            if (NavigateConfigEvent != null)
            {
                NavigateConfigEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Without a module, nothing counts as configured, so the method returns false instead of
        /// throwing.
        /// </summary>
        public bool isConfigInitialized()
        {
            if (Module != null)
            {
                return Module.isConfigInitialized();
            }

            return false;
        }

        /// <summary>
        /// Returns true without asking when no configuration exists yet, since nothing would be
        /// lost. Otherwise only a Yes in the dialog returns true.
        /// </summary>
        public bool askToOverwrite()
        {
            if (isConfigInitialized() == true)
            {
                DialogResult result = MessageBox.Show(ml.ml_string(561, "Soll die bestehende Konfiguration überschrieben werden?\nDas hat noch keine Auswirkung auf die Konfiguration des Monitors."),
                                                      ml.ml_string(562, "Warnung"), MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        public void loadDefaultData()
        {
            if (Module != null)
            {
                if (askToOverwrite() == true)
                {
                    // The default file is looked up next to the running executable, not in the
                    // working directory. If it is absent, the module's built-in defaults are used
                    // instead.
                    string execPath = Path.GetDirectoryName(Application.ExecutablePath);
                    string filePath = Path.Combine(execPath, "6370_Default_Config.mcfg");

                    if (File.Exists(filePath) == true)
                    {
                        Module.DeserializeConfig(filePath);
                    }
                    else
                    {
                        Module.LoadDefaultConfig();
                    }

                    NavigateToConfig();
                }
            }
        }

        public void loadSavedConfig(string configFileName)
        {
            // The file check runs before the module check, so a missing file is reported even when
            // there is no module.
            if (!File.Exists(configFileName))
            {
                MessageBox.Show(ml.ml_string(563, "Die Datei existiert nicht oder nicht mehr!\n") +configFileName , ml.ml_string(341, "Information") , MessageBoxButtons.OK);
                return;
            }

            if (Module != null)
            {
                if (askToOverwrite() == true)
                {
                    Module.DeserializeConfig(configFileName);
                    NavigateToConfig();
                }
            }
        }

        public void loadOtherMonitor(IModuleKey key)
        {
            if (key == null)
            {
                MessageBox.Show(ml.ml_string(564, "Der Monitor existiert nicht oder nicht mehr!"), ml.ml_string(341, "Information"), MessageBoxButtons.OK);
                
                return;
            }


            if (Module != null)
            {
                Plugin plugin = (Plugin)Module.Plugin;

                Module anotherModule = plugin.getInternModule(key);

                // Short-circuiting fixes the order: the overwrite prompt appears only when the
                // other monitor has no configuration, and the container load runs only after a
                // Yes. If the prompt is declined or no host module matches the key, control falls
                // through to the warning below.
                if ((anotherModule.isConfigInitialized() == false) && (askToOverwrite() == true) && (CheckAndLoadFromContainer(key) == true))
                {
                        NavigateToConfig();

                    return;
                }
           
                if (anotherModule.isConfigInitialized() == false)
                {
                        MessageBox.Show(ml.ml_string(650, "Die Konfiguration des Monitors ist noch nicht initialisiert und kann deshalb nicht verwendet werden!"), ml.ml_string(562, "Warnung"), MessageBoxButtons.OK);
                        return;
                }
                else
                {
                    // The other monitor is initialized on this path, so this is the only prompt
                    // shown.
                    if (askToOverwrite() == true)
                    {
                    // ConfigGen and Info are taken from the other monitor through Copy. The save
                    // time and user are then reset, so the result does not carry the other
                    // monitor's last-save details.
                    Module.configData.ConfigGen = anotherModule.configData.ConfigGen.Copy();
                    Module.configData.Info = anotherModule.configData.Info.Copy();

                    Module.configData.Info.LastSaveTime = DateTime.MinValue;
                    Module.configData.Info.User = "";

                    NavigateToConfig();
                    }
                }
            }
        }

        /// <summary>
        /// Pulls the configuration of the host module whose key matches, by way of a temp file.
        /// That module's ConfigFileName is pointed at the temp file for SaveConfiguration and
        /// restored right after, so it keeps its own file name. The temp file is then loaded into
        /// this module and deleted. Returns false for a null key, a missing host, or no match.
        /// </summary>
        private bool CheckAndLoadFromContainer(IModuleKey key)
        {
            if (key == null)
                return false;

            Plugin plugin = Module.Plugin as Plugin;
            if (plugin != null && plugin.ExtHost != null)
            {

                System.Collections.Generic.List<IModule> modules = plugin.ExtHost.getAvailableModules();
                foreach (var module in modules)
                {
                    if (key == module.Key)
                    {
                        string tempFilenamePlusPath;
                        string oldName;

                        oldName = "";
                        tempFilenamePlusPath = System.IO.Path.GetTempFileName();

                        oldName = module.ConfigFileName;
                        module.ConfigFileName = tempFilenamePlusPath;

                        module.SaveConfiguration();

                        module.ConfigFileName = oldName;

                         Module.LoadConfiguration(tempFilenamePlusPath);

                        System.IO.File.Delete(tempFilenamePlusPath);

                        return true;
                    }
                }

            }
          

            return false;
        }

        /// <summary>
        /// Leaves existing data alone and calls createDefaultData only when ConfigGen or Info is
        /// still null.
        /// </summary>
        public void loadNothing()
        {
            if (Module != null)
            {
                if (Module.configData.ConfigGen == null)
                {
                    Module.configData.createDefaultData();
                }
                if (Module.configData.Info == null)
                {
                    Module.configData.createDefaultData();
                }
            }
        }
    }
}
