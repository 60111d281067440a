/*
 * Drives the project menus, the project tree and the rack editor of the shared running program.
 * The constructor makes a temp folder, finds the single rack editor and swaps in a new Project
 * through ProjectManager's CurrentProject. Dispose switches editing off, closes the test's project
 * through the menu and puts the earlier one back. Run wraps each action so that file dialogs
 * receive a file name and other prompts are answered No. Most tests compare the Monitors list
 * before and after an action, or check slot numbers in RackFitting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalvaRel.Configuration;
using GalvaRel.Forms;
using JalsaLia;
using JalsaLia.Inventory;
using JalsaLia.Modules;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// Projekt > Neu, Öffnen, Speichern, Speichern unter, and the tree's Projekt umbenennen, Rack
    /// hinzufügen and Monitor löschen, with the rack editor under the rack, in the started program.
    /// Each test works on a new empty project of its own; the project shown before, with its
    /// monitors (an online one too) still running, comes back at the end.
    /// </summary>
    [Collection("Program")]
    public class ProjectTests : IDisposable
    {
        private readonly ProgramFixture program;
        /// <summary>
        /// xunit creates a new instance of the class for each test, so each test gets its own
        /// random folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly UserControlEditRack editor;
        /// <summary>
        /// Field initializers run before the constructor body, so previous holds the project that
        /// was shown before Show(new Project()) replaced it.
        /// </summary>
        private readonly Project previous = Current;

        public ProjectTests(ProgramFixture program)
        {
            this.program = program;
            Directory.CreateDirectory(folder);
            // Single throws unless the view contains exactly one rack editor.
            editor = Ui.All(program.View).OfType<UserControlEditRack>().Single();
            Show(new Project());
        }

        public void Dispose()
        {
            // Editing is switched off before the close. The close runs inside Run, so a save
            // prompt gets No and the test's project is discarded.
            Run(() =>
            {
                Ui.Field<CheckBox>(editor, "checkBoxEdit").Checked = false;
                program.ClickMenu("projektToolStripMenuItem1");
            });
            // The earlier project is shown again through Show, not through Open, so no file is
            // read.
            Show(previous);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Makes the project current without closing the one before, so that its monitors stay.
        /// </summary>
        private static void Show(Project project)
        {
            // After CurrentProject is set, OnUpdateProject is invoked by name so that its
            // listeners pick up the new project, and a pump lets the redraw run.
            typeof(ProjectManager).GetProperty("CurrentProject").SetValue(ProjectManager.Instance, project);
            Ui.Call(ProjectManager.Instance, "OnUpdateProject");
            Ui.Pump();
        }

        private static Project Current
        {
            get { return ProjectManager.Instance.CurrentProject; }
        }

        private static List<ModuleKey> Monitors
        {
            // Dummy_Modul entries are blank plates and are left out. Sorting by RackFitting puts
            // the monitor in the lowest slot at index 0.
            get { return Current.ModuleDictonary.Where(k => k.ModuleType != M6Modules.Dummy_Modul).OrderBy(k => k.RackFitting).ToList(); }
        }

        /// <summary>
        /// Runs the action; a file dialog gets the file name and its Save or Open button, a
        /// question whether to save the project gets No, any other dialog is closed.
        /// </summary>
        private static void Run(Action action, string file = null)
        {
            Ui.WithDialogs(action, form =>
            {
                // The exact type match skips controls derived from ComboBox. The topmost plain
                // combo box is taken as the file name box.
                ComboBox name = Ui.All(form).Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).FirstOrDefault() as ComboBox;
                if (file != null && name != null)
                {
                    name.Text = file;
                    // The || stops at the first button that is found and clicked: Save in a save
                    // dialog, Open in an open dialog.
                    return Ui.Click(form, "Save") || Ui.Click(form, "Open");
                }
                // If no file was given, or the dialog has no combo box, the dialog is answered No.
                return Ui.Click(form, "No");
            });
        }

        /// <summary>
        /// Projekt > Neu > Monitor; the new offline monitor gets the plug-in's default configuration.
        /// </summary>
        private ModuleKey NewMonitor()
        {
            List<ModuleKey> before = Monitors;
            Run(() => program.ClickMenu("toolStripMenuItemNewModule"));
            // Except against the earlier list leaves the one new monitor; Single throws if the
            // menu added none or more than one.
            ModuleKey key = Monitors.Except(before).Single();
            ((Plugin_DOPS_300.Core.Module)key.Module).LoadDefaultConfig();
            return key;
        }

        private void SelectProject()
        {
            // Selecting the project node puts the menus into the project context that the save and
            // rack items act on.
            program.View.showProjectPanelAndSelectInTree();
            Ui.Pump();
        }

        private int DialogsDuring(Action action, string file = null)
        {
            int before = Ui.Dialogs.Count;
            Run(action, file);
            // The difference in dialog count is the number of dialogs opened by the action, for
            // example 1 for a first Speichern.
            return Ui.Dialogs.Count - before;
        }

        private string[] TreeMonitors()
        {
            // Single expects exactly one root node, the project; its children's texts are the
            // monitor names.
            TreeNode projectNode = Ui.Field<TreeView>(program.View, "rackTreeView").Nodes.Cast<TreeNode>().Single();
            return projectNode.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        private List<string> ConfigFilesIn(string projectFile, ModuleKey monitor)
        {
            // The project file is closed after its list is read, so it is not left open for the
            // next save, open or folder delete.
            List<string> files = ProjectManager.Instance.GetListOfMonitorsFromProject(monitor.ModuleType, projectFile).Select(Path.GetFileName).ToList();
            ProjectManager.Instance.CloseProjectFile(projectFile);
            return files;
        }

        private T Editor<T>(string name)
        {
            return Ui.Field<T>(editor, name);
        }

        [Fact]
        public void NewProjectWithTwoMonitorsIsSavedClosedAndOpenedAgain()
        {
            ModuleKey first = NewMonitor(), second = NewMonitor();
            string file = Path.Combine(folder, "Turbine.prj");
            SelectProject();

            // The first Speichern asks for the file name; the monitors' configurations are written
            // into the project without a dialog of their own.
            Assert.Equal(1, DialogsDuring(() => program.ClickMenu("saveToolStripMenuItem"), file));
            Assert.StartsWith("Save As", Ui.Dialogs.Last());
            Assert.Equal(new[] { first.SerializeFileName, second.SerializeFileName }, ConfigFilesIn(file, first));
            // The saved module keeps no config file name until the project is opened again, when
            // it points at the config inside the project.
            Assert.Null(first.Module.ConfigFileName);

            // projektToolStripMenuItem1 closes the project; inside Run, any save prompt would be
            // answered No.
            Run(() => program.ClickMenu("projektToolStripMenuItem1"));
            Assert.Empty(Monitors);
            Assert.Empty(TreeMonitors());

            // projektToolStripMenuItem opens a project, and Run types the file name into the open
            // dialog.
            Run(() => program.ClickMenu("projektToolStripMenuItem"), file);
            // The project name comes from the file name without its extension, for example
            // "Turbine.prj" gives "Turbine", and the path comes from its folder.
            Assert.Equal("Turbine", Current.ProjectName);
            Assert.Equal(folder, Current.ProjectPath);
            Assert.Equal(new[] { first.SerialNo, second.SerialNo }, Monitors.Select(k => k.SerialNo));
            // The monitors take slots 1 and 2 in the order they were added.
            Assert.Equal(new[] { 1, 2 }, Monitors.Select(k => k.RackFitting));
            Assert.Equal(new[] { first.Name, second.Name }, TreeMonitors());
            Assert.Equal(first.SerializeFileName, Path.GetFileName(Monitors[0].Module.ConfigFileName));
        }

        [Fact]
        public void SaveAsMovesTheProjectToTheNewFileWhichSaveThenWritesWithoutAsking()
        {
            ModuleKey first = NewMonitor();
            string fileA = Path.Combine(folder, "A.prj"), fileB = Path.Combine(folder, "B.prj");
            SelectProject();
            // File A is saved with one monitor, then a second monitor is added and the project is
            // saved as B. A keeps one config while B holds two.
            Run(() => program.ClickMenu("saveAsToolStripMenuItem"), fileA);
            NewMonitor();
            Run(() => program.ClickMenu("saveAsToolStripMenuItem"), fileB);

            Assert.Equal("B", Current.ProjectName);
            Assert.Equal("Projekt: B", Ui.Field<TreeView>(program.View, "rackTreeView").Nodes[0].Text);
            Assert.Single(ConfigFilesIn(fileA, first));
            Assert.Equal(2, ConfigFilesIn(fileB, first).Count);

            // B is deleted so that the following Speichern can only pass by writing B again; zero
            // dialogs show it no longer asks for a name.
            File.Delete(fileB);
            Assert.Equal(0, DialogsDuring(() => program.ClickMenu("saveToolStripMenuItem")));
            Assert.True(File.Exists(fileB));
        }

        [Fact]
        public void RenameNeedsANameAndRenamesTheProjectInTheTree()
        {
            SelectProject();
            // It starts as true, so the assert below fails if the rename dialog never opened.
            bool okWithoutName = true;
            Ui.WithDialogs(() => program.ClickMenu("projektUmbenenenToolStripMenuItem"), form =>
            {
                TextBox name = Ui.All(form).OfType<TextBox>().Single();
                // A name made only of a space counts as empty, and Ok must then be disabled.
                name.Text = " ";
                okWithoutName = Ui.All(form).OfType<Button>().Single(b => b.Text == "Ok").Enabled;
                name.Text = "Anlage 7";
                return Ui.Click(form, "Ok");
            });

            Assert.False(okWithoutName);
            Assert.Equal("Anlage 7", Current.ProjectName);
            Assert.Equal("Projekt: Anlage 7", Ui.Field<TreeView>(program.View, "rackTreeView").Nodes[0].Text);
        }

        [Fact]
        public void AddedRackChangesTheBlankPlatesAndTheEditorMovesTheChosenMonitor()
        {
            ModuleKey first = NewMonitor(), second = NewMonitor();
            SelectProject();
            Run(() => program.ClickMenu("rackHinzufügenToolStripMenuItem"));
            Assert.Equal(M6Racks.RACK_7NORMAL, Current.Rack.Type);
            Assert.Equal(7, Current.Rack.FittingColumns);
            // With the 7-slot rack, every blank plate has SubType 1 while the monitor keeps 0.
            Assert.All(Current.ModuleDictonary.Except(Monitors), k => Assert.Equal(1, k.Product.SubType));
            Assert.Equal(0, first.Product.SubType);

            // Switching editing on picks the slot in the box, slot 1; picking slot 2 then
            // selects the second monitor alone, and > moves it into the blank slot 3.
            Run(() =>
            {
                // The slot is set before editing is switched on, so switching on selects the
                // monitor in slot 1.
                Editor<NumericUpDown>("numericSlot").Value = 1;
                Editor<CheckBox>("checkBoxEdit").Checked = true;
                Assert.Same(first, RackControler.Instance.SelKey);
                Editor<NumericUpDown>("numericSlot").Value = 2;
                // The second monitor moves from slot 2 into slot 3, and the blank plate from slot
                // 3 takes slot 2.
                Editor<Button>("buttonRight").PerformClick();
                Ui.Pump();
            });

            Assert.Same(second, RackControler.Instance.SelKey);
            Assert.False(first.Selected);
            Assert.Equal(new[] { 1, 3 }, new[] { first.RackFitting, second.RackFitting });
            Assert.Equal(M6Modules.Dummy_Modul, Current.ModuleDictonary.Single(k => k.RackFitting == 2).ModuleType);
            // The RackView's private moduleTable is keyed by slot; slot 3 now holds the second
            // monitor, and the slot box follows it to 3.
            Assert.Same(second, Ui.Field<Dictionary<int, RackModule>>(Ui.All(program.View).OfType<RackView>().Single(), "moduleTable")[3].ModuleKey);
            Assert.Equal(3, Editor<NumericUpDown>("numericSlot").Value);
        }

        [Fact]
        public void DeleteMonitorRemovesItFromProjectTreeAndPlugInAndLeavesABlankPlate()
        {
            ModuleKey first = NewMonitor(), second = NewMonitor();
            // Selecting the first monitor in the tree makes it the target of Monitor löschen.
            program.View.showModulePanelAndSelectInTree(first);
            Run(() => program.ClickMenu("toolStripMenuItemDeleteMonitor"));

            Assert.Equal(new[] { second }, Monitors);
            Assert.Equal(new[] { second.Name }, TreeMonitors());
            Assert.False(ModuleManager.Instance.isModuleAvailable(first));
            Assert.Equal(M6Modules.Dummy_Modul, Current.ModuleDictonary.Single(k => k.RackFitting == 1).ModuleType);
            // The count shows a 6-slot rack holding one monitor and five blank plates after the
            // delete.
            Assert.Equal(6, Current.ModuleDictonary.Count);
            Assert.Contains(Ui.All(program.View), c => c is RackView && c.Visible);
        }

        [Fact]
        public void ClosingAChangedProjectKeepsItWhenItsSaveIsCancelled()
        {
            Project project = Current;
            project.ProjectName = "Anlage";
            ModuleKey monitor = NewMonitor();
            // Marking the monitor changed is enough to make the project report a change.
            monitor.Changed = true;
            Assert.True(project.ProjectChanged);

            int before = Ui.Dialogs.Count;
            // Yes answers the save prompt, then Cancel answers the Save As dialog that follows.
            Ui.WithDialogs(() => program.ClickMenu("projektToolStripMenuItem1"), form => Ui.Click(form, "Yes") || Ui.Click(form, "Cancel"));

            // Ui.Dialogs[before] is the save prompt and the next entry is the Save As dialog.
            Assert.Contains("Anlage wurde geändert", Ui.Dialogs[before]);
            Assert.StartsWith("Save As", Ui.Dialogs[before + 1]);
            Assert.Same(project, Current);
            Assert.Equal(new[] { monitor }, Monitors);
        }

        [Fact]
        public void FullRackTakesNoFurtherMonitorUntilOneIsDeleted()
        {
            List<ModuleKey> six = Enumerable.Range(0, 6).Select(i => NewMonitor()).ToList();
            ToolStripItem newMonitor = Ui.Field<ToolStripItem>(program.View, "toolStripMenuItemNewModule");
            Assert.False(Current.CanAddAnotherMonitor);
            Assert.False(newMonitor.Enabled);
            // Clicking the disabled item still leaves six monitors.
            Run(() => newMonitor.PerformClick());
            Assert.Equal(6, Monitors.Count);

            // six[2] sits in slot 3. After it is deleted, the next new monitor takes that freed
            // slot 3, not slot 7.
            Run(() => ProjectManager.Instance.DeleteMonitor(six[2]));
            Assert.True(newMonitor.Enabled);
            Assert.Equal(3, NewMonitor().RackFitting);
        }

        [Fact]
        public void EditorDoesNotMoveAMonitorPastEitherEndOfTheRack()
        {
            ModuleKey monitor = NewMonitor();
            SelectProject();
            Run(() =>
            {
                Editor<NumericUpDown>("numericSlot").Value = 1;
                Editor<CheckBox>("checkBoxEdit").Checked = true;
                // In slot 1 the Left button is disabled, and a direct MoveLeft leaves the monitor
                // where it is.
                Assert.False(Editor<Button>("buttonLeft").Enabled);
                RackControler.Instance.MoveLeft();
                // Five Right clicks move the monitor from slot 1 to slot 6. There Right is
                // disabled and a direct MoveRight changes nothing.
                for (int i = 0; i < 5; i++) Editor<Button>("buttonRight").PerformClick();
                Assert.False(Editor<Button>("buttonRight").Enabled);
                RackControler.Instance.MoveRight();
            });

            Assert.Equal(6, monitor.RackFitting);
            // Slots 1 to 6 each stay taken exactly once, so no move created a gap or a duplicate.
            Assert.Equal(Enumerable.Range(1, 6), Current.ModuleDictonary.Select(k => k.RackFitting).OrderBy(f => f));
        }

        [Fact]
        public void EditorForgetsTheSelectionOfAClosedProject()
        {
            NewMonitor();
            SelectProject();
            Run(() =>
            {
                Editor<NumericUpDown>("numericSlot").Value = 1;
                Editor<CheckBox>("checkBoxEdit").Checked = true;
            });
            Assert.True(Editor<Button>("buttonDelete").Enabled);

            // Closing the project must clear the editor's selection; otherwise MoveRight below
            // would act on the new monitor.
            Run(() => program.ClickMenu("projektToolStripMenuItem1"));
            ModuleKey monitor = NewMonitor();
            Run(() => RackControler.Instance.MoveRight());

            Assert.Null(RackControler.Instance.SelKey);
            Assert.False(Editor<Button>("buttonDelete").Enabled);
            // With nothing selected, MoveRight leaves the new monitor in slot 1.
            Assert.Equal(1, monitor.RackFitting);
        }
    }
}
