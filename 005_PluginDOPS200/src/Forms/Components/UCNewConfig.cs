/*
 * Lets the user pick one of four sources for a monitor's initial configuration: the default data,
 * another monitor, a saved configuration file, or a monitor file inside a project. Radio button
 * changes, file picks and visibility changes all lead to validateControls, which enables only the
 * inputs of the checked option and decides whether OK is enabled. OK passes the chosen source to
 * the InitConfigController given through AddListener. That controller must be set before the
 * control is shown or a button is used, because those handlers read it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JalsaLia;
using JalsaLia.HelpFinder;
using Plugin_DOPS_300.Controller;
using JalsaLia.UserConfig;
using JalsaLia.Interfaces;
using System.IO;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UCNewConfig : UserControl, IHelp
    {
        /// <summary>
        /// Set only by AddListener and used by the visibility, button and project-scan code.
        /// </summary>
        private InitConfigController _controller;
        /// <summary>
        /// Data source of comboBoxMonitors: each available module except this one, paired with its
        /// name. It is rebuilt on every visibility change and cleared when too few modules exist.
        /// </summary>
        private List<KeyValuePair<IModuleKey, string>> monList;
        /// <summary>
        /// Mirrors radioButtonOtherMonitor.Enabled so validateControls knows whether
        /// comboBoxMonitors may be enabled.
        /// </summary>
        private bool _canEnableOtherMonitors;
        /// <summary>
        /// Project file last scanned by UpdateProjectFileMonitors. When it is non-empty, OK closes
        /// it through the host after loading from it.
        /// </summary>
        private string _projectFileName = "";

        public UCNewConfig()
        {
            InitializeComponent();
            // The designer checks radioButtonDefault, so this call disables the file, project and
            // monitor inputs from the start. The project branch cannot run here, so the
            // still-unset controller is not touched.
            validateControls();
            // The static event keeps a reference to this control until UCNewConfig_Disposed
            // removes the handler.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            this.Disposed += UCNewConfig_Disposed;
        }

        public void AddListener(InitConfigController initConfigController)
        {
            _controller = initConfigController;
        }

        /// <summary>
        /// The radio buttons share panel1 and exclude each other, so normally just one of these
        /// independent checks matches and one load call is made.
        /// </summary>
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            if (radioButtonDefault.Checked == true)
            {
                _controller.loadDefaultData();
            }

            if (radioButtonOtherMonitor.Checked == true)
            {
                _controller.loadOtherMonitor(getSelectedKey());
            }

            if (radioButtonSavedConfig.Checked == true)
            {
                _controller.loadSavedConfig(textBoxSelectedFile.Text);
            }
            if (radioButtonSavedProjectConfig.Checked == true)
            {
                // The project file is closed only after its monitor file has been loaded, so the
                // path is still usable during loading.
                _controller.loadSavedConfig(getSelectedFile());
                if (_projectFileName.Length > 0)
                {
                    _controller.Module.Plugin.Host.CloseProjectFile(_projectFileName);
                }
            }
        }

        private void buttonState_Click(object sender, EventArgs e)
        {
            _controller.NavigateToStatus();
        }

        /// <summary>
        /// Runs on both show and hide. The not-configured warning is shown only while the
        /// controller reports no initialized configuration, and the other-monitor list is rebuilt
        /// so it matches the modules present now.
        /// </summary>
        private void UCNewConfig_VisibleChanged(object sender, EventArgs e)
        {
            label2.Visible = (_controller.isConfigInitialized() == true) ? false : true;
            UpdateOtherMonitor();
            validateControls();
        }

        /// <summary>
        /// Returns the module key of the selected monList entry, or null when nothing is selected
        /// or the data source was cleared.
        /// </summary>
        private IModuleKey getSelectedKey()
        {
            if ((comboBoxMonitors.SelectedItem != null) && (comboBoxMonitors.SelectedItem is KeyValuePair<IModuleKey, string>))
                return ((KeyValuePair<IModuleKey, string>)comboBoxMonitors.SelectedItem).Key;
            else
                return null;
        }

        /// <summary>
        /// The pair's key holds the full path and its value only the display name, so the full path
        /// is what gets loaded.
        /// </summary>
        private string getSelectedFile()
        {
            if ((comboBoxProjectMonitor.SelectedItem != null) && (comboBoxProjectMonitor.SelectedItem is KeyValuePair<string, string>))
            {
                KeyValuePair<string, string> retPair = (KeyValuePair<string, string>)comboBoxProjectMonitor.SelectedItem;
                string resultString = retPair.Key;

                return resultString;
            }

            else
                return "";
        }

        /// <summary>
        /// Checking the radio button already triggers validateControls. The call below is still
        /// needed because OK depends on the file name length, and the name is set only afterwards.
        /// </summary>
        private void buttonLoadConfig_Click(object sender, EventArgs e)
        {
            radioButtonSavedConfig.Checked = true;
            textBoxSelectedFile.Text = _controller.Module.GetConfigurationFileName();
            validateControls();
        }

        /// <summary>
        /// If the host returns an empty name, the previous project path stays and no rescan
        /// happens. Otherwise validateControls rescans the new project through the checked project
        /// branch.
        /// </summary>
        private void buttonLoadProjectConfig_Click(Object sender, EventArgs e)
        {
            radioButtonSavedProjectConfig.Checked = true;
            comboBoxProjectMonitor.Enabled = true;
            string pfileName = _controller.Module.Plugin.Host.SelectProjectFileName();

            if (pfileName.Length > 0)
            {
                textBoxSelectedProjectFile.Text = pfileName;

                validateControls();
            }
        }

        /// <summary>
        /// A count of 0 or 1 disables the option. With three modules, the combo lists the two whose
        /// key differs from this module's key.
        /// </summary>
        private void UpdateOtherMonitor()
        {
            List<IModuleKey> list = _controller.Module.Plugin.getAvailableModules();

            if (list.Count <= 1)
            {
                radioButtonOtherMonitor.Enabled = false;
                _canEnableOtherMonitors = false;

                if (monList != null)
                {
                    monList.Clear();
                }
                comboBoxMonitors.DataSource = null;

                return;
            }

            radioButtonOtherMonitor.Enabled = true;
            _canEnableOtherMonitors = true;

            monList = new List<KeyValuePair<IModuleKey, string>>();

            foreach (IModuleKey monKey in list)
            {
                if (monKey != _controller.Module.Key)
                {
                    KeyValuePair<IModuleKey, string> pair = new KeyValuePair<IModuleKey, string>(monKey, monKey.Name);
                    monList.Add(pair);
                }
            }

            // No DisplayMember is set, so each entry shows KeyValuePair's ToString form "[key,
            // name]".
            comboBoxMonitors.ValueMember = "Value";
            comboBoxMonitors.DataSource = monList;
        }
        /// <summary>
        /// Builds the project combo from the project's monitor files. For example, "C:\p\mon1.mcfg"
        /// becomes the pair (full path, "mon1"). Files whose extension lacks "mcfg" are skipped.
        /// </summary>
        private void UpdateProjectFileMonitors(string projectFileName)
        {
            _projectFileName = projectFileName;

            List<string> monitorFiles = _controller.Module.Plugin.Host.GetListOfMonitorsFromProject((JalsaLia.M6Modules)ModuleNumber.mod_DOPS, _projectFileName);

            // With no monitor file, the combo box is disabled and the earlier binding is
            // cleared.
            if (monitorFiles.Count < 1)
            {
                comboBoxProjectMonitor.DataSource = null;
                comboBoxProjectMonitor.Enabled = false;
                return;
            }

            List<KeyValuePair<string, string>> projList = new List<KeyValuePair<string, string>>();

            foreach (string mfile in monitorFiles)
            {
                if (Path.GetExtension(mfile).Contains("mcfg"))
                {
                    KeyValuePair<string, string> pair2 = new KeyValuePair<string, string>(mfile, Path.GetFileNameWithoutExtension(mfile));
                    projList.Add(pair2);
                }
            }

            comboBoxProjectMonitor.ValueMember = "Value";
            comboBoxProjectMonitor.DataSource = projList;

            radioButtonSavedProjectConfig.Enabled = true;
            comboBoxProjectMonitor.Enabled = true;
        }

        #region VALIDATE CONTIROLS

        private void radioButtonDefault_CheckedChanged(object sender, EventArgs e)
        {
            validateControls();
        }

        private void radioButtonOtherMonitor_CheckedChanged(object sender, EventArgs e)
        {
            validateControls();
        }

        private void radioButtonSavedConfig_CheckedChanged(object sender, EventArgs e)
        {
            validateControls();
        }
        private void radioButtonSavedProjectConfig_CheckedChanged(object sender, EventArgs e)
        {
            validateControls();
        }

        /// <summary>
        /// Turns OK on first. Then the block for the checked option sets the state of OK and of
        /// every input, so switching options leaves no earlier enabling behind.
        /// </summary>
        private void validateControls()
        {
            buttonOK.Enabled = true;

            if (radioButtonDefault.Checked == true)
            {
                buttonOK.Enabled = true;
                comboBoxMonitors.Enabled = false;
                textBoxSelectedFile.Enabled = false;
                buttonLoadConfig.Enabled = false;
                textBoxSelectedProjectFile.Enabled = false;
                buttonLoadProjectConfig.Enabled = false;
                comboBoxProjectMonitor.Enabled = false;
            }

            if (radioButtonOtherMonitor.Checked == true)
            {
                String item1 = (comboBoxMonitors.SelectedItem != null) ? comboBoxMonitors.SelectedItem.ToString() : "";

                // A selected item's text is at least the four characters "[, ]", so this enables
                // OK whenever a monitor is selected.
                buttonOK.Enabled = (item1.Length > 3) ? true : false;
                comboBoxMonitors.Enabled = _canEnableOtherMonitors;
                textBoxSelectedFile.Enabled = false;
                buttonLoadConfig.Enabled = false;
                textBoxSelectedProjectFile.Enabled = false;
                buttonLoadProjectConfig.Enabled = false;
                comboBoxProjectMonitor.Enabled = false;
            }

            if (radioButtonSavedConfig.Checked == true)
            {
                // A path of three characters or fewer keeps OK disabled.
                buttonOK.Enabled = (textBoxSelectedFile.Text.Length > 3) ? true : false;
                comboBoxMonitors.Enabled = false;
                textBoxSelectedFile.Enabled = true;
                buttonLoadConfig.Enabled = true;
                textBoxSelectedProjectFile.Enabled = false;
                buttonLoadProjectConfig.Enabled = false;
                comboBoxProjectMonitor.Enabled = false;
            }

            if (radioButtonSavedProjectConfig.Checked == true)
            {
                // The project's monitor files are read again on every validation while this option
                // is checked, including on each radio or visibility event.
                if (textBoxSelectedProjectFile.Text.Length > 0)
                {
                    UpdateProjectFileMonitors(textBoxSelectedProjectFile.Text);
                }
                buttonOK.Enabled = (textBoxSelectedFile.Text.Length > 3) ? true : false;
                // OK ends up depending on whether a project monitor entry is selected.
                buttonOK.Enabled = (comboBoxProjectMonitor.SelectedItem != null) ? true : false;
                comboBoxMonitors.Enabled = false;
                textBoxSelectedFile.Enabled = false;
                buttonLoadConfig.Enabled = false;
                textBoxSelectedProjectFile.Enabled = true;
                // Read-only, so the project path can only come from buttonLoadProjectConfig.
                textBoxSelectedProjectFile.ReadOnly = true;
                buttonLoadProjectConfig.Enabled = true;
            }
        }

        #endregion

        #region UPDATE LANGUAGE CONTROLS

        /// <summary>
        /// Handler for LanguageChanged. Each text is fetched from ml.ml_string with a number and
        /// German text, and the header title is renamed as well.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            buttonCancel.Text = ml.ml_string(185, "Abbrechen");
            buttonLoadConfig.Text = ml.ml_string(527, "Konfiguration auswählen");
            buttonLoadProjectConfig.Text = ml.ml_string(524, "Projekt auswählen");
            buttonOK.Text = ml.ml_string(186, "OK");
            label1.Text = ml.ml_string(531, "Mit welcher Konfiguration soll der Monitor initialisiert werden?");
            label2.Text = ml.ml_string(526, "Der Monitor wurde noch nicht konfiguriert!");
            radioButtonDefault.Text = ml.ml_string(530, "mit der \"Default\" Konfiguration");
            radioButtonOtherMonitor.Text = ml.ml_string(529, "mit der Konfiguration eines anderen Monitors");
            radioButtonSavedConfig.Text = ml.ml_string(528, "mit einer gespeicherten Konfiguration");
            radioButtonSavedProjectConfig.Text = ml.ml_string(525, "mit einer Konfiguration aus einem Projekt");
            ucHeader._HeaderText = ml.ml_string(643, "MONITOR-Initialisierung");
        }

        public void UCNewConfig_Disposed(object sender, EventArgs e)
        {
            // A new delegate with the same target and method matches the one added in the
            // constructor, so this removes that subscription.
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        #endregion
        #region HELP FINDER IMPLEMENTATION

        /// <summary>
        /// The three IHelp members give the help file path, TopicId as the navigation mode, and the
        /// topic parameter. The path itself also goes through ml.ml_string.
        /// </summary>
        public string GetUrl()
        {
            return ml.ml_string(679, @".\help\GA_ZENLELIX_6300_SIS_DE.chm");
        }

        public HelpNavigator GetCommand()
        {
            return HelpNavigator.TopicId;

        }

        public object GetParameter()
        {
            return "131084";
        }

        #endregion
    }
}
