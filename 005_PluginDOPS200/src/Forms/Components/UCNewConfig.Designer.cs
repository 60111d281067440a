using JalsaLia.UserConfig;

namespace Plugin_DOPS_300.Forms.Components
{
    partial class UCNewConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNewConfig));
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxProjectMonitor = new System.Windows.Forms.ComboBox();
            this.textBoxSelectedProjectFile = new System.Windows.Forms.TextBox();
            this.buttonLoadProjectConfig = new System.Windows.Forms.Button();
            this.radioButtonSavedProjectConfig = new System.Windows.Forms.RadioButton();
            this.textBoxSelectedFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonLoadConfig = new System.Windows.Forms.Button();
            this.comboBoxMonitors = new System.Windows.Forms.ComboBox();
            this.radioButtonSavedConfig = new System.Windows.Forms.RadioButton();
            this.radioButtonOtherMonitor = new System.Windows.Forms.RadioButton();
            this.radioButtonDefault = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.ucHeader = new UserControlConfigHeader();
            this.flowLayoutPanelFooter = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.flowLayoutPanelFooter.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.comboBoxProjectMonitor);
            this.panel1.Controls.Add(this.textBoxSelectedProjectFile);
            this.panel1.Controls.Add(this.buttonLoadProjectConfig);
            this.panel1.Controls.Add(this.radioButtonSavedProjectConfig);
            this.panel1.Controls.Add(this.textBoxSelectedFile);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonLoadConfig);
            this.panel1.Controls.Add(this.comboBoxMonitors);
            this.panel1.Controls.Add(this.radioButtonSavedConfig);
            this.panel1.Controls.Add(this.radioButtonOtherMonitor);
            this.panel1.Controls.Add(this.radioButtonDefault);
            this.panel1.Controls.Add(this.label1);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Name = "panel1";
            // 
            // comboBoxProjectMonitor
            // 
            resources.ApplyResources(this.comboBoxProjectMonitor, "comboBoxProjectMonitor");
            this.comboBoxProjectMonitor.FormattingEnabled = true;
            this.comboBoxProjectMonitor.Name = "comboBoxProjectMonitor";
            // 
            // textBoxSelectedProjectFile
            // 
            resources.ApplyResources(this.textBoxSelectedProjectFile, "textBoxSelectedProjectFile");
            this.textBoxSelectedProjectFile.Name = "textBoxSelectedProjectFile";
            // 
            // buttonLoadProjectConfig
            // 
            resources.ApplyResources(this.buttonLoadProjectConfig, "buttonLoadProjectConfig");
            this.buttonLoadProjectConfig.Name = "buttonLoadProjectConfig";
            this.buttonLoadProjectConfig.UseVisualStyleBackColor = true;
            this.buttonLoadProjectConfig.Click += new System.EventHandler(this.buttonLoadProjectConfig_Click);
            // 
            // radioButtonSavedProjectConfig
            // 
            resources.ApplyResources(this.radioButtonSavedProjectConfig, "radioButtonSavedProjectConfig");
            this.radioButtonSavedProjectConfig.Name = "radioButtonSavedProjectConfig";
            this.radioButtonSavedProjectConfig.UseVisualStyleBackColor = true;
            this.radioButtonSavedProjectConfig.CheckedChanged += new System.EventHandler(this.radioButtonSavedProjectConfig_CheckedChanged);
            // 
            // textBoxSelectedFile
            // 
            resources.ApplyResources(this.textBoxSelectedFile, "textBoxSelectedFile");
            this.textBoxSelectedFile.Name = "textBoxSelectedFile";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonLoadConfig
            // 
            resources.ApplyResources(this.buttonLoadConfig, "buttonLoadConfig");
            this.buttonLoadConfig.Name = "buttonLoadConfig";
            this.buttonLoadConfig.UseVisualStyleBackColor = true;
            this.buttonLoadConfig.Click += new System.EventHandler(this.buttonLoadConfig_Click);
            // 
            // comboBoxMonitors
            // 
            this.comboBoxMonitors.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMonitors, "comboBoxMonitors");
            this.comboBoxMonitors.Name = "comboBoxMonitors";
            // 
            // radioButtonSavedConfig
            // 
            resources.ApplyResources(this.radioButtonSavedConfig, "radioButtonSavedConfig");
            this.radioButtonSavedConfig.Name = "radioButtonSavedConfig";
            this.radioButtonSavedConfig.UseVisualStyleBackColor = true;
            this.radioButtonSavedConfig.CheckedChanged += new System.EventHandler(this.radioButtonSavedConfig_CheckedChanged);
            // 
            // radioButtonOtherMonitor
            // 
            resources.ApplyResources(this.radioButtonOtherMonitor, "radioButtonOtherMonitor");
            this.radioButtonOtherMonitor.Name = "radioButtonOtherMonitor";
            this.radioButtonOtherMonitor.UseVisualStyleBackColor = true;
            this.radioButtonOtherMonitor.CheckedChanged += new System.EventHandler(this.radioButtonOtherMonitor_CheckedChanged);
            // 
            // radioButtonDefault
            // 
            resources.ApplyResources(this.radioButtonDefault, "radioButtonDefault");
            this.radioButtonDefault.Checked = true;
            this.radioButtonDefault.Name = "radioButtonDefault";
            this.radioButtonDefault.TabStop = true;
            this.radioButtonDefault.UseVisualStyleBackColor = true;
            this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefault_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            this.ucHeader._ConfigVisible = false;
            this.ucHeader._HeaderText = "MONITOR-Initialisierung";
            this.ucHeader._InfoForeColor = System.Drawing.SystemColors.ControlText;
            this.ucHeader._InfoText = "";
            this.ucHeader._KKS_SN_Visible = false;
            this.ucHeader._KKSText = "";
            this.ucHeader._Online_Visible = false;
            this.ucHeader._SerialNumberText = "";
            resources.ApplyResources(this.ucHeader, "ucHeader");
            this.ucHeader.Name = "ucHeader";
            // 
            // flowLayoutPanelFooter
            // 
            this.flowLayoutPanelFooter.Controls.Add(this.buttonOK);
            this.flowLayoutPanelFooter.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.flowLayoutPanelFooter, "flowLayoutPanelFooter");
            this.flowLayoutPanelFooter.Name = "flowLayoutPanelFooter";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonState_Click);
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.flowLayoutPanelFooter);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            // 
            // UCNewConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelFooter);
            this.Name = "UCNewConfig";
            this.VisibleChanged += new System.EventHandler(this.UCNewConfig_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.flowLayoutPanelFooter.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFooter;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelFooter;
        private UserControlConfigHeader ucHeader;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonLoadConfig;
        private System.Windows.Forms.ComboBox comboBoxMonitors;
        private System.Windows.Forms.RadioButton radioButtonSavedConfig;
        private System.Windows.Forms.RadioButton radioButtonOtherMonitor;
        private System.Windows.Forms.RadioButton radioButtonDefault;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSelectedFile;
        private System.Windows.Forms.ComboBox comboBoxProjectMonitor;
        private System.Windows.Forms.TextBox textBoxSelectedProjectFile;
        private System.Windows.Forms.Button buttonLoadProjectConfig;
        private System.Windows.Forms.RadioButton radioButtonSavedProjectConfig;
    }
}
