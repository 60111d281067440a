/*
 * Shows a dialog that requests a password-reset code from the device and displays the returned
 * code and serial number. On load, gGetCode sets both fields to "..." and queues a reset request
 * command through the module's command list. The answer comes back through the module's realData
 * DataChangedEvent, and realData_DataChangedEvent copies the random code and serial number into
 * the read-only text boxes. The constructor subscribes to the data and language-change events, and
 * the Disposed handler removes both subscriptions. OK closes the dialog, and F1 opens a help topic
 * whose file path is itself localized.
 */
namespace Plugin_DOPS_200.Forms
{
    using System;
    using System.Windows.Forms;

    using JalsaLia.HelpFinder;

    using MultiLang;

    using Plugin_DOPS_200.Core;
    using Plugin_DOPS_200.DataTypes;

   
    /// <summary>
    /// Read-only dialog: the user can only read the code and serial number and then close it with
    /// OK.
    /// </summary>
    public class FormResetKeyWord : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxInfo1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInfo2;
        /// <summary>
        /// Source of both the realData events and the command queue; the constructor dereferences
        /// it, so a null module fails there.
        /// </summary>
        private Module _module;
      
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResetKeyWord));
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxInfo2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxInfo1 = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.labelSN = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxInfo2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxInfo1);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.textBoxSerialNumber);
            this.panel1.Controls.Add(this.labelSN);
            this.panel1.Controls.Add(this.textBoxCode);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textBoxInfo2
            // 
            this.textBoxInfo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxInfo2, "textBoxInfo2");
            this.textBoxInfo2.Name = "textBoxInfo2";
            this.textBoxInfo2.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxInfo1
            // 
            this.textBoxInfo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxInfo1, "textBoxInfo1");
            this.textBoxInfo1.Name = "textBoxInfo1";
            this.textBoxInfo1.ReadOnly = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxSerialNumber
            // 
            resources.ApplyResources(this.textBoxSerialNumber, "textBoxSerialNumber");
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.ReadOnly = true;
            // 
            // labelSN
            // 
            resources.ApplyResources(this.labelSN, "labelSN");
            this.labelSN.Name = "labelSN";
            // 
            // textBoxCode
            // 
            resources.ApplyResources(this.textBoxCode, "textBoxCode");
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.ReadOnly = true;
            // 
            // FormResetKeyWord
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "FormResetKeyWord";
            this.Load += new System.EventHandler(this.FormResetKeyWord_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormResetKeyWord_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }       

        /// <summary>
        /// InitializeComponent must run before the text boxes are touched, because it is what
        /// creates them.
        /// </summary>
        public FormResetKeyWord(Module mod)
        {
            this._module = mod;
            InitializeComponent();
            // Placeholder shown until a reset ID record arrives from the device.
            textBoxCode.Text = "...";
            textBoxSerialNumber.Text = "...";
            // The data event can outlive this form, which is why FormResetKeyWord_Disposed removes
            // this handler again.
            this._module.realData.DataChangedEvent += new DataChangedDelegate(realData_DataChangedEvent);
            this.Disposed += new EventHandler(this.FormResetKeyWord_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(this.ml_UpdateControls);
        }


        /// <summary>
        /// Every data record from the module passes through here, and only
        /// MMS6370PasswordResetIdData changes the display; any other Data_3_0 type is ignored.
        /// </summary>
        private void realData_DataChangedEvent(System.Object sender, System.EventArgs e, Plugin_DOPS_200.DataTypes.Data_3_0 data)
        {
            if (data is MMS6370PasswordResetIdData)
            {
                MMS6370PasswordResetIdData d = (MMS6370PasswordResetIdData)data;
                textBoxCode.Text = d.Random.ToString();
                textBoxSerialNumber.Text = d.SerNo;
            }
        }

        #region Events...

        // ***********************************************************************
        /// <summary>
        /// OnLayout
        /// </summary>
        /// <param name="levent">LayoutEventArgs</param>
        // ***********************************************************************
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        } // OnLayout

        // ***********************************************************************
        /// <summary>
        /// To be run for de- initialisations
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        /// <returns>void</returns>
        // ***********************************************************************
        public void FormResetKeyWord_Disposed(Object sender, EventArgs e)
        {
            // ***********************************************************************
            // remove the delegate of the language changed event
            // ***********************************************************************
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(this.ml_UpdateControls);
            // Removing with a freshly built delegate works because delegates compare equal when
            // their target and method match.
            this._module.realData.DataChangedEvent -= new DataChangedDelegate(realData_DataChangedEvent);
        } // FormResetKeyWord_Disposed

        // ***********************************************************************
        /// <summary>
        /// Update all controls on ml language change
        /// </summary>
        /// <returns>void</returns>
        // ***********************************************************************
        protected virtual void ml_UpdateControls()
        {
            // Each ml_string call takes a text ID and a fallback string; the fallback is used when
            // no translation for that ID exists.
            buttonOK.Text = ml.ml_string(186, "OK");            
            this.Text = ml.ml_string(519, "Geräte Kennwort zurücksetzten");            
            this.label1.Text = ml.ml_string(521, "Code:");
            this.labelSN.Text = ml.ml_string(523, "  S/N:");
            this.textBoxInfo1.Text = ml.ml_string(522, "Mit Hilfe des angeforderten Code kann das Geräte Kennwort zurückgesetzt werden!");
            this.textBoxInfo2.Text = ml.ml_string(520, "Mit der Seriennummer und diesem Code kann ein Rücksetzungskennwort generiert werden!");
        } // ml_UpdateControls

        /// <summary>
        /// Clearing both fields first means any value still shown from an earlier request is never
        /// mistaken for the answer to this one.
        /// </summary>
        private void gGetCode()
        {
          textBoxCode.Text = "...";
          textBoxSerialNumber.Text = "...";  
         _module.commands.AddCommand(JalsaLia.M6Comands.MMS6350_Password_Reset_Request, 1, 0,0,0,0);

        }
        #endregion Events...

        #region Handlers...

        // ***********************************************************************
        /// <summary>
        /// Handle the ok click event
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The eventargs of the event</param>
        /// <returns>void</returns>
        // ***********************************************************************
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // *******************************************************
            // Check arguments
            // *******************************************************
            if (this._module == null)
            {
                // With no module, OK leaves the dialog open.
                return;
            }

            this.Close();
        } // buttonOK_Click

        #endregion Handlers...

        /// <summary>
        /// Each time the form loads, a new reset request is queued.
        /// </summary>
        private void FormResetKeyWord_Load(object sender, EventArgs e)
        {
          gGetCode();
        }

        private void FormResetKeyWord_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
          StdHelp help = new StdHelp();
          help.Command = HelpNavigator.TopicId;
          // The help file path also goes through ml_string, so each language can point to its own
          // .chm file; Id selects the topic inside it.
          help.Url = ml.ml_string(679, @".\help\GA_CSI_6300_SIS_DE.chm");
          help.Id = "131096";
          this.ShopHelp(help);
        }
    }
}
