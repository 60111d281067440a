/*
 * Hosts a module's Status and Configuration tabs, each created lazily, and routes every view
 * switch through showView. Loading a tab creates its controller. The Configuration tab is itself a
 * multi-view holding the configuration editor and an init view, and showView picks one by whether
 * the configuration is already initialized. Configuration access needs right R1. A user change
 * that lacks right DOPS200 forces the Status tab. The code depends on load order: controllers and
 * configMultiView exist only after their controls have raised their load events, which ShowTab,
 * Show and ForceLoad can trigger.
 */
using System;
using System.Windows.Forms;
using Plugin_DOPS_300.Core;
using JalsaLia.UserAdmin;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.Forms.Components.CommonUI;
using MLRuntime;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlModule : UserControl
    {
        /// <summary>
        /// Both tabs are created and shown through this host.
        /// </summary>
        private UserControlLazyLoadTab userControlLazyLoadTab1;
        private Core.Module module;

        /// <summary>
        /// Set together in the TabControlLoaded handler when the Status tab first loads.
        /// </summary>
        private UserControlStatus ucStatus;
        private StatusViewController ctrlStatus;

        /// <summary>
        /// Set together in configMultiView_ControlLoaded; null until the configuration editor has
        /// loaded.
        /// </summary>
        private UserControlConfiguration ucConfig;
        private ConfigurationController ctrlConfig;
        /// <summary>
        /// Loads the configuration view first, as finishEditing does, if it was never shown.
        /// </summary>
        public ConfigurationController CtrlConfig
        {
            get
            {
                if (ctrlConfig == null) showView(ModuleView.MV_CONFIG);
                return ctrlConfig;
            }
        }

        /// <summary>
        /// Created when UCNewConfig loads; showView forces that load before asking
        /// isConfigInitialized.
        /// </summary>
        private UCNewConfig ucInitConfig;
        private InitConfigController ctrlInitConfig;

        /// <summary>
        /// Assigned only when the Configuration tab loads, so any use after
        /// ShowTab("MultiViewUserControl") depends on that load having happened.
        /// </summary>
        private JalsaLia.UICommon.MultiViewUserControl configMultiView;
    
        public UserControlModule(Core.Module mod, ModuleView view = ModuleView.MV_STATUS)
        {
            InitializeComponent();
            module = mod;

            // These key strings are reused by ShowTab, SetTabVisibility, SetCaption and the switch
            // in the load handler, so they must match exactly.
            userControlLazyLoadTab1.AddTabCtrl(typeof(UserControlStatus), "UserControlStatus", ml.ml_string(167, "Status"));
            userControlLazyLoadTab1.AddTabCtrl(typeof(JalsaLia.UICommon.MultiViewUserControl), "MultiViewUserControl", ml.ml_string(165, "Konfiguration"));
            // Handlers are attached before StartIdleLoad and showView, so a tab loaded by either
            // call still reaches them.
            userControlLazyLoadTab1.TabControlLoaded += new TabControlLoadedEventHandler(userControlLazyLoadTab1_TabControlLoaded);
            userControlLazyLoadTab1.SelectedTabChanged += new SelectedTabChangedEventHandler(userControlLazyLoadTab1_SelectedTabChanged);
            userControlLazyLoadTab1.StartIdleLoad();

            // The start view goes through the same rights check as later switches; without R1, a
            // requested configuration view changes nothing.
            showView(view);

            this.Disposed += new EventHandler(UserControlModule_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(userDefined_UpdateControls);

            // Removed again in UserControlModule_Disposed.
            module.UserAuthend.UserChanged += new EventHandler(UserAuthend_UserChanged);
        }

        /// <summary>
        /// A new user lacking DOPS200 is sent to Status; a user who has it stays on the current
        /// view.
        /// </summary>
        void UserAuthend_UserChanged(object sender, EventArgs e)
        {
            if (module.UserAuthend != null)
            {
                if (!module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.DOPS200))
                {
                    showView(ModuleView.MV_STATUS);
                }
            }
        }
        

        /// <summary>
        /// ctrlConfig is only assigned in configMultiView_ControlLoaded, when the configuration
        /// view is created; showing the view (which loads it with the module's data) comes before
        /// the call for that reason.
        /// </summary>
        public void finishEditing()
        {
            if (ctrlConfig == null)
            {
                showView(ModuleView.MV_CONFIG);
            }
            ctrlConfig.ConfigurationChanged();
        }
  


        /// <summary>
        /// The name is the key given to AddTabCtrl; any other name is ignored.
        /// </summary>
        void userControlLazyLoadTab1_TabControlLoaded(object sender, string name, UserControl crtl)
        {
            switch (name)
            {
                case "UserControlStatus":
                    ucStatus = (UserControlStatus)crtl;
                    ctrlStatus = new StatusViewController(module, ucStatus);
                    break;
               
                case "MultiViewUserControl":

                    configMultiView = (JalsaLia.UICommon.MultiViewUserControl)crtl;
                    
                    // Both views are registered and ControlLoaded is hooked before Show, so this
                    // Show already loads the editor and creates ctrlConfig.
                    configMultiView.AddCtrl(typeof(UserControlConfiguration), "UserControlConfiguration");
                    configMultiView.AddCtrl(typeof(UCNewConfig), "UCNewConfig");
                    configMultiView.ControlLoaded += new JalsaLia.UICommon.ControlLoadedEventHandler(configMultiView_ControlLoaded);
                    configMultiView.Show("UserControlConfiguration");
                   
                    break; 
            }
        }



        void configMultiView_ControlLoaded(object sender, string name, Control crtl)
        {
            switch (name)
            {
                case "UserControlConfiguration":
                    ucConfig = (UserControlConfiguration)crtl;
                    // Back-navigation from the editor and from the init view both end on the
                    // Status tab.
                    ucConfig.NavigateStatusEvent += new NavigateStatusDelegate(ctrlConfig_NavigateStatusEvent);

                    ctrlConfig = new ConfigurationController(module, ucConfig);
                    // The view takes the module's data now, not first when it is shown: a send
                    // (finishEditing) may read it before that.
                    ctrlConfig.FormLoads();

                    break;
                case "UCNewConfig":
                    ucInitConfig = (UCNewConfig)crtl;
                    ctrlInitConfig = new InitConfigController(module, ucInitConfig);
                    // When the init view asks for the editor, ctrlStatus_NavigateConfigEvent
                    // checks R1, and showView then picks the view by isConfigInitialized.
                    ctrlInitConfig.NavigateConfigEvent += new NavigateConfigDelegate(ctrlStatus_NavigateConfigEvent);
                    ctrlInitConfig.NavigateStatusEvent += new NavigateStatusDelegate(ctrlConfig_NavigateStatusEvent);

                    break;
            }
        }

        


        void ctrlConfig_NavigateStatusEvent(object sender, EventArgs e)
        {
            showView(ModuleView.MV_STATUS);
        }

        void ctrlStatus_NavigateConfigEvent(object sender, EventArgs e)
        {
            // Uses the UI_ rights check, as showView and the tab-change handler do; only the
            // user-change handler uses HasUserTheRightTo.
            if (module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.R1))
            {
                showView(ModuleView.MV_CONFIG);
            }
            else
            {
                showView(ModuleView.MV_STATUS);
            }
           
        }



        /// <summary>
        /// Example for MV_CONFIG with R1 on first use: ShowTab loads the tab (setting
        /// configMultiView and the editor), ForceLoad creates ctrlInitConfig, then an uninitialized
        /// configuration shows UCNewConfig and an initialized one shows the editor. Without R1,
        /// nothing changes.
        /// </summary>
        public void showView(ModuleView view)
        {
            switch (view)
            {
                case ModuleView.MV_STATUS:
                    // Making the status tab visible first means ShowTab works even if the tab was
                    // hidden.
                    userControlLazyLoadTab1.SetTabVisibility("UserControlStatus", true);
                    userControlLazyLoadTab1.ShowTab("UserControlStatus");
                    break;
                case ModuleView.MV_CONFIG:
                    if (module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.R1))
                    {
                        userControlLazyLoadTab1.ShowTab("MultiViewUserControl");

                        if (ctrlInitConfig == null)  //In diesem fall wurde die Konfiguration noch nie angezeigt, deshalb kann kein Init gestartet werden
                        {
                            // ForceLoad raises ControlLoaded, which creates ctrlInitConfig for the
                            // check below.
                            configMultiView.ForceLoad("UCNewConfig");
                            
                        }

                        if (!ctrlInitConfig.isConfigInitialized())
                        {
                            configMultiView.Show("UCNewConfig");   
                        }
                        else
                        {
                            configMultiView.Show("UserControlConfiguration");
                        }
                        
                    }
                    break;
                case ModuleView.MV_INIT_CONFIG:
                    if (module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.R1))
                    {
                        userControlLazyLoadTab1.ShowTab("MultiViewUserControl");
                        // Unlike MV_CONFIG, this shows the init view without asking whether the
                        // configuration is already initialized.
                        configMultiView.Show("UCNewConfig");
                         
                    }
                    break;
            }

        }
  
        /// <summary>
        /// Removing with a new delegate works because delegates compare by target and method.
        /// Without this, the static event and the user change event would keep this control alive.
        /// </summary>
        public void UserControlModule_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(userDefined_UpdateControls);
            module.UserAuthend.UserChanged -= new EventHandler(UserAuthend_UserChanged);
        }

        /// <summary>
        /// Empty; the tab captions are refreshed by userDefined_UpdateControls, which is subscribed
        /// to the same event.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
        }

        protected virtual void userDefined_UpdateControls()
        {
            userControlLazyLoadTab1.SetCaption("UserControlStatus", ml.ml_string(167, "Status"));
            userControlLazyLoadTab1.SetCaption("MultiViewUserControl", ml.ml_string(165, "Konfiguration"));
        }
       
        /// <summary>
        /// Selecting Configuration goes through showView; a user without R1 who clicks that tab is
        /// switched back to Status.
        /// </summary>
        private void userControlLazyLoadTab1_SelectedTabChanged(object sender, string name)
        {
            switch (name)
            {
                case "MultiViewUserControl":
                    if (module.UserAuthend.UI_HasUserTheRightTo(USER_RIGHTS.R1))
                    {
                        showView(ModuleView.MV_CONFIG);

                    }
                    else
                    {

                        showView(ModuleView.MV_STATUS);
                    }
                    break;

            }

        }

        /// <summary>
        /// Tab index 1 is treated as the configuration tab.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex == 1)//ModuleView.MV_CONFIG
            {
                showView(ModuleView.MV_CONFIG);
            }
        }

    }


}
