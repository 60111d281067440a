/*
 * Represents one monitor module inside the host plugin. At construction it starts a monitor
 * thread, and it keeps that thread's UI culture in step with language changes. It drives the
 * inherited command queue to read, send and poll configuration and status. Configuration moves
 * between the module and .mcfg files through MMS6370ConfigFileData: the dialog-driven methods show
 * errors in message boxes, while WriteConfigToFile, ReadAndLoadConfigFromFile and
 * LoadDefaultConfiguration rethrow them. ConfigFileName is the shared state, since loads and saves
 * set it and SaveConfiguration prompts only while it is null. GetConfigReportData and GetValue
 * expose the received data for reports and by dotted path.
 */
using MLRuntime;
using MultiLang;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CS_BaseInterface.Reporting;
using JalsaLia.Interfaces;
using JalsaLia.PluginInterfaces;
using JalsaLia.UserAdmin;
using log4net;
using RemoteControlInterface;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components;

namespace Plugin_DOPS_300.Core
{
    public class Module : ModuleCommands, IModule, IRemoteControlable
    {
        public bool ignoreResultDialog = false;

        private bool _showDialogs = true;
        /// <summary>
        /// Show dialogs or not
        /// </summary>
        public bool ShowDialogs
        {
            get { return _showDialogs; }
            set { _showDialogs = value; }
        }

        public ModuleInfo moduleInfo;

        public string SerialNumber
        {
            get
            {
                return moduleKey.SerialNo;
            }
        }

        private string project;
        public string ProjectName
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
            }
        }

        private string configFileName;
        public string ConfigFileName
        {
            get
            {
                return configFileName;
            }
            set
            {
                configFileName = value;
            }
        }

        /// <summary>
        /// Acts only when the value actually changes. Setting true empties the command queue, and
        /// setting false queues the status polls again, so repeating the same value never adds
        /// duplicate polls.
        /// </summary>
        public override bool InterruptCommunication
        {
            get
            {
                return _interruptCommunication;
            }
            set
            {
                if (value != _interruptCommunication)
                {
                    _interruptCommunication = value;
                    if (value)
                    {
                        this.Commands.RemoveAllCommands();
                    }
                    else
                    {
                        this.Commands.AddStatusCommands();
                    }
                }
            }
        }

        private IWin32Window parentWindow;

        /// <summary>
        /// Creates the password helper first, hooks language changes, then starts the monitor
        /// thread, named from the module address, that runs threadRun.
        /// </summary>
        public Module(IModuleKey key, IPlugin plugin)
            : base(key, plugin)
        {
            this.password = new ModulePassword(this);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);
            // Called once directly so SelectedCulture holds the current UI culture before the
            // monitor thread is created and started.
            MLRuntime_LanguageChanged();
            // The thread is created after SelectedCulture is set, so later language changes reach
            // it through MLRuntime_LanguageChanged.
            configThread = new System.Threading.Thread(this.threadRun);
            configThread.Name = "Monitor " + moduleKey.Address;
            configThread.Start();

            moduleInfo = new ModuleInfo(this);
        }

        /// <summary>
        /// Copies the calling thread's UI culture into SelectedCulture and onto the monitor thread,
        /// if one exists, so text produced on that thread follows the chosen language.
        /// </summary>
        void MLRuntime_LanguageChanged()
        {
            SelectedCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // if we have a thread, update its current ui culture
            if (configThread != null)
            {
                configThread.CurrentUICulture = SelectedCulture;
            }
        }

        public void Check()
        {
        }

        /// <summary>
        /// Returns a UserControl for this module
        /// </summary>
        /// <returns></returns>
        public virtual UserControl GetConfigControl()
        {
            throw new NotImplementedException("GetConfigControl()");
        }

        /// <summary>
        /// Returns a MenuFunction for this module, or null if there is no function
        /// for this module.
        /// </summary>
        /// <returns></returns>
        public virtual ToolStripMenuItem[] GetConfigMenuItem()
        {
            throw new NotImplementedException("GetConfigMenuItem()");
        }

        public virtual UserControl GetStatusControl()
        {
            throw new NotImplementedException("GetStatusControl()");
        }

        /// <summary>
        /// Shows a configuration view for this module
        /// </summary>
        public virtual void ShowConfigView()
        {
            throw new NotImplementedException("ShowConfigView()");
        }

        /// <summary>
        /// Shows a status view for this module
        /// </summary>
        public virtual void ShowStatusView()
        {
            throw new NotImplementedException("ShowStatusView()");
        }

        /// <summary>
        /// Asks the plugin for the window only on the first call and caches it. If the plugin
        /// returns null, the next call asks again.
        /// </summary>
        public IWin32Window getParentWindow()
        {
            if (parentWindow == null)
            {
                parentWindow = plugin.getParentWindow();
            }
            return parentWindow;
        }

        /// <summary>
        /// With the default empty argument File.Exists is false, so the open dialog appears. A
        /// cancelled dialog leaves ConfigFileName and the loaded data unchanged.
        /// </summary>
        public void LoadConfiguration(string configFile = "")
        {
            if (!File.Exists(configFile))
            {
                //Show OpenFileDialog
                OpenFileDialog dialog = new OpenFileDialog();
                InitConfigFileDialog(dialog);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ConfigFileName = dialog.FileName;
                    DeserializeConfig(ConfigFileName);
                }
            }
            else
            {
                // DeserializeConfig stores this path in ConfigFileName itself.
                DeserializeConfig(configFile);
            }
        }

        /// <summary>
        /// Only stores and returns the chosen path without loading anything, and returns an empty
        /// string on cancel.
        /// </summary>
        public string GetConfigurationFileName()
        {
            //Show OpenFileDialog
            OpenFileDialog dialog = new OpenFileDialog();
            InitConfigFileDialog(dialog);
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                ConfigFileName = dialog.FileName;
                return ConfigFileName;
            }
            return "";
        }

        /// <summary>
        /// Reuses the configuration dialog setup, so the filter and suggested name are those of a
        /// config file, but the result goes into ProjectName.
        /// </summary>
        public string GetProjectFileName()
        {
            //Show OpenFileDialog
            OpenFileDialog dialog = new OpenFileDialog();
            InitConfigFileDialog(dialog);
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                ProjectName = dialog.FileName;
                return ProjectName;
            }
            return "";
        }

        public void SaveConfiguration()
        {
            // Only a null name opens the dialog; once a load or save has set ConfigFileName, later
            // saves write there without asking.
            if (ConfigFileName == null)
            {
                //Show SaveFileDialog
                SaveFileDialog dialog = new SaveFileDialog();
                InitConfigFileDialog(dialog);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ConfigFileName = dialog.FileName;
                    SerializeConfig(ConfigFileName);
                }
            }
            else
            {
                SerializeConfig(ConfigFileName);
            }
        }


        /// <summary>
        /// Sets the file filter, start folder and a suggested name built as product name, a dot,
        /// the serial number and the .mcfg extension.
        /// </summary>
        public void InitConfigFileDialog(FileDialog fileDialog)
        {
            fileDialog.Filter = "AMS 6300 SIS Configuration Files|*.mcfg";
            fileDialog.InitialDirectory = "C:/Jonas/pritatraMMS/Project/";
            string name = Key.Product.ProductName + "." + Key.SerialNo + ".mcfg";
            //Replace "/" by "-" (StandardPatch File or Diagnosis File)
            name = name.Replace("/", "_");
            name = name.Replace(@"\", "_");
            name = name.Replace(':', '_');
            fileDialog.FileName = name;
        }

        public void InitServiceReportFileDialog(FileDialog fileDialog)
        {
            fileDialog.Filter = "AMS 6300 SIS Service Report Files|*.srpt";
            fileDialog.InitialDirectory = "C:/Jonas/pritatraMMS/Project/";
            // DateTime.Now.ToString() is culture-dependent and may contain '/' and ':', which the
            // following replacements turn into underscores.
            string name = Key.Product.ProductName + " - " + DateTime.Now.ToString() + ".srpt";
            //Replace "/" by "-" (StandardPatch File or Diagnosis File)
            name = name.Replace("/", "_");
            name = name.Replace(@"\", "_");
            name = name.Replace(':', '_');
            fileDialog.FileName = name;
        }

        public void SerializeConfig(string completeFileName)
        {
            // Set before the write is attempted, so the name is kept even when serialization
            // fails.
            ConfigFileName = completeFileName;
            // Failures are logged and shown in a message box but not rethrown, so callers cannot
            // tell whether the file was written; WriteConfigToFile rethrows instead.
            try
            {
                (new DataTypes.MMS6370ConfigFileData(this)).Serialize(completeFileName);
            }
            catch (Exception ex)
            {
                Log.Debug(ex.Message);
                MessageBox.Show(MultiLang.ml.ml_string(569, "Fehler beim Speichern des Monitors:\n") + this.Key.Name + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as SerializeConfig: the name is stored first, and an error is shown and
        /// logged rather than passed to the caller.
        /// </summary>
        public void DeserializeConfig(string completeFileName)
        {
            try
            {
                ConfigFileName = completeFileName;
                (new DataTypes.MMS6370ConfigFileData(this)).Deserialize(completeFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLang.ml.ml_string(639, "Fehler beim Laden des Monitors:\n") + this.Key.Name + "\n" + ex.Message);
                Log.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Loads the defaults for backplane code 0xFF and then stamps the current time and user
        /// into the info data of the same setup object.
        /// </summary>
        public void LoadDefaultConfig()
        {
            try
            {
                var mySetup = new DataTypes.MMS6370ConfigFileData(this);
                mySetup.LoadDefaultConfig(0xFF);
                mySetup.InfoData.LastSaveTime = DateTime.Now;
                JalsaLia.UserAdmin.IUser user = UserAuthend.GetCurrentUser();
                mySetup.InfoData.User = user.LoginName;
                // Appends first and family name in parentheses only when at least one is present.
                // For example, login "L" with first name "F" and no family name gives "L (F )".
                if (!string.IsNullOrEmpty(user.FirstName) || !string.IsNullOrEmpty(user.FamilyName))
                {
                    mySetup.InfoData.User += " (";
                    if (!string.IsNullOrEmpty(user.FirstName))
                    {
                        mySetup.InfoData.User += user.FirstName + " ";
                    }
                    if (!string.IsNullOrEmpty(user.FamilyName))
                    {
                        mySetup.InfoData.User += user.FamilyName;
                    }
                    mySetup.InfoData.User += ")";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLang.ml.ml_string(639, "Fehler beim Laden des Monitors:\n") + this.Key.Name + "\n" + ex.Message);
                Log.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Writes a service report through MMS6370ServiceReportData. Unlike the config methods it
        /// does not touch ConfigFileName, and errors only reach a message box and the log.
        /// </summary>
        public void SerializeServiceReport(string completeFileName)
        {
            try
            {
                (new DataTypes.MMS6370ServiceReportData(this)).Serialize(completeFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLang.ml.ml_string(637, "Fehler beim Speichern des Service Reports:\n") + this.Key.Name + "\n" + ex.Message);
                Log.Debug(ex.Message);
            }
        }

        public void DeserializeServiceReport(string completeFileName)
        {
            try
            {
                (new DataTypes.MMS6370ServiceReportData(this)).Deserialize(completeFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(MultiLang.ml.ml_string(638, "Fehler beim Laden des Service Reports:\n") + this.Key.Name + "\n" + ex.Message);
                Log.Debug(ex.Message);
            }
        }

        //-------- daten------------------
        public void ReceiveConfiguration()
        {
            // Only queues the configuration read commands. The data arrives later through the
            // queue, which is why WriteConfigToFile waits for the M6_GET_CONFIG command to leave
            // the list.
            this.Commands.AddConfigCommands(true);
        }

        /// <summary>
        /// Three gates are checked in order: the user right to send data, the GUI finishing any
        /// open edit, then the password prompt. If any of them fails, the method returns silently
        /// and nothing is queued.
        /// </summary>
        public void SendConfiguration()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.SENDDATA))
                {
                    return;
                }

                if (!guiFinishEditing())
                {
                    return;
                }

                if (this.password.askForPasswordIfNecessary())
                {
                    Commands.SendConfiguration1();
                }
            }
            finally
            {
                // Runs on every exit, including the early returns and exceptions, so the wait
                // cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only enables the port settings, so the connection is actually made elsewhere; without a
        /// port both Connect and Disconnect do nothing.
        /// </summary>
        public void Connect()
        {
            if (Port != null)
            {
                Port.Settings.Enabled = true;
            }
        }

        public void Disconnect()
        {
            if (Port != null)
            {
                Port.Settings.Enabled = false;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when neither the received data nor the local config
        /// data holds a ConfigGen; otherwise it returns the property rows followed by the module
        /// info rows.
        /// </summary>
        public IEnumerable<ConfigReportItem> GetConfigReportData()
        {
            //look for data with the "mutex" free
            Plugin_DOPS_300.DataTypes.Data_3_0 locatedData = ( (realData.ConfigGen != null) ? realData.ConfigGen : configData.ConfigGen );
            // The received realData is preferred; configData is the fallback when nothing has been
            // received yet.
            if (locatedData == null)
            {
                return null;
            }
		
            // CsPropertyFactory turns the located data object into report rows through PropList;
            // these come before the module info rows.
            CsPropertyFactory psp = new CsPropertyFactory(locatedData);
            List<ConfigReportItem> items = new List<ConfigReportItem>();
            items.AddRange(psp.PropList);

            //Add Monitor Info
            if (moduleInfo != null)
            {
                // The first row is a group header with empty PropName and Value that carries only
                // the localized caption.
                ConfigReportItem item = new ConfigReportItem();
                item.PropName = "";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(776, "Monitor Informationen");
                // Fitting numbers rise in the order the rows are added, from 1000 for the header
                // to 1013 for Block, with 1006 not used.
                item.Fitting = 1000;
                item.Value = "";
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "ModuleType";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(203, "Monitortyp");
                item.Fitting = 1001;
                item.Value = moduleInfo.ModuleType;
                items.Add(item);


                item = new ConfigReportItem();
                item.PropName = "SerialNumber";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(777, "Seriennummer");
                item.Fitting = 1002;
                item.Value = moduleInfo.SerialNumber;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "FWVersion";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(778, "Firmware-Version");
                item.Fitting = 1003;
                item.Value = moduleInfo.FWVersion;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "PortName";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(779, "Schnittstelle");
                item.Fitting = 1004;
                item.Value = moduleInfo.PortName;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "BackplaneType";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(780, "Backplane Typ");
                item.Fitting = 1005;
                item.Value = moduleInfo.BackplaneType;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "LastChangeFrom";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(68, "Letzte Änderung von");
                item.Fitting = 1007;
                item.Value = moduleInfo.LastChangeFrom;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "LastChangeOn";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(70, "Letzte Änderung am");
                item.Fitting = 1008;
                item.Value = moduleInfo.LastChangeOn;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "ConfigurationComment";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(782, "Konfigurationskommentar");
                item.Fitting = 1009;
                item.Value = moduleInfo.ConfigurationComment;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "NameOfMeasurement";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(147, "Name der Messung");
                item.Fitting = 1010;
                item.Value = moduleInfo.NameOfMeasurement;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "KKS";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(146, "KKS/RDS-PP");
                item.Fitting = 1011;
                item.Value = moduleInfo.KKS;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "Plant";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(71, "Werk");
                item.Fitting = 1012;
                item.Value = moduleInfo.Plant;
                items.Add(item);

                item = new ConfigReportItem();
                item.PropName = "Block";
                item.Group = "moduleInfo";
                item.Name = MultiLang.ml.ml_string(73, "Block");
                item.Fitting = 1013;
                item.Value = moduleInfo.Block;
                items.Add(item);
            }


            return items;
        }

        /// <summary>
        /// Writes the current config to the specified file; a read of the configuration that is
        /// queued (ReceiveConfiguration) has come back first, so the file holds what the module
        /// reports. A read that does not come back is an error.
        /// </summary>
        /// <param name="filePath">The file 2 write to</param>
        public void WriteConfigToFile(string filePath)
        {
            // Set before the try, so ConfigFileName changes even if the write later fails.
            ConfigFileName = filePath;
            try
            {
                // The reference is kept so that a completed read can be recognized by
                // configData.ConfigGen pointing to a different object afterwards.
                MMS6370ConfigData before = configData.ConfigGen;
                Predicate<Command> configRead = c => c.M6command == JalsaLia.M6Comands.M6_GET_CONFIG;
                // The wait happens only if a config read is still queued; otherwise the current
                // data is written straight away.
                if (Commands.CmdList.Exists(configRead))
                {
                    // Polls every 50 ms for at most 10 seconds. If the read is still queued at the
                    // deadline, the loop ends and the reference check below decides the outcome.
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (Commands.CmdList.Exists(configRead) && DateTime.Now < end)
                        System.Threading.Thread.Sleep(50);
                    // A read that completed but stored into the same object would also count as a
                    // failure here, because only the reference is compared.
                    if (configData.ConfigGen == before)
                        throw new Exception(ml.ml_string(346, "An error has occurred during configuration!") + " " + JalsaLia.M6Comands.M6_GET_CONFIG);
                }
                (new DataTypes.MMS6370ConfigFileData(this)).Serialize(ConfigFileName);
            }
            catch (Exception ex)
            {
                Log.Debug(ex.Message);
                // The exception is rethrown with its message only, so the original type and stack
                // trace do not reach the caller.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Works on moduleKey.Module rather than this. It calls isConfigValid, clears the queue and
        /// runs the removal at once, tries to send the configuration up to maxTries times, then
        /// queues the config read and status polls again whatever the outcome.
        /// </summary>
        public void SendCurrentConfig(int maxTries)
        {
            //important for extendedVersion Data
            ((ModuleDataPool)moduleKey.Module).isConfigValid();
            ((ModuleCommands)moduleKey.Module).Commands.RemoveAllCommands();
            // removed at once: the polls added again below would otherwise be dropped with them
            ((ModuleCommands)moduleKey.Module).Commands.runRemoveCommands();

            // For example, with maxTries 3 and two failures followed by success, tries ends at 2
            // and nothing is thrown; three failures leave tries at 3 and the third exception is
            // thrown.
            int tries = 0;
            Exception custom = null;
            while (tries < maxTries)
            {
                try
                {
                    ((ModuleCommands)moduleKey.Module).Cmd_SetConfigGen(0);
                }
                catch (Exception ex)
                {
                    // Only the latest failure is kept; earlier exceptions are discarded.
                    custom = ex;
                    tries++;
                    continue;
                }

                break;
            }


            ((ModuleCommands)moduleKey.Module).Commands.AddConfigCommands(false);
            ((ModuleCommands)moduleKey.Module).Commands.AddStatusCommands();

            // The pause of 500 ms comes before the differences are shown in the config control,
            // and this display also happens when every attempt failed.
            System.Threading.Thread.Sleep(500);
            ((UserControlModule)moduleKey.Module.GetConfigControl()).CtrlConfig.ShowDifferences();


            // The exception is thrown only after the polls have been restored, so the queue keeps
            // running even when sending failed.
            if (tries == maxTries)
            {
                throw custom;
            }
        }

        /// <summary>
        /// Same load as DeserializeConfig, but errors are logged and rethrown instead of shown, for
        /// callers that must detect failure.
        /// </summary>
        public void ReadAndLoadConfigFromFile(string filePath)
        {
            try
            {
                ConfigFileName = filePath;
                (new DataTypes.MMS6370ConfigFileData(this)).Deserialize(ConfigFileName);
            }
            catch (Exception ex)
            {
                Log.Debug(ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Unlike LoadDefaultConfig, the caller chooses the backplane code and no save time or user
        /// is recorded.
        /// </summary>
        public void LoadDefaultConfiguration(byte backplaneTypCode)
        {
            try
            {
                var mySetup = new DataTypes.MMS6370ConfigFileData(this);
                mySetup.LoadDefaultConfig(backplaneTypCode);
            }
            catch (Exception ex)
            {
                Log.Debug(ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Resolves a dotted path against the received data. The first segment picks one of six
        /// data objects, and the second names a public property read by reflection and returned
        /// through ToString. Any further segments are ignored, so "StatusData.A.B" reads property
        /// A.
        /// </summary>
        public string GetValue(string path)
        {
            string[] variables = path.Split('.');
            try
            {
                switch (variables[0])
                {
                    case "StatusData":
                        return realData.Status.GetType().GetProperty(variables[1]).GetValue(realData.Status, null).ToString();
                    case "ConfigData":
                        return realData.ConfigGen.GetType().GetProperty(variables[1]).GetValue(realData.ConfigGen, null).ToString();
                    case "InfoData":
                        return realData.Info.GetType().GetProperty(variables[1]).GetValue(realData.Info, null).ToString();
                    case "DeviceIdData":
                        return realData.DeviceId.GetType().GetProperty(variables[1]).GetValue(realData.DeviceId, null).ToString();
                    case "ExtendedVersionData":
                        return realData.ExtVersion.GetType().GetProperty(variables[1]).GetValue(realData.ExtVersion, null).ToString();
                    case "EventData":
                        return realData.EventData.GetType().GetProperty(variables[1]).GetValue(realData.EventData, null).ToString();
                }
                // This exception is raised inside the try, so the catch below replaces its message
                // with the property message.
                throw new Exception("Value category " + variables[0] + " not found");
            }
            catch (Exception)
            {
                // Every failure ends up with this message, including an unknown category, a
                // missing property and a property whose value is null.
                throw new Exception("No property in " + variables[0] + " exists with the name " + variables[1]);
            }
        }
    }
}
