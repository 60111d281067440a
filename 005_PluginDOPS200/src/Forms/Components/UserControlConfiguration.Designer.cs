namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlConfiguration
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlConfiguration));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.userControlLazyLoadTab1 = new Plugin_DOPS_300.Forms.Components.CommonUI.UserControlLazyLoadTab();
            this.userControlConfigStatusInfo = new UserControlConfigError();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.ucHeader = new UserControlConfigHeader();
            this.toolTipConfiguration = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.flowLayoutPanelFooter);
            this.panel1.Controls.Add(this.panelHeader);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.userControlLazyLoadTab1);
            this.panel3.Controls.Add(this.userControlConfigStatusInfo);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // userControlLazyLoadTab1
            // 
            resources.ApplyResources(this.userControlLazyLoadTab1, "userControlLazyLoadTab1");
            this.userControlLazyLoadTab1.Name = "userControlLazyLoadTab1";
            // 
            // userControlConfigStatusInfo
            // 
            resources.ApplyResources(this.userControlConfigStatusInfo, "userControlConfigStatusInfo");
            this.userControlConfigStatusInfo.Name = "userControlConfigStatusInfo";
            // 
            // flowLayoutPanelFooter
            // 
            resources.ApplyResources(this.flowLayoutPanelFooter, "flowLayoutPanelFooter");
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.ucHeader);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // ucHeader
            // 
            this.ucHeader._ComPortText = "";
            this.ucHeader._ConfigVisible = true;
            this.ucHeader._HeaderText = "MONITOR-KONFIGURATION";
            this.ucHeader._InfoForeColor = System.Drawing.SystemColors.ControlText;
            this.ucHeader._InfoText = "";
            this.ucHeader._KKS_SN_Visible = true;
            this.ucHeader._KKSText = "";
            this.ucHeader._Online_Visible = true;
            this.ucHeader._SerialNumberText = "";
            resources.ApplyResources(this.ucHeader, "ucHeader");
            this.ucHeader.Name = "ucHeader";
            // 
            // UserControlConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "UserControlConfiguration";
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
        private System.Windows.Forms.Panel panelHeader;
        private UserControlConfigHeader ucHeader;
        private UserControlConfigError userControlConfigStatusInfo;
        private System.Windows.Forms.ToolTip toolTipConfiguration;
        private Plugin_DOPS_300.Forms.Components.CommonUI.UserControlLazyLoadTab userControlLazyLoadTab1;
    }
}
