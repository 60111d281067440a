/*
 * Shows a header bar for a configuration view: a title, serial-number and KKS labels, a
 * configuration info text with an LED, and an online state with an LED and a port label. The child
 * controls sit in one flow panel, and callers change texts, visibility and LED colours through
 * properties that write straight to those controls. The _Online setter turns a ModuleState into a
 * localized label text and an LED colour. The constructor subscribes to the static
 * language-changed event and the Disposed handler removes that subscription, so the static event
 * does not keep a disposed control reachable.
 */
#region using block

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using MultiLang;
using JalsaLia.Interfaces;

#endregion

namespace Plugin_DOPS_300.Forms.Components
{
    // --------------------------------------------------------------------
    #region UserControlConfigHeader


    public class UserControlConfigHeader : UserControl
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.Label labelKKS;
        private UserControlLed ledInfo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelConfig;
        private System.Windows.Forms.Label labelInfo;
        private UserControlLed ledOnline;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelOnline;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label labelHeader;

        #region -- Ctor --
        public UserControlConfigHeader()
        {
            InitializeComponent();

            // Pairs with the subscription below; the Disposed handler must undo it, or the static
            // event would keep calling into a disposed control.
            Disposed += new EventHandler(UserControlConfigHeader_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
        #endregion

        #region -- Designer generated code --
 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The flow panel places its children in the order they are added: header, serial/KKS
        /// panel, info LED, config panel, online LED, port panel. Reordering the Add calls reorders
        /// the header.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlConfigHeader));
            this.panelCenter = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSN = new System.Windows.Forms.Label();
            this.labelKKS = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelConfig = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelOnline = new System.Windows.Forms.Label();
            this.ledInfo = new UserControlLed();
            this.ledOnline = new UserControlLed();
            this.panelCenter.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel4);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.ledInfo);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.ledOnline);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelHeader);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.Name = "labelHeader";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelSN);
            this.panel1.Controls.Add(this.labelKKS);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelSN
            // 
            this.labelSN.AutoEllipsis = true;
            this.labelSN.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelSN, "labelSN");
            this.labelSN.Name = "labelSN";
            // 
            // labelKKS
            // 
            resources.ApplyResources(this.labelKKS, "labelKKS");
            this.labelKKS.AutoEllipsis = true;
            this.labelKKS.BackColor = System.Drawing.Color.Transparent;
            this.labelKKS.Name = "labelKKS";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.labelConfig);
            this.panel2.Controls.Add(this.labelInfo);
            this.panel2.Name = "panel2";
            // 
            // labelConfig
            // 
            this.labelConfig.AutoEllipsis = true;
            this.labelConfig.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelConfig, "labelConfig");
            this.labelConfig.Name = "labelConfig";
            // 
            // labelInfo
            // 
            this.labelInfo.AutoEllipsis = true;
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelInfo.Name = "labelInfo";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.labelPort);
            this.panel3.Controls.Add(this.labelOnline);
            this.panel3.Name = "panel3";
            // 
            // labelPort
            // 
            this.labelPort.AutoEllipsis = true;
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            // 
            // labelOnline
            // 
            this.labelOnline.AutoEllipsis = true;
            this.labelOnline.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelOnline, "labelOnline");
            this.labelOnline.Name = "labelOnline";
            // 
            // ledInfo
            // 
            this.ledInfo._Value = Led.GREY;
            this.ledInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ledInfo, "ledInfo");
            this.ledInfo.Name = "ledInfo";
            // 
            // ledOnline
            // 
            this.ledOnline._Value = Led.GREY;
            this.ledOnline.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ledOnline, "ledOnline");
            this.ledOnline.Name = "ledOnline";
            // 
            // UserControlConfigHeader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelCenter);
            this.Name = "UserControlConfigHeader";
            this.panelCenter.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Sprach support

        // --------------------------------------------------------------------
        #region UserControlConfigHeader_Disposed

        public void UserControlConfigHeader_Disposed(object sender, EventArgs e)
        {
            // A fresh delegate instance can be removed because delegates compare equal by target
            // and method.
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
        #endregion

        #region ml_UpdateControls()
        protected virtual void ml_UpdateControls()
        {
            // On a language change, only labelHeader (from the string table by id, with a German
            // default) and labelConfig (re-read from the resources for the current UI culture) are
            // refreshed. Texts set through the properties, including labelOnline, keep their old
            // language until a caller assigns them again.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlConfigHeader));
            labelHeader.Text = ml.ml_string(164, "MONITOR-KONFIGURATION");
            resources.ApplyResources(labelConfig, "labelConfig");
        }
        // --------------------------------------------------------------------
        #endregion

        #endregion

        #region -- Properties --

        public string _HeaderText
        {
            // No backing field: each getter returns whatever the label currently shows, including
            // text replaced by ml_UpdateControls.
            get { return labelHeader.Text; }
            set { labelHeader.Text = value; }
        }

        public string _SerialNumberText
        {
            get { return labelSN.Text; }
            set { labelSN.Text = value; }
        }

        public string _KKSText
        {
            get { return labelKKS.Text; }
            set { labelKKS.Text = value; }
        }

        public string _ComPortText
        {
            get { return labelPort.Text; }
            set { labelPort.Text = value; }
        }

        public string _InfoText
        {
            get { return labelInfo.Text; }
            set { labelInfo.Text = value; }
        }
        public Color _InfoForeColor
        {
            get { return labelInfo.ForeColor; }
            set { }
        }
        public bool _ConfigVisible
        {
            // The three controls are always set together, so ledInfo's visibility alone stands for
            // all of them.
            get { return ledInfo.Visible; }
            set
            {
                labelConfig.Visible = value;
                labelInfo.Visible = value;
                ledInfo.Visible = value;
            }
        }
        public bool _KKS_SN_Visible
        {
            // Reads labelKKS only; labelSN is assumed to match because the setter changes both.
            get { return labelKKS.Visible; }
            set
            {
                labelKKS.Visible = value;
                labelSN.Visible = value;
            }
        }

        public bool _Online_Visible
        {
            // Reads labelOnline only; the setter keeps ledOnline and labelPort in step with it.
            get { return labelOnline.Visible; }
            set
            {
                labelOnline.Visible = value;
                ledOnline.Visible = value;
                labelPort.Visible = value;
            }
        }

        /// <summary>
        /// Write-only: the LED colour cannot be read back through this control.
        /// </summary>
        public Led _InfoIcon
        {
            set { ledInfo._Value = value; }
        }

        public ModuleState _Online
        {
            set
            {
                // Only STATE_ONLINE yields "Online" with a green LED. OFFLINE, ERROR and TIMEOUT
                // all show "Offline" and differ only by LED colour: grey, red and yellow. Any
                // other value falls to default and leaves the text and the LED as they were.
                switch (value)
                {
                    default:
                        break;
                    case ModuleState.STATE_OFFLINE:
                        labelOnline.Text = ml.ml_string(591, "Offline");
                        ledOnline._Value = Led.GREY;
                        break;
                    case ModuleState.STATE_ERROR:
                        labelOnline.Text = ml.ml_string(591, "Offline");
                        ledOnline._Value = Led.RED;
                        break;
                    case ModuleState.STATE_ONLINE:
                        labelOnline.Text = ml.ml_string(166, "Online");
                        ledOnline._Value = Led.GREEN;
                        break;
                    case ModuleState.STATE_TIMEOUT:
                        labelOnline.Text = ml.ml_string(591, "Offline");
                        ledOnline._Value = Led.YELLOW;
                        break;
                }
            }
        }
        #endregion

    }
    #endregion
    // --------------------------------------------------------------------
}
