/*
 * Works the DOPS plug-in's configuration through menus, toolbar, view buttons and dialogs on the
 * monitor held by OnlineMonitorFixture, comparing the module's configData, which the view edits,
 * with realData, which holds what the device reported. xUnit makes a new instance for each test,
 * so each one gets its own temporary folder and an Admin login. Dispose removes a device password
 * the test set, reads the device's configuration back if the two differ, logs out and deletes the
 * folder. Dialogs are answered by handlers given to Ui.WithDialogs; Send, Until and NoReadQueued
 * wait on the module's command queue and the dialog log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Configuration_Software.Remoting;
using GalvaRel.CommunicationProperties;
using GalvaRel.Configuration;
using JalsaLia;
using JalsaLia.Interfaces;
using JalsaLia.Modules;
using JalsaLia.UserAdmin;
using Microsoft.Reporting.WinForms;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms;
using Plugin_DOPS_300.Forms.Components;
using Plugin_DOPS_300.Forms.Components.Configuration;
using RemoteControlInterface;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// The configuration jobs of the DOPS plug-in on the monitor online on the device stand-in:
    /// receive, edit, send in two stages, init, files, print and service report.
    /// </summary>
    [Collection("Program")]
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// The password that tests set on the device; Dispose proves it to the device before it
        /// removes it.
        /// </summary>
        private const string DevicePassword = "Secret-1";

        private readonly ProgramFixture program;
        private readonly OnlineMonitorFixture monitor;
        /// <summary>
        /// Eight hex characters of a new Guid make the folder's name different for each test
        /// instance; Dispose deletes it with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dops-cfg-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        /// <summary>
        /// Set by SetDevicePassword; tells Dispose that the device has a password to remove.
        /// </summary>
        private bool passwordSet;

        public ConfigurationTests(ProgramFixture program)
        {
            this.program = program;
            monitor = OnlineMonitorFixture.Get(program);
            Directory.CreateDirectory(folder);
            // Every test starts as Admin; SendNeedsTheSendRight logs out to check what happens
            // without the rights.
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            // The remote console turns the dialogs of a module off; these jobs are the user's.
            Module.ShowDialogs = true;
            // Lets the UI react to the login before the test reads menu states.
            Ui.Pump();
        }

        /// <summary>
        /// Leaves the monitor as it was found: no device password, the device's configuration in
        /// the configuration view, the user View logged in.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Clears ConfigFileName so that what one test set it to does not carry over into
                // the next.
                Module.ConfigFileName = null;
                if (passwordSet)
                {
                    // The device takes a new (here: no) password once the old one was checked.
                    Module.password.Password = DevicePassword;
                    Module.password.checkPasswordOnModule();
                    Module.password.NewPassword = "";
                    Module.password.setNewPasswordOnModule();
                    // Waits until the set command has left the queue, for the reason given on
                    // PasswordCommandDone.
                    Until(PasswordCommandDone, 5);
                }
                // Only when the configuration shown differs from the device's is it read again.
                if (!Module.realData.ConfigGen.PropertiesEqual(Module.configData.ConfigGen))
                {
                    // A read still queued would make the one below be dropped.
                    monitor.NoReadQueued(15);
                    Module.ReceiveConfiguration();
                    // Done once configData matches the device's configuration again, with up to
                    // the default 15 seconds.
                    Until(() => Module.realData.ConfigGen.PropertiesEqual(Module.configData.ConfigGen));
                }
            }
            finally
            {
                // Runs even if restoring failed, so the next test never starts logged in as Admin
                // or with this folder.
                UserManager.Instance.LogoutUser();
                Ui.Pump();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Read through the shared fixture on every use, so it always names the module of the
        /// current Key.
        /// </summary>
        private Module Module { get { return (Module)monitor.Key.Module; } }

        /// <summary>
        /// Wraps a bool condition for Wait, which needs a reference type: "" for met, null for not
        /// yet; true if it was met within the seconds.
        /// </summary>
        private static bool Until(Func<bool> condition, int seconds = 15)
        {
            return OnlineMonitorFixture.Wait(() => condition() ? "" : null, seconds) != null;
        }

        /// <summary>
        /// Sets the device password through the module's password helper, as the set-password
        /// dialog does; "" removes it.
        /// </summary>
        private void SetDevicePassword(string password)
        {
            Module.password.NewPassword = password;
            // setNewPasswordOnModule reports whether the command went out; the wait below then
            // checks that the module took the new password.
            Assert.True(Module.password.setNewPasswordOnModule(), "device password not set");
            Assert.True(Until(PasswordCommandDone, 5) && Module.password.Password == password);
            // Setting "" means the device has no password left, so Dispose has nothing to undo.
            passwordSet = password != "";
        }

        /// <summary>
        /// The device's answer is reported a moment before the module takes the new password as
        /// its own: only once the set command is done is a later change of the password kept, and
        /// a logout no longer leaves the old one stored for the user.
        /// </summary>
        private bool PasswordCommandDone()
        {
            return !Module.Commands.CmdList.Any(c => c.M6command == M6Comands.GABTA_SET_PASSWORD);
        }

        private ToolStripMenuItem MonitorMenu
        {
            // The menu is found by its Name, not by its text.
            get { return Ui.Field<MenuStrip>(program.View, "menuStrip1").Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Monitor"); }
        }

        private ToolStripMenuItem ConfigMenu(string text)
        {
            // Items below Monitor are found by their German text; Single throws if one is missing
            // or appears twice.
            ToolStripMenuItem config = MonitorMenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Konfiguration");
            return config.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        private void Click(ToolStripItem item)
        {
            // Fails, naming the item, when the item is disabled, as a user could not click it
            // then.
            Assert.True(item.Enabled, item.Text);
            item.PerformClick();
            Ui.Pump();
        }

        /// <summary>
        /// The configuration view of the monitor, shown through its "Konfiguration" node.
        /// </summary>
        private UserControlConfiguration ShowView()
        {
            // A node selected again raises no AfterSelect, so the status node comes first.
            monitor.Show(program, 0);
            monitor.Show(program, 1);
            // SingleOrDefault gives null when no view, or more than one, is visible, and the
            // assert below then names the monitor.
            UserControlConfiguration view = Ui.All(Module.GetConfigControl()).OfType<UserControlConfiguration>().SingleOrDefault(v => v.Visible);
            Assert.True(view != null, "the configuration view of " + monitor.Key + " is not shown");
            return view;
        }

        /// <summary>
        /// Selects a page of the view's tab control as a click on its tab does.
        /// </summary>
        private static T Page<T>(UserControlConfiguration view, string name) where T : Control
        {
            // The tabs sit inside userControlLazyLoadTab1; the page is picked by its key, which is
            // the page's name.
            TabControl tabs = Ui.Field<TabControl>(Ui.Field<Control>(view, "userControlLazyLoadTab1"), "tabControl");
            tabs.SelectedIndex = tabs.TabPages.IndexOfKey(name);
            // Runs the events the selection raises before the page is read.
            Ui.Pump();
            Assert.Equal(name, tabs.SelectedTab.Name);
            // The page must hold exactly one control of type T.
            return tabs.SelectedTab.Controls.OfType<T>().Single();
        }

        private static ConfigurationParameter Row(Control page, string comment)
        {
            // Rows are matched on their comment with surrounding spaces trimmed, and exactly one
            // must match.
            return Ui.All(page).OfType<ConfigurationParameter>().Single(r => r._Comment.Trim() == comment);
        }

        private static Button Footer(UserControlConfiguration view, string name)
        {
            return Ui.Field<FlowLayoutPanel>(view, "flowLayoutPanelFooter").Controls.OfType<Button>().Single(b => b.Name == name);
        }

        private static string Header(UserControlConfiguration view)
        {
            // The tests read "Unterschiede" here after an edit and "Identisch" once the view
            // matches the device again.
            return Ui.All(view).OfType<UserControlConfigHeader>().First()._InfoText;
        }

        /// <summary>
        /// Answers a file dialog (a modal form under Mono) with a full path.
        /// </summary>
        private static bool AnswerFile(Form dialog, string path)
        {
            // GetType() == typeof(ComboBox) leaves out derived combo boxes; only an editable plain
            // one is taken as the file-name box. Without one, false is returned and the dialog is
            // not answered here.
            ComboBox name = Ui.All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null) return false;
            name.Text = path;
            return Ui.Click(dialog, "Save") || Ui.Click(dialog, "Open");
        }

        private static bool Yes(Form dialog)
        {
            // Tries the English, then the German, then an OK button.
            return Ui.Click(dialog, "Yes") || Ui.Click(dialog, "Ja") || Ui.Click(dialog, "OK");
        }

        /// <summary>
        /// Runs a send until the module reports its result; the dialogs are answered: the password
        /// prompt with password, the confirmation with onConfirm (Accept unless it answers), every
        /// message box with OK. Returns the texts of the dialogs.
        /// </summary>
        private List<string> Send(Action send, string password = null, Func<ConfigConfirmForm, bool> onConfirm = null)
        {
            // Dialogs already logged are skipped, both for the end check and for the list
            // returned.
            int from = Ui.Dialogs.Count;
            // The send is finished once a later dialog text starts with "Konfiguration:" (the
            // result) or "Fehler:".
            Func<bool> done = () => Ui.Dialogs.Skip(from).Any(d => d.StartsWith("Konfiguration:") || d.StartsWith("Fehler:"));
            // Waits up to 30 seconds for that result, then pumps 500 more so that dialogs raised
            // right after it are logged too.
            Ui.WithDialogs(() => { send(); Until(done, 30); Ui.Pump(500); }, dialog =>
            {
                if (dialog is FormPassword)
                {
                    // Without a password the prompt is left unanswered by this handler.
                    if (password == null) return false;
                    Ui.All(dialog).OfType<TextBox>().Single().Text = password;
                    return Ui.Click(dialog, "OK");
                }
                ConfigConfirmForm confirm = dialog as ConfigConfirmForm;
                if (confirm != null)
                {
                    // onConfirm can answer the dialog itself by returning true; the tests use it
                    // to look at or change state and return false, so Accept is clicked.
                    return (onConfirm != null && onConfirm(confirm)) || Ui.Click(confirm, "Konfiguration akzeptieren");
                }
                // "No device password yet - set one?": not now.
                if (Ui.Text(dialog).Contains("kein Geräte Kennwort")) return Ui.Click(dialog, "Cancel");
                return Ui.Click(dialog, "OK");
            });
            return Ui.Dialogs.Skip(from).ToList();
        }

        /// <summary>
        /// Konfiguration > Empfangen, or the given item.
        /// </summary>
        private void Receive(ToolStripItem item = null)
        {
            // Fails the test, rather than clicking, if an earlier read is still queued, because
            // that would make this one be dropped.
            Assert.True(monitor.NoReadQueued(15));
            Click(item ?? ConfigMenu("Empfangen"));
        }

        private void EditTrip(UserControlConfiguration view, ushort trip)
        {
            // The value is typed into the row on the base settings page; the assert below shows
            // the view writes it into configData.
            Row(Page<UserControlBaseSettings>(view, "UserControlBaseSettings"), "Trip Grenzwert")._Value = trip.ToString();
            Ui.Pump();
            Assert.Equal(trip, Module.configData.ConfigGen.Gw_Trip);
        }

        /// <summary>
        /// The trip is edited down by a different amount before each of the three receives, so each
        /// receive has to bring the device's value back on its own.
        /// </summary>
        [Fact]
        public void ReceiveFromTheMenuTheToolbarAndTheRemoteConsoleShowsTheDevicesConfigurationInTheView()
        {
            UserControlConfiguration view = ShowView();
            ConfigurationParameter trip = Row(Page<UserControlBaseSettings>(view, "UserControlBaseSettings"), "Trip Grenzwert");
            ushort device = Module.realData.ConfigGen.Gw_Trip;

            // With a device trip of 3000 the view shows 2889 and the header "Unterschiede"; after
            // the receive it shows 3000 and "Identisch".
            EditTrip(view, (ushort)(device - 111));
            Assert.Equal("Unterschiede", Header(view));
            Receive();
            Assert.True(Until(() => trip._Value == device.ToString()), trip._Value);
            Assert.Equal("Identisch", Header(view));

            EditTrip(view, (ushort)(device - 222));
            Receive(Ui.Field<ToolStripButton>(program.View, "toolStripButtonMonitorReceive"));
            Assert.True(Until(() => trip._Value == device.ToString()), trip._Value);

            EditTrip(view, (ushort)(device - 333));
            Assert.True(monitor.NoReadQueued(15));
            // The receive goes through the remote-control functions and also saves the
            // configuration into the test folder.
            new Functions().ReceiveAndSaveConfig(monitor.Key.SerialNo, Path.Combine(folder, "remote.mcfg"));
            // Turned on again after the remote call so the jobs that follow show their dialogs.
            Module.ShowDialogs = true;
            Assert.True(Until(() => trip._Value == device.ToString()), trip._Value);
            Assert.True(Module.configData.ConfigGen.PropertiesEqual(Module.realData.ConfigGen));
        }

        [Fact]
        public void EditOnThePagesOfTheViewAndItsFooterButtons()
        {
            UserControlConfiguration view = ShowView();
            MMS6370ConfigData device = Module.realData.ConfigGen;
            // Each page of the view must show at least one value.
            foreach (string page in new[] { "UserControlInfoPanel", "UserControlBaseSettings", "UserControlSensorInputs", "UserControlAnalogOutput1",
                "UserControlAnalogOutput2", "UserControlDigitalOutputs", "UserControlTest" })
            {
                Assert.NotEmpty(Ui.All(Page<UserControlConfigPage>(view, page)).OfType<ConfigurationValue>());
            }
            // Every page shows the module's values and hands them back unchanged.
            Assert.True(view.ConfigData.PropertiesEqual(device));
            Assert.Equal(Module.realData.ConfigGen.Zaehne.ToString(), Row(Page<UserControlSensorInputs>(view, "UserControlSensorInputs"), "Anzahl Triggerzähne")._Value);

            // The value is stored as an integer in thousandths: "-9.25" gives -9250.
            Row(Page<UserControlSensorInputs>(view, "UserControlSensorInputs"), "Obere Triggerschwelle")._Value = "-9.25";
            Ui.Pump();
            Assert.Equal(-9250, Module.configData.ConfigGen.Ob_Tr_Schw);
            Assert.Equal("Unterschiede", Header(view));

            FlowLayoutPanel footer = Ui.Field<FlowLayoutPanel>(view, "flowLayoutPanelFooter");
            Assert.Equal(new[] { "Senden", "Empfangen", "Abbrechen" }, footer.Controls.Cast<Control>().Select(b => b.Text));
            // Each footer button must be visible and end within the panel's height; the message
            // gives its bounds and the panel's size.
            Assert.All(footer.Controls.Cast<Control>(), b => Assert.True(b.Visible && b.Bottom <= footer.ClientSize.Height, b.Text + " " + b.Bounds + " " + footer.ClientSize));
            Click(Footer(view, "buttonLoadConfig"));
            // Compared by reference: a read puts a new object into realData, so this shows a read
            // happened even if the values are equal.
            Assert.True(Until(() => Module.realData.ConfigGen != device), "the device's configuration is read again");
            Click(Footer(view, "buttonCancelConfig"));
            // Cancel switches the monitor's panel to its status view.
            Assert.Contains(Ui.All(Module.GetConfigControl()), c => c is UserControlStatus && c.Visible);
        }

        /// <summary>
        /// Unlike the ToolStripItem overload, this one does not assert that the control is enabled.
        /// </summary>
        private static void Click(Button button)
        {
            button.PerformClick();
            Ui.Pump();
        }

        [Fact]
        public void SendFromTheMenuAsksForTheDevicePasswordConfirmsStage1AndStoresStage2()
        {
            // The device gets a password and the module's stored one is cleared, so the send has
            // to ask for it.
            SetDevicePassword(DevicePassword);
            Module.password.Password = "";
            UserControlConfiguration view = ShowView();
            ushort before = Module.realData.ConfigGen.Gw_Trip;
            ushort trip = (ushort)(before - 50);
            EditTrip(view, trip);

            ConfigSaveData saved = null;
            List<string> dialogs = Send(() => Click(ConfigMenu("Senden")), DevicePassword, confirm =>
            {
                // SaveResult here is the device's answer to stage 1, taken while the confirmation
                // is still open.
                saved = Module.realData.SaveResult;
                Assert.Contains("Trip Grenzwert min⁻¹ " + trip, Ui.Text(confirm));
                Assert.DoesNotContain(Ui.All(confirm).OfType<Label>(), l => l.Visible && l.ForeColor == Color.Red);
                // Returning false lets Send click "Konfiguration akzeptieren".
                return false;
            });
            Assert.Contains(dialogs, d => d.StartsWith("Kennworteingabe"));
            Assert.Contains(dialogs, d => d.Contains("erfolgreich im Monitor gespeichert"));
            // The trip the device reports back from stage 1 is the edited one.
            Assert.Equal(trip, saved.TrippDrehzahl);

            EditTrip(view, before);
            Receive();
            // The view is set back first, so only a read of what the device stored can bring the
            // edited trip back.
            Assert.True(Until(() => Module.configData.ConfigGen.Gw_Trip == trip), "the device stored what it accepted");
            // The device's counter is one more than the counter of its stage-1 answer once the
            // configuration is stored.
            Assert.Equal(saved.Counter + 1, Module.realData.ConfigGen.Counter);

            // Back to the device's first configuration, from the view's own button.
            EditTrip(view, before);
            // The view's own send button sends the device's original trip back.
            Assert.Contains(Send(() => Click(Footer(view, "buttonSendConfig"))), d => d.Contains("erfolgreich"));
            Receive();
            Assert.True(Until(() => Module.realData.ConfigGen.Gw_Trip == before), "restored");
        }

        [Fact]
        public void SendRightAfterTheModuleCameOnlineSendsTheModulesConfigurationWithTheTakenTriggerLevels()
        {
            using (Device other = new Device("SIM6370-000003"))
            {
                // Set only once the second device's module is found, so finally deletes a monitor
                // only if one was added.
                ModuleKey key = null;
                try
                {
                    OnlineMonitorFixture.AddPort(program, other.HostPort, "Yes", () => key = OnlineMonitorFixture.Wait(() =>
                        ProjectManager.Instance.CurrentProject.ModuleDictonary.FirstOrDefault(k => k.SerialNo == other.Serial), 60));
                    // its status is shown; the configuration tab was never opened
                    TreeView tree = Ui.Field<TreeView>(program.View, "rackTreeView");
                    // Only the status node is selected, so the send starts from a module whose
                    // configuration tab was never shown.
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == key).Nodes[0];
                    Module module = (Module)key.Module;
                    // The send needs both the module's and the device's configuration, so the test
                    // waits for both.
                    Assert.True(Until(() => key.Online && module.configData.ConfigGen != null && module.realData.ConfigGen != null, 30));
                    // A copy keeps the device's values as they are now, whatever later reads put
                    // into realData.
                    MMS6370ConfigData device = module.realData.ConfigGen.Copy();
                    // the panel loads its tabs while the program idles, the configuration view too
                    UserControlModule panel = (UserControlModule)module.GetConfigControl();
                    // Application.RaiseIdle stands in for the program's idle time on each try,
                    // until the configuration view and its sensor-input page exist.
                    Assert.True(Until(() => { Application.RaiseIdle(EventArgs.Empty); return Ui.Field<object>(panel, "ucConfig") != null
                        && Ui.Field<object>(Ui.Field<object>(panel, "ucConfig"), "userControlSensorInputs1") != null; }, 10));
                    // the trigger levels the module proposes are taken, from the menu
                    bool taken = false;
                    // The menu item opens FormSetTriggerLevel, and the wait lasts until its
                    // "Übernehmen" was clicked.
                    Ui.WithDialogs(() => { Click(MonitorMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Automatische Triggerschwellen Erkennung")); Until(() => taken); },
                        form => taken = form is FormSetTriggerLevel && Ui.Click(form, "Übernehmen"));
                    MMS6370TriggerlevelData level = module.realData.Triggerlevel;

                    List<string> dialogs = Send(() => Click(ConfigMenu("Senden")));
                    // No edit was made, so the confirmation lists the device's own trip: the
                    // module sent the device's configuration.
                    Assert.Contains(dialogs, d => d.StartsWith("Konfiguration") && d.Contains("Trip Grenzwert min⁻¹ " + device.Gw_Trip));
                    Assert.Contains(dialogs, d => d.Contains("erfolgreich im Monitor gespeichert"));
                    Assert.Equal(device.MaxDrehzahl, module.realData.SaveResult.MaxDrehzahl);
                    // The level is kept in thousandths and reported as a decimal: a MaxSchwelle of
                    // 9250 gives 9.25.
                    Assert.Equal(level.MaxSchwelle / 1000.0, module.realData.SaveResult.ObereTriggerSchwelle);
                }
                finally
                {
                    // Runs even when an assert fails, so the second port and its monitor do not
                    // stay in the shared project.
                    OnlineMonitorFixture.RemovePort(other.HostPort);
                    if (key != null) ProjectManager.Instance.DeleteMonitor(key);
                }
            }
        }

        [Fact]
        public void SendNeedsTheSendRight()
        {
            monitor.Show(program, 0);
            // After logout the user has no send right; Dispose expects the View user logged in at
            // the end anyway.
            UserManager.Instance.LogoutUser();
            Ui.Pump();
            Assert.False(ConfigMenu("Senden").Enabled);
            int from = Ui.Dialogs.Count;
            // Calling SendConfiguration directly shows that the check lives in the module too, not
            // only in the disabled menu item.
            Ui.WithDialogs(() => { monitor.Key.Module.SendConfiguration(); Ui.Pump(2000); }, dialog => Ui.Click(dialog, "Cancel"));
            // Exactly one dialog, the missing-rights message, and no set-config command queued.
            Assert.Equal(1, Ui.Dialogs.Count - from);
            Assert.Contains("nicht die notwendigen Rechte", Ui.Dialogs.Last());
            Assert.DoesNotContain(Module.Commands.CmdList, c => c.M6command == M6Comands.M6_SET_CONFIG_1);
        }

        [Fact]
        public void WrongDevicePasswordIsRefusedAndNothingIsSent()
        {
            SetDevicePassword(DevicePassword);
            Module.password.Password = "";
            UserControlConfiguration view = ShowView();
            ushort before = Module.realData.ConfigGen.Gw_Trip;
            EditTrip(view, (ushort)(before - 50));

            // The first prompt is given a wrong password and the next one is cancelled, so 2
            // prompts show that a wrong password makes it ask again.
            int prompts = 0;
            int from = Ui.Dialogs.Count;
            Ui.WithDialogs(() => Click(Footer(view, "buttonSendConfig")), dialog =>
            {
                if (!(dialog is FormPassword)) return Ui.Click(dialog, "OK");
                if (prompts++ > 0) return Ui.Click(dialog, "Abbrechen");
                Ui.All(dialog).OfType<TextBox>().Single().Text = "Wrong-34";
                return Ui.Click(dialog, "OK");
            });
            Assert.Equal(2, prompts);
            Assert.Contains(Ui.Dialogs.Skip(from), d => d.Contains("Das Kennwort ist nicht korrekt!"));
            Ui.Pump(2000);
            // No confirmation dialog appeared, so stage 1 was never sent.
            Assert.DoesNotContain(Ui.Dialogs.Skip(from), d => d.StartsWith("Konfiguration bestätigen"));
            // The module gets the right password back before the read that checks the device.
            Module.password.Password = DevicePassword;
            Receive();
            Assert.True(Until(() => Module.configData.ConfigGen.Gw_Trip == before), "the device kept its configuration");
        }

        [Fact]
        public void DeviceChecksThePasswordAgainBeforeStage2()
        {
            // The module keeps the password here, so Send gets no password and is not asked for
            // one.
            SetDevicePassword(DevicePassword);
            UserControlConfiguration view = ShowView();
            ushort before = Module.realData.ConfigGen.Gw_Trip;
            EditTrip(view, (ushort)(before - 50));

            List<string> dialogs = Send(() => Click(Footer(view, "buttonSendConfig")), null, confirm =>
            {
                // The module's password is changed after stage 1 and before acceptance; the device
                // answers stage 2 with ERR_PASSW.
                Module.password.Password = "Wrong-34";
                return false;
            });
            Assert.DoesNotContain(dialogs, d => d.Contains("erfolgreich"));
            Assert.Contains(dialogs, d => d.Contains("ERR_PASSW"));
            Module.password.Password = DevicePassword;
            Receive();
            Assert.True(Until(() => Module.configData.ConfigGen.Gw_Trip == before), "the device kept its configuration");
        }

        [Fact]
        public void Stage2WithAnotherCounterThanStage1PlusOneIsRefused()
        {
            UserControlConfiguration view = ShowView();
            ushort before = Module.realData.ConfigGen.Gw_Trip, counter = 0;
            EditTrip(view, (ushort)(before - 50));

            List<string> dialogs = Send(() => Click(Footer(view, "buttonSendConfig")), null, confirm =>
            {
                counter = Module.realData.SaveResult.Counter;
                // With a stage-1 counter of 7, stage 2 goes out after SaveResult.Counter was
                // raised to 12; the device answers ERR_WRONG_DATA and keeps 7, which the last
                // assert checks.
                Module.realData.SaveResult.Counter += 5;
                return false;
            });
            Assert.DoesNotContain(dialogs, d => d.Contains("erfolgreich"));
            Assert.Contains(dialogs, d => d.Contains("ERR_WRONG_DATA"));
            Receive();
            Assert.True(Until(() => Module.configData.ConfigGen.Gw_Trip == before), "the device kept its configuration");
            Assert.Equal(counter, Module.realData.ConfigGen.Counter);
        }

        [Fact]
        public void InitWithTheDefaultsASavedFileOrAnotherMonitorOfTheProject()
        {
            UserControlConfiguration view = ShowView();
            Click(ConfigMenu("Initialisieren"));
            UCNewConfig init = Ui.All(Module.GetConfigControl()).OfType<UCNewConfig>().Single(c => c.Visible);
            // Defaults set BackplaneCode to 0xFF and put the logged-in user, Admin, into
            // Info.User.
            Ui.Field<RadioButton>(init, "radioButtonDefault").Checked = true;

            Ui.WithDialogs(() => Click(Ui.Field<Button>(init, "buttonOK")), Yes);
            Assert.Equal(0xFF, Module.configData.ConfigGen.BackplaneCode);
            Assert.Equal("Admin", Module.configData.Info.User);
            Assert.True(view.Visible);

            // A file with the trip lowered by 77 is written, then the module is reset to defaults
            // so that loading the file shows.
            MMS6370ConfigData saved = Module.realData.ConfigGen.Copy();
            saved.Gw_Trip -= 77;
            string file = Path.Combine(folder, "saved.mcfg");
            Module.configData.ConfigGen = saved;
            Module.SerializeConfig(file);
            Module.LoadDefaultConfig();
            Click(ConfigMenu("Initialisieren"));
            Ui.Field<RadioButton>(init, "radioButtonSavedConfig").Checked = true;
            Ui.WithDialogs(() => Click(Ui.Field<Button>(init, "buttonLoadConfig")), dialog => AnswerFile(dialog, file));
            // The chosen path is shown in the text box before OK applies it.
            Assert.Equal(file, Ui.Field<TextBox>(init, "textBoxSelectedFile").Text);
            Ui.WithDialogs(() => Click(Ui.Field<Button>(init, "buttonOK")), Yes);
            Assert.True(Module.configData.ConfigGen.PropertiesEqual(saved));

            // a project file that holds one monitor offers that monitor
            string project = Path.Combine(folder, "one.prj");
            // The project file is a zip holding a project XML with one DOPS monitor whose
            // SerializeFileName names the saved configuration.
            File.WriteAllText(Path.Combine(folder, "one.xml"), "<Project><ModuleDictonary><ModuleKey><ModuleType>DOPS</ModuleType><SerializeFileName>saved.mcfg</SerializeFileName></ModuleKey></ModuleDictonary></Project>");
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                // "" puts each file at the root of the archive, where SerializeFileName finds
                // saved.mcfg.
                zip.AddFile(Path.Combine(folder, "one.xml"), "");
                zip.AddFile(file, "");
                zip.Save(project);
            }
            Module.LoadDefaultConfig();
            Click(ConfigMenu("Initialisieren"));
            Ui.Field<RadioButton>(init, "radioButtonSavedProjectConfig").Checked = true;
            Ui.WithDialogs(() => Click(Ui.Field<Button>(init, "buttonLoadProjectConfig")), dialog => AnswerFile(dialog, project));
            ComboBox offered = Ui.Field<ComboBox>(init, "comboBoxProjectMonitor");
            Assert.True(offered.Enabled && offered.Items.Count == 1, "the project's monitor is offered");
            Ui.WithDialogs(() => Click(Ui.Field<Button>(init, "buttonOK")), Yes);
            Assert.True(Module.configData.ConfigGen.PropertiesEqual(saved));

            List<ModuleKey> keys = ProjectManager.Instance.CurrentProject.ModuleDictonary.ToList();
            // The added monitor is whatever key is new in the project after the menu click; Single
            // fails unless exactly one was added.
            program.ClickMenu("toolStripMenuItemNewModule");
            ModuleKey other = ProjectManager.Instance.CurrentProject.ModuleDictonary.Except(keys).Single();
            try
            {
                ((IRemoteControlable)other.Module).LoadDefaultConfiguration(0x0C);
                ShowView();
                Click(ConfigMenu("Initialisieren"));
                Ui.Field<RadioButton>(init, "radioButtonOtherMonitor").Checked = true;
                ComboBox monitors = Ui.Field<ComboBox>(init, "comboBoxMonitors");
                // The list holds pairs of key and text; the entry whose key is the added monitor
                // is selected.
                monitors.SelectedItem = monitors.Items.Cast<KeyValuePair<IModuleKey, string>>().Single(p => p.Key == other);
                Ui.WithDialogs(() => Click(Ui.Field<Button>(init, "buttonOK")), Yes);
                Assert.Equal(0x0C, Module.configData.ConfigGen.BackplaneCode);
                // Taken from the other monitor, which has no user, unlike the defaults, which set
                // the logged-in user.
                Assert.Equal("", Module.configData.Info.User);
                Assert.True(view.Visible);
            }
            finally
            {
                // Removes the added monitor even if an assert failed.
                ProjectManager.Instance.DeleteMonitor(other);
            }
        }

        [Fact]
        public void SaveAndOpenTheMonitorsConfigurationFromTheProjectMenu()
        {
            UserControlConfiguration view = ShowView();
            ushort trip = Module.configData.ConfigGen.Gw_Trip;
            string file = Path.Combine(folder, "monitor.mcfg");
            Ui.WithDialogs(() => program.ClickMenu("saveAsToolStripMenuItem"), dialog => AnswerFile(dialog, file));
            // The saved file is XML with the trip in a Gw_Trip element.
            Assert.Contains("<Gw_Trip>" + trip + "</Gw_Trip>", File.ReadAllText(file));

            EditTrip(view, (ushort)(trip - 10));
            // Save writes to the file Save As chose, with no dialog.
            program.ClickMenu("saveToolStripMenuItem");
            Assert.Contains("<Gw_Trip>" + (trip - 10) + "</Gw_Trip>", File.ReadAllText(file));

            EditTrip(view, (ushort)(trip - 20));
            // Opening the file brings back trip - 10, replacing the unsaved edit to trip - 20, in
            // both configData and the view.
            Ui.WithDialogs(() => program.ClickMenu("monitorToolStripMenuItem"), dialog => AnswerFile(dialog, file));
            Assert.Equal(trip - 10, Module.configData.ConfigGen.Gw_Trip);
            Assert.Equal((trip - 10).ToString(), Row(Page<UserControlBaseSettings>(view, "UserControlBaseSettings"), "Trip Grenzwert")._Value);
        }

        [Fact]
        public void PrintShowsTheConfigurationAndTheMonitorInformation()
        {
            ShowView();
            DataGridView rows = null;
            Ui.WithDialogs(() => Click(ConfigMenu("Drucken")), dialog =>
            {
                // The handler only takes the first grid of the report viewer and returns false,
                // leaving the dialog unanswered here.
                rows = Ui.All(Ui.All(dialog).OfType<ReportViewer>().Single()).OfType<DataGridView>().First();
                return false;
            });
            Assert.Contains(Ui.Dialogs, d => d.StartsWith("Konfiguration drucken - " + monitor.Key.SerialNo));
            // Cells are indexed by "Name" and "Value" because the viewer names each grid column
            // after the property it shows.
            Func<string, string> value = name => Convert.ToString(rows.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Name"].Value) == name).Cells["Value"].Value);
            Assert.Equal(Module.realData.ConfigGen.Gw_Trip.ToString(), value("Trip"));
            Assert.Equal(monitor.Key.SerialNo, value("Seriennummer"));
        }

        [Fact]
        public void ServiceReportOfTheOnlineMonitorOpensAsAnOfflineMonitor()
        {
            ShowView();
            string file = Path.Combine(folder, "report.srpt");
            // The first item under "Service Report" creates the report file.
            ToolStripItem create = MonitorMenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Service Report").DropDownItems[0];
            Ui.WithDialogs(() => Click(create), dialog => AnswerFile(dialog, file));
            Assert.True(File.Exists(file));

            List<ModuleKey> keys = ProjectManager.Instance.CurrentProject.ModuleDictonary.ToList();
            Ui.WithDialogs(() => program.ClickMenu("serviceReportToolStripMenuItem"), dialog => AnswerFile(dialog, file));
            ModuleKey report = null;
            // The opened report shows up as a new key of the project within 5 seconds.
            Assert.True(Until(() => (report = ProjectManager.Instance.CurrentProject.ModuleDictonary.Except(keys).SingleOrDefault()) != null, 5));
            try
            {
                Assert.Equal(monitor.Key.SerialNo + "(Service Report)", report.SerialNo);
                Assert.False(report.Online);
                Module opened = (Module)report.Module;
                // The report carries the device's configuration and its status.
                Assert.True(opened.configData.ConfigGen.PropertiesEqual(Module.realData.ConfigGen));
                Assert.NotNull(opened.realData.Status);
                TreeView tree = Ui.Field<TreeView>(program.View, "rackTreeView");
                // Nodes[1] is the configuration node, whose view must show for a monitor that is
                // not online.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == report).Nodes[1];
                Ui.Pump(1000);
                Assert.Contains(Ui.All(opened.GetConfigControl()), c => c is UserControlConfiguration && c.Visible);
            }
            finally
            {
                // Removes the report's monitor even if an assert failed.
                if (report != null) ProjectManager.Instance.DeleteMonitor(report);
            }
        }
    }
}
