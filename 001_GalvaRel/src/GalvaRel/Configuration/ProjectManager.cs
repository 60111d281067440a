/*
 * Holds the one current Project and runs the new, open, save and save-as dialogs around it.
 * CheckProjectToSave runs before a project is replaced and stops the change when the user cancels.
 * Each change to the project's contents or its replacement raises UpdateProjectEvent, which the
 * rack editor listens to. For plug-ins it also unpacks project files into temporary folders,
 * tracked in openFiles until CloseProjectFile deletes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using JalsaLia;
using JalsaLia.Interfaces;
using JalsaLia.Modules;
using MultiLang;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// The current project and the project files: new, open, save, save as, and the monitors of
    /// a project file for the plug-ins.
    /// </summary>
    public class ProjectManager
    {
        public const string PROJECT_FILE_EXT = ".prj";
        /// <summary>
        /// Static, so the filter text is in the language that was active when the class was first
        /// used.
        /// </summary>
        private static readonly string FileFilter = ml.ml_string(308, "Projekt") + " (*" + PROJECT_FILE_EXT + ")|*" + PROJECT_FILE_EXT;
        private static volatile ProjectManager instance;
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Unpacked project files by the path they were opened from; each entry owns a temporary
        /// folder.
        /// </summary>
        private readonly Dictionary<string, ProjectFile> openFiles = new Dictionary<string, ProjectFile>();

        public event EventHandler UpdateProjectEvent;

        public static ProjectManager Instance
        {
            get
            {
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                            instance = new ProjectManager();
                return instance;
            }
        }

        public Project CurrentProject { get; private set; } = new Project();

        public void addKeyToCurrentProject(ModuleKey key)
        {
            CurrentProject.addModuleToProject(key);
            OnUpdateProject();
        }

        public void DeleteMonitor(IModuleKey key)
        {
            CurrentProject.removeModuleFromProject((ModuleKey)key);
            OnUpdateProject();
        }

        public void NewProject()
        {
            // Cancel keeps the current project; Yes and No both go on.
            if (CheckProjectToSave() == DialogResult.Cancel) return;
            // The old project is unloaded before it is replaced, and listeners hear of the change
            // only after the new one is set.
            CurrentProject.UnLoadProject();
            CurrentProject = new Project();
            OnUpdateProject();
        }

        public void LoadProject()
        {
            if (CheckProjectToSave() == DialogResult.Cancel) return;
            string fileName = SelectProjectName();
            // An empty name means the open dialog was dismissed, so the current project stays.
            if (fileName.Length == 0) return;
            CurrentProject.UnLoadProject();
            CurrentProject = new Project(fileName);
            CurrentProject.LoadProject();
            OnUpdateProject();
        }

        public void SaveProject()
        {
            Project project = CurrentProject;
            // A project never saved has no path, so the user picks a file first.
            if (project.ProjectPath.Length == 0)
            {
                SaveProjectAs();
                return;
            }
            project.SaveProject(Path.Combine(project.ProjectPath, project.ProjectName + PROJECT_FILE_EXT));
        }

        public void SaveProjectAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter, FileName = CurrentProject.ProjectName + PROJECT_FILE_EXT })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // E.g. choosing a file Line1.prj in some folder sets the name to Line1 and the
                // path to that folder, so a later SaveProject writes to the same file.
                CurrentProject.ProjectName = Path.GetFileNameWithoutExtension(dialog.FileName);
                CurrentProject.ProjectPath = Path.GetDirectoryName(dialog.FileName);
                CurrentProject.SaveProject(dialog.FileName);
            }
        }

        /// <summary>
        /// Asks to save a changed project: Yes saves it; the answer is returned, No when nothing changed,
        /// Cancel when the save did not happen.
        /// </summary>
        public DialogResult CheckProjectToSave()
        {
            if (!CurrentProject.ProjectChanged) return DialogResult.No;
            DialogResult result = MessageBox.Show(
                string.Format(ml.ml_string(309, "Das Projekt {0} wurde geändert. Soll es gespeichert werden?"), CurrentProject.ProjectName),
                ml.ml_string(308, "Projekt"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) SaveProject();
            // Yes with a project that still reports a change becomes Cancel, e.g. when the save-as
            // dialog was dismissed.
            return result == DialogResult.Yes && CurrentProject.ProjectChanged ? DialogResult.Cancel : result;
        }

        /// <summary>
        /// A project file chosen by the user, or "".
        /// </summary>
        public string SelectProjectName()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = FileFilter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
        }

        /// <summary>
        /// Unpacks the project file and gives the configuration files of its monitors of that type;
        /// they stay until CloseProjectFile.
        /// </summary>
        public List<string> GetListOfMonitorsFromProject(M6Modules monType, string projectFileName)
        {
            // A copy unpacked earlier from the same file is deleted first, so each call starts
            // with a fresh one.
            CloseProjectFile(projectFileName);
            ProjectFile file = new ProjectFile();
            string xml = file.GetProjectFile(projectFileName);
            // Registered even when no XML comes back, so CloseProjectFile still removes the
            // temporary folder.
            openFiles[projectFileName] = file;
            if (xml.Length == 0) return new List<string>();
            // XDocument.Load takes the returned string as the location of the XML to read.
            return XDocument.Load(xml).Descendants("ModuleKey")
                .Where(k => (string)k.Element("ModuleType") != null && (M6Modules)Enum.Parse(typeof(M6Modules), (string)k.Element("ModuleType")) == monType)
                .Select(k => Path.Combine(file.TempProjectDirectory, (string)k.Element("SerializeFileName") ?? ""))
                .Where(File.Exists)
                .ToList();
        }

        public void CloseProjectFile(string projectFileName)
        {
            ProjectFile file;
            // Unknown names are ignored, so closing twice is harmless.
            if (!openFiles.TryGetValue(projectFileName, out file)) return;
            openFiles.Remove(projectFileName);
            // Deletes the temporary folder and everything unpacked into it.
            if (Directory.Exists(file.TempProjectDirectory)) Directory.Delete(file.TempProjectDirectory, true);
        }

        private void OnUpdateProject()
        {
            UpdateProjectEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
