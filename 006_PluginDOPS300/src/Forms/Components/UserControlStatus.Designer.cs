namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlStatus
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatus));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelPluginVersion = new System.Windows.Forms.Label();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.userControlLazyLoadTab1 = new Plugin_DOPS_300.Forms.Components.CommonUI.UserControlLazyLoadTab();
            this.userControlFrontPanel1 = new UserControlFrontPanel();
            this.ucHeader = new UserControlConfigHeader();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.userControlLazyLoadTab1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.userControlFrontPanel1);
            this.flowLayoutPanel1.Controls.Add(this.labelPluginVersion);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // labelPluginVersion
            // 
            resources.ApplyResources(this.labelPluginVersion, "labelPluginVersion");
            this.labelPluginVersion.Name = "labelPluginVersion";
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.ucHeader);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // flowLayoutPanelFooter
            // 
            resources.ApplyResources(this.flowLayoutPanelFooter, "flowLayoutPanelFooter");
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.flowLayoutPanelFooter);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            // 
            // userControlLazyLoadTab1
            // 
            resources.ApplyResources(this.userControlLazyLoadTab1, "userControlLazyLoadTab1");
            this.userControlLazyLoadTab1.Name = "userControlLazyLoadTab1";
            // 
            // userControlFrontPanel1
            // 
            resources.ApplyResources(this.userControlFrontPanel1, "userControlFrontPanel1");
            this.userControlFrontPanel1.Name = "userControlFrontPanel1";
            // 
            // ucHeader
            // 
            this.ucHeader._ComPortText = "";
            this.ucHeader._ConfigVisible = true;
            this.ucHeader._HeaderText = "MONITOR-STATUS";
            this.ucHeader._InfoForeColor = System.Drawing.SystemColors.ControlText;
            this.ucHeader._InfoText = "";
            this.ucHeader._KKS_SN_Visible = true;
            this.ucHeader._KKSText = "";
            this.ucHeader._Online_Visible = true;
            this.ucHeader._SerialNumberText = "";
            resources.ApplyResources(this.ucHeader, "ucHeader");
            this.ucHeader.Name = "ucHeader";
            // 
            // UserControlStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelFooter);
            this.Name = "UserControlStatus";
            this.VisibleChanged += new System.EventHandler(this.UserControlStatus_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private UserControlFrontPanel userControlFrontPanel1;
        private System.Windows.Forms.Label labelPluginVersion;
        private System.Windows.Forms.Panel panel4;
        private UserControlConfigHeader ucHeader;
        private Plugin_DOPS_300.Forms.Components.CommonUI.UserControlLazyLoadTab userControlLazyLoadTab1;
    }
}
