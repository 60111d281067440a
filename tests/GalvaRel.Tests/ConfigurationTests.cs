using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalvaRel.Configuration;
using JalsaLia.UserAdmin;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Forms;
using Plugin_DOPS_300.Forms.Components;
using Xunit;
using Xunit.Abstractions;

namespace GalvaRel.Tests
{
    [Collection("Program")]
    public class ConfigurationTests
    {
        private readonly ProgramFixture program;
        private readonly OnlineMonitorFixture monitor;
        private readonly ITestOutputHelper output;

        public ConfigurationTests(ProgramFixture program, ITestOutputHelper output)
        {
            this.program = program;
            this.output = output;
            monitor = OnlineMonitorFixture.Get(program);
        }

        private Module Module { get { return (Module)monitor.Key.Module; } }

        [Fact]
        public void Explore()
        {
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            output.WriteLine("configData init: " + Module.isConfigInitialized() + " real: " + (Module.realData.ConfigGen != null));
            Ui.WithDialogs(() => monitor.Show(program, 1), f => { output.WriteLine("dialog " + f.Text + ": " + Ui.Text(f)); return false; });
            UserControlModule panel = (UserControlModule)Module.GetConfigControl();
            foreach (Control c in Ui.All(panel).Where(c => c.Visible && (c is UserControlConfiguration || c is UCNewConfig))) output.WriteLine("visible " + c.GetType().Name);
            output.WriteLine("ctrlConfig " + (panel.CtrlConfig != null));
            foreach (string d in Ui.Dialogs) output.WriteLine("D " + d);
        }

        [Fact]
        public void ExploreSend()
        {
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            monitor.Show(program, 1);
            UserControlModule panel = (UserControlModule)Module.GetConfigControl();
            UserControlConfiguration view = Ui.All(panel).OfType<UserControlConfiguration>().Single();
            Ui.Field<Plugin_DOPS_300.Forms.Components.CommonUI.UserControlLazyLoadTab>(view, "userControlLazyLoadTab1").ShowTab("UserControlBaseSettings");
            Ui.Pump();
            var page = Ui.All(view).OfType<UserControlBaseSettings>().Single();
            var trip = Ui.All(page).OfType<Plugin_DOPS_300.Forms.Components.Configuration.ConfigurationParameter>().Single(p => p._Comment.StartsWith("Trip"));
            output.WriteLine("trip " + trip._Value + " real " + Module.realData.ConfigGen.Gw_Trip + " cfg " + Module.configData.ConfigGen.Gw_Trip);
            trip._Value = "3250";
            Ui.Pump();
            output.WriteLine("cfg after edit " + Module.configData.ConfigGen.Gw_Trip);
            Button send = Ui.All(view).OfType<Button>().Single(b => b.Name == "buttonSendConfig");
            Ui.Dialogs.Clear();
            Ui.WithDialogs(() => { send.PerformClick(); OnlineMonitorFixture.Wait(() => Module.realData.ConfigGen.Gw_Trip == 3250 ? "" : null, 20); Ui.Pump(2000); }, f =>
            {
                output.WriteLine("dialog " + f.GetType().Name + " " + f.Text + ": " + Ui.Text(f));
                if (f is ConfigConfirmForm) return Ui.Click(f, "Konfiguration akzeptieren");
                return Ui.Click(f, "Cancel") || Ui.Click(f, "OK");
            });
            output.WriteLine("real after " + Module.realData.ConfigGen.Gw_Trip + " counter " + Module.realData.ConfigGen.Counter);
            foreach (string d in Ui.Dialogs) output.WriteLine("D " + d);
        }

        [Fact]
        public void ExploreMenuSend()
        {
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            monitor.Show(program, 0);
            Ui.Pump(2000);
            UserControlModule panel = (UserControlModule)Module.GetConfigControl();
            output.WriteLine("ctrlConfig " + (panel.CtrlConfig != null));
            ToolStripMenuItem config = Module.GetConfigMenuItem()[0].DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Konfiguration");
            ToolStripItem send = config.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Senden");
            output.WriteLine("send enabled " + send.Enabled + " recv " + config.DropDownItems[0].Enabled + " online " + Module.OnlineForGui + " right " + UserManager.Instance.HasUserTheRightTo(USER_RIGHTS.S_CNFG) + " cansend " + monitor.Key.CanSend);
            UserManager.Instance.OnUserLogedIn();
            var ge = Module.GetType().GetField("guiElements", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Module);
            output.WriteLine("status ctl " + (Ui.Field<object>(ge, "userControlStatus") != null) + " ua same " + ReferenceEquals(Module.UserAuthend, UserManager.Instance) + " has " + Module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.S_CNFG));
            Ui.Call(ge, "enableMenuItems");
            output.WriteLine("after direct " + send.Enabled);
            output.WriteLine("after event send enabled " + send.Enabled + " " + string.Join(",", Module.GetConfigMenuItem()[0].DropDownItems.Cast<ToolStripItem>().Select(i => i.Text + "=" + i.Enabled)));
            try { panel.finishEditing(); } catch (Exception ex) { output.WriteLine(ex.ToString()); }
            Ui.Dialogs.Clear();
            Ui.WithDialogs(() => { send.PerformClick(); Ui.Pump(5000); }, f =>
            {
                output.WriteLine("dialog " + f.GetType().Name + " " + f.Text + ": " + Ui.Text(f));
                if (f is ConfigConfirmForm) { output.WriteLine("cfg " + Module.configData.ConfigGen.Gw_Trip + "/" + Module.configData.ConfigGen.MaxDrehzahl + " real " + Module.realData.ConfigGen.Gw_Trip + "/" + Module.realData.ConfigGen.MaxDrehzahl); return Ui.Click(f, "Konfiguration ablehnen"); }
                return Ui.Click(f, "Cancel") || Ui.Click(f, "OK");
            });
            output.WriteLine("ctrlConfig " + (panel.CtrlConfig != null));
        }
    }
}
