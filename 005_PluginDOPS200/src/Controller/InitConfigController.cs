/*
 * Handles the choice of where a module's configuration comes from: a default file next to the
 * executable, built-in defaults, a saved file, or another monitor's configuration. The result is
 * written into the module's configData. Each loader calls askToOverwrite before replacing an
 * initialized configuration, then raises NavigateConfigEvent so subscribers can move on.
 * NavigateToStatus raises the separate status event. The constructor registers the controller with
 * its view, and the loading steps are skipped when the module is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms; // Messagebox
using JalsaLia.Interfaces; // IModuleKey
using MultiLang; // ml
using Plugin_DOPS_200.Forms.Components; // NavigateStatusDelegate
using Plugin_DOPS_200.Core; // Module

namespace Plugin_DOPS_200.Controller
{
    public class InitConfigController
    {
        private Forms.Components.NavigateStatusDelegate _navigateStatusDelegate = null;   // Delegate für UC_NewStatus
        public event Forms.Components.NavigateStatusDelegate NavigateStatusEvent
        {
            // The custom accessors keep one multicast delegate, and Combine appends the handler,
            // so adding the same handler twice makes it run twice per raise.
            add{_navigateStatusDelegate = (Forms.Components.NavigateStatusDelegate)
                        (Delegate)Delegate.Combine(_navigateStatusDelegate, (Forms.Components.NavigateStatusDelegate)value);
            }
            // Delegate.Remove takes out the last occurrence of the handler; removing the only
            // handler leaves the field null, which the raise methods check for.
            remove{_navigateStatusDelegate = (Forms.Components.NavigateStatusDelegate)
                        Delegate.Remove(_navigateStatusDelegate, (Forms.Components.NavigateStatusDelegate)value);
            }
        }   // Ende Event Forms.Components.NavigateStatusDelegate

        private NavigateConfigDelegate _navigateConfigDelegate = null;   // Delegate für UC_NewConfig
        public event NavigateConfigDelegate NavigateConfigEvent
        {
            add
            {
                _navigateConfigDelegate = (NavigateConfigDelegate)
                            (Delegate)Delegate.Combine(_navigateConfigDelegate, (NavigateConfigDelegate)value);
            }
            remove
            {
                _navigateConfigDelegate = (NavigateConfigDelegate)
                            Delegate.Remove(_navigateConfigDelegate, (NavigateConfigDelegate)value);
            }
        }   // Ende Event NavigateConfigDelegate

        private Module _module;
        public Module Module { get { return _module; } }

        private Forms.Components.UCNewConfig _view;


        /// <summary>
        /// The view must not be null, because AddListener is called on it immediately and a null
        /// view throws here.
        /// </summary>
        public InitConfigController(Module module, Forms.Components.UCNewConfig view)
        {
            this._module = module;
            this._view = view;
            this._view.AddListener(this);
        }   // Ende Konstruktor


        public void NavigateToStatus()
        {
            // With no subscribers the field is null, and invoking it would throw.
            if (_navigateStatusDelegate != null)
            {
                _navigateStatusDelegate(this, new EventArgs());
            }
        }   // Ende NavigateToStatus

        public void NavigateToConfig()
        {
            if (_navigateConfigDelegate != null)
            {
                _navigateConfigDelegate(this, new EventArgs());
            }
        }   // Ende NavigateToConfig


        /// <summary>
        /// A null module counts as not initialized, which makes askToOverwrite return true without
        /// showing a dialog.
        /// </summary>
        public bool isConfigInitialized()
        {
            return Module != null && Module.isConfigInitialized();
        }   // Ende isConfigInitialized


        /// <summary>
        /// Returns true when there is nothing to lose (no initialized configuration) or the user
        /// picks Yes. No returns false, and the callers then leave the configuration and navigation
        /// untouched.
        /// </summary>
        public bool askToOverwrite()
        {
            if (isConfigInitialized())
            {
                DialogResult dr = MessageBox.Show(ml.ml_string(561, "Soll die bestehende Konfiguration überschrieben werden?\nDas hat noch keine Auswirkung auf die Konfiguration des Monitors."), ml.ml_string(562, "Warnung"), MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    return true;
                }
                return false;
            }
            return true; 
        }   // Ende askToOverwrite


        public void loadDefaultData()
        {
            if (Module != null)
            {
                if (askToOverwrite())
                {
                    // The default file is looked up in the folder of the running executable, for
                    // example the folder that holds the host program, joined with the fixed file
                    // name below.
                    string path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                    string defaultFilePath = System.IO.Path.Combine(path, "6370_Default_Config.mcfg");
                    // A file present there takes precedence over the module's built-in defaults.
                    if (File.Exists(defaultFilePath))
                    {
                        Module.DeserializeConfig(defaultFilePath);
                    }
                    else
                    {
                        Module.LoadDefaultConfig();
                    }
                    NavigateToConfig();
                }
            }
        }   // Ende loadDefaultData

        public void loadSavedConfig(string configFileName)
        {
            // The existence check runs before the module check and the overwrite prompt, so a
            // missing file is reported even when nothing would be loaded.
            if (!File.Exists(configFileName))
            {
                MessageBox.Show(ml.ml_string(563, "Die Datei existiert nicht oder nicht mehr!\n") + configFileName, ml.ml_string(341, "Information"), MessageBoxButtons.OK);
                return;
            }

            if (Module != null)
            {
                if (askToOverwrite())
                {
                    Module.DeserializeConfig(configFileName);
                    NavigateToConfig();
                }
            }
        }   // Ende loadSavedConfig 

        public void loadOtherMonitor(IModuleKey key)
        {
            if (key == null)
            {
                MessageBox.Show(ml.ml_string(564, "Der Monitor existiert nicht oder nicht mehr!"), ml.ml_string(341, "Information"), MessageBoxButtons.OK);
                return;
            }

            if (Module != null)
            {
                // The cast assumes the module's Plugin is this namespace's Plugin type; any other
                // type throws InvalidCastException.
                Plugin plugin = (Plugin)Module.Plugin;
                Module anotherModule = plugin.getInternModule(key);
                // Copying from an uninitialized monitor is refused before the user is asked about
                // overwriting.
                if (!anotherModule.isConfigInitialized())
                {
                    MessageBox.Show(ml.ml_string(650, "Die Konfiguration des Monitors ist noch nicht initialisiert und kann deshalb nicht verwendet werden!"), ml.ml_string(562, "Warnung"), MessageBoxButtons.OK);
                    return;
                }
                if (askToOverwrite())
                {
                    // Only ConfigGen and Info are taken from the other monitor; the rest of
                    // configData keeps its current values.
                    Module.configData.ConfigGen = anotherModule.configData.ConfigGen.Copy();
                    Module.configData.Info = anotherModule.configData.Info.Copy();
                    Module.configData.Info.LastSaveTime = DateTime.MinValue; // sorgt dafuer, dass bei Abschluss der Konfiguration ein neu Konfiguration ausgegeben wird
                    Module.configData.Info.User = "" ; // Username des letzten Anwenders wird geloecht
                    NavigateToConfig();
                }
            }
        }   // Ende loadOtherMonitor


        public void loadNothing()
        {
            if (Module != null)
            {
                // A missing ConfigGen or a missing Info triggers createDefaultData. Unlike the
                // other loaders, nothing is asked and no navigation event is raised.
                if (Module.configData.ConfigGen == null)
                {
                    Module.configData.createDefaultData();
                }
                if (Module.configData.Info == null)
                {
                    Module.configData.createDefaultData();
                }
            }
        }   // Ende loadNothing

    }   // end class
}   // end namespace 
