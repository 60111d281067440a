/*
 * Hosts the monitor configuration screen: a header, a lazily loaded set of seven tab pages, a
 * status line and three footer buttons that hand send, receive and cancel on to an IConfigView
 * controller or listener. One shared MMS6370ConfigData object feeds every page when it loads and
 * collects the pages' edits again in the ConfigData getter, while status and info data are pushed
 * to the pages that exist at the moment. AddListener attaches the controller, grants the module to
 * loaded pages and checks user rights. It has to run before Load, because Load calls the
 * controller. Language changes rewrite captions, and Disposed removes those static subscriptions
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Controller;
using JalsaLia.UserAdmin;
using Plugin_DOPS_300.Exceptions;
using Plugin_DOPS_300.Forms.Components.CommonUI;

using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlConfiguration : UserControl, IConfigView
    {
        #region properties

        /// <summary>
        /// Raised only by the cancel button with an empty EventArgs; the handler checks for null,
        /// so having no subscriber is allowed.
        /// </summary>
        public event NavigateStatusDelegate NavigateStatusEvent;


        /// <summary>
        /// The single configuration object shared by all pages: each page is seeded from it when it
        /// loads and writes back into it in the ConfigData getter. It starts from
        /// getStandardValues, so pages loaded before any data arrives show those defaults.
        /// </summary>
        private MMS6370ConfigData confData = MMS6370ConfigData.getStandardValues();
        /// <summary>
        /// Kept so the InfoData getter can let the info page fill this same instance and return it.
        /// </summary>
        private MMS6370InfoData infoData = new MMS6370InfoData();
        

        /// <summary>
        /// Null until AddListener runs. Only the tab-load and disposal handlers test it, so
        /// AddListener must come before Load, any button click or any header or status update.
        /// </summary>
        private IConfigController controller = null;

        /// <summary>
        /// Each page field stays null until the lazy-load tab creates that page; ConfigData,
        /// StatusData, checkUserRights and AddListener skip pages that are still null.
        /// </summary>
        private UserControlInfoPanel userControlInfoPanel1;
        private UserControlBaseSettings userControlBaseSettings1;
        private UserControlSensorInputs userControlSensorInputs1;
        private UserControlAnalogOutput userControlAnalogOutput1;
        private UserControlAnalogOutput userControlAnalogOutput2;
        /// <summary>
        /// Holds the digital-outputs page registered under "UserControlDigitalOutputs", despite the
        /// field name.
        /// </summary>
        private UserControlDigitalOutputs userControlLimitValues1;
        private UserControlTest userControlTest1;

        #endregion



        #region construction and destroy
        public UserControlConfiguration()
        {
            this.Name = "UserControlConfiguration";

            InitializeComponent();

            // Auto-sizing lets the footer grow to the buttons, whose widths follow their
            // translated text.
            flowLayoutPanelFooter.AutoSize = true;
            // Builds the footer buttons from tuples of name, caption and click handler; the array
            // order (send, receive, cancel) is the order they appear in the flow panel.
            foreach (var (name, text, click) in new (string, string, EventHandler)[] { ("buttonSendConfig", ml.ml_string(169, "Senden"), buttonSendConfig_Click), ("buttonLoadConfig", ml.ml_string(170, "Empfangen"), buttonLoadConfig_Click), ("buttonCancelConfig", ml.ml_string(185, "Abbrechen"), buttonCancelConfig_Click) })
            {
                Button button = new Button { Name = name, Text = text, AutoSize = true };
                button.Click += click;
                flowLayoutPanelFooter.Controls.Add(button);
            }

            // Each registration pairs a page type with a key and a caption. The key is what
            // TabControlLoaded reports and what ShowTab and SetCaption look up, so the two analog
            // outputs can share one type and differ only by key.
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlInfoPanel), "UserControlInfoPanel", ml.ml_string(2, "Informationen"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlBaseSettings), "UserControlBaseSettings", ml.ml_string(3, "Grundeinstellungen"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlSensorInputs), "UserControlSensorInputs", ml.ml_string(4, "Sensoreingang"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlAnalogOutput), "UserControlAnalogOutput1", ml.ml_string(218, "Analoger Ausgang 1"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlAnalogOutput), "UserControlAnalogOutput2", ml.ml_string(219, "Analoger Ausgang 2"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlDigitalOutputs), "UserControlDigitalOutputs", ml.ml_string(6, "Digitale Ausgänge"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlTest), "UserControlTest", ml.ml_string(13, "Test"));

            // Subscribed before idle loading starts, so no page that gets created goes unwired.
            userControlLazyLoadTab1.TabControlLoaded += new TabControlLoadedEventHandler(userControlLazyLoadTab1_TabControlLoaded);

            // Idle loading is started first, then the information page is requested as the visible
            // tab.
            userControlLazyLoadTab1.StartIdleLoad();
            userControlLazyLoadTab1.ShowTab("UserControlInfoPanel");


            // Load forwards to controller.FormLoads. Disposed removes the two static
            // LanguageChanged handlers, which would otherwise keep this control reachable from the
            // static event.
            Load += new EventHandler(UserControlConfiguration_Load);
            this.Disposed += new EventHandler(UserControlConfiguration_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(userDefined_UpdateControls);
           
        }

        /// <summary>
        /// Called by the lazy-load tab with a page's key and instance. The switch stores the
        /// instance, subscribes its change event, seeds it with confData and, if a controller is
        /// attached, sets its rights: READ for info and base settings, MODE_8 for sensor inputs,
        /// MODE_9 for both analog outputs, MODE_10 for digital outputs, MODE_11 for test. Keys not
        /// listed store nothing.
        /// </summary>
        private void userControlLazyLoadTab1_TabControlLoaded(object sender, string name, UserControl crtl)
        {
            switch (name)
            {
                case "UserControlInfoPanel":
                    userControlInfoPanel1 = (UserControlInfoPanel)crtl;
                    userControlInfoPanel1.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    userControlInfoPanel1.setData(confData, false);
                    if (controller != null)
                    {
                        userControlInfoPanel1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.READ);
                        userControlInfoPanel1.module = controller.module;
                    }
                    break;

                case "UserControlBaseSettings":
                    userControlBaseSettings1 = (UserControlBaseSettings)crtl;
                    userControlBaseSettings1.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    userControlBaseSettings1.setData(confData, false);
                    if (controller != null)
                    {
                        userControlBaseSettings1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.READ);
                    }
                    break;

                case "UserControlSensorInputs":
                    userControlSensorInputs1 = (UserControlSensorInputs)crtl;
                    userControlSensorInputs1.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    // Only the sensor page also raises GetTriggerValues, which is forwarded to
                    // controller.GetTriggerLevel.
                    userControlSensorInputs1.GetTriggerValues += new EventHandler(userControl_GetTriggerValues);
                    userControlSensorInputs1.setData(confData, false);
                    if (controller != null)
                    {
                        userControlSensorInputs1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_8);
                        userControlSensorInputs1.module = controller.module;
                    }
                    break;

                case "UserControlAnalogOutput1":
                    userControlAnalogOutput1 = (UserControlAnalogOutput)crtl;
                    // The index is all that tells this instance apart from the second page of the
                    // same type; it is assigned before setData runs.
                    userControlAnalogOutput1._OutputIndex = 1;
                    userControlAnalogOutput1.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    userControlAnalogOutput1.setData(confData, false);
                    if (controller != null)
                    {
                        userControlAnalogOutput1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_9);
                    }
                    break;

                case "UserControlAnalogOutput2":
                    userControlAnalogOutput2 = (UserControlAnalogOutput)crtl;
                    userControlAnalogOutput2._OutputIndex = 2;
                    userControlAnalogOutput2.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    userControlAnalogOutput2.setData(confData, false);
                    if (controller != null)
                    {
                        userControlAnalogOutput2.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_9);
                    }
                    break;

                case "UserControlDigitalOutputs":
                    userControlLimitValues1 = (UserControlDigitalOutputs)crtl;
                    userControlLimitValues1.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    userControlLimitValues1.setData(confData, false);
                    if (controller != null)
                    {
                        userControlLimitValues1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_10);
                    }
                    break;

                case "UserControlTest":                   
                    userControlTest1 = (UserControlTest)crtl;
                    userControlTest1.ValuesChanged += new EventHandler(userControl_ValuesChanged);
                    userControlTest1.setData(confData, false);
                    if (controller != null)
                    {
                        userControlTest1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_11);
                        // The test page is the only one given the controller itself, and its test
                        // values are enabled only when a controller exists at load time.
                        userControlTest1.Controller = controller;
                        userControlTest1.module = controller.module;
                        userControlTest1._EnableTestValues = true;
                    }
                    break;
            }

            // Runs after every page load, including keys the switch did not match.
            DialogBehaviour.BroadConfigDialogChanged(ConfigDialogType.CT_STANDARD);
        }
        #endregion


        /// <summary>
        /// Depends on AddListener having set the controller before the control loads.
        /// </summary>
        private void UserControlConfiguration_Load(object sender, EventArgs e)
        {
            controller.FormLoads();
        }

        /// <summary>
        /// Refreshes rights only on pages already created; pages created later get theirs in the
        /// tab-load handler, so the right chosen for each page must stay the same in both places.
        /// </summary>
        private void checkUserRights()
        {
            if (userControlInfoPanel1 != null) userControlInfoPanel1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.READ);
            if (userControlBaseSettings1 != null) userControlBaseSettings1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.READ);
            if (userControlSensorInputs1 != null) userControlSensorInputs1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_8);
            if (userControlAnalogOutput1 != null) userControlAnalogOutput1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_9);
            if (userControlAnalogOutput2 != null) userControlAnalogOutput2.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_9);
            if (userControlLimitValues1 != null) userControlLimitValues1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_10);
            if (userControlTest1 != null) userControlTest1.UserRightsEnable = controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.MODE_11);
        }

        /// <summary>
        /// After a user change the rights are re-checked and the status line is reset through
        /// setErrorInfo with GREEN. That clears the text and hides the LED if the new user has the
        /// rights, or shows the no-rights message otherwise.
        /// </summary>
        void UserAuthend_UserChanged(object sender, EventArgs e)
        {
            checkUserRights();

            setErrorInfo("", SystemColors.ControlDark, Led.GREEN);
        }


        #region IConfigView members

        public MMS6370ConfigData ConfigData
        {
            set
            {
                confData = value;

                // The pages loaded so far take it at once (they may load while the view is not
                // shown, and the getter hands their values back); the others when they load.
                if (userControlInfoPanel1 != null) userControlInfoPanel1.setData(value, false);
                if (userControlBaseSettings1 != null) userControlBaseSettings1.setData(value, false);
                if (userControlSensorInputs1 != null) userControlSensorInputs1.setData(value, false);
                if (userControlAnalogOutput1 != null) userControlAnalogOutput1.setData(value, false);
                if (userControlAnalogOutput2 != null) userControlAnalogOutput2.setData(value, false);
                if (userControlLimitValues1  != null) userControlLimitValues1.setData(value, false);
                if (userControlTest1 != null) userControlTest1.setData(value, false);
            }
            // Loaded pages write their current entries into the shared confData, and that same
            // instance is returned, not a copy. Entries belonging to pages not yet loaded keep
            // whatever the setter last stored.
            get
            {
                if (userControlInfoPanel1 != null) userControlInfoPanel1.getData(confData);
                if (userControlBaseSettings1 != null) userControlBaseSettings1.getData(confData);
                if (userControlSensorInputs1 != null) userControlSensorInputs1.getData(confData);
                if (userControlAnalogOutput1 != null) userControlAnalogOutput1.getData(confData);
                if (userControlAnalogOutput2 != null) userControlAnalogOutput2.getData(confData);
                if (userControlLimitValues1 != null) userControlLimitValues1.getData(confData);
                if (userControlTest1 != null) userControlTest1.getData(confData);

                return confData;
            }
        }

        public MMS6370ConfigData MonitorData
        {
            set
            {
            }
        }  

        /// <summary>
        /// The getter reads the status from the module's live data, not from the pages, and yields
        /// null while no controller is attached.
        /// </summary>
        public MMS6370StatusData StatusData
        {
            get { return controller?.module.realData.Status; }
            set
            {
            	// Status pushed before the control's handle exists is dropped, not stored, and
            	// pages created later do not receive the last status from here.
            	if (Created)
                {
                    if (userControlInfoPanel1 != null) userControlInfoPanel1.setData(value);
                    if (userControlBaseSettings1 != null) userControlBaseSettings1.setData(value);
                    if (userControlSensorInputs1 != null) userControlSensorInputs1.setData(value);
                    if (userControlAnalogOutput1 != null) userControlAnalogOutput1.setData(value);
                    if (userControlAnalogOutput2 != null) userControlAnalogOutput2.setData(value);
                    if (userControlLimitValues1 != null) userControlLimitValues1.setData(value);
                    if (userControlTest1 != null) userControlTest1.setData(value);
            	}
            }
        }

        /// <summary>
        /// The getter lets the info page fill the stored infoData object and returns that object.
        /// </summary>
        public MMS6370InfoData InfoData
        {
            get 
            { 
                userControlInfoPanel1.getInfoData(infoData);
                return infoData;
            }
            set
            {
                // Stored even when the control is not yet created, so the value is still held for
                // the getter, though the info page only gets it when Created is true.
                infoData = value;

                if (Created)
                {
                    userControlInfoPanel1.setInfoData(value);
                }
            }
        }

		/// <summary>
		/// Stores the controller, hands the module to the test, info and sensor pages if they
		/// already exist, subscribes to user changes and applies rights to every loaded page. Pages
		/// that load afterwards pick up the same settings in the tab-load handler.
		/// </summary>
		public void AddListener(IConfigController controller)
        {
            this.controller = controller;
            if (userControlTest1 != null)
            {
                userControlTest1.Controller = controller;
                userControlTest1.module = controller.module;
            }

            if (userControlInfoPanel1 != null)
            {
                userControlInfoPanel1.module = controller.module;
            }
            if (userControlSensorInputs1 != null)
            {
                userControlSensorInputs1.module = controller.module;
            }
            
            controller.module.UserAuthend.UserChanged += new EventHandler(UserAuthend_UserChanged);

            checkUserRights();
        }


        /// <summary>
        /// Rebuilds the header from the module on each call. The KKS text is empty when
        /// realData.Info is null, the port text is empty when Port is null, and the serial line is
        /// the translated prefix followed by Key.SerialNo.
        /// </summary>
        public void setHeaderInfo(string info, Color color, Led state)
        {
            ucHeader._InfoText = info;
            ucHeader._InfoForeColor = color;
            ucHeader._InfoIcon = state;
            ucHeader._KKSText = controller.module.realData.Info != null ? controller.module.realData.Info.NameKKS : "";
            ucHeader._SerialNumberText = ml.ml_string(610, "S/N: ") + controller.module.Key.SerialNo;
            ucHeader._ComPortText = controller.module.Port != null ? controller.module.Port.PortName : "";
            ucHeader._Online = controller.module.OnlineForGui;
        }

        public void setErrorInfo(string info, Color color, Led state)
        {
            // The five rights are passed as one combined mask. When the check fails, the info and
            // state arguments are ignored and a fixed no-rights message with a yellow LED is
            // shown.
            if (!controller.module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.READ | USER_RIGHTS.MODE_8 | USER_RIGHTS.MODE_9 | USER_RIGHTS.MODE_10 | USER_RIGHTS.MODE_11))
            {
                userControlConfigStatusInfo.Status.Text = ml.ml_string(667, "Benutzerverwaltung: Recht zum Konfigurieren nicht vorhanden! Bitte melden sie sich an.");
                userControlConfigStatusInfo.Status.ForeColor = SystemColors.ControlDark;
                userControlConfigStatusInfo.Led._Value = Led.YELLOW;
            }
            else
            {
                // GREEN shows the text with the LED hidden. RED and ERROR both show the ERROR LED.
                // YELLOW, ORANGE and any other state leave the status line as it was.
                switch (state)
                {
                    case Led.GREEN:
                        userControlConfigStatusInfo.Status.Text = info;
                        userControlConfigStatusInfo.Status.ForeColor = color;
                        userControlConfigStatusInfo.Led._Value = Led.INVISIBLE;
                        break;

                    case Led.RED:
                    case Led.ERROR:
                        userControlConfigStatusInfo.Status.Text = info;
                        userControlConfigStatusInfo.Status.ForeColor = color;
                        userControlConfigStatusInfo.Led._Value = Led.ERROR;
                        break;
                    case Led.YELLOW:
                    case Led.ORANGE:
                        break;
                }
            }
        }

        #endregion

        #region events

        /// <summary>
        /// this code is executed if one of the UserControls is changed
        /// </summary>
        private void userControl_ValuesChanged(object sender, EventArgs e)
        {
            // Every page edit notifies the controller. A ConfigurationParameterRangeException from
            // it ends here and does not reach the page that raised the event.
            try
            {
                controller.ConfigurationChanged();
            }
            catch (ConfigurationParameterRangeException)
            {

            }
        }

        /// <summary>
        /// Cancel only raises NavigateStatusEvent; it does not touch confData or the pages.
        /// </summary>
        private void buttonCancelConfig_Click(object sender, EventArgs e)
        {
            if(NavigateStatusEvent != null)
                NavigateStatusEvent(this, new EventArgs());
        }

        private void buttonSendConfig_Click(object sender, EventArgs e)
        {
            // Sending and receiving go straight to the controller; the view's own data moves only
            // through the ConfigData property.
            controller.SendConfiguration1();
        }


        private void buttonLoadConfig_Click(object sender, EventArgs e)
        {
            controller.ReceiveConfiguration();
        }

        private void userControl_GetTriggerValues(object sender, EventArgs e)
        {
            controller.GetTriggerLevel();
        }


        /// <summary>
        /// Removal works with new delegate instances because delegates compare equal by target and
        /// method. The controller check covers a control disposed before AddListener ran.
        /// </summary>
        public void UserControlConfiguration_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(userDefined_UpdateControls);
            if (controller != null) controller.module.UserAuthend.UserChanged -= new EventHandler(UserAuthend_UserChanged);
        }
        #endregion

        #region methods

        protected virtual void ml_UpdateControls()
        {
            // Only the header title is refreshed here; the tab captions are handled in
            // userDefined_UpdateControls, which is subscribed to the same event.
            ucHeader._HeaderText = ml.ml_string(164, "MONITOR-KONFIGURATION");         
        
        }

        /// <summary>
        /// Captions are reapplied by the same keys registered in the constructor, so a renamed key
        /// has to be changed in both places.
        /// </summary>
        protected virtual void userDefined_UpdateControls()
        {
            userControlLazyLoadTab1.SetCaption("UserControlInfoPanel", ml.ml_string(2, "Informationen"));
            userControlLazyLoadTab1.SetCaption("UserControlBaseSettings", ml.ml_string(3, "Grundeinstellungen"));
            userControlLazyLoadTab1.SetCaption("UserControlSensorInputs", ml.ml_string(4, "Sensoreingang"));
            userControlLazyLoadTab1.SetCaption("UserControlAnalogOutput1", ml.ml_string(218, "Analoger Ausgang 1"));
            userControlLazyLoadTab1.SetCaption("UserControlAnalogOutput2", ml.ml_string(219, "Analoger Ausgang 2"));
            userControlLazyLoadTab1.SetCaption("UserControlDigitalOutputs", ml.ml_string(6, "Digitale Ausgänge"));
            userControlLazyLoadTab1.SetCaption("UserControlTest", ml.ml_string(13, "Test"));
            // This replaces the header's port text with a translated label until setHeaderInfo
            // writes the module's port name again.
            ucHeader._ComPortText = ml.ml_string(504, "Port");
        }
        #endregion
    }
}
