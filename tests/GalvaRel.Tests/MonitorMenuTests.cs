using System;
using System.Linq;
using System.Windows.Forms;
using CSBaseInterface;
using JalsaLia;
using JalsaLia.UserAdmin;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms;
using Plugin_DOPS_300.Forms.Components;
using Plugin_DOPS_300.Forms.Components.CommonUI;
using RemoteControlInterface;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// The plug-in's "Monitor" menu and the event-log tab on the monitor online on the device
    /// stand-in, used as "Admin"; each test leaves the device as it found it and logs back out.
    /// </summary>
    [Collection("Program")]
    public class MonitorMenuTests : IDisposable
    {
        /// <summary>
        /// Used three times: set as the device password, typed into the password prompt before the
        /// reset, and given to the module to remove the password again in the finally block.
        /// </summary>
        private const string DevicePassword = "Secret1";

        private readonly ProgramFixture program;
        private readonly OnlineMonitorFixture monitor;

        /// <summary>
        /// xUnit builds a new instance for each test, so this login and the switch to view 0 happen
        /// before every test, and Dispose runs after every test.
        /// </summary>
        public MonitorMenuTests(ProgramFixture program)
        {
            this.program = program;
            monitor = OnlineMonitorFixture.Get(program);
            // The menu tests depend on this login, because the rights test shows that the device
            // items are disabled for the "View" user.
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            // Tests that switch to another view do not have to switch back, because every test
            // starts again from view 0.
            monitor.Show(program, 0);
        }

        public void Dispose()
        {
            // Runs even after the rights test has already logged out, so a failed test cannot
            // leave Admin logged in for the next one.
            UserManager.Instance.LogoutUser();
            Ui.Pump();
        }

        /// <summary>
        /// The menu handlers and the password object used below belong to this concrete Module, not
        /// to the interface type of the key.
        /// </summary>
        private Module Module { get { return (Module)monitor.Key.Module; } }

        /// <summary>
        /// A value of the module's data as the status view shows it, e.g. "StatusData.L_Trip".
        /// </summary>
        private string Value(string path)
        {
            // Goes through the remote-control interface, so values come back as text; for example,
            // flags are compared with "True"/"False" and numbers are parsed with int.Parse or
            // uint.Parse.
            return ((IRemoteControlable)monitor.Key.Module).GetValue(path);
        }

        private string Status(string name)
        {
            return Value("StatusData." + name);
        }

        private static bool Until(Func<bool> condition, int seconds = 15)
        {
            // Maps the condition to a non-null marker when it holds and to null when it does not,
            // so Until is true exactly when Wait ends with a non-null result. A timeout gives
            // false instead of throwing, so each caller decides whether to assert.
            return OnlineMonitorFixture.Wait(() => condition() ? "" : null, seconds) != null;
        }

        private ToolStripMenuItem Item(string text)
        {
            MenuStrip menu = Ui.Field<MenuStrip>(program.View, "menuStrip1");
            // Single throws if the menu strip has no Monitor entry or more than one, so a renamed
            // menu fails the test here.
            ToolStripMenuItem monitorMenu = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Monitor");
            // Matches the item by its visible text, so the German captions in the tests must match
            // the menu exactly.
            return monitorMenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        private void Click(string text)
        {
            ToolStripMenuItem item = Item(text);
            // Asserting Enabled before PerformClick means a missing right fails the test with the
            // item's text, instead of the click being ignored silently.
            Assert.True(item.Enabled, text);
            item.PerformClick();
            Ui.Pump();
        }

        /// <summary>
        /// A handler of the monitor menu that the menu has no item for.
        /// </summary>
        private void CallMenuHandler(string handler)
        {
            // The handler is called by name on the "guiElements" object with a null sender and
            // empty event arguments, as a click would call it.
            Ui.Call(Ui.Field<object>(Module, "guiElements"), handler, null, EventArgs.Empty);
        }

        [Fact]
        public void ResetsClearLatchDirectionErrorMaximaAndStartCounters()
        {
            // The first "reverse" must set F_Drehrichtung before the other faults are added.
            monitor.Device.Console("reverse");
            Assert.True(Until(() => Status("F_Drehrichtung") == "True"), "direction error");
            // The second "reverse" is sent before the resets, and the direction flag is checked
            // only after Reset Drehrichtung.
            monitor.Device.Console("reverse");
            monitor.Device.Console("temp 60");
            monitor.Device.Console("overspeed");
            // Temperature 60 and overspeed together must set L_Trip and raise MaxTemperatur above
            // 550 (30 s allowed) before the resets can be tested.
            Assert.True(Until(() => Status("L_Trip") == "True" && int.Parse(Status("MaxTemperatur")) > 550, 30), "trip latched");
            monitor.Device.Console("temp 35");
            monitor.Device.Console("speed 3000");
            // Drehzahl is scaled down by integer division: for example, 3099999 / 1000 = 3099,
            // which is 99 from 3000 and passes, while 3100000 gives 3100 and does not.
            Assert.True(Until(() => Math.Abs(int.Parse(Status("Drehzahl")) / 1000 - 3000) < 100, 30), "speed back");

            Click("Reset Latch");
            Assert.True(Until(() => Status("L_Trip") == "False"), "latch");
            Click("Reset Drehrichtung");
            Assert.True(Until(() => Status("F_Drehrichtung") == "False"), "direction");
            Click("Reset Drehzahl Spitzenwert");
            // With the speed back near 3000000, a peak below 3200000 shows that the overspeed peak
            // was cleared. The message reads the value again at the time of the assert.
            Assert.True(Until(() => uint.Parse(Status("DrehzahlSpitzenwert")) < 3200000), "max speed " + Status("DrehzahlSpitzenwert"));
            // The temperature maximum is checked after the same menu item, with the device already
            // back at temperature 35.
            Assert.True(Until(() => int.Parse(Status("MaxTemperatur")) < 400), "max temperature " + Status("MaxTemperatur"));
            Click("Reset Startzähler");
            Assert.True(Until(() => Status("KaltstartSafe") == "0" && Status("KaltstartSub") == "0"), "start counters");
        }

        [Fact]
        public void TriggerLevelTestValueAndProofTestRunOnTheDevice()
        {
            // the configuration view takes the measured levels
            monitor.Show(program, 1);
            monitor.Show(program, 0);
            // The configured levels are taken before the dialog and kept in lower and upper, so
            // they can be written back through ConfigGen once the measured levels have been
            // checked.
            MMS6370ConfigData config = Module.configData.ConfigGen;
            short lower = config.Un_Tr_Schw, upper = config.Ob_Tr_Schw;
            bool shown = false;
            // The dialog handler sets shown only for FormSetTriggerLevel after Übernehmen was
            // clicked; the action waits on shown, so the click and the dialog finish before the
            // assert.
            Ui.WithDialogs(() => { Click("Automatische Triggerschwellen Erkennung"); Until(() => shown); }, form =>
                shown = form is FormSetTriggerLevel && Ui.Click(form, "Übernehmen"));
            MMS6370TriggerlevelData level = Module.realData.Triggerlevel;
            Assert.True(shown);
            // After Übernehmen, the configured lower and upper levels must equal the measured
            // MinSchwelle and MaxSchwelle.
            Assert.Equal(level.MinSchwelle, Module.configData.ConfigGen.Un_Tr_Schw);
            Assert.Equal(level.MaxSchwelle, Module.configData.ConfigGen.Ob_Tr_Schw);
            config.Un_Tr_Schw = lower;
            config.Ob_Tr_Schw = upper;
            Module.configData.ConfigGen = config;

            bool on = false, off = false;
            Ui.WithDialogs(() => Click("Testwerte aktivieren"), form =>
            {
                if (!(form is FormActivateTestValues)) return false;
                CheckBox box = Ui.Field<CheckBox>(form, "checkBoxTest1");
                // OnClick is called directly on the checkbox; the wait then needs the box checked,
                // F_PruefAktiv_1 set and Drehzahl exactly "3000000" before the second call turns
                // it off.
                Ui.Call(box, "OnClick", EventArgs.Empty);
                on = Until(() => box.Checked && Status("F_PruefAktiv_1") == "True" && Status("Drehzahl") == "3000000");
                Ui.Call(box, "OnClick", EventArgs.Empty);
                off = Until(() => !box.Checked && Status("F_PruefAktiv_1") == "False");
                // The handler returns the result of closing the form; forms of any other type are
                // declined by returning false.
                return Ui.Click(form, "Schließen");
            });
            Assert.True(on, "test value 1 on");
            Assert.True(off, "test value 1 off");

            bool running = false, done = false;
            Ui.WithDialogs(() => Click("Proof-Test"), form =>
            {
                if (!(form is FormProofTest)) return false;
                Button start = Ui.Field<Button>(form, "buttonProofTest");
                start.PerformClick();
                // Phase 1 counts as running when F_PB_PruefAk_1 becomes "True"; the test then
                // counts as done when both the start button and the report button are enabled
                // again.
                running = Until(() => Status("F_PB_PruefAk_1") == "True");
                done = Until(() => start.Enabled && Ui.Field<Button>(form, "buttonReport").Enabled);
                return Ui.Click(form, "Schließen");
            });
            Assert.True(running, "proof test phase 1");
            Assert.True(done, "proof test acknowledged");
            // Both phase flags must drop to "False" after the dialog closes, or a later test would
            // find the device still in a proof test.
            Assert.True(Until(() => Status("F_PB_PruefAk_1") == "False" && Status("F_PB_PruefAk_2") == "False"), "proof test over");
        }

        /// <summary>
        /// Fills the new-password dialog and presses OK.
        /// </summary>
        private static bool NewPassword(Form form, string current, string password)
        {
            Control control = Ui.Field<Control>(form, "userControlNewPassword1");
            foreach (string name in new[] { "textBoxCurrPassword", "textBoxNewPassword", "textBoxNewPassword2" })
            {
                // The current-password box gets current, and both new-password boxes get the same
                // password, so that the two entries match.
                Type(control, name, name == "textBoxCurrPassword" ? current : password);
            }
            return Ui.Click(form, "OK");
        }

        /// <summary>
        /// Types the text into a box of the new-password control; gives whether OK is then enabled.
        /// </summary>
        private static bool Type(Control control, string name, string text)
        {
            TextBox box = Ui.Field<TextBox>(control, name);
            box.Text = text;
            // Setting Text alone does not run the KeyUp handlers, so the matching handler is
            // called with a key event to update buttonOk.
            Ui.Call(control, name == "textBoxCurrPassword" ? "textBoxCurrPassword_KeyUp" : "textBoxNewPassword_KeyUp", box, new KeyEventArgs(Keys.A));
            return Ui.Field<Button>(control, "buttonOk").Enabled;
        }

        [Fact]
        public void DevicePasswordIsSetCheckedBeforeAResetRefusedWhenWrongAndItsResetCodeShown()
        {
            bool authend = false;
            NewTelegramDelegate answer = (s, e, data) =>
                authend |= data is MMS6370ModuleResponse && ((MMS6370ModuleResponse)data).Command == (byte)M6Comands.G_AUTHEND;
            Module.TelegramEvent += answer;
            try
            {
                Ui.Dialogs.Clear();
                // The current password is left empty because the device has none yet; the dialog
                // text then confirms that a new password was set.
                Ui.WithDialogs(() => Click("Geräte Kennwort setzen"), form => form is FormNewPassword && NewPassword(form, "", DevicePassword));
                Assert.Contains(Ui.Dialogs, d => d.Contains("Neues Passwort gesetzt!"));
                Assert.True(Until(() => Status("F_PasswordStatus") == "True"), "password set");

                // OK goes off again when the new passwords stop matching or the current one is cleared
                bool[] ok = null;
                Ui.WithDialogs(() => Click("Geräte Kennwort setzen"), form =>
                {
                    if (!(form is FormNewPassword)) return false;
                    Control control = Ui.Field<Control>(form, "userControlNewPassword1");
                    Type(control, "textBoxCurrPassword", DevicePassword);
                    Type(control, "textBoxNewPassword", "Other12");
                    ok = new[] { Type(control, "textBoxNewPassword2", "Other12"), Type(control, "textBoxNewPassword2", "Other13"),
                        Type(control, "textBoxNewPassword2", "Other12"), Type(control, "textBoxCurrPassword", "") };
                    return Ui.Click(form, "Abbrechen");
                });
                Assert.Equal(new[] { true, false, true, false }, ok);

                Ui.Dialogs.Clear();
                // A wrong current password must be refused with the "Fehler im alten Passwort!"
                // dialog text.
                Ui.WithDialogs(() => Click("Geräte Kennwort setzen"), form => form is FormNewPassword && NewPassword(form, "Wrong12", "Other12"));
                Assert.Contains(Ui.Dialogs, d => d.Contains("Fehler im alten Passwort!"));

                // the wrong password is now the stored one: the reset asks for the right one
                int starts = int.Parse(Status("KaltstartSafe"));
                Ui.Dialogs.Clear();
                Ui.WithDialogs(() => CallMenuHandler("moduleResetDeviceMenuItem_Click"), form =>
                {
                    if (!(form is FormPassword)) return false;
                    Ui.Field<TextBox>(Ui.Field<Control>(form, "userControlPassword"), "textBoxPassword").Text = DevicePassword;
                    return Ui.Click(form, "OK");
                });
                // Exactly one recorded dialog may begin with "Kennworteingabe", so the prompt must
                // appear once and must not come back after the right password.
                Assert.Single(Ui.Dialogs, d => d.StartsWith("Kennworteingabe"));
                // A restart shows as KaltstartSafe rising by one: for example, 4 before the reset
                // must become 5.
                Assert.True(Until(() => int.Parse(Status("KaltstartSafe")) == starts + 1), "device restarted");

                Click("Authend");
                Assert.True(Until(() => authend), "authorisation ended");

                string code = null, serial = null;
                Ui.WithDialogs(() => Click("Geräte Kennwort zurücksetzen"), form =>
                {
                    if (!(form is FormResetKeyWord)) return false;
                    // The code box shows "..." until the reset code arrives, so the test waits for
                    // other text before reading the code and the serial number.
                    Until(() => Ui.Field<TextBox>(form, "textBoxCode").Text != "...");
                    code = Ui.Field<TextBox>(form, "textBoxCode").Text;
                    serial = Ui.Field<TextBox>(form, "textBoxSerialNumber").Text;
                    return Ui.Click(form, "OK");
                });
                Assert.Equal(Module.password.PasswordResetId.ToString(), code);
                Assert.Equal(monitor.Device.Serial, serial);
            }
            finally
            {
                // Removed in finally so the handler does not stay attached to the shared module
                // after this test.
                Module.TelegramEvent -= answer;
                // no program path removes a device password: the module's own calls do
                Ui.WithDialogs(() =>
                {
                    // The device password is given as the current one and an empty new one is set
                    // only if the check on the module succeeds. The dialog handler declines every
                    // form.
                    Module.password.Password = DevicePassword;
                    Module.password.NewPassword = "";
                    if (Module.password.checkPasswordOnModule()) Module.password.setNewPasswordOnModule();
                    Module.password.Password = "";
                }, form => false);
            }
            // Runs only when the test body passed, because an exception from the try block
            // propagates after the finally block.
            Assert.True(Until(() => Status("F_PasswordStatus") == "False"), "password removed");
        }

        /// <summary>
        /// Opens Kommunikationsparameter setzen and, once it shows what it read from the device,
        /// sets the new address and baud rate with OK. Returns what it showed.
        /// </summary>
        private string ComSettings(int address, uint baud)
        {
            string shown = null;
            Ui.WithDialogs(() => Click("Kommunikationsparameter setzen"), form =>
            {
                if (!(form is FormComSettings)) return false;
                Control control = Ui.Field<Control>(form, "userControlComSettings");
                NumericUpDown numericAddress = Ui.Field<NumericUpDown>(control, "numericAddress");
                ComboBox comboBaud = Ui.Field<ComboBox>(control, "comboBaud");
                // An enabled OK button (up to 20 s) is taken as the sign that the device values
                // were read; otherwise the handler returns false and the method returns null.
                if (!Until(() => Ui.Field<Button>(control, "buttonOk").Enabled, 20)) return false;
                // Recorded before the new values are set, for example "1 38400", so the caller
                // sees what was read from the device.
                shown = numericAddress.Value + " " + comboBaud.SelectedItem;
                numericAddress.Value = address;
                comboBaud.SelectedItem = baud;
                return Ui.Click(form, "OK");
            });
            return shown;
        }

        [Fact]
        public void CommunicationParametersAreReadAndSet()
        {
            try
            {
                // Each call shows the values left by the previous call: 1/38400 at the start, then
                // 2/19200 after the first change.
                Assert.Equal("1 38400", ComSettings(2, 19200));
                Assert.Equal("2 19200", ComSettings(1, 38400));
                // The monitor must still be online after both changes of address and baud rate.
                Assert.True(monitor.Key.Online);
            }
            finally
            {
                // Restores address 1 at 38400 only if a change left another address, so a failure
                // inside the try block does not break the following tests.
                if (monitor.Key.Address != 1) ComSettings(1, 38400);
            }
            // A last read confirms that the device is back at address 1 and 38400.
            Assert.Equal("1 38400", ComSettings(1, 38400));
        }

        /// <summary>
        /// The monitor menu's serial number handler and its dialog.
        /// </summary>
        private void SetSerial(string serial)
        {
            Ui.WithDialogs(() => CallMenuHandler("moduleSerialNoMenuItem_Click"), form =>
            {
                if (!(form is SetSerialNo)) return false;
                // The box is searched among all of the form's controls by name, and its KeyUp
                // handler is called on the parent control that holds it.
                TextBox box = Ui.All(form).OfType<TextBox>().Single(t => t.Name == "textBoxNewSerialNo");
                box.Text = serial;
                Ui.Call(box.Parent, "textBoxNewSerialNo_KeyUp", box, new KeyEventArgs(Keys.A));
                return Ui.Click(form, "OK");
            });
        }

        [Fact]
        public void DeviceDataIsReadAndTheSerialNumberSet()
        {
            string serial = monitor.Device.Serial;
            Assert.Equal(serial, Value("DeviceIdData.SerialNo"));
            Assert.Equal("4.03", Value("DeviceIdData.FirmwareDops"));
            Assert.Equal("4.02", Value("ExtendedVersionData.VersionSub"));
            Assert.Equal("0", Value("InfoData.DataBlockId"));
            try
            {
                SetSerial("SIM6370-000099");
                // Both the key's SerialNo and the module's DeviceIdData must show the new number.
                Assert.True(Until(() => monitor.Key.SerialNo == "SIM6370-000099" && Value("DeviceIdData.SerialNo") == "SIM6370-000099"), "new serial number");
                Assert.True(monitor.Key.Online);
                monitor.Show(program, 1);
                // In view 1, a visible control whose name contains the key's text must exist, so
                // the view follows the changed serial number.
                Assert.Contains(Ui.Field<SplitContainer>(program.View, "splitContainer1").Panel2.Controls.Cast<Control>(),
                    c => c.Visible && c.Name.Contains(monitor.Key.ToString()));
            }
            finally
            {
                SetSerial(serial);
            }
            Assert.True(Until(() => monitor.Key.SerialNo == serial && Value("DeviceIdData.SerialNo") == serial), "serial number back");
        }

        [Fact]
        public void EventLogTabReadsTheLogInMaintenanceModeAndDeletesItAfterConfirmation()
        {
            // The starting maintenance mode is kept so the finally block can restore it.
            bool maintenance = DeveloperMode.Instance.IsMaintenanceModeActive;
            // Two events are queued on the device before the tab exists; the wait below later
            // expects their two messages in the log.
            monitor.Device.Console("event 0C 01");
            monitor.Device.Console("event 02 85");
            UserControlStatus status = Ui.All(Module.GetConfigControl()).OfType<UserControlStatus>().Single();
            UserControlLazyLoadTab tabs = Ui.Field<UserControlLazyLoadTab>(status, "userControlLazyLoadTab1");
            TabControl tabControl = Ui.Field<TabControl>(tabs, "tabControl");
            try
            {
                // Maintenance mode is switched off first, so the tab must be missing before it is
                // switched on.
                if (maintenance) DeveloperMode.Instance.ToggleMaintenanceModeActive();
                Assert.DoesNotContain(tabControl.TabPages.Cast<TabPage>(), p => p.Name == "UserControlEventLog");
                DeveloperMode.Instance.ToggleMaintenanceModeActive();
                // maintenance mode reads the log once; selecting the tab then reads it every 2 s
                Assert.True(Until(() => !Module.Commands.CmdList.Any(c => c.M6command == M6Comands.Fct_EventLog)), "read once");
                TabPage page = tabControl.TabPages.Cast<TabPage>().Single(p => p.Name == "UserControlEventLog");
                tabControl.SelectedTab = page;
                Ui.Pump();
                UserControlEventLog log = Ui.All(page).OfType<UserControlEventLog>().Single();
                DataGridView grid = Ui.Field<DataGridView>(log, "dataGridView1");
                Assert.True(Until(() => log.EventLog.Any(e => e.Message == "TRIP_EVENT_DREHZAHLUEBERSCHREITUNG")
                    && log.EventLog.Any(e => e.Message == "EH01_ERROR_Safe_µC_TEMPERATUR_HI")), "events read");
                // The grid must have one row per entry of EventLog.
                Assert.Equal(log.EventLog.Count, grid.Rows.Count);

                Ui.Dialogs.Clear();
                // Every dialog is confirmed with OK, and one recorded dialog must start with
                // "Event Log".
                Ui.WithDialogs(() => Ui.Field<Button>(log, "buttonDeleteEventLog").PerformClick(), form => Ui.Click(form, "OK"));
                Assert.Contains(Ui.Dialogs, d => d.StartsWith("Event Log"));
                Assert.True(Until(() => log.EventLog.Count == 0 && grid.Rows.Count == 0), "log deleted");
            }
            finally
            {
                // The overview tab is shown again before maintenance mode is restored, so the
                // event-log tab is no longer selected.
                tabs.ShowTab("UserControlStatusOverview");
                if (DeveloperMode.Instance.IsMaintenanceModeActive != maintenance) DeveloperMode.Instance.ToggleMaintenanceModeActive();
            }
        }

        [Fact]
        public void UserWithoutTheRightsFindsTheDeviceItemsDisabled()
        {
            string[] gated = { "Authend", "Automatische Triggerschwellen Erkennung", "Testwerte aktivieren", "Proof-Test",
                "Reset Startzähler", "Reset Latch", "Reset Drehrichtung", "Reset Drehzahl Spitzenwert",
                "Geräte Kennwort setzen", "Geräte Kennwort zurücksetzen", "Kommunikationsparameter setzen" };
            // All eleven gated items must first be enabled for Admin, so the later disabled check
            // really shows the effect of the logout.
            Assert.All(gated, text => Assert.True(Item(text).Enabled, text));
            UserManager.Instance.LogoutUser();
            // After the logout, the current user is "View".
            Assert.Equal("View", UserManager.Instance.GetCurrentUser().LoginName);
            Assert.All(gated, text => Assert.False(Item(text).Enabled, text));
            ToolStripMenuItem config = Item("Konfiguration");
            // For "View", receiving the configuration stays enabled while sending it is disabled,
            // and Trennen stays enabled.
            Assert.True(config.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Empfangen").Enabled);
            Assert.False(config.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Senden").Enabled);
            Assert.True(Item("Trennen").Enabled);
        }
    }
}
