/*
 * Connects a module to the WinForms host: the config and status controls and menu items all come
 * from one ModuleGuiElements object built in the constructor. Each gui method opens a modal form
 * for one operation, and after some of them are confirmed it compares configData with realData and
 * queues device commands on the inherited commands queue. Result messages are passed to the parent
 * control's UI thread when needed, and service reports are written or read through file dialogs
 * and serializer methods of the base module.
 */
using System;
using JalsaLia.Interfaces;
using System.Windows.Forms;
using Plugin_DOPS_200.Forms.Components;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;
using Plugin_DOPS_200.Properties;
using System.Threading;
using Plugin_DOPS_200.Commands;
using JalsaLia.Plugin;
using Plugin_DOPS_200.CommandsBase;
using System.Reflection;
using Plugin_DOPS_200.Forms;

namespace Plugin_DOPS_200.Core
{
    //          -----   moduleGUI   -----
    class ModuleGUI : Module
    {
        /// <summary>
        /// Holds the controls, menu items and timers for this module; it is created once and used
        /// for the module's whole lifetime.
        /// </summary>
        ModuleGuiElements guiElements;

        #region Methods

        public ModuleGUI(JalsaLia.Interfaces.IModuleKey key, JalsaLia.PluginInterfaces.IPlugin plugin)
            : base(key, plugin)
        {
            // Passes the module itself so the GUI elements can read its data and call back into
            // it.
            guiElements = new ModuleGuiElements(this);
        }
        public override UserControl GetConfigControl()
        {
            return guiElements.UserControlConfig;
        }
        public override System.Windows.Forms.ToolStripMenuItem[] GetConfigMenuItem()
        {
            return guiElements.ConfigMenuItems;
        }

        public override UserControl GetStatusControl()
        {
            return guiElements.UserControlStatus;
        }

        public override void ShowConfigView()
        {
            guiElements.UserControlConfig.showView(ModuleView.MV_CONFIG);
        }

        public override void ShowStatusView()
        {
            // The status view is shown by switching the config control to MV_STATUS, not through
            // the control returned by GetStatusControl.
            guiElements.UserControlConfig.showView(ModuleView.MV_STATUS);
        }

        /// <summary>
        /// Returns what the GUI elements report about whether editing can be completed.
        /// </summary>
        internal override bool guiFinishEditing()
        {
            // Prüfe ob OK-Button aktiv
            return guiElements.finishEditing();
        }

        internal override void guiSetTriggerLevel()
        {
            FormSetTriggerLevel form = new FormSetTriggerLevel(this);
            form.ShowDialog();
        }
        internal override void guiProofTest()
        {
            FormProofTest form = new FormProofTest(this);
            form.ShowDialog();
        }

        /// <summary>
        /// Picks the positive or negative text and matching icon; when ignoreResultDialog is set it
        /// returns before both the message box and the AddStatusCommands call.
        /// </summary>
        internal override void guiShowResult(bool bResult, String positiveText, String negativeText)
        {
            string messageText = bResult ? positiveText : negativeText;
            // The caption comes from the language table, with the given text as fallback.
            string infoText = MultiLang.ml.ml_string(165, "Konfiguration");

            if (ignoreResultDialog)
            {
                return;
            }

            if (bResult)
            {
                // When marshalled with BeginInvoke the box appears later, so AddStatusCommands
                // below can run before the user closes it.
                InvokeAtParentForm(() =>
                {
                    MessageBox.Show(plugin.getParentWindow(),
                        messageText,
                        infoText,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                });
                
            }
            else
            {
                InvokeAtParentForm(() =>
                {
                    MessageBox.Show(plugin.getParentWindow(),
                        messageText,
                        infoText,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    });
                
            }
            commands.AddStatusCommands();
        }


        //Necessary because otherwise exception will occure when closing the dialog.
        //Exception: Object reference not set to an instance of an object.
        //The call to MessageBox is executed at the end of the Timer function (FormChainConfig).
        //At this point, the underlying control is already closing.
        private void InvokeAtParentForm(Action action)
        {
            // If the parent window is not a UserControl, or is already on its own thread, the
            // action runs at once on the calling thread.
            UserControl control = plugin.getParentWindow() as UserControl;
            if(control != null && control.InvokeRequired)
            {
                // BeginInvoke queues the action on the control's thread and returns without
                // waiting.
                control.BeginInvoke((Delegate)action);
            }
            else
            {
                action();
            }
        }

        internal override void guiActivateTestValues()
        {
            FormActivateTestValues form = new FormActivateTestValues(this);
            form.ShowDialog();
        }

        /// <summary>
        /// After OK, each changed setting queues a restart pair, On then Off; if both address and
        /// baud rate changed, the address pair comes first, giving four commands.
        /// </summary>
        internal override void guiSetComParameter()
        {
            // init form
            FormComSettings form = new FormComSettings(this);
            form.StartPosition = FormStartPosition.CenterParent;
            // Shown modal to the parent window so it stays centred over it.
            DialogResult result = form.ShowDialog(getParentWindow());
            if (result == DialogResult.OK)
            {
                if (configData.Address.Adresse != realData.Address.Adresse)
                {
                    commands.AddCommand(JalsaLia.M6Comands.RestartAddressOn);
                    commands.AddCommand(JalsaLia.M6Comands.RestartAddressOff);
                }
                if (configData.Baud.Baudrate != realData.Baud.Baudrate)
                {
                    commands.AddCommand(JalsaLia.M6Comands.RestartBaudOn);
                    commands.AddCommand(JalsaLia.M6Comands.RestartBaudOff);
                }
            }
        }
        internal override void guiSetSerialNumber()
        {
            SetSerialNo form = new SetSerialNo(this);
            form.StartPosition = FormStartPosition.CenterParent;
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The new serial number is written to the device and the GUI elements are re-keyed
                // with the module key.
                commands.AddCommand(JalsaLia.M6Comands.WriteModuleValues);
                String serial = configData.SerialNo.SerialNo;
                this.guiElements.changeModuleKey(this.Key);
            }
        }

        delegate void ShowSerialNumberDialog();

        internal override void guiResetPasswordDialog()
        {
            FormResetKeyWord form = new FormResetKeyWord(this);
            DialogResult result = form.ShowDialog();
        }
        #endregion


        #region ModuleCommands

        internal override void guiCreateServiceReport()
        {
            if (realData.Status == null || realData.ConfigGen == null)
            {
                MessageBox.Show(MultiLang.ml.ml_string(570, "Es liegen keine Daten für einen Service Report vor!"), MultiLang.ml.ml_string(267, "Fehler"), MessageBoxButtons.OK);
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            InitServiceReportFileDialog(saveFileDialog);

            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName; 

                // Errors while writing the report are shown in a message box instead of
                // propagating to the caller.
                try
                {
                    SerializeServiceReport(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, MultiLang.ml.ml_string(267, "Fehler"), MessageBoxButtons.OK);
                }
            }
        }

        internal override void guiLoadServiceReport()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            InitServiceReportFileDialog(openFileDialog);

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName; 
                try
                {
                    // Read errors, such as an unreadable file, are reported in a message box the
                    // same way as on save.
                    DeserializeServiceReport(fileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, MultiLang.ml.ml_string(267, "Fehler"), MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Stops the timers owned by the GUI elements.
        /// </summary>
        internal override void closeAllTimer()
        {
            guiElements.closeTimer();
        }

        #endregion
    }
}
