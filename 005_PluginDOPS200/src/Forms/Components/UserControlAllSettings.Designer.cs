namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlAllSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlAllSettings));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.userControlInfoPanel1 = new UserControlInfoPanel();
            this.configurationConfirmHeader1 = new Plugin_DOPS_300.Forms.Components.Configuration.ConfigurationConfirmHeader();
            this.userControlBaseSettings1 = new UserControlBaseSettings();
            this.userControlSensorInputs1 = new UserControlSensorInputs();
            this.userControlAnalogOutput1 = new UserControlAnalogOutput();
            this.userControlAnalogOutput2 = new UserControlAnalogOutput();
            this.userControlLimitValues1 = new UserControlDigitalOutputs();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDenieConfiguration = new System.Windows.Forms.Button();
            this.buttonConfirmAccepted = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.userControlInfoPanel1);
            this.flowLayoutPanel1.Controls.Add(this.configurationConfirmHeader1);
            this.flowLayoutPanel1.Controls.Add(this.userControlBaseSettings1);
            this.flowLayoutPanel1.Controls.Add(this.userControlSensorInputs1);
            this.flowLayoutPanel1.Controls.Add(this.userControlAnalogOutput1);
            this.flowLayoutPanel1.Controls.Add(this.userControlAnalogOutput2);
            this.flowLayoutPanel1.Controls.Add(this.userControlLimitValues1);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // userControlInfoPanel1
            // 
            resources.ApplyResources(this.userControlInfoPanel1, "userControlInfoPanel1");
            this.userControlInfoPanel1.module = null;
            this.userControlInfoPanel1.Name = "userControlInfoPanel1";
            // 
            // configurationConfirmHeader1
            // 
            resources.ApplyResources(this.configurationConfirmHeader1, "configurationConfirmHeader1");
            this.configurationConfirmHeader1.Name = "configurationConfirmHeader1";
            // 
            // userControlBaseSettings1
            // 
            resources.ApplyResources(this.userControlBaseSettings1, "userControlBaseSettings1");
            this.userControlBaseSettings1.module = null;
            this.userControlBaseSettings1.Name = "userControlBaseSettings1";
            // 
            // userControlSensorInputs1
            // 
            resources.ApplyResources(this.userControlSensorInputs1, "userControlSensorInputs1");
            this.userControlSensorInputs1.module = null;
            this.userControlSensorInputs1.Name = "userControlSensorInputs1";
            // 
            // userControlAnalogOutput1
            // 
            this.userControlAnalogOutput1._OutputIndex = 1;
            this.userControlAnalogOutput1.GroupText = "Analoger Ausgang 1";
            resources.ApplyResources(this.userControlAnalogOutput1, "userControlAnalogOutput1");
            this.userControlAnalogOutput1.module = null;
            this.userControlAnalogOutput1.Name = "userControlAnalogOutput1";
            // 
            // userControlAnalogOutput2
            // 
            this.userControlAnalogOutput2._OutputIndex = 2;
            this.userControlAnalogOutput2.GroupText = "Analoger Ausgang 2";
            resources.ApplyResources(this.userControlAnalogOutput2, "userControlAnalogOutput2");
            this.userControlAnalogOutput2.module = null;
            this.userControlAnalogOutput2.Name = "userControlAnalogOutput2";
            // 
            // userControlLimitValues1
            // 
            resources.ApplyResources(this.userControlLimitValues1, "userControlLimitValues1");
            this.userControlLimitValues1.module = null;
            this.userControlLimitValues1.Name = "userControlLimitValues1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonDenieConfiguration);
            this.panel1.Controls.Add(this.buttonConfirmAccepted);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonDenieConfiguration
            // 
            resources.ApplyResources(this.buttonDenieConfiguration, "buttonDenieConfiguration");
            this.buttonDenieConfiguration.Name = "buttonDenieConfiguration";
            this.buttonDenieConfiguration.UseVisualStyleBackColor = true;
            this.buttonDenieConfiguration.Click += new System.EventHandler(this.buttonDenieConfiguration_Click);
            // 
            // buttonConfirmAccepted
            // 
            resources.ApplyResources(this.buttonConfirmAccepted, "buttonConfirmAccepted");
            this.buttonConfirmAccepted.Name = "buttonConfirmAccepted";
            this.buttonConfirmAccepted.UseVisualStyleBackColor = true;
            this.buttonConfirmAccepted.Click += new System.EventHandler(this.buttonConfirmAccepted_Click);
            // 
            // UserControlAllSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "UserControlAllSettings";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private UserControlInfoPanel userControlInfoPanel1;
        private UserControlBaseSettings userControlBaseSettings1;
        private UserControlSensorInputs userControlSensorInputs1;
        private UserControlAnalogOutput userControlAnalogOutput1;
        private UserControlAnalogOutput userControlAnalogOutput2;
        private UserControlDigitalOutputs userControlLimitValues1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonDenieConfiguration;
        private System.Windows.Forms.Button buttonConfirmAccepted;
        private Plugin_DOPS_300.Forms.Components.Configuration.ConfigurationConfirmHeader configurationConfirmHeader1;
    }
}
