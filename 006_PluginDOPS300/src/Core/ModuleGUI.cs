/*
 * Adds the Windows Forms side to a Module. A ModuleGuiElements object, built from this module in
 * the constructor, supplies the configuration and status controls and the menu items.
 * ShowConfigView and ShowStatusView both switch the configuration control to the matching
 * ModuleView. Several gui* overrides open modal dialogs; guiSetComParameter and guiSetSerialNumber
 * queue device commands on Commands when their dialog returns OK. guiShowResult reports an outcome
 * as a message box run through InvokeAtParentForm, or as an exception when the module is
 * remote-controllable with dialogs turned off.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using JalsaLia.Interfaces;
using JalsaLia.PluginInterfaces;

using MultiLang;

using RemoteControlInterface;

using log4net;

namespace Plugin_DOPS_300.Core
{
    internal class ModuleGUI : Module
    {
        private ModuleGuiElements guiElements;


        /**
         * Modul Konstruktor setzt das Modul Key Object
         * sowie das Plugin Object
         */
        public ModuleGUI(IModuleKey key, IPlugin plugin):
            base(key, plugin)
        {
            // The base constructor has already finished when this line runs, so guiElements is
            // still null while the base constructor executes.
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
            guiElements.UserControlConfig.showView(Plugin_DOPS_300.Forms.Components.ModuleView.MV_CONFIG);
        }

        public override void ShowStatusView()
        {
            // The status view is shown through the same UserControlConfig as the configuration
            // view; only the ModuleView value differs.
            guiElements.UserControlConfig.showView(Plugin_DOPS_300.Forms.Components.ModuleView.MV_STATUS);
        }


        /**
         * Die Aufforderung an den Baustein die anstehende Konfiguration abzuschliessen
         * @returns false, wenn die Konfiguration nicht gespeichert werden durfte
         */
        internal override bool guiFinishEditing()
        {
            return guiElements.finishEditing();
        }

        /**
         * Oeffnet ein Dialog um den Triggerwert neu zu setzen
         */
        internal override void guiSetTriggerLevel()
        {
            Forms.FormSetTriggerLevel f = new Forms.FormSetTriggerLevel(this);
            f.ShowDialog();
        }

        internal override void guiProofTest()
        {
            Forms.FormProofTest f = new Forms.FormProofTest(this);
            f.ShowDialog();
        }

        internal override void guiShowResult(bool bResult, string positiveText, string negativeText)
        {
            // Both texts are resolved before the ignore check, but nothing below runs when
            // ignoreResultDialog is set, and that includes queuing the status commands.
            string messageText = bResult ? positiveText : negativeText;
            string infoText = ml.ml_string(165, "Konfiguration");
            if (ignoreResultDialog)  //standard result is ignored? e.g. by a module tester
            {
                return;
            }
            if (bResult)
            {
                InvokeAtParentForm(
                    () =>
                    {
                        // Modules that do not implement IRemoteControlable always get the dialog;
                        // remote-controllable ones get it only when ShowDialogs is true.
                        if (!(moduleKey.Module is IRemoteControlable) || ((IRemoteControlable)moduleKey.Module).ShowDialogs)
                        {
                            MessageBox.Show(messageText, infoText,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    });
            }
            else
            {
                if (!(moduleKey.Module is IRemoteControlable) || ((IRemoteControlable)moduleKey.Module).ShowDialogs)
                {
                    InvokeAtParentForm(
                        () =>
                        {
                            // Unlike the success box, the error box is owned by the plugin's
                            // parent window.
                            MessageBox.Show(
                                plugin.getParentWindow(), messageText, infoText,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
                        });
                }
                else
                {
                    // With dialogs suppressed, a failure becomes an exception, raised in this
                    // caller after the status commands are queued.
                    this.Commands.AddStatusCommands(); //Add commands for status view
                    throw new Exception(messageText);
                }
            }

            // Reached after a success or after a failure that was shown. Because
            // InvokeAtParentForm may use BeginInvoke, the status commands can be queued before the
            // user has closed the message box.
            this.Commands.AddStatusCommands(); //Add commands for status view

        }

        private void InvokeAtParentForm(Action action)
        {
            // If the parent window is not a UserControl, the as-cast yields null and the action
            // runs on the calling thread.
            UserControl userCtrl = plugin.getParentWindow() as UserControl;
            if (userCtrl != null && userCtrl.InvokeRequired)
            {
                // BeginInvoke only posts the action to the control's UI thread and returns at
                // once, without waiting for it to finish.
                userCtrl.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /**
         * Oeffnet ein Dialog um neue Testmesswerte zu aktivieren
         */
        internal override void guiActivateTestValues()
        {
            Forms.FormActivateTestValues f = new Forms.FormActivateTestValues(this);
            f.ShowDialog();
        }

        /**
         * Oeffnet ein Dialog um die neuen Einstellungen fuer CAN anzuzeigen
         */
        internal override void guiSetComParameter()
        {
            Forms.FormComSettings f = new Forms.FormComSettings(this);
            f.StartPosition = FormStartPosition.CenterParent;
            // Commands are queued only when the dialog closes with OK; any other result leaves the
            // queue unchanged.
            DialogResult res = f.ShowDialog(getParentWindow());
            if (res == DialogResult.OK)
            {
                // For example, if both the address and the baud rate differ from realData, four
                // commands are queued in this order: RESET, INFO, SWITCH_BAUDRATE, RESET_BAUDRATE.
                if (configData.Address.Adresse != realData.Address.Adresse)
                {
                    this.Commands.AddCommand(JalsaLia.M6Comands.COMMAND_RESET, 1, 0, 0, 0, 0);  // Reset
                    this.Commands.AddCommand(JalsaLia.M6Comands.COMMAND_INFO, 1, 0, 0, 0, 0);   // Set OPMode=INFO
                }
                if (configData.Baud.Baudrate != realData.Baud.Baudrate)
                {
                    this.Commands.AddCommand(JalsaLia.M6Comands.COMMAND_SWITCH_BAUDRATE, 1, 0, 0, 0, 0);  // Wait ohne Rueckmeldung
                    this.Commands.AddCommand(JalsaLia.M6Comands.COMMAND_RESET_BAUDRATE, 1, 0, 0, 0, 0);    // Reset
                }
            }
        }

        /**
         * Oeffnet ein Dialog um die neue Seriennummer zu setzen
         */
        internal override void guiSetSerialNumber()
        {
            Forms.SetSerialNo f = new Forms.SetSerialNo(this);
            f.StartPosition = FormStartPosition.CenterParent;
            DialogResult res = f.ShowDialog();
            if (res == DialogResult.OK)
            {
                // Queued only after OK; the module key shown in the GUI elements is then
                // refreshed.
                Commands.AddCommand(JalsaLia.M6Comands.COMMAND_RESET_SERIALNO, 1, 0, 0, 0, 0);  // Reset
                // Aktualisiere Seriennummer in der Combobox
                guiElements.changeModuleKey(Key);
            }
        }

        /**
         * Oeffnet ein Dialog um das KeyWord zu aendern
         */
        internal override void guiResetPasswordDialog()
        {
            Forms.FormResetKeyWord f = new Forms.FormResetKeyWord(this);
            DialogResult res = f.ShowDialog();
        }

        internal override void guiCreateServiceReport()
        {

            // Checked before any file dialog opens, so when no status or general configuration is
            // present in realData, the user sees only this message.
            if (realData.Status == null || realData.ConfigGen == null)
            {
                MessageBox.Show(ml.ml_string(570, "Es liegen keine Daten für einen Service Report vor!"),
                    ml.ml_string(267, "Fehler"), MessageBoxButtons.OK);
                return;
            }

            SaveFileDialog saveSituationDialog = new SaveFileDialog();
            InitServiceReportFileDialog(saveSituationDialog);


            DialogResult result = saveSituationDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string completeFilename = saveSituationDialog.FileName;
                try
                {
                    // Any exception from writing the report becomes an error box, so the caller
                    // never sees it; choosing Cancel writes nothing.
                    SerializeServiceReport(completeFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message,
                        ml.ml_string(267, "Fehler"), MessageBoxButtons.OK);
                }
            }
        }

        internal override void guiLoadServiceReport()
        {
            OpenFileDialog openSituationDialog = new OpenFileDialog();
            InitServiceReportFileDialog(openSituationDialog);

            DialogResult result = openSituationDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string completeFilename = openSituationDialog.FileName;

                try
                {
                    // Failures while loading are likewise shown as an error box instead of being
                    // thrown.
                    DeserializeServiceReport(completeFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message,
                        ml.ml_string(267, "Fehler"), MessageBoxButtons.OK);
                }
            }
        }

        internal override void closeAllTimer()
        {
            guiElements.closeTimer();
        }

        private delegate void ShowSerialNumberDialog();
    }

}
