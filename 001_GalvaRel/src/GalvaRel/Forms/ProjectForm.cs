/*
 * Hosts the application's main window. The constructor hides the form, optionally starts a splash
 * screen, builds the designer layout around a single MainView, refreshes the FTDI device list and
 * registers the window handle for USB notification. On Load, initFrame sets up the user manager
 * and shows the MainView, the splash steps through four status texts, and then the form is shown.
 * After that the language dialog runs, and a missing FTDI driver is reported unless the user opted
 * out. Device-change messages in WndProc and the Ctrl+Alt key chords act on shared singletons, and
 * closing asks ProjectManager about saving before shutting the configuration and user managers
 * down on a background thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using GalvaRel.Configuration;
using GalvaRel.Forms;
using JalsaLia;
using JalsaLia.HelpFinder;
using JalsaLia.Inventory;
using JalsaLia.M6Port;
using JalsaLia.Modules;
using JalsaLia.UserAdmin;
using GalvaRel.Properties;
using System.Timers;
using Microsoft.Win32;
using System.Drawing.Printing;
using MultiLang;
using log4net;

using FTD2XX_NET;
using CSBaseInterface;

using System.Linq;
using RemoteControlInterface;
using System.Security.Cryptography.X509Certificates;

using MLRuntime;
using GalvaRel.USBHelper;
using static JalsaLia.M6Port.SerialPortManager;
using GalvaRel.SplashScreen;

namespace GalvaRel.Forms
{
    public partial class ProjectForm : Form
    {
        #region fields

        /// <summary>
        /// One logger per declaring type, resolved through reflection when the type is initialised.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// User Manager for User Management - Framework
        /// </summary>
        private UserManager userManager = null;

        private string _appTitleAddition = "";

        /// <summary>
        /// Kept from the constructor argument so ProjectForm_Load knows whether the splash screen
        /// was started and must be updated and closed.
        /// </summary>
        private bool bShowSplash = true;


        /// <summary>
        /// and also to display on taskbar ;-) 
        /// </summary>
        public string AppTitleAddition
        {
            get
            {
                return _appTitleAddition;
            }
            set
            {
                if (_appTitleAddition != value)
                {
                    _appTitleAddition = value;
                    this.Text = MultiLang.ml.ml_string(204, "Konfigurations-Software") + " < " + _appTitleAddition + " >";
                }
            }
        }

        /// <summary>
        /// Set by Form1_FormClosing, which initFrame subscribes during Load, so it can only turn
        /// true after the form has loaded; nothing here resets it.
        /// </summary>
        public bool isClosing { get; set; } = false;

        /// <summary>
        /// Timer for server event e.g. 
        /// </summary>
        public System.Timers.Timer updateEventTimer = new System.Timers.Timer();

        #endregion

        #region constructor - destructor

        public ProjectForm(bool bShowSplash = true)
        {
            this.bShowSplash = bShowSplash;

            // Hidden before the splash starts and layout is built; ProjectForm_Load shows it again
            // after the splash sequence.
            this.Hide();
            if(bShowSplash){

                SplashScreen.SplashScreen.StartSplashScreenThread();
            }

            InitializeComponent();

            // The FTDI device list is filled once up front; WndProc refreshes it on later device
            // changes.
            FTDI.RefreshListOfFtdiDevices();

            // Reading Handle forces the window handle to exist here, before Load, so it can be
            // passed for USB device notification.
            UsbNotification.RegisterUsbDeviceNotification(this.Handle);

            // Load and Disposed are wired in code, while FormClosing, HelpRequested and KeyDown
            // come from the designer.
            this.Load += this.ProjectForm_Load;

            this.Disposed += this.ProjectForm_Disposed;


            //Framework : PROFILE
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;



        }

        #endregion

        #region events


        /// <summary>
        /// Load the mdiParent and the AlarmForm with its according timer events.
        /// </summary>
        private void ProjectForm_Load(object sender, EventArgs e)
        {
            // initFrame must run first: it may log in a command-line user and brings the MainView
            // to the front before the form becomes visible.
            initFrame();

            if (bShowSplash)
            {
                SplashScreen.SplashScreen.UdpateStatusText(ml.ml_string(183, "Starte Applikation"));
                // Each of the four status steps holds the UI thread for one second, so a splash
                // start delays showing the form by about four seconds.
                Thread.Sleep(1000);

                SplashScreen.SplashScreen.UdpateStatusTextWithStatus(ml.ml_string(184, "Lade Plugins"), TypeOfMessage.Success);
                Thread.Sleep(1000);

                SplashScreen.SplashScreen.UdpateStatusTextWithStatus(ml.ml_string(185, "Initialisierung der Kommunikation"), TypeOfMessage.Success);
                Thread.Sleep(1000);
                SplashScreen.SplashScreen.UdpateStatusTextWithStatus(ml.ml_string(186, "Applikation gestartet"), TypeOfMessage.Success);
                Thread.Sleep(1000);
            }
        
            // Shown before the splash closes so the main window is already on screen when the
            // splash disappears.
            this.Show();

            if (bShowSplash)
            {

            SplashScreen.SplashScreen.CloseSplashScreen();
            }

            this.Activate();

            ShowSelectLanguageDialog();

            // The driver dialog appears only when the driver check fails and the user setting is
            // still false; ticking its check box saves that setting, so later starts skip the
            // dialog.
            if(FTDI.IsDriverInstalled() == false && !Settings.Default.DontShowFtdiDialog)
            {
                FtdiDriverNotFoundDialog ftdiDriverNotFoundDialog = new FtdiDriverNotFoundDialog();
                ftdiDriverNotFoundDialog.ShowDialog();

                if(ftdiDriverNotFoundDialog.IsDontShowAgainCheck)
                {
                    GalvaRel.Properties.Settings.Default.DontShowFtdiDialog = true;
                    GalvaRel.Properties.Settings.Default.Save();
                }
            }
        }

        private void ShowSelectLanguageDialog()
        {
            using (SelectLanguage sl = new SelectLanguage())
            {
                // The modal dialog runs inside using, so it is disposed as soon as it returns.
                sl.LoadSettingsAndShow(false);
            }
        }

        private void ProjectForm_Disposed(object sender, EventArgs e)
        {
            // Stops updateEventTimer and detaches from the static LanguageChanged event so the
            // disposed form is no longer called on language changes.
            exitFrame();

            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        #endregion

        #region functions

        private void initFrame()
        {
            // init user manager
            this.userManager = UserManager.Instance;
            // Init runs on the shared UserManager instance before any login attempt.
            this.userManager.Init();
            //
            if (ParameterParser.FlagEnabled("-USER") && ParameterParser.FlagEnabled("-PASS"))
            {
                // A login is tried only when both -USER and -PASS flags are present; either flag
                // alone skips it.
                this.userManager.LoginUser(ParameterParser.GetParam<string>("-USER"), ParameterParser.GetParam<string>("-PASS"));
            }

            showRackConfigPanel();


            // Subscribed after the designer's ProjectForm_FormClosing, so on close the save check
            // runs before isClosing is set.
            this.FormClosing += this.Form1_FormClosing;

        }

        /// <summary>
        /// Shows every MainView child filling the form and hides all other children; with
        /// SetChildIndex 0 the last MainView found goes to the front of the z-order.
        /// </summary>
        public void showRackConfigPanel()
        {
            Control ucRackConfig = null;
            foreach (Control ctrl in this.Controls)
            {

                if (ctrl is MainView)
                {
                    ucRackConfig = ctrl;
                    ctrl.Visible = true;
                    ctrl.Dock = DockStyle.Fill;
                }
                else
                {
                    ctrl.Visible = false;
                }
            }

            if (ucRackConfig != null)
            {
                this.Controls.SetChildIndex(ucRackConfig, 0);
            }
        }

        public void showSingleMonitorView(UserControl ucConfig)
        {
            // The control is added only once; later calls just switch visibility.
            if (!this.Controls.Contains(ucConfig))
            {
                this.Controls.Add(ucConfig);
            }

            Control ctrlHelp = null;

            // Matching by Name means any child sharing ucConfig's Name is shown as well, and the
            // last match is brought to the front.
            foreach (Control ctrl in this.Controls)
            {
                // Note that the name property is used and not the instance!!!!
                if (ctrl.Name == ucConfig.Name)
                {
                    ctrl.Visible = true;
                    ctrl.Dock = DockStyle.Fill;
                    ctrlHelp = ctrl;
                }
                else
                {
                    ctrl.Visible = false;
                }
            }

            if (ctrlHelp != null)
            {
                this.Controls.SetChildIndex(ctrlHelp, 0);
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.isClosing = true;
        }

        /// <summary>
        /// exitFrame() for closing the current ProjectForm and also terminating all threads and resources
        /// </summary>
        private void exitFrame()
        {
            // Only the timer is stopped here; the configuration and user manager shutdown happens
            // in ProjectForm_FormClosing.
            this.updateEventTimer.Stop();
        }



        /// <summary>
        /// On Language Changed  Controls Updated
        /// </summary>
        protected virtual void ml_UpdateControls()
        {

            // Resources are re-read for the current UI culture and applied under the "$this" key,
            // which covers the form's own properties such as its text; child controls are not
            // re-applied here.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvaRel.Forms.ProjectForm));

            #region FRAMEWORK
            resources.ApplyResources(this, "$this");

            #endregion
        }

        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled only when the save check returns Cancel; any other answer
            // lets the form close.
            var enableShutDown = (ProjectManager.Instance.CheckProjectToSave() == DialogResult.Cancel);

            if(!enableShutDown)
            {
                // The configuration manager and user manager are stopped on a new thread, so the
                // closing handler returns without waiting for them.
                new Thread(delegate () {
                    ObvenorConfigurationManager manager = ObvenorConfigurationManager.Instance;
                    manager.stopConfigurationManager();
                    this.userManager.Exit();
                }).Start();

            }

            e.Cancel = enableShutDown;
        }

        #endregion

        private void ProjectForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Default help context, used when the active form offers none itself: a topic-id
            // lookup in the localised help file path.
            StdHelp helpRequestContext = new StdHelp()
            {
                Command = HelpNavigator.TopicId,
                Url = ml.ml_string(217, ".\\help\\GA_CSI_6300_3_SIS_DE.chm"),
                Id = "131073"
            };

            // determine the currently active form
            Control tmpSelCntr = ActiveForm;

            // If the active form implements IHelp it is the starting context, otherwise the
            // default is; the mouse position is converted to that form's client coordinates for
            // FindHelp.
            IHelp selectedHelpContext = tmpSelCntr.FindHelp(tmpSelCntr as IHelp ?? helpRequestContext, ActiveForm.PointToClient(hlpevent.MousePos));

            this.ShopHelp(selectedHelpContext);
        }
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so normal message processing always happens before the
            // device check.
            base.WndProc(ref m);

            if(m.Msg == 537 )
            {
                // Both recognised WParam values trigger the same refresh, posted with BeginInvoke
                // so it runs after this message returns; other values are ignored.
                if((int)m.WParam == 0x8004)
                {
                    // Do something when a USB is removed.
                    this.BeginInvoke(new MethodInvoker(() => {
                        FTDI.RefreshListOfFtdiDevices();
                    }));
                    
                }
                else if ((int)m.WParam == 0x8000)
                {
                    // Do something when a USB is inserted.
                    this.BeginInvoke(new MethodInvoker(() => {
                        FTDI.RefreshListOfFtdiDevices();
                    }));
                }
                
            }
        }

        private void ProjectForm_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyPreview is set in the designer, so these chords reach the form even while a child
            // control has focus; Ctrl+Alt+M and Ctrl+Alt+D are checked independently.
            if(e.KeyCode == Keys.M && e.Alt && e.Control)
            {
                DeveloperMode.Instance.ToggleMaintenanceModeActive();
            }
            if(e.KeyCode == Keys.D && e.Alt && e.Control)
            {
                DeveloperMode.Instance.ToggleDeveloperModeActive();
            }
        }
    }
}
