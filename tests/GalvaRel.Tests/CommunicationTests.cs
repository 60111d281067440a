/*
 * Sets up one monitor for the whole test run and checks the program's connection features against
 * it. OnlineMonitorFixture.Get builds the Device on the first call, empties the COM list, adds the
 * device's port through the connection panel and waits up to 60 seconds for an online ModuleKey
 * with the device's serial; later calls reuse that key. AddPort drives the panel and answers the
 * found-monitor dialog through Ui.WithDialogs, and Wait polls a condition while pumping the UI.
 * The tests then check the saved settings, the rack tree, disconnect and reconnect, a refused
 * module and the polled speed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalvaRel.CommunicationProperties;
using GalvaRel.Configuration;
using GalvaRel.Forms;
using JalsaLia.Com;
using JalsaLia.Modules;
using RemoteControlInterface;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// One monitor on the device stand-in, found through a port added in Einstellungen > Verbindung;
    /// one for all tests of the program, stopped when the tests end.
    /// </summary>
    public sealed class OnlineMonitorFixture : IDisposable
    {
        /// <summary>
        /// Created by the first Ensure and disposed, with its port removed, in Dispose.
        /// </summary>
        public Device Device;
        /// <summary>
        /// Null until the module has been found online; Ensure uses it as its "already set up"
        /// mark.
        /// </summary>
        public ModuleKey Key;

        /// <summary>
        /// The one of the program's tests; the program fixture stops it at their end.
        /// </summary>
        public static readonly OnlineMonitorFixture Shared = new OnlineMonitorFixture();

        /// <summary>
        /// Every caller gets the same instance, so the first test to run pays for the search and
        /// the rest find Key already set.
        /// </summary>
        public static OnlineMonitorFixture Get(ProgramFixture program)
        {
            Shared.Ensure(program);
            return Shared;
        }

        private void Ensure(ProgramFixture program)
        {
            // If the earlier Wait timed out, Key is still null and the next call starts over with
            // a new Device and an emptied port list.
            if (Key != null) return;
            Device = new Device();
            // The port list is emptied first, so the port added next is the only one in the
            // settings.
            ComSettingsManager.Instance.Data.ComList = new System.Collections.Generic.List<ComSettings>();
            // Key is set inside the dialog scope, so a found-monitor prompt that comes up during
            // the wait is still answered.
            AddPort(program, Device.HostPort, "Yes", () =>
                Key = Wait(() => ProjectManager.Instance.CurrentProject.ModuleDictonary.FirstOrDefault(k => k.SerialNo == Device.Serial && k.Online), 60));
        }

        /// <summary>
        /// Adds the port in Einstellungen > Verbindung (bus address 1) and saves; while then is run,
        /// "Neuer Monitor gefunden!" is answered with the button answer. Gives how often it was asked.
        /// </summary>
        /// <summary>
        /// Takes the port out of the COM settings and so out of the search, as Delete and Save in
        /// the panel do.
        /// </summary>
        public static void RemovePort(string port)
        {
            // A new list without the port replaces the old one, and save() writes it, so the next
            // search no longer covers that port.
            ComSettingsManager.Instance.Data.ComList = ComSettingsManager.Instance.Data.ComList.Where(s => s.Name != port).ToList();
            ComSettingsManager.Instance.Data.save();
        }

        public static int AddPort(ProgramFixture program, string port, string answer, Action then)
        {
            program.ClickMenu("connectionToolStripMenuItem");
            // Single throws if the menu click left no visible panel or more than one.
            UserControlComSetPort panel = Ui.All(program.View).OfType<UserControlComSetPort>().Single(p => p.Visible);
            Ui.Field<ComboBox>(panel, "comboBoxPort").Text = port;
            Ui.Field<Button>(panel, "buttonAdd").PerformClick();
            ComSettings settings = Ui.Field<System.ComponentModel.BindingList<ComSettings>>(panel, "list").Single(s => s.Name == port);
            // A bus range of 1 to 1 makes the port's search cover only address 1.
            settings.AddressMin = 1;
            settings.AddressMax = 1;
            // Counts each "Neuer Monitor gefunden!" prompt that appears while Save and then run.
            int asked = 0;
            Ui.WithDialogs(() =>
            {
                Ui.Field<Button>(panel, "buttonSave").PerformClick();
                then();
            }, dialog => dialog.Text == "Neuer Monitor gefunden!" && ++asked > 0 && (Ui.Click(dialog, answer) || Ui.Click(dialog, answer == "Yes" ? "Ja" : "Nein")));
            return asked;
        }

        /// <summary>
        /// Selects the monitor's "Status" (0) or "Konfiguration" (1) node in the project tree.
        /// </summary>
        public void Show(ProgramFixture program, int child)
        {
            TreeView tree = Ui.Field<TreeView>(program.View, "rackTreeView");
            // Nodes[0] is the project's root; the monitor node is the one tagged with Key, and its
            // child at index child is selected. Single throws when no node, or more than one,
            // carries Key.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == Key).Nodes[child];
            Ui.Pump(1000);
        }

        /// <summary>
        /// until() runs at least once, even for 0 seconds, and the UI is pumped between tries. The
        /// last result is returned, so the caller gets null if the time ran out. T must be a
        /// reference type, which is why callers give "" for true and null for false.
        /// </summary>
        public static T Wait<T>(Func<T> until, int seconds) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            T result;
            while ((result = until()) == null && DateTime.Now < end) Ui.Pump(200);
            return result;
        }

        /// <summary>
        /// Waits until no read of the configuration is queued: the module queues one command of a
        /// kind at a time and drops a second, and a running read overwrites the configuration
        /// loaded meanwhile.
        /// </summary>
        public bool NoReadQueued(int seconds)
        {
            Plugin_DOPS_300.Core.Module module = (Plugin_DOPS_300.Core.Module)Key.Module;
            // Wait gets "" once no M6_GET_CONFIG command is left in CmdList, so this is true only
            // when the queue cleared within the given seconds.
            return Wait(() => module.Commands.CmdList.Any(c => c.M6command == JalsaLia.M6Comands.M6_GET_CONFIG) ? null : "", seconds) != null;
        }

        public void Dispose()
        {
            // Nothing to undo when Ensure never ran; clearing Key lets a later Get set the monitor
            // up again.
            if (Device == null) return;
            Key = null;
            RemovePort(Device.HostPort);
            Device.Dispose();
        }
    }

    /// <summary>
    /// Tests in the "Program" collection share the ProgramFixture instance.
    /// </summary>
    [Collection("Program")]
    public class CommunicationTests
    {
        private readonly ProgramFixture program;
        private readonly OnlineMonitorFixture monitor;

        public CommunicationTests(ProgramFixture program)
        {
            this.program = program;
            // The first constructor to run blocks on the search of Ensure.
            monitor = OnlineMonitorFixture.Get(program);
        }

        [Fact]
        public void PortAddedInThePanelFindsTheModuleWhichIsAskedForAndShownOnline()
        {
            Assert.NotNull(monitor.Key);
            // The port appears in the saved comsettings.xml, which shows that buttonSave wrote the
            // settings file.
            Assert.Contains(monitor.Device.HostPort, File.ReadAllText(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EXAMPLE_VENDOR_DATA", "comsettings.xml")));
            Assert.True(ComPortsChecker.getInstance.EnableCheck);
            Assert.Equal(monitor.Device.HostPort, monitor.Key.ComPortName);
            Assert.Contains(Ui.Field<TreeView>(program.View, "rackTreeView").Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.Contains(monitor.Device.Serial));
            Assert.Contains(Ui.All(program.View), c => c is RackModule && ((RackModule)c).ModuleKey == monitor.Key);
        }

        [Fact]
        public void DisconnectAndConnectFromTheToolbarAndTheMonitorMenu()
        {
            monitor.Show(program, 0);
            RackModuleIndicator tile = Ui.Field<RackModuleIndicator>(Ui.All(program.View).OfType<RackModule>().Single(c => c.ModuleKey == monitor.Key), "modLabel");
            Assert.True(tile._Online);
            Assert.Equal("DOPS", tile._ModuleTypeText);
            Ui.Field<ToolStripButton>(program.View, "toolStripButtonMonitorDisconnect").PerformClick();
            // "" stands for "offline" here, so Wait returns non-null once the disconnect has taken
            // effect, and null if it has not within 10 seconds.
            Assert.NotNull(OnlineMonitorFixture.Wait(() => monitor.Key.Online ? null : "", 10));
            // Pumping once more lets the tile pick up the state change before _Online is read.
            Ui.Pump();
            Assert.False(tile._Online);
            MenuStrip menu = Ui.Field<MenuStrip>(program.View, "menuStrip1");
            ToolStripMenuItem monitorMenu = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Monitor");
            // First, not Single: only the first item with the text "Verbinden" is taken.
            ToolStripItem connect = monitorMenu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Verbinden");
            Assert.True(connect.Enabled);
            connect.PerformClick();
            Assert.NotNull(OnlineMonitorFixture.Wait(() => monitor.Key.Online ? "" : null, 15));
            Ui.Pump();
            Assert.True(tile._Online);
        }

        [Fact]
        public void NoToAFoundModuleLeavesItsPortAloneUntilTheSettingsAreSavedAgain()
        {
            using (Device other = new Device("SIM6370-000002"))
            {
                // The "found" prompt is answered No, and the UI is pumped for 10000 while the
                // search runs on the second port.
                int asked = OnlineMonitorFixture.AddPort(program, other.HostPort, "No", () => Ui.Pump(10000));
                // The port is removed before the asserts, so a failing assert still leaves the
                // shared COM settings without it.
                OnlineMonitorFixture.RemovePort(other.HostPort);
                // Exactly one prompt: No is not followed by a second question for the same module.
                Assert.Equal(1, asked);
                Assert.DoesNotContain(ProjectManager.Instance.CurrentProject.ModuleDictonary, k => k.SerialNo == other.Serial);
            }
        }

        private static int Speed(IRemoteControlable module)
        {
            // The value is read as an integer and divided by 1000 with truncation; "1234567" gives
            // 1234.
            return int.Parse(module.GetValue("StatusData.Drehzahl")) / 1000;
        }

        [Fact]
        public void StatusViewPollsTheDeviceAndFollowsItsSpeed()
        {
            monitor.Show(program, 0);
            IRemoteControlable module = (IRemoteControlable)monitor.Key.Module;
            monitor.Device.Console("speed 1234");
            // The speed must come within 60 of 1234, and later within 150 of 3000, in 15 seconds;
            // the message shows the speed read last.
            Assert.True(OnlineMonitorFixture.Wait(() => Math.Abs(Speed(module) - 1234) < 60 ? "" : null, 15) != null, "speed " + Speed(module));
            monitor.Device.Console("speed 3000");
            Assert.True(OnlineMonitorFixture.Wait(() => Math.Abs(Speed(module) - 3000) < 150 ? "" : null, 15) != null, "speed " + Speed(module));
        }
    }
}
