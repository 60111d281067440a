/*
 * Drives the running program from the shared fixture to create offline DOPS monitors by a menu
 * click, then checks what appears for each one: its tree node, rack tile, detail panel and Monitor
 * menu, and that a taken serial number is skipped. A second test counts handlers on the language,
 * user and data-change events by reflection, showing that disposing a monitor's config and status
 * controls removes what they attached. A third test gives two monitors different default
 * configurations and reads the differing rows from the comparison report dialog. NewMonitor finds
 * the added module by diffing the project's module keys before and after the click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalvaRel.Configuration;
using GalvaRel.Forms;
using JalsaLia;
using JalsaLia.Modules;
using JalsaLia.UserAdmin;
using Microsoft.Reporting.WinForms;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Forms.Components;
using RemoteControlInterface;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// Offline DOPS monitors made with Projekt > Neu > Monitor, their panels and menu, and the
    /// configuration difference report over them.
    /// </summary>
    [Collection("Program")]
    public class MonitorTests
    {
        private readonly ProgramFixture program;

        public MonitorTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// The keys are snapshotted before the click so the new monitor is the set difference;
        /// Single throws if the click added no DOPS module or more than one.
        /// </summary>
        private ModuleKey NewMonitor()
        {
            List<ModuleKey> before = ProjectManager.Instance.CurrentProject.ModuleDictonary.ToList();
            program.ClickMenu("toolStripMenuItemNewModule");
            return ProjectManager.Instance.CurrentProject.ModuleDictonary.Except(before).Single(k => k.ModuleType == M6Modules.DOPS);
        }

        [Fact]
        public void NewMonitorGetsItsTreeNodeRackTilePanelsAndMenu()
        {
            ModuleKey key = NewMonitor();
            Assert.NotNull(key.Module);
            TreeView tree = Ui.Field<TreeView>(program.View, "rackTreeView");
            // Monitors are children of the tree's first root node, each tagged with its key.
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == key);
            Assert.Contains(Ui.All(program.View), c => c is RackModule && ((RackModule)c).ModuleKey == key);

            // Selecting a child node switches the right-hand view, and pumping gives the UI time
            // to react before the state and visible panel are read.
            tree.SelectedNode = node.Nodes[0];
            Ui.Pump(1500);
            // the configuration manager's passes leave an offline monitor offline
            Assert.Equal(JalsaLia.Interfaces.ModuleState.NotConnected, key.State);
            // Exactly one control in the right split panel must be visible, and its name must
            // contain the key text.
            Control panel = Ui.Field<SplitContainer>(program.View, "splitContainer1").Panel2.Controls.Cast<Control>().Single(c => c.Visible);
            Assert.Contains(key.ToString(), panel.Name);
            MenuStrip menu = Ui.Field<MenuStrip>(program.View, "menuStrip1");
            Assert.Contains(menu.Items.Cast<ToolStripItem>(), i => i.Name == "Monitor" && i.Visible && ((ToolStripMenuItem)i).DropDownItems.Count > 3);
            // Switching to the second child node must leave that same panel visible.
            tree.SelectedNode = node.Nodes[1];
            Ui.Pump(1500);
            Assert.True(panel.Visible);

            // a serial number that is taken is passed over for the next one
            int next = (int)typeof(ModuleManager).GetField("newSerialNumber", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            ModuleKey taken = ModuleManager.CreateNewModule(next.ToString("00000000"), M6Modules.DOPS);
            try
            {
                Assert.Equal((next + 1).ToString("00000000"), NewMonitor().SerialNo);
            }
            finally
            {
                // Deleting the blocking module in finally keeps it from staying in the shared
                // program when the assertion fails.
                ModuleManager.DeleteModule(taken);
            }
        }

        /// <summary>
        /// The number of handlers on an event that type declares (owner is null for a static one).
        /// </summary>
        private static int Handlers(Type type, object owner, string name)
        {
            // A field-like event is backed by a private delegate field of the same name, and a
            // null field means no subscribers, hence 0.
            Delegate handlers = (Delegate)type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance).GetValue(owner);
            return handlers == null ? 0 : handlers.GetInvocationList().Length;
        }

        [Fact]
        public void DisposedPanelsNoLongerHangOnTheModuleTheUserOrTheLanguage()
        {
            ModuleKey key = NewMonitor();
            Module module = (Module)key.Module;
            // The four counts are joined into one string so a single comparison covers every event
            // at once.
            Func<string> handlers = () => string.Join(",", Handlers(typeof(MLRuntime.MLRuntime), null, "LanguageChanged"), Handlers(typeof(UserManager), UserManager.Instance, "UserChanged"),
                Handlers(module.realData.GetType(), module.realData, "DataChangedEvent"), Handlers(module.configData.GetType(), module.configData, "DataChangedEvent"));
            string before = handlers();
            Assert.True(UserManager.Instance.LoginUser("Admin", "Admin1"));
            try
            {
                UserControlModule panel = (UserControlModule)module.GetConfigControl();
                Control small = module.GetStatusControl();
                Assert.NotNull(panel.CtrlConfig);
                Ui.Pump();
                // The counts must change once the controls exist, or the equality after disposal
                // would prove nothing.
                Assert.NotEqual(before, handlers());
                panel.Dispose();
                small.Dispose();
                Assert.Equal(before, handlers());
            }
            finally
            {
                // Logging out and deleting the monitor in finally restores the shared program's
                // user and module set.
                UserManager.Instance.LogoutUser();
                ProjectManager.Instance.DeleteMonitor(key);
            }
        }

        [Fact]
        public void DiffReportListsTheValuesWhereTwoMonitorsDiffer()
        {
            ModuleKey first = NewMonitor(), second = NewMonitor();
            ((IRemoteControlable)first.Module).LoadDefaultConfiguration(1);
            ((IRemoteControlable)second.Module).LoadDefaultConfiguration(2);
            program.ClickMenu("konfigurationUnterschiedeToolStripMenuItem");
            Form dialog = Application.OpenForms.OfType<DiffConfigReportDialog>().Single();
            try
            {
                ListView list = Ui.Field<ListView>(dialog, "listView1");
                Button next = Ui.Field<Button>(dialog, "nextBtn");
                // All entries are unchecked first, so next must stay disabled with one monitor
                // checked and become enabled only with two.
                foreach (ListViewItem item in list.Items) item.Checked = false;
                Ui.Pump();
                list.Items.Cast<ListViewItem>().First(i => i.Text == first.Name).Checked = true;
                Ui.Pump();
                Assert.False(next.Enabled);
                list.Items.Cast<ListViewItem>().First(i => i.Text == second.Name).Checked = true;
                Ui.Pump();
                Assert.True(next.Enabled);
                next.PerformClick();
                Ui.Pump(1000);

                DataGridView rows = Ui.All(Ui.Field<ReportViewer>(dialog, "reportViewer1")).OfType<DataGridView>().First();
                // A Diff value of -1 marks a row whose values differ between the two monitors.
                List<DataGridViewRow> differing = rows.Rows.Cast<DataGridViewRow>().Where(r => (int)r.Cells["Diff"].Value == -1).ToList();
                Assert.Contains(differing, r => ((string)r.Cells["Name"].Value).StartsWith("Backplane"));
                // The pair is sorted so the row matches whichever monitor fills Value and
                // whichever fills Value2.
                Assert.Contains(differing, r => new[] { r.Cells["Value"].Value, r.Cells["Value2"].Value }.OrderBy(v => v).SequenceEqual(new[] { first.SerialNo, second.SerialNo }));
                Assert.Equal(2, differing.Count);
                // Every other row must hold equal text apart from case; appending "" turns null
                // cells into empty strings.
                Assert.All(rows.Rows.Cast<DataGridViewRow>().Except(differing),
                    r => Assert.Equal(r.Cells["Value"].Value + "", r.Cells["Value2"].Value + "", ignoreCase: true));
            }
            finally
            {
                dialog.Close();
            }
        }
    }
}
