/*
 * Shared rack editing state for the views: the selected key, whether editing is on, and which
 * actions are allowed. Each change raises Changed, and the views then read the Enable properties
 * and InfoText again. It follows ProjectManager.UpdateProjectEvent to drop a selection that is out
 * of date. All edits go to ProjectManager's current project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaLia.Modules;
using MultiLang;

namespace GalvaRel.Configuration
{
    /// <summary>
    /// Edits the rack of the current project: selects a slot and moves or deletes its monitor.
    /// </summary>
    public class RackControler : IRackControler
    {
        /// <summary>
        /// Created when the class is first used; the constructor then subscribes to ProjectManager,
        /// creating that too if needed.
        /// </summary>
        public static RackControler Instance { get; } = new RackControler();

        private readonly List<IRackView> views = new List<IRackView>();
        private Project project;
        /// <summary>
        /// Set only through EditEnable, so that each change raises Changed.
        /// </summary>
        private bool editEnable;

        public event EventHandler Changed;

        private RackControler()
        {
            // A selection from another project, or of a monitor deleted meanwhile, is dropped.
            ProjectManager.Instance.UpdateProjectEvent += (s, e) =>
            {
                // A new or loaded project replaces CurrentProject, so the stored project no longer
                // matches it.
                if (project != CurrentProject || !CurrentProject.isKeyInProject(SelKey)) SelKey = null;
                OnChanged();
            };
        }

        public bool EditEnable
        {
            get { return editEnable; }
            set { editEnable = value; OnChanged(); }
        }

        public ModuleKey SelKey { get; private set; }

        private Project CurrentProject
        {
            get { return ProjectManager.Instance.CurrentProject; }
        }

        private bool IsMonitor
        {
            // A Dummy_Modul slot is selectable but not a monitor, so it can be neither moved nor
            // deleted.
            get { return SelKey != null && SelKey.ModuleType != JalsaLia.M6Modules.Dummy_Modul; }
        }

        /// <summary>
        /// A monitor already at MIN_FITTING cannot move left, and one at MAX_FITTING cannot move
        /// right.
        /// </summary>
        public bool MoveLeftEnable { get { return editEnable && IsMonitor && SelKey.RackFitting > Project.MIN_FITTING; } }
        public bool MoveRightEnable { get { return editEnable && IsMonitor && SelKey.RackFitting < Project.MAX_FITTING; } }
        public bool DeleteEnable { get { return editEnable && IsMonitor; } }

        public string InfoText
        {
            // E.g. a monitor in slot 3 shows its slot, a colon and its name.
            get { return SelKey == null ? ml.ml_string(305, "Kein Steckplatz gewählt") : SelKey.RackFitting + ": " + SelKey.Name; }
        }

        /// <summary>
        /// The selected slot of the rack; selecting one marks its key as selected.
        /// </summary>
        public int Selection
        {
            // UNASIGNED stands for no selection.
            get { return SelKey == null ? ModuleKey.UNASIGNED : SelKey.RackFitting; }
            set
            {
                // A slot with no key leaves the selection as it was.
                ModuleKey key = CurrentProject.ModuleDictonary.FirstOrDefault(k => k.RackFitting == value);
                if (key == null) return;
                key.Selected = true;
                HandleSelection(CurrentProject, key);
            }
        }

        public void AddView(IRackView view)
        {
            views.Add(view);
        }

        public void HandleSelection(Project project, ModuleKey selKey)
        {
            // Deselecting the other keys reports them too; only the selected key counts.
            if (!selKey.Selected) return;
            // The project is stored with the key so that a later project change can tell that the
            // selection is out of date.
            this.project = project;
            SelKey = selKey;
            project.selectOneModule(selKey);
            OnChanged();
        }

        public void MoveRight()
        {
            // The same checks that enable the buttons guard the actions, so a call while disabled
            // does nothing.
            if (!MoveRightEnable) return;
            CurrentProject.MoveRight(SelKey);
            OnChanged();
        }

        public void MoveLeft()
        {
            if (!MoveLeftEnable) return;
            CurrentProject.MoveLeft(SelKey);
            OnChanged();
        }

        public void Delete()
        {
            if (!DeleteEnable) return;
            ProjectManager.Instance.DeleteMonitor(SelKey);
            // Cleared here so the rack shows no selection after the delete.
            SelKey = null;
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
