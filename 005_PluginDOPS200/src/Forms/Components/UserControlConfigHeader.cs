/*
 * Builds a header strip for a configuration view. It has a logo on the left, a centre panel with
 * the title and the KKS and serial-number labels, and a right panel with connection and
 * config-status labels, each paired with an LED. Callers drive it only through the
 * underscore-prefixed properties, which read and write the child labels and LEDs directly and keep
 * no state of their own. The visibility properties switch related controls as a group, and _Online
 * turns a module state into a label text plus an LED colour. The constructor subscribes to the
 * runtime's static LanguageChanged event, and the Disposed handler removes that subscription
 * again.
 */
namespace Plugin_DOPS_200.Forms.Components
{
    using JalsaLia.Interfaces;
    using MLRuntime;
    using MultiLang;
    using Plugin_DOPS_200;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UserControlConfigHeader : UserControl
    {
        private IContainer components;
        private PictureBox pictureBoxLogo;
        private Panel panelRight;
        private Label labelOnline;
        private Label labelInfo;
        private Panel panelCenter;
        private Label labelHeader;
        private Panel panel1;
        private Label labelPort;
        private Label labelKKS;
        private Label labelConfig;
        private UserControlLed ledOnline;
        private UserControlLed ledInfo;
        private Label labelSN;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every child control is created first, then layout is suspended on each container and the
        /// logo's BeginInit is called. Sizes, positions and texts come from the resource file
        /// through ApplyResources. Layout resumes only at the end, so it is computed once rather
        /// than after every property change.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserControlConfigHeader));
            this.pictureBoxLogo = new PictureBox();
            this.panelRight = new Panel();
            this.ledInfo = new UserControlLed();
            this.ledOnline = new UserControlLed();
            this.labelConfig = new Label();
            this.labelPort = new Label();
            this.labelOnline = new Label();
            this.labelInfo = new Label();
            this.panelCenter = new Panel();
            this.panel1 = new Panel();
            this.labelSN = new Label();
            this.labelKKS = new Label();
            this.labelHeader = new Label();
            ((ISupportInitialize) this.pictureBoxLogo).BeginInit();
            this.panelRight.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.pictureBoxLogo, "pictureBoxLogo");
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.TabStop = false;
            this.panelRight.Controls.Add(this.ledInfo);
            this.panelRight.Controls.Add(this.ledOnline);
            this.panelRight.Controls.Add(this.labelConfig);
            this.panelRight.Controls.Add(this.labelPort);
            this.panelRight.Controls.Add(this.labelOnline);
            this.panelRight.Controls.Add(this.labelInfo);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            this.ledInfo._Value = Led.GREY;
            this.ledInfo.BackColor = Color.Transparent;
            resources.ApplyResources(this.ledInfo, "ledInfo");
            this.ledInfo.Name = "ledInfo";
            this.ledOnline._Value = Led.GREY;
            this.ledOnline.BackColor = Color.Transparent;
            resources.ApplyResources(this.ledOnline, "ledOnline");
            this.ledOnline.Name = "ledOnline";
            this.labelConfig.AutoEllipsis = true;
            this.labelConfig.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelConfig, "labelConfig");
            this.labelConfig.Name = "labelConfig";
            this.labelPort.AutoEllipsis = true;
            this.labelPort.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            this.labelOnline.AutoEllipsis = true;
            this.labelOnline.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelOnline, "labelOnline");
            this.labelOnline.Name = "labelOnline";
            this.labelInfo.AutoEllipsis = true;
            this.labelInfo.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = SystemColors.ControlText;
            this.labelInfo.Name = "labelInfo";
            this.panelCenter.Controls.Add(this.panel1);
            this.panelCenter.Controls.Add(this.labelHeader);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            this.panel1.Controls.Add(this.labelSN);
            this.panel1.Controls.Add(this.labelKKS);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.labelSN.AutoEllipsis = true;
            this.labelSN.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelSN, "labelSN");
            this.labelSN.Name = "labelSN";
            this.labelKKS.AutoEllipsis = true;
            this.labelKKS.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelKKS, "labelKKS");
            this.labelKKS.Name = "labelKKS";
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.Name = "labelHeader";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelCenter);
            base.Controls.Add(this.panelRight);
            base.Controls.Add(this.pictureBoxLogo);
            base.Name = "UserControlConfigHeader";
            ((ISupportInitialize) this.pictureBoxLogo).EndInit();
            this.panelRight.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public string _HeaderText
        {
            get
            {
                return labelHeader.Text;
            }
            set
            {
                labelHeader.Text = value;
            }
        }

        public string _SerialNumberText
        {
            get
            {
                return labelSN.Text;
            }
            set
            {
                labelSN.Text = value;
            }
        }

        public string _KKSText
        {
            get
            {
                return labelKKS.Text;
            }
            set
            {
                labelKKS.Text = value;
            }
        }

        public string _ComPortText
        {
            get
            {
                return labelPort.Text;
            }
            set
            {
                labelPort.Text = value;
            }
        }

        public string _InfoText
        {
            get
            {
                return labelInfo.Text;
            }
            set
            {
                labelInfo.Text = value;
            }
        }

        public Color _InfoForeColor
        {
            get
            {
                return labelInfo.ForeColor;
            }
            set
            {
            }
        }

        /// <summary>
        /// The three controls are shown or hidden together, but the getter reads only ledInfo.
        /// Control.Visible also returns false while the control or any parent is not shown, so
        /// reading this right after setting true can still give false.
        /// </summary>
        public bool _ConfigVisible
        {
            get
            {
                return this.ledInfo.Visible;
            }
            set
            {
                labelConfig.Visible = value;
                labelInfo.Visible = value;
                ledInfo.Visible = value;
            }
        }

        /// <summary>
        /// This hides or shows the KKS and serial-number labels as a pair. As with _ConfigVisible,
        /// the getter reads only labelKKS and depends on the parents being shown.
        /// </summary>
        public bool _KKS_SN_Visible
        {
            get
            {
                return this.labelKKS.Visible;
            }
            set
            {
                labelKKS.Visible = value;
                labelSN.Visible = value;
            }
        }

        /// <summary>
        /// This switches the online label, its LED and the port label together.
        /// </summary>
        public bool _Online_Visible
        {
            get
            {
                return this.labelOnline.Visible;
            }
            set
            {
                labelOnline.Visible = value;
                ledOnline.Visible = value;
                labelPort.Visible = value;
            }
        }

        /// <summary>
        /// This property is write-only. The chosen Led value goes straight to ledInfo, and nothing
        /// here changes labelInfo's text to match.
        /// </summary>
        public Led _InfoIcon
        {
            set
            {
                ledInfo._Value = value;
            }
        }
        /// <summary>
        /// Offline, Alarm and NoData all set the same text id 591, and only Online uses 166. The
        /// LED colour tells them apart: grey, red, yellow or green. For example, Alarm gives the
        /// 591 text with a red LED. Any other ModuleState value leaves both the label and the LED
        /// as they were.
        /// </summary>
        public ModuleState _Online
        {
            set
            {
                switch (value)
                {
                    case ModuleState.Offline:
                        labelOnline.Text = ml.ml_string(591, "Offline");
                        ledOnline._Value = Led.GREY;
                        return;
                    case ModuleState.Alarm:
                        labelOnline.Text = ml.ml_string(591, "Offline");
                        ledOnline._Value = Led.RED;
                        return;
                    case ModuleState.Online:
                        labelOnline.Text = ml.ml_string(166, "Online");
                        ledOnline._Value = Led.GREEN;
                        return;
                    case ModuleState.NoData:
                        labelOnline.Text = ml.ml_string(591, "Offline");
                        ledOnline._Value = Led.YELLOW;
                        return;
                }
            }
        }

        /// <summary>
        /// The static LanguageChanged event holds a reference to this control, keeping it reachable
        /// until the Disposed handler unsubscribes. That handler and this subscription must stay
        /// paired.
        /// </summary>
        public UserControlConfigHeader()
        {
            this.InitializeComponent();
            this.Disposed += new System.EventHandler(this.UserControlConfigHeader_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        public void UserControlConfigHeader_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        /// <summary>
        /// Only the title, set from text id 164, and labelConfig, reloaded from resources, are
        /// refreshed on a language change. The other labels keep whatever callers last wrote.
        /// Because the method is virtual, a derived control can override it to refresh more.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserControlConfigHeader));

            // labelHeader
            this.labelHeader.Text = ml.ml_string(164, "MONITOR-KONFIGURATION");

            // labelConfig
            resources.ApplyResources(this.labelConfig, "labelConfig");
        }
    }
}
