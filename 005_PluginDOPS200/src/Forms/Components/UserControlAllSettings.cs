/*
 * Presents one configuration data set across six child panels and lets the user accept or reject
 * it from a parent dialog. Assigning ConfigData or SaveData hands the same value to each panel in
 * turn. Accepting calls the controller's SendConfiguration2 if AddListener registered one, then
 * closes the dialog with Yes. Rejecting closes it with No. The static language event is subscribed
 * in the constructor and removed again when the control is disposed.
 */
using System;
using System.Windows.Forms;
using Plugin_DOPS_300.Controller;

using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components.CommonUI;
using MLRuntime;
using MultiLang;


namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlAllSettings : UserControl, IConfigView
    {
        /// <summary>
        /// Holds the last value given to ConfigData; the ConfigData getter does not return it.
        /// </summary>
        private MMS6370ConfigData confData;
        private ConfigSaveData saveData;
        /// <summary>
        /// Set only through AddListener and null until then; in that case accepting closes the
        /// dialog without sending anything.
        /// </summary>
        private IConfigController controller;
        public MMS6370StatusData StatusData { get; set; }
        public MMS6370InfoData InfoData { get; set; }

        //-------------------CONSTRUKTOR---------------------------------------------------//
        public UserControlAllSettings()
        {
            InitializeComponent();

            // The static LanguageChanged subscription would otherwise keep this control reachable;
            // the Disposed handler below removes it.
            this.Disposed += new EventHandler(UserControlAllSettings_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        //-------------------BUTTON--------------------------------------------------------//
        private void buttonConfirmAccepted_Click(object sender, EventArgs e)
        {
            // Without a parent form the click does nothing at all, so no configuration is sent
            // either.
            if (this.ParentForm != null)
            {
                if (controller != null)
                {
                    controller.SendConfiguration2();
                }
                // Setting DialogResult before Close lets whoever showed the form tell acceptance
                // (Yes) from rejection (No).
                this.ParentForm.DialogResult = DialogResult.Yes;
                this.ParentForm.Close();
            }
        }

        private void buttonDenieConfiguration_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                this.ParentForm.DialogResult = DialogResult.No;
                this.ParentForm.Close();
            }
        }

        public void UserControlAllSettings_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        //-------------------SETTER/GETTER-------------------------------------------------//
        public MMS6370ConfigData MonitorData
        {
            set
            {
            }
        }

        /// <summary>
        /// Reading gives null; the data assigned here is kept in confData and in the panels.
        /// </summary>
        public MMS6370ConfigData ConfigData
        {
            get
            {
                return null;
            }

            set
            {
                confData = value;
                userControlInfoPanel1.setData(value, false);
                userControlBaseSettings1.setData(value, false);
                userControlSensorInputs1.setData(value, false);
                userControlAnalogOutput1.setData(value, false);
                userControlAnalogOutput2.setData(value, false);
                userControlLimitValues1.setData(value, false);
            }
        }
        public ConfigSaveData SaveData
        {
            set
            {
                saveData = value;
                userControlInfoPanel1.setSaveData(value);
                userControlBaseSettings1.setSaveData(value);
                userControlSensorInputs1.setSaveData(value);
                userControlAnalogOutput1.setSaveData(value);
                userControlAnalogOutput2.setSaveData(value);
                userControlLimitValues1.setSaveData(value);
            }
        }
        
        public void AddListener(IConfigController controller)
        {
            this.controller = controller;
        }
        public void setHeaderInfo(string info, System.Drawing.Color color, Led state)
        {
        }
        public void setErrorInfo(string info, System.Drawing.Color color, Led state)
        {
        }
        /// <summary>
        /// Runs on every LanguageChanged raise and replaces both button captions and the two output
        /// group titles; the German fallbacks match the design-time texts set in
        /// InitializeComponent.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            this.buttonConfirmAccepted.Text = ml.ml_string(152, "Konfiguration akzeptieren");
            this.buttonDenieConfiguration.Text = ml.ml_string(151, "Konfiguration ablehnen");
            userControlAnalogOutput1.GroupText = ml.ml_string(218, "Analoger Ausgang 1");
            userControlAnalogOutput2.GroupText = ml.ml_string(219, "Analoger Ausgang 2");
        }
    }
}
