using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalsaLia;
using JalsaLia.UserAdmin;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms;
using RemoteControlInterface;
using Xunit;
using Xunit.Abstractions;

namespace GalvaRel.Tests
{
    [Collection("Program")]
    public class MonitorMenuTests : IDisposable
    {
        private readonly ProgramFixture program;
        private readonly OnlineMonitorFixture monitor;
        private readonly ITestOutputHelper output;

        public MonitorMenuTests(ProgramFixture program, ITestOutputHelper output)
        {
            this.program = program;
            this.output = output;
            monitor = OnlineMonitorFixture.Get(program);
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            monitor.Show(program, 0);
            listener = new Listener { Output = output };
            System.Diagnostics.Trace.Listeners.Add(listener);
            Module.TelegramEvent += Telegram;
        }

        private readonly Listener listener;
        private class Listener : System.Diagnostics.TraceListener
        {
            public ITestOutputHelper Output;
            public override void Write(string message) { try { Output.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + message); } catch { } }
            public override void WriteLine(string message) { Write(message); }
        }
        private void Telegram(object sender, EventArgs e, Data_3_0 data)
        {
            if (data is MMS6370ModuleResponse) listener.Write("response " + ((MMS6370ModuleResponse)data).Command.ToString("X2"));
            else if (!(data is MMS6370StatusData) && !(data is DeviceIdData) && !(data is ExtVersionData)) listener.Write("data " + data.GetType().Name);
        }

        public void Dispose()
        {
            Module.TelegramEvent -= Telegram;
            System.Diagnostics.Trace.Listeners.Remove(listener);
            UserManager.Instance.LogoutUser();
            Ui.Pump();
        }

        private Module Module { get { return (Module)monitor.Key.Module; } }

        private string Status(string name)
        {
            return ((IRemoteControlable)monitor.Key.Module).GetValue("StatusData." + name);
        }

        private bool Until(Func<bool> condition, int seconds = 15)
        {
            return OnlineMonitorFixture.Wait(() => condition() ? "" : null, seconds) != null;
        }

        private ToolStripMenuItem Item(string text)
        {
            MenuStrip menu = Ui.Field<MenuStrip>(program.View, "menuStrip1");
            ToolStripMenuItem monitorMenu = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Monitor");
            return monitorMenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        private void Click(string text)
        {
            ToolStripMenuItem item = Item(text);
            Assert.True(item.Enabled, text);
            item.PerformClick();
            Ui.Pump();
        }

        [Fact]
        public void Explore()
        {
            MenuStrip menu = Ui.Field<MenuStrip>(program.View, "menuStrip1");
            ToolStripMenuItem monitorMenu = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Monitor");
            output.WriteLine("online " + Module.OnlineForGui + " key " + monitor.Key.Online + " user " + UserManager.Instance.GetCurrentUser().LoginName);
            foreach (ToolStripItem i in monitorMenu.DropDownItems) output.WriteLine(i.Text + " " + i.Enabled);
            output.WriteLine("same auth " + (Module.UserAuthend == (object)UserManager.Instance) + " right " + Module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.SET_UID) + " " + Module.UserAuthend.GetCurrentUser().LoginName);
            Ui.Call(Ui.Field<object>(Module, "guiElements"), "enableMenuItems");
            output.WriteLine("online " + Module.OnlineForGui + " key " + monitor.Key.Online);
            foreach (ToolStripItem i in monitorMenu.DropDownItems) output.WriteLine(i.Text + " " + i.Enabled);
        }

        [Fact]
        public void ResetsClearLatchCountersDirectionAndMaxima()
        {
            monitor.Device.Console("reverse");
            Assert.True(Until(() => Status("F_Drehrichtung") == "True"), "direction error");
            monitor.Device.Console("reverse");
            monitor.Device.Console("temp 60");
            monitor.Device.Console("overspeed");
            Assert.True(Until(() => Status("L_Trip") == "True" && int.Parse(Status("MaxTemperatur")) > 550, 30), "trip latched");
            monitor.Device.Console("temp 35");
            monitor.Device.Console("speed 3000");
            Assert.True(Until(() => Math.Abs(int.Parse(Status("Drehzahl")) / 1000 - 3000) < 100, 30), "speed back");

            Click("Reset Latch");
            Assert.True(Until(() => Status("L_Trip") == "False"), "latch");
            Click("Reset Drehrichtung");
            Assert.True(Until(() => Status("F_Drehrichtung") == "False"), "direction");
            Click("Reset Drehzahl Spitzenwert");
            Assert.True(Until(() => uint.Parse(Status("DrehzahlSpitzenwert")) < 3200000), "max speed " + Status("DrehzahlSpitzenwert"));
            Assert.True(Until(() => int.Parse(Status("MaxTemperatur")) < 400), "max temp " + Status("MaxTemperatur"));
            Click("Reset Startzähler");
            Assert.True(Until(() => Status("KaltstartSafe") == "0" && Status("KaltstartSub") == "0"), "counters");
        }

        private static void ClickBox(CheckBox box)
        {
            Ui.Call(box, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void TriggerLevelTestValuesAndProofTestRunOnTheDevice()
        {
            monitor.Show(program, 1);
            monitor.Show(program, 0);
            string seen = null;
            Ui.WithDialogs(() => { Click("Automatische Triggerschwellen Erkennung"); Until(() => seen != null); }, form =>
            {
                seen = form.GetType().Name + ": " + Ui.Text(form);
                return form is FormSetTriggerLevel && Ui.Click(form, "Übernehmen");
            });
            output.WriteLine(seen);
            MMS6370TriggerlevelData level = Module.realData.Triggerlevel;
            Assert.NotNull(level);
            Assert.Equal(level.MinSchwelle, Module.configData.ConfigGen.Un_Tr_Schw);
            Assert.Equal(level.MaxSchwelle, Module.configData.ConfigGen.Ob_Tr_Schw);

            bool on = false, off = false;
            Ui.WithDialogs(() => Click("Testwerte aktivieren"), form =>
            {
                if (!(form is FormActivateTestValues)) return false;
                CheckBox box = Ui.Field<CheckBox>(form, "checkBoxTest1");
                ClickBox(box);
                on = Until(() => box.Checked && Status("F_PruefAktiv_1") == "True" && Status("Drehzahl") == "3000000");
                ClickBox(box);
                off = Until(() => !box.Checked && Status("F_PruefAktiv_1") == "False");
                return Ui.Click(form, "Schließen");
            });
            Assert.True(on, "test value 1 on");
            Assert.True(off, "test value 1 off");

            bool phase = false, report = false;
            Ui.WithDialogs(() => Click("Proof-Test"), form =>
            {
                if (!(form is FormProofTest)) return false;
                Button start = Ui.Field<Button>(form, "buttonProofTest");
                Button reportButton = Ui.Field<Button>(form, "buttonReport");
                start.PerformClick();
                phase = Until(() => Status("F_PB_PruefAk_1") == "True");
                report = Until(() => reportButton.Enabled && start.Enabled);
                return Ui.Click(form, "Schließen");
            });
            Assert.True(phase, "proof test phase 1");
            Assert.True(report, "report offered");
            Assert.True(Until(() => Status("F_PB_PruefAk_1") == "False" && Status("F_PB_PruefAk_2") == "False"), "proof test done");
        }
    }
}