/*
 * Shows the current project as a tree on the left and swaps the matching panel into the right half
 * of the split container, while menus, toolbar buttons and the status bar follow what is selected.
 * Selection is the hub: tree clicks, panel switches and project events set it, and its setter
 * refreshes the save and open items, the delete and rename items, and the connect, disconnect,
 * receive and send buttons. The tree is rebuilt from CurrProject when the project manager raises
 * its update event or the project raises PropertyChanged, and each rebuild first releases the
 * language handlers of the previous nodes. Module panels are created on first use from each
 * module's config control, found again by name, and removed together when the project changes.
 * Load attaches the project and dialog handlers and Disposed detaches them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalvaRel.CommunicationProperties;
using GalvaRel.Configuration;
using GalvaRel.Properties;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Com.ComTypes;
using JalsaLia.Events;
using JalsaLia.Interfaces;
using JalsaLia.Modules;
using JalsaLia.PluginInterfaces;
using JalsaLia.UserAdmin;
using JalsaLia.UserAdmin.Forms;
using JalsaLia.HelpFinder;
using MultiLang;
using MLRuntime;
using System.Configuration;
using JalsaLia.Inventory;

namespace GalvaRel.Forms
{
    public partial class MainView : UserControl, IPluginContainer, IRackView, IExtendedPlugin
    {

        #region Member

        // Used for test purposes
        private static readonly log4net.ILog LogTest = log4net.LogManager.GetLogger(ml.ml_string(60,"DOPS-TEST"));
        private static object syncRoot = new object();

        /// <summary>
        /// Backing field for CurrProject; assign it only through the property so the
        /// PropertyChanged handler moves with the project.
        /// </summary>
        private Configuration.Project _currProject;
        /// <summary>
        /// Current selection: a ModuleKey, a Project or null.
        /// </summary>
        private object _selection;
        /// <summary>
        /// Value Selection held before its last real change; returnToLastSelection uses it to leave
        /// the user admin or communication settings panel. Both of those set Selection to null, so
        /// going from one to the other keeps the earlier module or project here.
        /// </summary>
        private object _lastSelection;
        /// <summary>
        /// Created by the first showComSettingsPanel call and then kept in Panel2 and reused.
        /// </summary>
        private UserControlComSetPort ucComSettings;
        /// <summary>
        /// Node under the mouse at the last MouseDown; the Click handler uses it because clicking
        /// an already selected node raises no AfterSelect.
        /// </summary>
        private TreeNode mySelectedNode;
        /// <summary>
        /// Menu items last returned by a module's GetConfigMenuItem; removeModuleMenuItems removes
        /// exactly these from the main menu.
        /// </summary>
        private ToolStripMenuItem[] menuItemsAdded;
        private RackControler controler;
        /// <summary>
        /// Location of the last shown fixed panel; module panels are moved here before they are
        /// docked.
        /// </summary>
        private Point prefLocation = new Point();
        /// <summary>
        /// Time of the last automatic module switch in UpdateMainViewForKey; MinValue lets the
        /// first call through.
        /// </summary>
        private DateTime showMonitorLastTime = DateTime.MinValue;
        /// <summary>
        /// Single root node reused by every rebuild: only its children are cleared, so code holding
        /// this reference still finds the root after a rebuild.
        /// </summary>
        private TreeNode asProjectNode = new TreeNode();
        /// <summary>
        /// Texts of the two child nodes under each module; showModulePanel compares a node's text
        /// with these to choose status or config view, so ml_UpdateControls reloads them with the
        /// same string ids when the language changes.
        /// </summary>
        private string m_Status_TreeText = ml.ml_string(135,"Status");
        private string m_Config_TreeText = ml.ml_string(153,"Konfiguration");
        /// <summary>
        /// Every delegate subscribed to the static LanguageChanged event for tree nodes, kept so a
        /// rebuild or disposal can unsubscribe them; without this, nodes of old trees would stay
        /// referenced and keep being retitled.
        /// </summary>
        private List<MLRuntime.MLRuntime.LanguageChangedDelegate> treeLanguageHandlers = new List<MLRuntime.MLRuntime.LanguageChangedDelegate>();

        #endregion

        #region Properties

        /// <summary>
        /// Setting this is the one place where menu and button state is resynchronised with the
        /// selected object.
        /// </summary>
        public Object Selection
        {
            get { return this._selection; }
            set
            {
                // Assigning the same object again does nothing, so _lastSelection only records a
                // real change.
                if (this._selection != value)
                {
                    this._lastSelection = this._selection;
                    this._selection = value;
                    // Order matters: setSaveMenuItemText enables the open item for any key, and
                    // enableOpenMenueItem then turns it off again for keys whose serial number
                    // contains the service marker.
                    this.setSaveMenuItemText();
                    this.enableOpenMenueItem();
                    if (this._selection is ModuleKey)
                    {
                        ModuleKey key = (ModuleKey)_selection;
                        // Removing before adding leaves exactly one subscription on this key even
                        // if it is selected many times.
                        key.PropertyChanged -= new PropertyChangedEventHandler(key_PropertyChanged);
                        key.PropertyChanged += new PropertyChangedEventHandler(key_PropertyChanged);
                        this.toolStripMenuItemDeleteMonitor.Enabled = true;
                    }
                    else
                    {
                        this.toolStripMenuItemDeleteMonitor.Enabled = false;
                    }
                    if (this._selection is Project)
                    {
                        this.projektUmbenenenToolStripMenuItem.Enabled = true;
                    }
                    else
                        this.projektUmbenenenToolStripMenuItem.Enabled = false;
                    // Buttons take the key's Can flags as they are now; later changes of those
                    // flags arrive through key_PropertyChanged.
                    updateMonitorMenueItems();
                }
            }
        }

        public Configuration.Project CurrProject
        {
            get { return _currProject; }
            set
            {
                if (value != _currProject)
                {
                    // The old project's module panels go and its handler is detached before the
                    // swap, so a replaced project can no longer rebuild the tree.
                    if (_currProject != null)
                    {
                        this.removeAllModulePanels();
                        this._currProject.PropertyChanged -= new PropertyChangedEventHandler(_currProject_PropertyChanged);
                    }
                    this._currProject = value;
                    this.projectBindingSource.DataSource = this._currProject;
                    // Mono drops the designer's DataMember, given with a Type as data source; set it again.
                    this.projectBindingSource.DataMember = "ModuleDictonary";
                    // Makes the bound rack view reread its items from the new project; a null
                    // project is allowed and leaves the binding without data.
                    this.projectBindingSource.ResetBindings(false);
                    if (_currProject != null)
                    {
                        this._currProject.PropertyChanged += new PropertyChangedEventHandler(_currProject_PropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Any project property change rebuilds the tree and the save texts; "MonitorRemoved" also
        /// drops every module panel, since one of them may belong to a key that left the project.
        /// </summary>
        void _currProject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateRackData();
            this.setSaveMenuItemText();
            if (e.PropertyName == "MonitorRemoved")
            {
                this.removeAllModulePanels();
            }
        }

        #endregion

        #region Constructions

        /// <summary>
        /// InitializeComponent must run first because every following line touches designer fields;
        /// the view then registers itself with the shared RackControler instance.
        /// </summary>
        public MainView()
        {
            this.InitializeComponent();
            this.projektUmbenenenToolStripMenuItem.Text = ml.ml_string(227, "Projekt umbenennen");
            this.controler = RackControler.Instance;
            this.controler.AddView(this);
            this.Load += new EventHandler(this.MainView_Load);
            this.Disposed += new EventHandler(this.MainView_Disposed);
            this.userManagerControl1.ExitUserControl += new EventHandler(userManager_ExitUserControl);
            // The designer only sets the new-module item's initial state from
            // CanAddAnotherMonitor; this handler keeps both that item and the toolbar button in
            // step when settings change.
            Properties.Settings.Default.PropertyChanged += new PropertyChangedEventHandler(Default_PropertyChanged);
            JalsaLia.UserAdmin.UserManager.Instance.UserChanged += new EventHandler(Instance_UserChanged);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            CommunicationProperties.ComSettingsManager.Instance.ComSettingsDataInitialize += new EventHandler(ComSettingsDataInitialize);
        }

        /// <summary>
        /// Runs for any setting change, not just CanAddAnotherMonitor, and reads the current value
        /// anew each time.
        /// </summary>
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null) return;
            if (!(sender is Properties.Settings)) return;
            Properties.Settings set = sender as Properties.Settings;
            this.toolStripMenuItemNewModule.Enabled = set.CanAddAnotherMonitor;
            this.newToolStripButton.Enabled = set.CanAddAnotherMonitor;
        }

        /// <summary>
        /// Shows the login name of the new current user in the status bar; the password item is
        /// disabled only for the login name "View".
        /// </summary>
        private void Instance_UserChanged(object sender, EventArgs e)
        {
            User cu = (User)UserManager.Instance.GetCurrentUser();
            this.currentUserLabel.Text = cu.LoginName;
            this.kennwortÄndernToolStripMenuItem.Enabled = cu.LoginName != "View";
        }

        /// <summary>
        /// Handlers are attached before the project is read, then Selection is set to the project
        /// so menus start in project state. The last step runs the communication check once so the
        /// settings panel opens at start when port checking is off.
        /// </summary>
        private void MainView_Load(object sender, EventArgs e)
        {
            // register handler for project events
            ProjectManager pm = ProjectManager.Instance;
            pm.UpdateProjectEvent += new EventHandler(pm_UpdateProjectEvent);

            // register handler for dialog message events
            ObvenorConfigurationManager dopsMan = ObvenorConfigurationManager.Instance;
            dopsMan.NewDialogEvent += new MessageDialogEventHandler(cpc_NewDialogEvent);
            // Dialogs raised through the configuration manager are owned by this control.
            dopsMan.ParentWindow = this;

            this.CurrProject = pm.CurrentProject;
            this.Selection = this.CurrProject;

            ModuleManager.Instance.ParentWindow = this;

            this.ComSettingsDataInitialize(this, new EventArgs());
        }

        /// <summary>
        /// Detaches the handlers attached in Load and the language handlers of the current tree
        /// nodes.
        /// </summary>
        private void MainView_Disposed(object sender, EventArgs e)
        {
            // unregister handler for project events
            ProjectManager pm = ProjectManager.Instance;
            pm.UpdateProjectEvent -= new EventHandler(pm_UpdateProjectEvent);

            // unregister handler for dialog message events
            ObvenorConfigurationManager dopsMan = ObvenorConfigurationManager.Instance;
            dopsMan.NewDialogEvent -= new MessageDialogEventHandler(cpc_NewDialogEvent);

            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            this.releaseTreeLanguageHandlers();
        }

        /// <summary>
        /// Unsubscribes every stored tree handler and empties the list, so the next tree starts
        /// with none.
        /// </summary>
        private void releaseTreeLanguageHandlers()
        {
            foreach (MLRuntime.MLRuntime.LanguageChangedDelegate handler in this.treeLanguageHandlers)
            {
                MLRuntime.MLRuntime.LanguageChanged -= handler;
            }
            this.treeLanguageHandlers.Clear();
        }

        /// <summary>
        /// Rebinds to the project manager's current project and rebuilds the tree; any exception
        /// from either step is caught here and not passed back to the event raiser.
        /// </summary>
        private void pm_UpdateProjectEvent(object sender, EventArgs e)
        {
            try
            {
                ProjectManager pm = ProjectManager.Instance;
                this.CurrProject = pm.CurrentProject;
                this.UpdateRackData();
            }
            catch (Exception ex)
            {
                string he = ex.Message;
            }
        }

        private void cpc_NewDialogEvent(object sender, MessageDialogArgs e)
        {
            // Dialog requests from the configuration manager are shown on this control.
            this.ShowMessageDialog(e);
        }

        #endregion Constructions

        #region Public functions

        /// <summary>
        /// Shows the box modally and writes the answer into the arguments so the raiser can read it
        /// once the event returns. It then moves the module's workflow on: OK or Yes turns
        /// OpenSaveConfig into OpenSaveConfigYes and OpenSendConfig into OpenSendConfigYes; any
        /// other answer gives the matching No state, so Cancel during OpenSendConfig gives
        /// OpenSendConfigNo. Other workflow states are left unchanged.
        /// </summary>
        public void ShowMessageDialog(MessageDialogArgs e)
        {
            DialogResult dlgResult = MessageBox.Show(e.MsgText, e.MsgTitle, e.Buttons, e.Icon);
            e.DlgResult = dlgResult;
            try
            {
                ModuleManager manager = ModuleManager.Instance;
                // e.Key must be a ModuleKey; a failed cast, lookup or null module ends in the
                // catch and is only logged at debug level, with DlgResult already set.
                IModule module = manager.getModule((ModuleKey)e.Key);
                if (dlgResult == DialogResult.OK || dlgResult == DialogResult.Yes)
                {
                    switch (module.WorkFlow)
                    {
                        case WorkFlowState.OpenSaveConfig:
                            module.WorkFlow = WorkFlowState.OpenSaveConfigYes;
                            break;
                        case WorkFlowState.OpenSendConfig:
                            module.WorkFlow = WorkFlowState.OpenSendConfigYes;
                            break;
                    }
                }
                else
                {
                    switch (module.WorkFlow)
                    {
                        case WorkFlowState.OpenSaveConfig:
                            module.WorkFlow = WorkFlowState.OpenSaveConfigNo;
                            break;
                        case WorkFlowState.OpenSendConfig:
                            module.WorkFlow = WorkFlowState.OpenSendConfigNo;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogTest.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Public entry point for a rebuild, used by the project and key handlers as well as from
        /// outside.
        /// </summary>
        public void UpdateRackData()
        {
            BuildTreeForProject();
        }

        #endregion Public functions

        #region Private functions

        #region Build Tree

        /// <summary>
        /// Clears the tree and releases the old node handlers before anything else, so an early
        /// return on a null project still leaves no stale subscriptions and an empty tree.
        /// </summary>
        private void BuildTreeForProject()
        {
            ProjectManager manager = ProjectManager.Instance;

            this.rackTreeView.Nodes.Clear();
            this.releaseTreeLanguageHandlers();
            if (this.CurrProject == null)
            {
                this.rackTreeView.Update();
                return;
            }

            this.asProjectNode.Nodes.Clear();
            // Name and caption come from the project manager's current project, while the tag
            // holds CurrProject, which selection code tests with "is Project".
            this.asProjectNode.Name = manager.CurrentProject.ProjectName;
            this.asProjectNode.Text = ml.ml_string(189, "Projekt: ") + manager.CurrentProject.ProjectName;
            this.asProjectNode.Tag = this.CurrProject;
            this.rackTreeView.Nodes.Add(this.asProjectNode);

            AppendProjectKeys(this.asProjectNode);
            // The root is expanded so the module nodes are visible right after each rebuild.
            this.asProjectNode.Expand();

            this.rackTreeView.Update();
        }

        #endregion Build Tree

        /// <summary>
        /// Adds one node per module key, with two children for the status and configuration views.
        /// All three nodes carry the key as Tag and its serial number as Name; keys of type ANY are
        /// skipped. Each child registers a language handler that resets its text, stored in
        /// treeLanguageHandlers for later release.
        /// </summary>
        private void AppendProjectKeys(TreeNode rackNode)
        {
            // Keys are sorted by RackFitting ascending, so fittings 3, 1, 2 appear as 1, 2, 3;
            // OrderBy is stable, so equal fittings keep the dictionary's order.
            IEnumerable<ModuleKey> sortedList = CurrProject.ModuleDictonary.OrderBy((key) => { return key.RackFitting; });

            foreach (ModuleKey key in sortedList)
            {
                if (key.ModuleType != M6Modules.ANY)
                {
                    TreeNode node = new TreeNode();

                    node.Name = key.SerialNo;
                    node.Text = key.Name;

                    node.Tag = key;
                    rackNode.Nodes.Add(node);

                    TreeNode moduleInfoNode = new TreeNode();
                    moduleInfoNode.Name = key.SerialNo;
                    // The closure captures the node declared inside this iteration, so each
                    // handler retitles its own node and no other.
                    MLRuntime.MLRuntime.LanguageChangedDelegate statusHandler = delegate()
                    {
                        moduleInfoNode.Text = ml.ml_string(135, "Status");
                    };
                    this.treeLanguageHandlers.Add(statusHandler);
                    MLRuntime.MLRuntime.LanguageChanged += statusHandler;
                    moduleInfoNode.Text = ml.ml_string(135, "Status");
                    moduleInfoNode.Tag = key;
                    node.Nodes.Add(moduleInfoNode);

                    TreeNode moduleKKSNode = new TreeNode();
                    moduleKKSNode.Name = key.SerialNo;
                    MLRuntime.MLRuntime.LanguageChangedDelegate configHandler = delegate()
                    {
                        moduleKKSNode.Text = ml.ml_string(153, "Konfiguration");
                    };
                    this.treeLanguageHandlers.Add(configHandler);
                    MLRuntime.MLRuntime.LanguageChanged += configHandler;
                    moduleKKSNode.Text = ml.ml_string(153, "Konfiguration");
                    moduleKKSNode.Tag = key;
                    node.Nodes.Add(moduleKKSNode);
                }
            }
        }

        /// <summary>
        /// The status and configuration children carry the key as well, so they also take the first
        /// branch; their text, "Status" or "Konfiguration" in the current language, then picks the
        /// module's view in showModulePanel. The module node itself passes the key's name, which
        /// matches neither text, so the module keeps its current view.
        /// </summary>
        private void rackTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            TreeNode nodeParent = node.Parent;
            rackTreeView.SelectedNode = e.Node;
            if (e.Node.Tag is ModuleKey)
            {
                this.showModulePanel((ModuleKey)e.Node.Tag, e.Node.Text);
            }
            else if (e.Node.Tag is ModuleKey == false && e.Node.Parent != null && e.Node.Parent.Tag is ModuleKey)
            {
                this.showModulePanel((ModuleKey)e.Node.Parent.Tag, e.Node.Text);
            }
            else if (e.Node.Tag is Project)
            {
                this.showProjectPanel();
            }
            while (nodeParent != null)
            {
                node = nodeParent;
                nodeParent = node.Parent;
                if (nodeParent == null)
                {
                    break;
                }
            }
        }

        private void toolStripMenuItemKonfigure_Click(object sender, EventArgs e)
        {
            this.configureSelectedModule();
        }

        /// <summary>
        /// Uses the key of the selected node or of its parent and shows that module's panel without
        /// a text, so its view is not switched.
        /// </summary>
        private void configureSelectedModule()
        {
            TreeNode node = this.rackTreeView.SelectedNode;
            if (node != null)
            {
                if (node.Tag != null && node.Tag is ModuleKey)
                {
                    ModuleKey key = (ModuleKey)node.Tag;
                    this.showModulePanel(key);
                }
                else if (node.Parent != null && node.Parent.Tag != null && node.Parent.Tag is ModuleKey)
                {
                    ModuleKey key = (ModuleKey)node.Parent.Tag;
                    this.showModulePanel(key);
                }
            }
        }

        /// <summary>
        /// Selecting the root node raises AfterSelect when the selection changes, which takes the
        /// project branch again.
        /// </summary>
        public void showProjectPanelAndSelectInTree()
        {
            this.showProjectPanel();
            showSelectedProject();
        }

        /// <summary>
        /// Makes the rack view the one visible panel and puts it in front: Selection becomes the
        /// project, all other Panel2 controls are hidden, and the module's extra menu items are
        /// removed.
        /// </summary>
        private void showProjectPanel()
        {
            Selection = this.CurrProject;
            Control shownControl = null;
            foreach (Control control in this.splitContainer1.Panel2.Controls)
            {
                if (control is Forms.RackView)
                {
                    control.Visible = true;
                    prefLocation = control.Location;
                    shownControl = control;
                }
                else
                {
                    control.Visible = false;
                }
            }
            if (shownControl != null)
            {
                // Index 0 puts the control at the front of the z-order, above the hidden panels
                // that share Panel2.
                this.splitContainer1.Panel2.Controls.SetChildIndex(shownControl, 0);
            }
            this.removeModuleMenuItems();
        }

        /// <summary>
        /// Selection becomes null, which disables saving, opening and the module buttons, while
        /// _lastSelection keeps what was selected so leaving the panel can return there.
        /// </summary>
        private void showUserAdminPanel()
        {
            Selection = null;
            Control shownControl = null;
            foreach (Control control in this.splitContainer1.Panel2.Controls)
            {
                if (control is UserManagerControl)
                {
                    control.Visible = true;
                    prefLocation = control.Location;
                    shownControl = control;
                }
                else
                {
                    control.Visible = false;
                }
            }
            if (shownControl != null)
            {
                this.splitContainer1.Panel2.Controls.SetChildIndex(shownControl, 0);
            }
            this.removeModuleMenuItems();
        }

        /// <summary>
        /// The Contains check creates the settings control on first use, and again if it has been
        /// taken out of Panel2; its exit event uses the same handler as the user manager and
        /// returns to the last selection.
        /// </summary>
        private void showComSettingsPanel()
        {
            Selection = null;
            if (!this.splitContainer1.Panel2.Controls.Contains(this.ucComSettings))
            {
                this.ucComSettings = new UserControlComSetPort();
                this.ucComSettings.Dock = DockStyle.Fill;
                this.splitContainer1.Panel2.Controls.Add(this.ucComSettings);
                this.ucComSettings.ExitUserControl += new EventHandler(this.userManager_ExitUserControl);
            }
            Control shownControl = null;
            foreach (Control control in this.splitContainer1.Panel2.Controls)
            {
                if (control is UserControlComSetPort)
                {
                    control.Visible = true;
                    shownControl = control;
                    prefLocation = control.Location;
                }
                else
                {
                    control.Visible = false;
                }
            }
            if (shownControl != null)
            {
                this.splitContainer1.Panel2.Controls.SetChildIndex(shownControl, 0);
            }
            this.removeModuleMenuItems();
        }

        /// <summary>
        /// Shows the module's panel and selects its node among the root's children.
        /// </summary>
        public void showModulePanelAndSelectInTree(ModuleKey key)
        {
            this.showModulePanel(key);
            showSelectedKey(key);
        }

        /// <summary>
        /// Does nothing while the controler has editing enabled. Otherwise Selection becomes the
        /// key, the module's config control is added on first use, every Panel2 control whose Name
        /// contains key.ToString() is shown and docked, and all others are hidden. The optional
        /// text selects the status or config view, and the module's menu items are then added to
        /// the main menu.
        /// </summary>
        private void showModulePanel(ModuleKey key, string text = "")
        {
            if (this.controler.EditEnable)
            {
                return;
            }

            Selection = key;
            IModule module;
            UserControl moduleControler;
            // ContainsKey matches by control Name, so reuse relies on the module's config control
            // being named with the key's string.
            if (!this.splitContainer1.Panel2.Controls.ContainsKey(key.ToString()))
            {
                module = ModuleManager.Instance.getModule(key);
                // A key without a module shows nothing, although Selection has already changed
                // above.
                if (module == null)
                {
                    return;
                }
                moduleControler = module.GetConfigControl();
                this.splitContainer1.Panel2.Controls.Add(moduleControler);
            }
            Control shownControl = null;
            foreach (Control control in this.splitContainer1.Panel2.Controls)
            {
                if (control.Name.Contains(key.ToString()))
                {
                    // The location is copied from the last fixed panel before Fill docking takes
                    // over the layout.
                    control.Location = prefLocation;
                    if (control.Dock != DockStyle.Fill)
                    {
                        control.Dock = DockStyle.Fill;
                    }
                    shownControl = control;
                    control.Visible = true;
                }
                else
                {
                    control.Visible = false;
                }
            }
            if (shownControl != null)
            {
                this.splitContainer1.Panel2.Controls.SetChildIndex(shownControl, 0);
            }
            // Compares with the current-language texts: clicking the "Status" child gives a text
            // equal to m_Status_TreeText and calls ShowStatusView, and the configuration child
            // calls ShowConfigView in the same way.
            if (text == m_Status_TreeText && key.Module != null)
            {
                key.Module.ShowStatusView();
            }
            if (text == m_Config_TreeText && key.Module != null)
            {
                key.Module.ShowConfigView();
            }
            addModuleMenuItems(key);
        }

        /// <summary>
        /// Shows the project panel first so none of the panels about to be removed is the visible
        /// one, then removes every control whose Name contains "UserControlModule".
        /// </summary>
        private void removeAllModulePanels()
        {
            showProjectPanel();

            List<Control> remList = new List<Control>();
            foreach (Control control in this.splitContainer1.Panel2.Controls)
            {
                if (control.Name.Contains("UserControlModule"))
                {
                    remList.Add(control);
                }
            }
            // Removal happens in a second loop because changing Controls while enumerating it in
            // the first loop would break the enumerator.
            foreach (Control control in remList)
            {
                if (this.splitContainer1.Panel2.Controls.Contains(control))
                {
                    this.splitContainer1.Panel2.Controls.Remove(control);
                }
            }
        }

        /// <summary>
        /// Searches only the direct children of the root and compares the tags with ==; if no key
        /// matches, the tree selection stays as it was.
        /// </summary>
        private void showSelectedKey(ModuleKey key)
        {
            if (this.asProjectNode == null)
            {
                return;
            }
            foreach (TreeNode rNode in this.asProjectNode.Nodes)
            {
                if (rNode.Tag is ModuleKey)
                {
                    ModuleKey k = (ModuleKey)rNode.Tag;
                    if (k == key)
                    {
                        this.rackTreeView.SelectedNode = rNode;
                        return;
                    }
                }
            }
        }

        private void showSelectedProject()
        {
            if (this.asProjectNode == null)
            {
                return;
            }
            this.rackTreeView.SelectedNode = this.asProjectNode;
        }

        /// <summary>
        /// Places the module's menu next to Tools. Any top-level item named "Monitor" is removed
        /// first. If Tools is not at index 0, only the first returned item is inserted at its
        /// index, pushing Tools right; with the designer order Project, Settings, Monitor
        /// placeholder, Tools, that index is 3. Otherwise all returned items are appended. The
        /// designer's placeholder menu is then hidden.
        /// </summary>
        private void addModuleMenuItems(ModuleKey key)
        {
            IModule module = ModuleManager.Instance.getModule(key);
            if (module == null)
            {
                return;
            }

            if (this.menuStrip1.Items.ContainsKey("Monitor"))
            {
                this.menuStrip1.Items.RemoveByKey("Monitor");
            }
            this.menuItemsAdded = module.GetConfigMenuItem();
            int index = this.menuStrip1.Items.IndexOf(this.toolsToolStripMenuItem);
            if (index > 0)
            {
                this.menuStrip1.Items.Insert(index, this.menuItemsAdded[0]);
            }
            else
            {
                this.menuStrip1.Items.AddRange(this.menuItemsAdded);
            }
            this.monitorToolStripMenuItem1.Visible = false;
            this.monitorToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// Removes the items added for the last module and shows the placeholder menu again, still
        /// disabled.
        /// </summary>
        private void removeModuleMenuItems()
        {
            if (this.menuItemsAdded == null)
            {
                return;
            }
            foreach (ToolStripMenuItem item in this.menuItemsAdded)
            {
                this.menuStrip1.Items.Remove(item);
            }
            this.monitorToolStripMenuItem1.Visible = true;
            this.monitorToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// Reapplies the localized texts and images of the menus and buttons from the resources for
        /// the thread's new UI culture. It then reloads the tree texts used for comparison and
        /// rebuilds the save texts, which are put together at run time and are not in the
        /// resources.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            ComponentResourceManager res = new ComponentResourceManager(typeof(MainView));
            res.ApplyResources(this.benutzerToolStripMenuItem, "benutzerToolStripMenuItem");
            res.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            res.ApplyResources(this.connectionToolStripMenuItem, "connectionToolStripMenuItem");
            res.ApplyResources(this.currentUserCaptionLabel, "currentUserCaptionLabel");
            res.ApplyResources(this.currentUserLabel, "currentUserLabel");
            res.ApplyResources(this.helpToolStripButton, "helpToolStripButton");
            res.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            res.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            res.ApplyResources(this.infoÜberToolStripMenuItem, "infoÜberToolStripMenuItem");
            res.ApplyResources(this.kennwortÄndernToolStripMenuItem, "kennwortÄndernToolStripMenuItem");
            res.ApplyResources(this.konfigurationUnterschiedeToolStripMenuItem, "konfigurationUnterschiedeToolStripMenuItem");
            res.ApplyResources(this.loginToolStripMenuItem, "loginToolStripMenuItem");
            res.ApplyResources(this.logoutToolStripMenuItem, "logoutToolStripMenuItem");
            res.ApplyResources(this.monitorToolStripMenuItem, "monitorToolStripMenuItem");
            res.ApplyResources(this.monitorToolStripMenuItem1, "monitorToolStripMenuItem1");
            res.ApplyResources(this.neuToolStripMenuItem, "neuToolStripMenuItem");
            res.ApplyResources(this.newToolStripButton, "newToolStripButton");
            res.ApplyResources(this.openToolStripButton, "openToolStripButton");
            res.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            res.ApplyResources(this.projectToolStripMenuItem, "projectToolStripMenuItem");
            res.ApplyResources(this.projektToolStripMenuItem, "projektToolStripMenuItem");
            res.ApplyResources(this.projektToolStripMenuItem1, "projektToolStripMenuItem1");
            res.ApplyResources(this.projektUmbenenenToolStripMenuItem, "projektUmbenenenToolStripMenuItem");
            res.ApplyResources(this.rackHinzufügenToolStripMenuItem, "rackHinzufügenToolStripMenuItem");
            res.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            res.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            res.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            res.ApplyResources(this.serviceReportToolStripMenuItem, "serviceReportToolStripMenuItem");
            res.ApplyResources(this.settingsStripButton, "settingsStripButton");
            res.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            res.ApplyResources(this.spracheToolStripMenuItem, "spracheToolStripMenuItem");
            res.ApplyResources(this.statusStrip1, "statusStrip1");
            res.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            res.ApplyResources(this.toolStripButtonMonitorConnect, "toolStripButtonMonitorConnect");
            res.ApplyResources(this.toolStripButtonMonitorDisconnect, "toolStripButtonMonitorDisconnect");
            res.ApplyResources(this.toolStripButtonMonitorReceive, "toolStripButtonMonitorReceive");
            res.ApplyResources(this.toolStripButtonMonitorSend, "toolStripButtonMonitorSend");
            res.ApplyResources(this.toolStripMenuItemDeleteMonitor, "toolStripMenuItemDeleteMonitor");
            res.ApplyResources(this.toolStripMenuItemNewModule, "toolStripMenuItemNewModule");
            res.ApplyResources(this.userAdminStripButton, "userAdminStripButton");
            res.ApplyResources(this.verwaltungToolStripMenuItem, "verwaltungToolStripMenuItem");
            // Same string ids as the tree node handlers use, so the comparison in showModulePanel
            // matches the retitled nodes.
            this.m_Status_TreeText = ml.ml_string(135, "Status");
            this.m_Config_TreeText = ml.ml_string(153, "Konfiguration");
            this.projektUmbenenenToolStripMenuItem.Text = ml.ml_string(227, "Projekt umbenennen");
            this.setSaveMenuItemText();
        }

        /// <summary>
        /// Acts only when a module key is selected; panel cleanup happens in
        /// _currProject_PropertyChanged when the project reports "MonitorRemoved".
        /// </summary>
        private void toolStripMenuItemDeleteMonitor_Click(object sender, EventArgs e)
        {
            if (Selection is IModuleKey)
            {
                IModuleKey theKey = (IModuleKey)Selection;
                ProjectManager manager = ProjectManager.Instance;
                manager.DeleteMonitor(theKey);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not only this control.
            Application.Exit();
        }

        /// <summary>
        /// Saves the selected object: a key saves its module's configuration and a project goes
        /// through the project manager; with nothing selected the call returns.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._selection == null)
            {
                return;
            }
            if (this._selection is ModuleKey)
            {
                ModuleKey iKey = (ModuleKey)this._selection;
                iKey.Module.SaveConfiguration();
            }
            if (this._selection is Project)
            {
                ProjectManager pm = ProjectManager.Instance;
                pm.SaveProject();
            }
        }

        /// <summary>
        /// Clearing ConfigFileName before saving makes the module save without its previous file
        /// name; a project uses the manager's save-as.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._selection == null)
            {
                return;
            }
            if (this._selection is ModuleKey)
            {
                ModuleKey iKey = (ModuleKey)this._selection;
                iKey.Module.ConfigFileName = null;
                iKey.Module.SaveConfiguration();
            }
            if (this._selection is Project)
            {
                ProjectManager pm = ProjectManager.Instance;
                pm.SaveProjectAs();
            }
        }

        /// <summary>
        /// A selected key reloads its module's configuration and returns; a selected project is
        /// opened as by the open-project item.
        /// </summary>
        private void loadConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._selection == null)
            {
                return;
            }

            if (this._selection is ModuleKey)
            {
                ModuleKey iKey = (ModuleKey)this._selection;
                iKey.Module.LoadConfiguration("");
                return;
            }
            if (this._selection is Project)
            {
                projektToolStripMenuItem_Click(sender, e);
            }
        }

        private void sprachwahlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SelectLanguage frmSelLang = new SelectLanguage())
            {
                frmSelLang.LoadSettingsAndShow(true);
            }
        }

        private void infoÜberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, so the main view waits until the box closes.
            AboutBoxDOPS_CS ab = new AboutBoxDOPS_CS();
            ab.ShowDialog();
        }

        /// <summary>
        /// Creates a module with the communication version from the application settings; the
        /// toolbar button and the new-module menu item both end here.
        /// </summary>
        private void toolStripMenuItemNewModule_Click(object sender, EventArgs e)
        {
            ObvenorConfigurationManager dopsMan = ObvenorConfigurationManager.Instance;
            dopsMan.createNewModule(Properties.Settings.Default.LatestCommunicationVersion);
        }

        private void toolStripMenuItemNewRS232_Click(object sender, EventArgs e)
        {
            ObvenorConfigurationManager dopsMan = ObvenorConfigurationManager.Instance;
            dopsMan.createNewModule(CommunicationProtocol.RS232);
        }

        private void toolStripMenuItemNewUSB_Click(object sender, EventArgs e)
        {
            ObvenorConfigurationManager dopsMan = ObvenorConfigurationManager.Instance;
            dopsMan.createNewModule(Properties.Settings.Default.LatestCommunicationVersion);
        }

        #region IPluginContainer Members

        /// <summary>
        /// This control serves as the owner window for dialogs opened by plugins.
        /// </summary>
        public IWin32Window getParentWindow()
        {
            return this;
        }

        public void Feedback(string Feedback, IPlugin Plugin)
        {
        }

        public void OnNewConfigEvent(string configEventText)
        {
        }

        /// <summary>
        /// The key is not used; the given port is checked again at once.
        /// </summary>
        public void RemoveBinding(IComModule Port, IModuleKey key)
        {
            ComPortsChecker comChecker = ComPortsChecker.getInstance;
            comChecker.CheckComPortNow(Port);

        }

        #endregion IPluginContainer Members

        #region IRackView Members

        /// <summary>
        /// A stored key shows its module and selects its node again; a stored project, a null or
        /// any other value ends with the project panel and the root node selected.
        /// </summary>
        private void returnToLastSelection()
        {
            if (this._lastSelection == null)
            {
                this.showProjectPanelAndSelectInTree();
            }
            if (this._lastSelection is ModuleKey)
            {
                ModuleKey key = (ModuleKey)this._lastSelection;
                this.showModulePanelAndSelectInTree(key);
                return;
            }
            if (this._lastSelection is Project)
            {
                this.showProjectPanelAndSelectInTree();
                return;
            }
            this.showProjectPanelAndSelectInTree();
        }

        /// <summary>
        /// Called when the user manager or the settings control exits.
        /// </summary>
        private void userManager_ExitUserControl(object sender, EventArgs e)
        {
            returnToLastSelection();
        }

        #endregion IRackView Members

        #region contextMenuTreeView Members
        /// <summary>
        /// The user actions below call the user manager's UI methods; a change of user then updates
        /// the status bar through Instance_UserChanged.
        /// </summary>
        private void verwaltungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.showUserAdminPanel();
        }

        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JalsaLia.UserAdmin.UserManager.Instance.UI_LoginUser();
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JalsaLia.UserAdmin.UserManager.Instance.UI_LogoutUser();
        }

        private void kennwortÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            JalsaLia.UserAdmin.UserManager.Instance.UI_ChangePassword();
        }

        #endregion

        /// <summary>
        /// Wired to the new-module menu item and forwards to the same creation code as the toolbar
        /// button.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItemNewModule_Click(sender, e);
        }

        #endregion Private functions

        #region IRackView Members


        /// <summary>
        /// Switches to the given module only when the app setting "ProjectBehaveiour" equals the
        /// literal checked below; without the setting the default "." never matches. Switches are
        /// spaced by more than six seconds: last switch at 0 s, a call at 4 s is ignored, one at 7
        /// s shows the module. The key must be a ModuleKey because of the cast.
        /// </summary>
        public void UpdateMainViewForKey(IModuleKey key)
        {
            string behaveiour = ".";
            if (ConfigurationManager.AppSettings["ProjectBehaveiour"] != null)
            {
                behaveiour = ConfigurationManager.AppSettings["ProjectBehaveiour"];
            }
            if (behaveiour == "DOPS")
            {
                DateTime now = DateTime.Now;
                if ((now - this.showMonitorLastTime).TotalSeconds > 6)
                {
                    this.showMonitorLastTime = DateTime.Now;
                    this.showModulePanelAndSelectInTree((ModuleKey)key);
                }
            }
            return;
        }

        #endregion

        #region MainForm Menu and Button Event Handler methods

        /// <summary>
        /// Replaces the project's rack with the RACK_7NORMAL entry from RackList.
        /// </summary>
        private void rackHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CurrProject.Rack = RackList.GetRack(M6Racks.RACK_7NORMAL);
        }

        /// <summary>
        /// Opens the help file at a fixed topic id; the file path comes from the language strings,
        /// so each language can point to its own file.
        /// </summary>
        private void hilfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StdHelp help = new StdHelp();
            help.Command = HelpNavigator.TopicId;
            help.Url = ml.ml_string(217, ".\\help\\GA_ZENLELIX_6300_3_SIS_DE.chm");
            help.Id = "131073";

            HelpFinderExtension.ShopHelp(this, help);
        }

        private void unterbrechenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void aufbauenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void settingsStripButton_Click(object sender, EventArgs e)
        {
            this.showComSettingsPanel();
        }

        private void userAdminStripButton_Click(object sender, EventArgs e)
        {
            this.showUserAdminPanel();
        }

        /// <summary>
        /// The settings menu item and the settings toolbar button both open the communication
        /// panel.
        /// </summary>
        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.showComSettingsPanel();
        }

        /// <summary>
        /// Creating and opening projects goes through the project manager, which reports the new
        /// project through UpdateProjectEvent.
        /// </summary>
        private void projektToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ProjectManager pm = ProjectManager.Instance;
            pm.NewProject();
        }

        private void projektToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectManager pm = ProjectManager.Instance;
            pm.LoadProject();
        }

        /// <summary>
        /// Enables the open item and button only for module keys. Service keys, whose serial number
        /// contains "Service", get both disabled. A project selection changes neither here;
        /// setSaveMenuItemText, run just before, has already disabled the menu item.
        /// </summary>
        private void enableOpenMenueItem()
        {
            // Falls kein Knoten selektiert ist, den Monitor-Menüpunkt deaktivieren
            if (this._selection == null)
            {
                this.monitorToolStripMenuItem.Enabled = false;
                this.openToolStripButton.Enabled = false;
                return;
            }
            if (this._selection is ModuleKey)
            {
                // Nicht beim Serviceknoten öffnen
                ModuleKey iKey = (ModuleKey)this._selection;
                if (iKey.SerialNo.Contains("Service"))
                {
                    this.monitorToolStripMenuItem.Enabled = false;
                    this.openToolStripButton.Enabled = false;
                    return;
                }
                this.monitorToolStripMenuItem.Enabled = true;
                this.openToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the save texts and the window title for the selection. Format id 200 takes the
        /// item name as its argument, and save-as appends the text with id 179. For a key the title
        /// addition is project name, backslash and key name, so project "P1" with key "M2" gives
        /// "P1\M2"; for a project it is the project name alone. A key selection needs CurrProject
        /// to be set.
        /// </summary>
        private void setSaveMenuItemText()
        {
            string saveItemName = "";
            string filename = "";

            if (this._selection == null)
            {
                this.saveToolStripMenuItem.Text = ml.ml_string(25, "Speichern");
                this.saveAsToolStripMenuItem.Text = ml.ml_string(26, "Speichern unter");
                this.saveToolStripMenuItem.Enabled = false;
                this.saveAsToolStripMenuItem.Enabled = false;
                this.monitorToolStripMenuItem.Enabled = false;
                return;
            }
            if (this._selection is ModuleKey)
            {
                saveItemName = "Monitor";
                ModuleKey iKey = (ModuleKey)this._selection;
                filename = this.CurrProject.ProjectName + "\\" + iKey.Name;
                this.monitorToolStripMenuItem.Enabled = true;
            }
            if (this._selection is Project)
            {
                saveItemName = ml.ml_string(10, "Projekt");
                filename = Path.Combine(this.CurrProject.ProjectName);
                this.monitorToolStripMenuItem.Enabled = false;
            }
            this.saveToolStripMenuItem.Text = string.Format(ml.ml_string(200, "Speichern"), saveItemName);
            this.saveAsToolStripMenuItem.Text = String.Format(ml.ml_string(200, "Speichern"), saveItemName) + ml.ml_string(179, " unter");
            this.saveToolStripMenuItem.Enabled = true;
            this.saveAsToolStripMenuItem.Enabled = true;
            // The title is only set when this control sits directly in a ProjectForm.
            if (this.Parent != null && this.Parent is ProjectForm)
            {
                ProjectForm win = (ProjectForm)this.Parent;
                win.AppTitleAddition = filename;
            }
        }

        /// <summary>
        /// A key subscribes when selected, so keys selected earlier may still raise this. "Name"
        /// rebuilds the tree and save text; the Can flags are read from the current Selection, not
        /// from the sender, so buttons always show the selected key's state.
        /// </summary>
        void key_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                this.setSaveMenuItemText();
                this.UpdateRackData();
            }
            if (e.PropertyName == "CanConnect")
            {
                if (Selection is ModuleKey)
                {
                    ModuleKey key = (ModuleKey)Selection;
                    this.toolStripButtonMonitorConnect.Enabled = key.CanConnect;
                }
            }
            if (e.PropertyName == "CanDisconnect")
            {
                if (Selection is ModuleKey)
                {
                    ModuleKey key = (ModuleKey)Selection;
                    this.toolStripButtonMonitorDisconnect.Enabled = key.CanDisconnect;
                }
            }
            if (e.PropertyName == "CanReceive")
            {
                if (Selection is ModuleKey)
                {
                    ModuleKey key = (ModuleKey)Selection;
                    this.toolStripButtonMonitorReceive.Enabled = key.CanReceive;
                }
            }
            if (e.PropertyName == "CanSend")
            {
                if (Selection is ModuleKey)
                {
                    ModuleKey key = (ModuleKey)Selection;
                    this.toolStripButtonMonitorSend.Enabled = key.CanSend;
                }
            }
        }

        /// <summary>
        /// Sets the four module buttons from the selected key's Can flags, or disables all four
        /// when no key is selected.
        /// </summary>
        private void updateMonitorMenueItems()
        {
            if (Selection is ModuleKey)
            {
                ModuleKey key = (ModuleKey)Selection;
                this.toolStripButtonMonitorConnect.Enabled = key.CanConnect;
                this.toolStripButtonMonitorDisconnect.Enabled = key.CanDisconnect;
                this.toolStripButtonMonitorReceive.Enabled = key.CanReceive;
                this.toolStripButtonMonitorSend.Enabled = key.CanSend;
            }
            else
            {
                this.toolStripButtonMonitorConnect.Enabled = false;
                this.toolStripButtonMonitorDisconnect.Enabled = false;
                this.toolStripButtonMonitorReceive.Enabled = false;
                this.toolStripButtonMonitorSend.Enabled = false;
            }
        }

        #endregion

        #region Rack Tree Control Event Handler methods

        /// <summary>
        /// The tooltip shows the key's KKS_RDS_Name for module, status and configuration nodes and
        /// the project name for the root. It is only reassigned when the text differs, so moving
        /// within one node does not set it again; empty space or a node without tag clears it.
        /// </summary>
        private void rackTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = this.rackTreeView.GetNodeAt(e.X, e.Y);
            if (selectedNode != null)
            {
                if (selectedNode.Tag != null)
                {
                    if (selectedNode.Tag is ModuleKey)
                    {
                        ModuleKey key = (ModuleKey)selectedNode.Tag;
                        if (key.KKS_RDS_Name != this.toolTipTree.GetToolTip(this.rackTreeView))
                        {
                            this.toolTipTree.SetToolTip(this.rackTreeView, key.KKS_RDS_Name);
                        }
                    }
                    if (selectedNode.Tag is Project)
                    {
                        Project proj = (Project)selectedNode.Tag;
                        if (proj.ProjectName != this.toolTipTree.GetToolTip(this.rackTreeView))
                        {
                            this.toolTipTree.SetToolTip(this.rackTreeView, proj.ProjectName);
                        }
                    }
                }
                else
                {
                    this.toolTipTree.SetToolTip(this.rackTreeView, "");
                }
            }
            else
            {
                this.toolTipTree.SetToolTip(this.rackTreeView, "");
            }
        }

        /// <summary>
        /// Uses the node from MouseDown: the root is selected explicitly, and a key node shows its
        /// panel again with its text, even when it was already selected and AfterSelect did not
        /// fire.
        /// </summary>
        private void rackTreeView_Click(object sender, EventArgs e)
        {
            if (mySelectedNode != null)
            {
                if (mySelectedNode.Tag is Project)
                {
                    this.rackTreeView.SelectedNode = mySelectedNode;
                }
                if (mySelectedNode.Tag is ModuleKey)
                {
                    this.showModulePanel((ModuleKey)mySelectedNode.Tag, mySelectedNode.Text);
                }
            }
        }

        private void rackTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null for clicks on empty space, which the Click handler then
            // ignores.
            mySelectedNode = this.rackTreeView.GetNodeAt(e.X, e.Y);
        }

        private void rackTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }

        /// <summary>
        /// The four module buttons act on the selected key's module; updateMonitorMenueItems and
        /// key_PropertyChanged keep them disabled unless the key's matching Can flag is true.
        /// </summary>
        private void toolStripButtonMonitorConnect_Click(object sender, EventArgs e)
        {
            if (Selection is ModuleKey)
            {
                ModuleKey key = (ModuleKey)Selection;
                key.Module.Connect();
            }
        }

        private void toolStripButtonMonitorDisconnect_Click(object sender, EventArgs e)
        {
            if (Selection is ModuleKey)
            {
                ModuleKey key = (ModuleKey)Selection;
                key.Module.Disconnect();
            }
        }

        private void toolStripButtonMonitorReceive_Click(object sender, EventArgs e)
        {
            if (Selection is ModuleKey)
            {
                ModuleKey key = (ModuleKey)Selection;
                key.Module.ReceiveConfiguration();
            }
        }

        private void toolStripButtonMonitorSend_Click(object sender, EventArgs e)
        {
            if (Selection is ModuleKey)
            {
                ModuleKey key = (ModuleKey)Selection;
                key.Module.SendConfiguration();

            }
        }
        #endregion

        #region Communication Property
        /// <summary>
        /// Opens the communication settings panel when port checking is off; Load calls it once and
        /// the settings manager's initialize event calls it again.
        /// </summary>
        private void ComSettingsDataInitialize(object sender, EventArgs e)
        {
            if (ComPortsChecker.getInstance.EnableCheck == false)
            {
                this.showComSettingsPanel();
            }
        }

        #endregion

        #region InterFace Function in Project Conmare

        /// <summary>
        /// The three methods below forward project file requests to the project manager.
        /// </summary>
        public string SelectProjectFileName()
        {
            ProjectManager pm = ProjectManager.Instance;
            return pm.SelectProjectName();
        }
        public List<String> GetListOfMonitorsFromProject(M6Modules monType, string projctConfigFileName)
        {
            ProjectManager pm = ProjectManager.Instance;
            return pm.GetListOfMonitorsFromProject(monType, projctConfigFileName); 
        }

        public void CloseProjectFile(string projctConfigFileName)
        {
            ProjectManager pm = ProjectManager.Instance;
            pm.CloseProjectFile(projctConfigFileName); 
        }

        #endregion

        /// <summary>
        /// The dialog starts with the current name; only OK writes the new name to the project.
        /// </summary>
        private void projektUmbenenenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectRename pRename = new ProjectRename();
            pRename.CurrName = CurrProject.ProjectName;
            DialogResult dlgResult = pRename.ShowDialog();
            if (dlgResult == DialogResult.OK)
            {
                CurrProject.ProjectName = pRename.NewName;
            }
        }

        /// <summary>
        /// Lets the user pick a service report file and has the module manager create modules from
        /// it.
        /// </summary>
        private void serviceReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "DRADEREX 6300 SIS Service Report Files|*.srpt";
            fileDialog.InitialDirectory = "C:/Data/ServiceTool/Project/";
            DialogResult res = fileDialog.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                string t = fileDialog.FileName;
                ModuleManager mm = ModuleManager.Instance;
                mm.CreateFromServiceReport(t);
            }
        }

        private void konfigurationUnterschiedeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiffConfigReportDialog reportDialog = new DiffConfigReportDialog();
            // Shown without a modal wait, so the main view stays usable while it is open.
            reportDialog.Show();
        }

        /// <summary>
        /// The thread's UI culture is set before the broadcast so ml_UpdateControls and the tree
        /// handlers load the English resources; the choice is then saved through SelectLanguage.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(SelectLanguage selLang = new SelectLanguage())
            {
                selLang.SelectedCulture = new System.Globalization.CultureInfo("en", false);
                System.Threading.Thread.CurrentThread.CurrentUICulture = selLang.SelectedCulture;
                MLRuntime.MLRuntime.BroadcastLanguageChanged();
                selLang.SaveSettings();
            }
        }

        private void germanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(SelectLanguage selLang = new SelectLanguage())
            {
                // Same steps as for English, with the culture "de-DE".
                selLang.SelectedCulture = new System.Globalization.CultureInfo("de-DE", false);
                System.Threading.Thread.CurrentThread.CurrentUICulture = selLang.SelectedCulture;
                MLRuntime.MLRuntime.BroadcastLanguageChanged();
                selLang.SaveSettings();
            }
        }

        /// <summary>
        /// Ignores its input and always returns the same fixed text.
        /// </summary>
        public string CompatibilityTestFunction(string input)
        {
            return "Hello from Container!";
        }


        /// <summary>
        /// Builds a list with one entry per key in the manager's new-found list, in list order;
        /// entries are added without a null check, so a key without a module gives a null entry.
        /// </summary>
        public List<IModule> getAvailableModules()
        {
            List<IModule> modules = new List<IModule>();

            ModuleManager mm = ModuleManager.Instance;

            foreach (IModuleKey moduleKey in mm.NewFoundModulesList)
            {
                IModule module = mm.getModule(moduleKey);
                modules.Add(module);
            }

            return modules;

        }
    }
}
