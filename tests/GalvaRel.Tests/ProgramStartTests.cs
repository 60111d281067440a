/*
 * Starts the main window once, the way the program starts it, and shares it with every test class
 * in the "Program" collection. These tests check the start state, the UI-thread exception handler,
 * the language, help and about menus, the close prompt and the maintenance shortcut. Before the
 * form is created, the fixture writes a saved language choice, points the user data at a new temp
 * path, parses an empty argument list and clears the setting that hides the missing-driver dialog.
 * Private handlers, fields and the generated Settings class are reached by name through reflection
 * and the Ui helpers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CSBaseInterface;
using GalvaRel.Configuration;
using GalvaRel.Forms;
using JalsaLia;
using JalsaLia.UserAdmin;
using JalsaLia.UserAdmin.ConfigData;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// The program's main window, started as Program.Main starts it, shared by the tests of its menus.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public readonly ProjectForm Form;
        public readonly MainView View;
        /// <summary>
        /// The UI culture is read straight after the start, before any test clicks a language menu,
        /// because the language test changes the thread culture that later tests would otherwise
        /// read.
        /// </summary>
        public readonly string StartCulture;

        public ProgramFixture()
        {
            // the user chose English at an earlier start (Sprache > English)
            string language = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EXAMPLE_VENDOR_DATA", "language.txt");
            // The folder may not exist yet, so it is created before the file is written; the call
            // does nothing if the folder is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(language));
            File.WriteAllText(language, "en");
            // A random folder name under the temp directory gives each run a user data file of its
            // own, separate from any earlier run.
            UserData.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "userdata.xml");
            UserManager.Instance.UserData = new UserData();
            // The alias table is cleared and then an empty argument array is parsed, so the
            // program starts as if it had no command-line arguments.
            ParameterParser.AliasDic.Clear();
            ParameterParser.Parse(new string[0]);
            // The setting is cleared so that the driver dialog appears in this start; the start
            // test then checks that ticking its checkbox saved true.
            DontShowFtdiDialog = false;
            ObvenorConfigurationManager.Instance.startConfigurationManager();
            Form = new ProjectForm(false);
            // Messages are pumped for 1500 ms after Show so that dialogs opened during the start
            // get handled. The callback answers only FtdiDriverNotFoundDialog and returns false
            // for any other dialog.
            Ui.WithDialogs(() => { Form.Show(); Ui.Pump(1500); }, dialog =>
            {
                if (!(dialog is FtdiDriverNotFoundDialog)) return false;
                Ui.Field<CheckBox>(dialog, "dontShowAgainCB").Checked = true;
                return Ui.Click(dialog, "Ok");
            });
            // Single throws unless exactly one MainView is among the form's direct controls.
            View = Form.Controls.OfType<MainView>().Single();
            StartCulture = Thread.CurrentThread.CurrentUICulture.Name;
        }

        /// <summary>
        /// The saved user setting of the "USB driver not found" dialog.
        /// </summary>
        public static bool DontShowFtdiDialog
        {
            // The property is looked up by name at run time. If it is renamed, GetProperty returns
            // null and this line throws NullReferenceException instead of failing to compile.
            get { return (bool)Settings.GetType().GetProperty("DontShowFtdiDialog").GetValue(Settings); }
            set { Settings.GetType().GetProperty("DontShowFtdiDialog").SetValue(Settings, value); }
        }

        private static object Settings
        {
            // Default is a static property, so null is passed as the target when its value is
            // read.
            get { return typeof(ProjectForm).Assembly.GetType("GalvaRel.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Stops what the program stops when it closes: the configuration manager with the
        /// plug-ins' modules and the port search; then the window goes.
        /// </summary>
        public void Dispose()
        {
            // The order is the shared online monitor fixture first, then the configuration
            // manager, then the form.
            OnlineMonitorFixture.Shared.Dispose();
            ObvenorConfigurationManager.Instance.stopConfigurationManager();
            Form.Dispose();
        }

        /// <summary>
        /// Messages are pumped after the click so that work queued by the menu handler runs before
        /// the caller checks the result.
        /// </summary>
        public void ClickMenu(string item)
        {
            Ui.Field<ToolStripItem>(View, item).PerformClick();
            Ui.Pump();
        }
    }

    /// <summary>
    /// xunit creates one ProgramFixture for all classes marked with this collection and does not
    /// run them in parallel, so they share one window and the singletons' state.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    [Collection("Program")]
    public class ProgramStartTests
    {
        private readonly ProgramFixture program;

        public ProgramStartTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void MainWindowShowsTheEmptyProjectsRackAndLogsInView()
        {
            Assert.True(program.View.Visible);
            Assert.Contains(Ui.All(program.View), c => c is RackView);
            Assert.Equal("View", UserManager.Instance.GetCurrentUser().LoginName);
            // Ui.Dialogs still holds the titles recorded while the fixture started. The title is
            // English because of the language file written before the start.
            Assert.Contains(Ui.Dialogs, d => d.StartsWith("USB Driver Not Found"));
            Assert.True(ProgramFixture.DontShowFtdiDialog);
            Assert.Equal("en", program.StartCulture);
        }

        [Fact]
        public void AnExceptionOnTheUiThreadIsLoggedAndTheWindowStays()
        {
            // GetTempFileName creates an empty file, so importing it as a service report is
            // expected to fail inside the paint message.
            string notAReport = Path.GetTempFileName();
            ThreadExceptionEventHandler handler = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                typeof(ProjectForm).Assembly.GetType("GalvaRel.Configuration.Program").GetMethod("Application_ThreadException", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static));
            // what Projekt > Öffnen > Service report does with the chosen file, inside a message that
            // the window handles (a label's paint), as it handles a menu click
            Label label = new Label();
            // Paint can fire more than once. The Tag check limits the import to the first paint,
            // and setting Tag before the call records that the handler ran even if the call
            // throws.
            label.Paint += (s, e) =>
            {
                if (label.Tag != null) return;
                label.Tag = notAReport;
                ModuleManager.Instance.CreateFromServiceReport(notAReport);
            };
            // The handler is attached only around the pump and removed in finally, together with
            // the label and the file, so later tests in the shared window do not see them.
            Application.ThreadException += handler;
            try
            {
                program.Form.Controls.Add(label);
                Ui.Pump();
            }
            finally
            {
                Application.ThreadException -= handler;
                program.Form.Controls.Remove(label);
                File.Delete(notAReport);
            }
            // A non-null Tag shows that the paint handler ran; the visibility check shows the
            // exception did not close the window.
            Assert.NotNull(label.Tag);
            Assert.True(program.Form.Visible && program.View.Visible);
        }

        [Fact]
        public void LanguageMenuSetsTheCultureAndTellsTheForms()
        {
            int broadcasts = 0;
            MLRuntime.MLRuntime.LanguageChangedDelegate count = () => broadcasts++;
            MLRuntime.MLRuntime.LanguageChanged += count;
            // The culture is already "en" from the start, yet the assert expects two broadcasts,
            // so each click raises LanguageChanged even when the culture stays the same.
            program.ClickMenu("englishToolStripMenuItem");
            Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
            program.ClickMenu("germanToolStripMenuItem");
            // The English item sets the neutral culture "en", while the German item sets the
            // specific culture "de-DE".
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            MLRuntime.MLRuntime.LanguageChanged -= count;
            Assert.Equal(2, broadcasts);
        }

        [Fact]
        public void HelpAndAboutMenusOpenTheirDialogs()
        {
            // The callback returns false for each dialog; only the titles recorded in Ui.Dialogs
            // are checked.
            Ui.WithDialogs(() => program.ClickMenu("hilfeToolStripMenuItem"), d => false);
            Assert.Contains(Ui.Dialogs, d => d.Contains("GA_ZENLELIX_6300_3_SIS_DE.chm"));
            Ui.WithDialogs(() => program.ClickMenu("infoÜberToolStripMenuItem"), d => false);
            Assert.Contains(Ui.Dialogs, d => d.StartsWith("Info über") && d.Contains("DOPS 4"));
        }

        [Fact]
        public void ClosingAChangedProjectAsksToSaveAndCancelKeepsTheWindow()
        {
            // The project is renamed and its first module marked changed so that the close handler
            // sees a changed project.
            Project project = ProjectManager.Instance.CurrentProject;
            string name = project.ProjectName;
            project.ProjectName = "Closing";
            JalsaLia.Modules.ModuleKey key = project.ModuleDictonary.First();
            key.Changed = true;
            // The private FormClosing handler is called directly with a hand-made event whose
            // Cancel starts as false, so the window never really closes.
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Ui.Dialogs is cleared so that the prompt found below is the one from this test.
            Ui.Dialogs.Clear();
            // Both button texts are tried because the language test may have left the program in
            // German.
            Ui.WithDialogs(() => Ui.Call(program.Form, "ProjectForm_FormClosing", program.Form, closing), d => Ui.Click(d, "Cancel") || Ui.Click(d, "Abbrechen"));
            // The module flag, the private _projectChanged field and the name are all restored so
            // that later tests in the shared program do not see a changed project.
            key.Changed = false;
            typeof(Project).GetField("_projectChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(project, false);
            project.ProjectName = name;
            Assert.True(closing.Cancel);
            Assert.Contains(Ui.Dialogs, d => d.Contains("Closing wurde geändert"));
            Assert.True(program.Form.Visible);
        }

        [Fact]
        public void CtrlAltMTogglesMaintenanceMode()
        {
            bool before = DeveloperMode.Instance.IsMaintenanceModeActive;
            // The result is compared with the mode before the call, so the test holds whatever
            // mode earlier tests left behind.
            Ui.Call(program.Form, "ProjectForm_KeyDown", program.Form, new KeyEventArgs(Keys.M | Keys.Control | Keys.Alt));
            Assert.NotEqual(before, DeveloperMode.Instance.IsMaintenanceModeActive);
        }
    }
}
