namespace Plugin_DOPS_200.Forms.Components
{
    partial class UserControlConfigurationValidate
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlConfigurationValidate));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.configurationConfirmHeader1 = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationConfirmHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.configurationParameterRotationPreference = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationCheckBox();
            this.configurationDropDownModeOfMeasurement = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationComboBox();
            this.configurationParameterOffsetTracking = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationCheckBox();
            this.configurationDropDownTripMode = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.configurationParameterMaxSpeed = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.configurationParameterSymmetry = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter();
            this.configurationParameterCoutOfTriggerKeys = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter();
            this.configurationParameterTypeOfMeasurement = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.configurationParameterLowerTriggerThreshold = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter();
            this.configurationParameterUpperTriggerThreshold = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.configurationParameterOutputTrip = new Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDenieConfiguration = new System.Windows.Forms.Button();
            this.buttonConfirmAccepted = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.configurationConfirmHeader1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox5);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // configurationConfirmHeader1
            // 
            resources.ApplyResources(this.configurationConfirmHeader1, "configurationConfirmHeader1");
            this.configurationConfirmHeader1.Name = "configurationConfirmHeader1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.configurationParameterRotationPreference);
            this.groupBox1.Controls.Add(this.configurationDropDownModeOfMeasurement);
            this.groupBox1.Controls.Add(this.configurationParameterOffsetTracking);
            this.groupBox1.Controls.Add(this.configurationDropDownTripMode);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // configurationParameterRotationPreference
            // 
            resources.ApplyResources(this.configurationParameterRotationPreference, "configurationParameterRotationPreference");
            this.configurationParameterRotationPreference._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterRotationPreference._Enable = true;
            this.configurationParameterRotationPreference._UserRightsEnable = false;
            this.configurationParameterRotationPreference._Value = false;
            this.configurationParameterRotationPreference._ValueSaveCompare = "";
            this.configurationParameterRotationPreference.Name = "configurationParameterRotationPreference";
            // 
            // configurationDropDownModeOfMeasurement
            // 
            resources.ApplyResources(this.configurationDropDownModeOfMeasurement, "configurationDropDownModeOfMeasurement");
            this.configurationDropDownModeOfMeasurement._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationDropDownModeOfMeasurement._DataSource = null;
            this.configurationDropDownModeOfMeasurement._Enable = true;
            this.configurationDropDownModeOfMeasurement._Select = 0;
            this.configurationDropDownModeOfMeasurement._UserRightsEnable = false;
            this.configurationDropDownModeOfMeasurement._ValueSaveCompare = "";
            this.configurationDropDownModeOfMeasurement.Name = "configurationDropDownModeOfMeasurement";
            // 
            // configurationParameterOffsetTracking
            // 
            resources.ApplyResources(this.configurationParameterOffsetTracking, "configurationParameterOffsetTracking");
            this.configurationParameterOffsetTracking._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterOffsetTracking._Enable = true;
            this.configurationParameterOffsetTracking._UserRightsEnable = false;
            this.configurationParameterOffsetTracking._Value = false;
            this.configurationParameterOffsetTracking._ValueSaveCompare = "";
            this.configurationParameterOffsetTracking.Name = "configurationParameterOffsetTracking";
            // 
            // configurationDropDownTripMode
            // 
            resources.ApplyResources(this.configurationDropDownTripMode, "configurationDropDownTripMode");
            this.configurationDropDownTripMode._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationDropDownTripMode._DataSource = null;
            this.configurationDropDownTripMode._Enable = true;
            this.configurationDropDownTripMode._Select = 0;
            this.configurationDropDownTripMode._UserRightsEnable = false;
            this.configurationDropDownTripMode._ValueSaveCompare = "";
            this.configurationDropDownTripMode.Name = "configurationDropDownTripMode";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.configurationParameterMaxSpeed);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // configurationParameterMaxSpeed
            // 
            resources.ApplyResources(this.configurationParameterMaxSpeed, "configurationParameterMaxSpeed");
            this.configurationParameterMaxSpeed._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterMaxSpeed._Enable = true;
            this.configurationParameterMaxSpeed._MaxValue = 65535D;
            this.configurationParameterMaxSpeed._MinValue = 1D;
            this.configurationParameterMaxSpeed._UserRightsEnable = false;
            this.configurationParameterMaxSpeed._Value = "";
            this.configurationParameterMaxSpeed._ValueSaveCompare = "";
            this.configurationParameterMaxSpeed.Name = "configurationParameterMaxSpeed";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.configurationParameterSymmetry);
            this.groupBox3.Controls.Add(this.configurationParameterCoutOfTriggerKeys);
            this.groupBox3.Controls.Add(this.configurationParameterTypeOfMeasurement);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // configurationParameterSymmetry
            // 
            resources.ApplyResources(this.configurationParameterSymmetry, "configurationParameterSymmetry");
            this.configurationParameterSymmetry._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterSymmetry._Enable = true;
            this.configurationParameterSymmetry._MaxValue = 50D;
            this.configurationParameterSymmetry._MinValue = 0D;
            this.configurationParameterSymmetry._UserRightsEnable = false;
            this.configurationParameterSymmetry._Value = "";
            this.configurationParameterSymmetry._ValueSaveCompare = "";
            this.configurationParameterSymmetry.Name = "configurationParameterSymmetry";
            // 
            // configurationParameterCoutOfTriggerKeys
            // 
            resources.ApplyResources(this.configurationParameterCoutOfTriggerKeys, "configurationParameterCoutOfTriggerKeys");
            this.configurationParameterCoutOfTriggerKeys._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterCoutOfTriggerKeys._Enable = true;
            this.configurationParameterCoutOfTriggerKeys._MaxValue = 1000D;
            this.configurationParameterCoutOfTriggerKeys._MinValue = 1D;
            this.configurationParameterCoutOfTriggerKeys._UserRightsEnable = false;
            this.configurationParameterCoutOfTriggerKeys._Value = "";
            this.configurationParameterCoutOfTriggerKeys._ValueSaveCompare = "";
            this.configurationParameterCoutOfTriggerKeys.Name = "configurationParameterCoutOfTriggerKeys";
            // 
            // configurationParameterTypeOfMeasurement
            // 
            resources.ApplyResources(this.configurationParameterTypeOfMeasurement, "configurationParameterTypeOfMeasurement");
            this.configurationParameterTypeOfMeasurement._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterTypeOfMeasurement._DataSource = null;
            this.configurationParameterTypeOfMeasurement._Enable = true;
            this.configurationParameterTypeOfMeasurement._Select = 0;
            this.configurationParameterTypeOfMeasurement._UserRightsEnable = false;
            this.configurationParameterTypeOfMeasurement._ValueSaveCompare = "";
            this.configurationParameterTypeOfMeasurement.Name = "configurationParameterTypeOfMeasurement";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.configurationParameterLowerTriggerThreshold);
            this.groupBox4.Controls.Add(this.configurationParameterUpperTriggerThreshold);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // configurationParameterLowerTriggerThreshold
            // 
            resources.ApplyResources(this.configurationParameterLowerTriggerThreshold, "configurationParameterLowerTriggerThreshold");
            this.configurationParameterLowerTriggerThreshold._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterLowerTriggerThreshold._Enable = true;
            this.configurationParameterLowerTriggerThreshold._MaxValue = 0D;
            this.configurationParameterLowerTriggerThreshold._MinValue = -26D;
            this.configurationParameterLowerTriggerThreshold._UserRightsEnable = false;
            this.configurationParameterLowerTriggerThreshold._Value = "";
            this.configurationParameterLowerTriggerThreshold._ValueSaveCompare = "";
            this.configurationParameterLowerTriggerThreshold.Name = "configurationParameterLowerTriggerThreshold";
            // 
            // configurationParameterUpperTriggerThreshold
            // 
            resources.ApplyResources(this.configurationParameterUpperTriggerThreshold, "configurationParameterUpperTriggerThreshold");
            this.configurationParameterUpperTriggerThreshold._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterUpperTriggerThreshold._Enable = true;
            this.configurationParameterUpperTriggerThreshold._MaxValue = 0D;
            this.configurationParameterUpperTriggerThreshold._MinValue = -26D;
            this.configurationParameterUpperTriggerThreshold._UserRightsEnable = false;
            this.configurationParameterUpperTriggerThreshold._Value = "";
            this.configurationParameterUpperTriggerThreshold._ValueSaveCompare = "";
            this.configurationParameterUpperTriggerThreshold.Name = "configurationParameterUpperTriggerThreshold";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.configurationParameterOutputTrip);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // configurationParameterOutputTrip
            // 
            resources.ApplyResources(this.configurationParameterOutputTrip, "configurationParameterOutputTrip");
            this.configurationParameterOutputTrip._ConfigType = Plugin_DOPS_200.Controller.ConfigType.CT_SAVE;
            this.configurationParameterOutputTrip._Enable = true;
            this.configurationParameterOutputTrip._MaxValue = 65535D;
            this.configurationParameterOutputTrip._MinValue = 1D;
            this.configurationParameterOutputTrip._UserRightsEnable = false;
            this.configurationParameterOutputTrip._Value = "";
            this.configurationParameterOutputTrip._ValueSaveCompare = "";
            this.configurationParameterOutputTrip.Name = "configurationParameterOutputTrip";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.buttonDenieConfiguration);
            this.panel1.Controls.Add(this.buttonConfirmAccepted);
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
            // UserControlConfigurationValidate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "UserControlConfigurationValidate";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationConfirmHeader configurationConfirmHeader1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationCheckBox configurationParameterRotationPreference;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationComboBox configurationDropDownModeOfMeasurement;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationCheckBox configurationParameterOffsetTracking;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationComboBox configurationDropDownTripMode;
        private System.Windows.Forms.GroupBox groupBox2;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter configurationParameterMaxSpeed;
        private System.Windows.Forms.GroupBox groupBox3;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter configurationParameterSymmetry;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter configurationParameterCoutOfTriggerKeys;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationComboBox configurationParameterTypeOfMeasurement;
        private System.Windows.Forms.GroupBox groupBox4;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter configurationParameterLowerTriggerThreshold;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter configurationParameterUpperTriggerThreshold;
        private System.Windows.Forms.GroupBox groupBox5;
        private Plugin_DOPS_200.Forms.Components.Configuration.ConfigurationParameter configurationParameterOutputTrip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonDenieConfiguration;
        private System.Windows.Forms.Button buttonConfirmAccepted;

    }
}
