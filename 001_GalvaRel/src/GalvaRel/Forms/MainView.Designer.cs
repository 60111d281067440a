namespace GalvaRel.Forms
{
    partial class MainView
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Forms.MainView));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rackTreeView = new System.Windows.Forms.TreeView();
            this.contextMenuTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDeleteMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.rackHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projektUmbenenenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rackView1 = new Forms.RackView();
            this.projectBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.userManagerControl1 = new JalsaLia.UserAdmin.Forms.UserManagerControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.currentUserCaptionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.currentUserLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNewModule = new System.Windows.Forms.ToolStripMenuItem();
            this.projektToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projektToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviceReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konfigurationUnterschiedeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.benutzerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verwaltungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kennwortÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spracheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoÜberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.settingsStripButton = new System.Windows.Forms.ToolStripButton();
            this.userAdminStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.englishToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMonitorConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMonitorDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMonitorReceive = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMonitorSend = new System.Windows.Forms.ToolStripButton();
            this.toolTipTree = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuTreeView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.statusStrip1);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.rackTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rackView1);
            this.splitContainer1.Panel2.Controls.Add(this.userManagerControl1);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // rackTreeView
            // 
            this.rackTreeView.ContextMenuStrip = this.contextMenuTreeView;
            resources.ApplyResources(this.rackTreeView, "rackTreeView");
            this.rackTreeView.HideSelection = false;
            this.rackTreeView.Name = "rackTreeView";
            this.rackTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.rackTreeView_AfterLabelEdit);
            this.rackTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.rackTreeView_AfterSelect);
            this.rackTreeView.Click += new System.EventHandler(this.rackTreeView_Click);
            this.rackTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rackTreeView_MouseDown);
            this.rackTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rackTreeView_MouseMove);
            // 
            // contextMenuTreeView
            // 
            this.contextMenuTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteMonitor,
            this.rackHinzufügenToolStripMenuItem,
            this.projektUmbenenenToolStripMenuItem});
            this.contextMenuTreeView.Name = "contextMenuTreeView";
            resources.ApplyResources(this.contextMenuTreeView, "contextMenuTreeView");
            // 
            // toolStripMenuItemDeleteMonitor
            // 
            resources.ApplyResources(this.toolStripMenuItemDeleteMonitor, "toolStripMenuItemDeleteMonitor");
            this.toolStripMenuItemDeleteMonitor.Name = "toolStripMenuItemDeleteMonitor";
            this.toolStripMenuItemDeleteMonitor.Click += new System.EventHandler(this.toolStripMenuItemDeleteMonitor_Click);
            // 
            // rackHinzufügenToolStripMenuItem
            // 
            resources.ApplyResources(this.rackHinzufügenToolStripMenuItem, "rackHinzufügenToolStripMenuItem");
            this.rackHinzufügenToolStripMenuItem.Name = "rackHinzufügenToolStripMenuItem";
            this.rackHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.rackHinzufügenToolStripMenuItem_Click);
            // 
            // projektUmbenenenToolStripMenuItem
            // 
            resources.ApplyResources(this.projektUmbenenenToolStripMenuItem, "projektUmbenenenToolStripMenuItem");
            this.projektUmbenenenToolStripMenuItem.Name = "projektUmbenenenToolStripMenuItem";
            this.projektUmbenenenToolStripMenuItem.Click += new System.EventHandler(this.projektUmbenenenToolStripMenuItem_Click);
            // 
            // rackView1
            // 
            this.rackView1.DataMember = null;
            this.rackView1.DataSource = this.projectBindingSource;
            resources.ApplyResources(this.rackView1, "rackView1");
            this.rackView1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rackView1.Name = "rackView1";
            // 
            // projectBindingSource
            // 
            this.projectBindingSource.DataMember = "ModuleDictonary";
            this.projectBindingSource.DataSource = typeof(GalvaRel.Configuration.Project);
            // 
            // userManagerControl1
            // 
            resources.ApplyResources(this.userManagerControl1, "userManagerControl1");
            this.userManagerControl1.Name = "userManagerControl1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentUserCaptionLabel,
            this.currentUserLabel});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // currentUserCaptionLabel
            // 
            this.currentUserCaptionLabel.BackColor = System.Drawing.SystemColors.Control;
            this.currentUserCaptionLabel.Name = "currentUserCaptionLabel";
            resources.ApplyResources(this.currentUserCaptionLabel, "currentUserCaptionLabel");
            // 
            // currentUserLabel
            // 
            resources.ApplyResources(this.currentUserLabel, "currentUserLabel");
            this.currentUserLabel.BackColor = System.Drawing.SystemColors.Control;
            this.currentUserLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.currentUserLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.currentUserLabel.Name = "currentUserLabel";
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.monitorToolStripMenuItem1,
            this.toolsToolStripMenuItem,
            this.benutzerToolStripMenuItem,
            this.spracheToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neuToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.closeToolStripMenuItem});
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            resources.ApplyResources(this.projectToolStripMenuItem, "projectToolStripMenuItem");
            // 
            // neuToolStripMenuItem
            // 
            this.neuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNewModule,
            this.projektToolStripMenuItem1});
            this.neuToolStripMenuItem.Name = "neuToolStripMenuItem";
            resources.ApplyResources(this.neuToolStripMenuItem, "neuToolStripMenuItem");
            // 
            // toolStripMenuItemNewModule
            // 
            this.toolStripMenuItemNewModule.Enabled = global::GalvaRel.Properties.Settings.Default.CanAddAnotherMonitor;
            this.toolStripMenuItemNewModule.Name = "toolStripMenuItemNewModule";
            resources.ApplyResources(this.toolStripMenuItemNewModule, "toolStripMenuItemNewModule");
            this.toolStripMenuItemNewModule.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // projektToolStripMenuItem1
            // 
            this.projektToolStripMenuItem1.Name = "projektToolStripMenuItem1";
            resources.ApplyResources(this.projektToolStripMenuItem1, "projektToolStripMenuItem1");
            this.projektToolStripMenuItem1.Click += new System.EventHandler(this.projektToolStripMenuItem1_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monitorToolStripMenuItem,
            this.projektToolStripMenuItem,
            this.serviceReportToolStripMenuItem});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            // 
            // monitorToolStripMenuItem
            // 
            this.monitorToolStripMenuItem.Name = "monitorToolStripMenuItem";
            resources.ApplyResources(this.monitorToolStripMenuItem, "monitorToolStripMenuItem");
            this.monitorToolStripMenuItem.Click += new System.EventHandler(this.loadConfigToolStripMenuItem_Click);
            // 
            // projektToolStripMenuItem
            // 
            this.projektToolStripMenuItem.Name = "projektToolStripMenuItem";
            resources.ApplyResources(this.projektToolStripMenuItem, "projektToolStripMenuItem");
            this.projektToolStripMenuItem.Click += new System.EventHandler(this.projektToolStripMenuItem_Click);
            // 
            // serviceReportToolStripMenuItem
            // 
            this.serviceReportToolStripMenuItem.Name = "serviceReportToolStripMenuItem";
            resources.ApplyResources(this.serviceReportToolStripMenuItem, "serviceReportToolStripMenuItem");
            this.serviceReportToolStripMenuItem.Click += new System.EventHandler(this.serviceReportToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            resources.ApplyResources(this.connectionToolStripMenuItem, "connectionToolStripMenuItem");
            this.connectionToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // monitorToolStripMenuItem1
            // 
            resources.ApplyResources(this.monitorToolStripMenuItem1, "monitorToolStripMenuItem1");
            this.monitorToolStripMenuItem1.Name = "monitorToolStripMenuItem1";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.konfigurationUnterschiedeToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // konfigurationUnterschiedeToolStripMenuItem
            // 
            this.konfigurationUnterschiedeToolStripMenuItem.Name = "konfigurationUnterschiedeToolStripMenuItem";
            resources.ApplyResources(this.konfigurationUnterschiedeToolStripMenuItem, "konfigurationUnterschiedeToolStripMenuItem");
            this.konfigurationUnterschiedeToolStripMenuItem.Click += new System.EventHandler(this.konfigurationUnterschiedeToolStripMenuItem_Click);
            // 
            // benutzerToolStripMenuItem
            // 
            this.benutzerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.verwaltungToolStripMenuItem,
            this.kennwortÄndernToolStripMenuItem});
            this.benutzerToolStripMenuItem.Name = "benutzerToolStripMenuItem";
            resources.ApplyResources(this.benutzerToolStripMenuItem, "benutzerToolStripMenuItem");
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            resources.ApplyResources(this.loginToolStripMenuItem, "loginToolStripMenuItem");
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            resources.ApplyResources(this.logoutToolStripMenuItem, "logoutToolStripMenuItem");
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // verwaltungToolStripMenuItem
            // 
            this.verwaltungToolStripMenuItem.Name = "verwaltungToolStripMenuItem";
            resources.ApplyResources(this.verwaltungToolStripMenuItem, "verwaltungToolStripMenuItem");
            this.verwaltungToolStripMenuItem.Click += new System.EventHandler(this.verwaltungToolStripMenuItem_Click);
            // 
            // kennwortÄndernToolStripMenuItem
            // 
            this.kennwortÄndernToolStripMenuItem.Name = "kennwortÄndernToolStripMenuItem";
            resources.ApplyResources(this.kennwortÄndernToolStripMenuItem, "kennwortÄndernToolStripMenuItem");
            this.kennwortÄndernToolStripMenuItem.Click += new System.EventHandler(this.kennwortÄndernToolStripMenuItem_Click);
            // 
            // spracheToolStripMenuItem
            // 
            this.spracheToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.germanToolStripMenuItem});
            this.spracheToolStripMenuItem.Name = "spracheToolStripMenuItem";
            resources.ApplyResources(this.spracheToolStripMenuItem, "spracheToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem
            // 
            resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.germanToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hilfeToolStripMenuItem,
            this.infoÜberToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            resources.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            this.hilfeToolStripMenuItem.Click += new System.EventHandler(this.hilfeToolStripMenuItem_Click);
            // 
            // infoÜberToolStripMenuItem
            // 
            this.infoÜberToolStripMenuItem.Name = "infoÜberToolStripMenuItem";
            resources.ApplyResources(this.infoÜberToolStripMenuItem, "infoÜberToolStripMenuItem");
            this.infoÜberToolStripMenuItem.Click += new System.EventHandler(this.infoÜberToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator,
            this.helpToolStripButton,
            this.settingsStripButton,
            this.userAdminStripButton,
            this.toolStripDropDownButton1});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.newToolStripButton, "newToolStripButton");
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Click += new System.EventHandler(this.toolStripMenuItemNewModule_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Click += new System.EventHandler(this.loadConfigToolStripMenuItem_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.helpToolStripButton, "helpToolStripButton");
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Click += new System.EventHandler(this.hilfeToolStripMenuItem_Click);
            // 
            // settingsStripButton
            // 
            this.settingsStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.settingsStripButton, "settingsStripButton");
            this.settingsStripButton.Name = "settingsStripButton";
            this.settingsStripButton.Click += new System.EventHandler(this.settingsStripButton_Click);
            // 
            // userAdminStripButton
            // 
            this.userAdminStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.userAdminStripButton, "userAdminStripButton");
            this.userAdminStripButton.Name = "userAdminStripButton";
            this.userAdminStripButton.Click += new System.EventHandler(this.userAdminStripButton_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem1,
            this.germanToolStripMenuItem1});
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // englishToolStripMenuItem1
            // 
            resources.ApplyResources(this.englishToolStripMenuItem1, "englishToolStripMenuItem1");
            this.englishToolStripMenuItem1.Name = "englishToolStripMenuItem1";
            this.englishToolStripMenuItem1.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem1
            // 
            resources.ApplyResources(this.germanToolStripMenuItem1, "germanToolStripMenuItem1");
            this.germanToolStripMenuItem1.Name = "germanToolStripMenuItem1";
            this.germanToolStripMenuItem1.Click += new System.EventHandler(this.germanToolStripMenuItem_Click);
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMonitorConnect,
            this.toolStripButtonMonitorDisconnect,
            this.toolStripButtonMonitorReceive,
            this.toolStripButtonMonitorSend});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButtonMonitorConnect
            // 
            this.toolStripButtonMonitorConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMonitorConnect, "toolStripButtonMonitorConnect");
            this.toolStripButtonMonitorConnect.Name = "toolStripButtonMonitorConnect";
            this.toolStripButtonMonitorConnect.Click += new System.EventHandler(this.toolStripButtonMonitorConnect_Click);
            // 
            // toolStripButtonMonitorDisconnect
            // 
            this.toolStripButtonMonitorDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMonitorDisconnect, "toolStripButtonMonitorDisconnect");
            this.toolStripButtonMonitorDisconnect.Name = "toolStripButtonMonitorDisconnect";
            this.toolStripButtonMonitorDisconnect.Click += new System.EventHandler(this.toolStripButtonMonitorDisconnect_Click);
            // 
            // toolStripButtonMonitorReceive
            // 
            this.toolStripButtonMonitorReceive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMonitorReceive, "toolStripButtonMonitorReceive");
            this.toolStripButtonMonitorReceive.Name = "toolStripButtonMonitorReceive";
            this.toolStripButtonMonitorReceive.Click += new System.EventHandler(this.toolStripButtonMonitorReceive_Click);
            // 
            // toolStripButtonMonitorSend
            // 
            this.toolStripButtonMonitorSend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonMonitorSend, "toolStripButtonMonitorSend");
            this.toolStripButtonMonitorSend.Name = "toolStripButtonMonitorSend";
            this.toolStripButtonMonitorSend.Click += new System.EventHandler(this.toolStripButtonMonitorSend_Click);
            // 
            // MainView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "MainView";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuTreeView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip contextMenuTreeView;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteMonitor;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView rackTreeView;
        private Forms.RackView rackView1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spracheToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoÜberToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem neuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNewModule;
        private System.Windows.Forms.ToolStripMenuItem benutzerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verwaltungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private JalsaLia.UserAdmin.Forms.UserManagerControl userManagerControl1;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kennwortÄndernToolStripMenuItem;
        private System.Windows.Forms.BindingSource projectBindingSource;
        private System.Windows.Forms.ToolStripMenuItem rackHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monitorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projektToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem monitorToolStripMenuItem1;
        private System.Windows.Forms.ToolTip toolTipTree;
        private System.Windows.Forms.ToolStripButton settingsStripButton;
        private System.Windows.Forms.ToolStripButton userAdminStripButton;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonMonitorConnect;
        private System.Windows.Forms.ToolStripButton toolStripButtonMonitorDisconnect;
        private System.Windows.Forms.ToolStripButton toolStripButtonMonitorReceive;
        private System.Windows.Forms.ToolStripButton toolStripButtonMonitorSend;
        private System.Windows.Forms.ToolStripMenuItem projektToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem projektUmbenenenToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel currentUserLabel;
        private System.Windows.Forms.ToolStripStatusLabel currentUserCaptionLabel;
        private System.Windows.Forms.ToolStripMenuItem serviceReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem konfigurationUnterschiedeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem1;
    }
}
