/*
 * Hosts a device status screen made of a header, a front panel, a version label and a lazily
 * loaded tab control. The controller registered through AddListener pushes data in through the
 * write-only properties. Each value is cached in a field and forwarded to whichever tab controls
 * already exist. When a tab is created later, TabControlLoaded replays the cached values into it.
 * Language changes refresh header texts and tab captions, while maintenance mode and tab selection
 * decide whether the event log tab and its commands are present. AddListener must run before Load
 * or VisibleChanged fire, because those handlers call the controller without a null check.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CSBaseInterface;
using JalsaLia;
using JalsaLia.Interfaces;
using MultiLang;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Properties;
using Plugin_DOPS_300.Forms.Components.CommonUI;
using JalsaLia.HelpFinder;

namespace Plugin_DOPS_300.Forms.Components
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
        "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class UserControlStatus : UserControl, IStatusView, ITabControler, IHelp
    {
        /// <summary>
        /// These stay null until the lazy-load tab creates the matching control; TabControlLoaded
        /// assigns them, and the data setters skip any that are still null.
        /// </summary>
        private UserControlStatusOverview userControlStatusOverview;
        private UserControlStatusServiceValues userControlStatusServiceValues;
        private UserControlStatusServiceStates userControlStatusServiceStates;
        private UserControlRealTimeTrend userControlStatsTrend1;


        private UserControlEventLog userControlEventLog;

        bool bServiceReportText = false;
        /// <summary>
        /// Only read by userDefined_UpdateControls, so changing it has no visible effect until the
        /// next language change.
        /// </summary>
        public bool ShowServiceReportText
        {
            get { return bServiceReportText; }
            set { bServiceReportText = value; }
        }


        /// <summary>
        /// Last values received from the controller. A tab created later is filled from these in
        /// TabControlLoaded, and each stays null until its first value arrives.
        /// </summary>
        private MMS6370ConfigData tmpConfigData;
        private MMS6370StatusData tmpStatusDate;
        private DeviceIdData tmpDeviceIdData;
        private ExtVersionData tmpExtVersionData;
        private MMS6370InfoData tmpMMS6370InfoData;
        private MMS6370EventLog eventData;

        

        /// <summary>
        /// Assigned only by AddListener; most handlers below dereference it directly.
        /// </summary>
        private IStatusController controller;

        public UserControlStatus()
        {
            this.Name = "UserControlStatus";

            InitializeComponent();

            // Registration order fixes the tab indices: 0 overview, 1 trend, 2 service values, 3
            // service states, 4 event log. SetTabVisibility(4, ...) and showAlarmPage's ShowTab(3)
            // depend on this order, and the name strings are the keys matched in the switch
            // statements.
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlStatusOverview), "UserControlStatusOverview", ml.ml_string(253, "Übersicht"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlRealTimeTrend), "UserControlRealTimeTrend", ml.ml_string(254, "Trend"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlStatusServiceValues), "UserControlStatusServiceValues", ml.ml_string(255, "Service-Werte"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlStatusServiceStates), "UserControlStatusServiceStates", ml.ml_string(256, "Service-Status"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlEventLog), "UserControlEventLog", "Event-Log");

           
            // Subscribed before the first ShowTab and StartIdleLoad, so any tab created from here
            // on reaches the handler and gets its cached data.
            userControlLazyLoadTab1.TabControlLoaded += userControlLazyLoadTab1_TabControlLoaded;
            userControlLazyLoadTab1.ShowTab(0);

            userControlLazyLoadTab1.StartIdleLoad();


            // Visiblility of Event Log Tab
            DeveloperMode.Instance.MaintenanceModeActiveChanged += Instance_MaintenanceModeActiveChanged; 

            // Sets the event log tab's starting visibility from the current maintenance state;
            // later changes arrive through Instance_MaintenanceModeActiveChanged.
            userControlLazyLoadTab1.SetTabVisibility(4, DeveloperMode.Instance.IsMaintenanceModeActive);

            // Subscribed only after the initial ShowTab(0), because the handler dereferences
            // controller, which is still null inside the constructor.
            userControlLazyLoadTab1.SelectedTabChanged += userControlLazyLoadTab1_SelectedTabChanged;

            // AssemblyVersion is a fixed string, so the label shows the product attribute plus
            // that literal.
            labelPluginVersion.Text = AssemblyProduct + " - " + AssemblyVersion;
            Load += UserControlStatus_Load;
            Disposed += UserControlStatus_Disposed;

            ml.LanguageChanged += ml_UpdateControls;
            ml.LanguageChanged += userDefined_UpdateControls;
        }

        /// <summary>
        /// Event log commands are added when the event log tab is selected and removed when any
        /// other tab is selected.
        /// </summary>
        private void userControlLazyLoadTab1_SelectedTabChanged(object sender, string name)
        {
            switch (name)
            {
                case "UserControlEventLog":
                    controller.Module.Commands.AddEventLogCommands(true);
                    break;
                default:
                    controller.Module.Commands.RemoveEventLogCommands();
                    break;
            }
        }

        /// <summary>
        /// Follows maintenance mode by showing or hiding tab index 4. On activation it also adds
        /// event log commands through the controller, which must already be set.
        /// </summary>
        private void Instance_MaintenanceModeActiveChanged(object sender, EventArgs e)
        {
            if (DeveloperMode.Instance.IsMaintenanceModeActive)
            {
                userControlLazyLoadTab1.SetTabVisibility(4, true);
                controller.Module.Commands.AddEventLogCommands(false);
            }
            else
            {
                userControlLazyLoadTab1.SetTabVisibility(4, false);
            }

            
        }

        /// <summary>
        /// Runs when the lazy-load tab creates a control. The cast is chosen by name, so each case
        /// string must match the name given to AddTabCtrl, and cached data is then replayed into
        /// the new control.
        /// </summary>
        void userControlLazyLoadTab1_TabControlLoaded(object sender, string name, UserControl crtl)
        {
            switch (name)
            {
                case "UserControlStatusOverview":
                    userControlStatusOverview = (UserControlStatusOverview)crtl;
                    // All three overview buttons jump to the service-states tab by name rather
                    // than by index.
                    userControlStatusOverview.buttonAlarm.Click += (o, e) =>
                    {
                        userControlLazyLoadTab1.ShowTab("UserControlStatusServiceStates");
                    };
                    userControlStatusOverview.buttonCheckValues.Click += (o, e) =>
                    {
                        userControlLazyLoadTab1.ShowTab("UserControlStatusServiceStates");
                    };
                    userControlStatusOverview.buttonWarning.Click += (o, e) =>
                    {
                        userControlLazyLoadTab1.ShowTab("UserControlStatusServiceStates");
                    };
                    if (tmpConfigData != null) userControlStatusOverview.SetConfig(tmpConfigData);
                    if (tmpStatusDate != null) userControlStatusOverview.SetStatus(tmpStatusDate);
                    if (tmpDeviceIdData != null) userControlStatusOverview.SetDeviceId(tmpDeviceIdData);
                    if (tmpMMS6370InfoData != null) userControlStatusOverview.SetInfoData(tmpMMS6370InfoData);
                    break;
                case "UserControlStatusServiceValues":
                    userControlStatusServiceValues = (UserControlStatusServiceValues)crtl;
                    if (tmpStatusDate != null) userControlStatusServiceValues.SetStatus(tmpStatusDate);
                    if (tmpExtVersionData != null) userControlStatusServiceValues.SetExtVersionData(tmpExtVersionData);
                    break;
                case "UserControlStatusServiceStates":
                    userControlStatusServiceStates = (UserControlStatusServiceStates)crtl;
                    if (tmpStatusDate != null) userControlStatusServiceStates.SetStatus(tmpStatusDate);
                    break;
                case "UserControlRealTimeTrend":
                    userControlStatsTrend1 = (UserControlRealTimeTrend)crtl;
                    // The trend tab gets no cached data; it is bound directly to the module's
                    // trend object.
                    userControlStatsTrend1.Trend = controller.Module.realData.Trend;
                    break;
                case "UserControlEventLog":
                    userControlEventLog = (UserControlEventLog)crtl;
                    // The event log control receives the controller itself, not just data.
                    userControlEventLog.Controller = controller;

                    if (eventData != null)
                        userControlEventLog.SetEventData(eventData);
                    
                    break;
            }
        }

        /// <summary>
        /// Forwards the first load to the controller, which must be registered by now.
        /// </summary>
        void UserControlStatus_Load(object sender, EventArgs e)
        {
            controller.FormLoads();
        }

        delegate void UpdateStatusView(MMS6370StatusData data);
        delegate void UpdateConfigView(MMS6370ConfigData data);
        delegate void UpdateDeviceView(DeviceIdData data);
        delegate void UpdateInfoData(MMS6370InfoData data);

        public void AddListener(IStatusController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Values that arrive before the control's handle exists (Created false) are dropped, not
        /// cached. Status goes to three tabs plus the front panel, which the designer creates and
        /// so is never null here.
        /// </summary>
        public MMS6370StatusData StatusData
        {
            set
            {
                if (Created)
                {
                    tmpStatusDate = value;
                    if (userControlStatusOverview != null)
                        userControlStatusOverview.SetStatus(value);
                    if (userControlStatusServiceValues != null)
                        userControlStatusServiceValues.SetStatus(value);
                    if (userControlStatusServiceStates != null)
                        userControlStatusServiceStates.SetStatus(value);
                    userControlFrontPanel1.SetStatus(value);

                }
            }
        }

        /// <summary>
        /// Configuration is only shown on the overview tab.
        /// </summary>
        public MMS6370ConfigData ConfigData
        {
            set
            {
                if (Created)
                {
                    tmpConfigData = value;
                    if (userControlStatusOverview != null)
                        userControlStatusOverview.SetConfig(value);
                }
            }
        }

        public DeviceIdData DeviceIdData
        {
            set
            {
                if (Created)
                {
                    tmpDeviceIdData = value;
                    if (userControlStatusOverview != null) userControlStatusOverview.SetDeviceId(value);
                }
            }
        }

        public ExtVersionData ExtVersionData
        {
            set
            {
                if (Created)
                {
                    tmpExtVersionData = value;
                    if (userControlStatusServiceValues != null)
                        userControlStatusServiceValues.SetExtVersionData(value);
                }
            }
        }

        /// <summary>
        /// Info data only feeds the overview tab and is cached for it.
        /// </summary>
        public MMS6370InfoData InfoData
        {
            set
            {
                if (Created)
                {
                    tmpMMS6370InfoData = value;
                    if (userControlStatusOverview != null) userControlStatusOverview.SetInfoData(value);
                }
            }
        }

        /// <summary>
        /// Cached so the event log tab, which may be created later or only in maintenance mode, can
        /// be filled when it loads.
        /// </summary>
        public MMS6370EventLog EventData
        {
            set
            {
                if (Created)
                {
                    eventData = value;
                    if (userControlEventLog != null)
                        userControlEventLog.SetEventData(value);
                }
            }
        }

        /// <summary>
        /// Online shows the given info, color and LED as they are. Any other state shows the
        /// localized "Offline" text in black with the LED off, for example Offline with ("OK",
        /// Green, On) gives ("Offline", Black, Off). KKS and port fall back to empty strings when
        /// Info or Port is null.
        /// </summary>
        public void setHeaderInfo(string info, Color color, Led state, ModuleState onlineState)
        {

            ucHeader._InfoText = onlineState == ModuleState.Online ? info : ml.ml_string(591, "Offline");
            ucHeader._InfoForeColor = onlineState == ModuleState.Online ? color : Color.Black;
            ucHeader._InfoIcon = onlineState == ModuleState.Online ? state : Led.Off;

            ucHeader._KKSText = controller.Module.realData.Info != null ? controller.Module.realData.Info.NameKKS : "";
            ucHeader._SerialNumberText = ml.ml_string(pWhat: 610, "S/N: ") + controller.Module.Key.SerialNo;
            ucHeader._ComPortText = controller.Module.Port != null ? controller.Module.Port.PortName : "";
            ucHeader._Online = onlineState;
        }

        /// <summary>
        /// Passes every visibility change to the controller, which must already be registered.
        /// </summary>
        private void UserControlStatus_VisibleChanged(object sender, EventArgs e)
        {
            controller.VisibilityChanged(Visible);
        }

        public void UserControlStatus_Disposed(object sender, EventArgs e)
        {
            // These unsubscriptions match the ones in the constructor. Without them, the static
            // events would keep this disposed control alive and keep calling it.
            ml.LanguageChanged -= ml_UpdateControls;
            ml.LanguageChanged -= userDefined_UpdateControls;
            DeveloperMode.Instance.MaintenanceModeActiveChanged -= Instance_MaintenanceModeActiveChanged;
        }

        /// <summary>
        /// Hard-coded rather than read from the assembly, so it must be edited by hand.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return "4.00.03";
            }
        }

        /// <summary>
        /// Reads the product attribute of the executing assembly and returns an empty string when
        /// none is declared.
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Index 3 is the service-states tab, given the registration order in the constructor.
        /// </summary>
        public void showAlarmPage()
        {
            userControlLazyLoadTab1.ShowTab(3);
        }

        protected virtual void ml_UpdateControls()
        {
            ucHeader._HeaderText = ml.ml_string(pWhat: 204, "MONITOR-STATUS");
        }

        /// <summary>
        /// Runs on each language change. It resets the port field to the localized "Port" caption,
        /// overwriting the port name set by setHeaderInfo. It fills the KKS and serial fields with
        /// the service-report captions or the module's values, depending on bServiceReportText.
        /// </summary>
        protected virtual void userDefined_UpdateControls()
        {
            ucHeader._ComPortText = ml.ml_string(pWhat: 504, "Port");
            if (bServiceReportText )
            {
                ucHeader._KKSText = ml.ml_string(pWhat: 672, "Service-");
                ucHeader._SerialNumberText = ml.ml_string(pWhat: 673, "Report");              
            }
            else
            {
                ucHeader._KKSText = controller.Module.realData.Info != null ? controller.Module.realData.Info.NameKKS : "";
                ucHeader._SerialNumberText = ml.ml_string(pWhat: 610, "S/N: ") + controller.Module.Key.SerialNo;
            }

            // Only four tabs are recaptioned; the event log tab keeps its fixed "Event-Log"
            // caption.
            userControlLazyLoadTab1.SetCaption("UserControlStatusOverview", ml.ml_string(253, "Übersicht"));
            userControlLazyLoadTab1.SetCaption("UserControlRealTimeTrend", ml.ml_string(254, "Trend"));
            userControlLazyLoadTab1.SetCaption("UserControlStatusServiceValues", ml.ml_string(255, "Service-Werte"));
            userControlLazyLoadTab1.SetCaption("UserControlStatusServiceStates", ml.ml_string(256, "Service-Status"));

            // Re-pushes the current configuration through ConfigData so the overview is rebuilt
            // with the new language.
            if ((controller != null) && (controller.Module != null) && (controller.Module.configData.ConfigGen != null))
                ConfigData = controller.Module.configData.ConfigGen;
        }

        /// <summary>
        /// The help file path goes through the language table, so each language can point to its
        /// own file.
        /// </summary>
        public string GetUrl()
        {
            return ml.ml_string(679, @".\help\GA_CSI_6300_3_SIS_DE.chm");
        }

        /// <summary>
        /// Tells the help viewer that GetParameter returns a topic id.
        /// </summary>
        public HelpNavigator GetCommand()
        {
            return HelpNavigator.TopicId;
        }

        /// <summary>
        /// Asks the first control on the selected tab that implements IHelp for its topic; without
        /// a selected tab or such a control, the fixed default topic is returned.
        /// </summary>
        public Object GetParameter()
        {
            TabPage crtlPage = userControlLazyLoadTab1.SelectedTab;
            if (crtlPage != null)
            {
                foreach (Control ctrl in crtlPage.Controls)
                {
                    if (ctrl is IHelp)
                    {
                        IHelp help = ctrl as IHelp;
                        return help.GetParameter();
                    }
                }
            }
            return "131080";
        }
    }
}
