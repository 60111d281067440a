/*
 * Dialog that requests a password-reset code from the device and shows the returned code and
 * serial number. On Load, gGetCode puts "..." in both fields and queues a GetPasswordReset command
 * on the module. The answer arrives later through realData.DataChangedEvent, whose handler fills
 * the fields only for MMS6370PasswordResetIdData records. The data and language subscriptions are
 * both removed in the Disposed handler, and OK just closes the form.
 */
#region Using directives

using System;
using System.Windows.Forms;
using JalsaLia.Interfaces;
using JalsaLia.HelpFinder;

#endregion

using MultiLang;

namespace Plugin_DOPS_300.Forms
{
    // --------------------------------------------------------------------
    #region PasswordRemove

    public class FormResetKeyWord : Form
    {
        private Core.Module _module;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBoxInfo1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private System.Windows.Forms.Label labelSN;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInfo2;

        #region constructor
        // -------------------------------------------------------------------
        public FormResetKeyWord(Core.Module mod)
        {
            // mod must not be null: the subscription below dereferences mod.realData, so a null
            // module throws in the constructor.
            _module = mod;
            InitializeComponent();

            // Placeholders shown until the device answers. gGetCode sets them again on Load.
            textBoxCode.Text = "...";
            textBoxSerialNumber.Text = "...";

            // The module's data object outlives this form, so this handler must be removed on
            // dispose, as FormResetKeyWord_Disposed does.
            _module.realData.DataChangedEvent += new DataChangedDelegate(realData_DataChangedEvent);
            Disposed += new EventHandler(FormResetKeyWord_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
        
        #endregion

        #region Events
        //------------------------------------------------
        private void realData_DataChangedEvent(object sender, EventArgs e, Plugin_DOPS_300.DataTypes.Data_3_0 data)
        {
            // The same event delivers every data type; anything other than a reset-id record is
            // ignored, and the fields keep their current text.
            if (data is Plugin_DOPS_300.DataTypes.MMS6370PasswordResetIdData)
            {
                Plugin_DOPS_300.DataTypes.MMS6370PasswordResetIdData d = data as Plugin_DOPS_300.DataTypes.MMS6370PasswordResetIdData;

                // The numeric code is shown through ToString and the serial number as received.
                // Both boxes are read-only, so the user can copy them but not edit them.
                textBoxCode.Text = d.Random.ToString();
                textBoxSerialNumber.Text = d.SerNo;
            }
        }

        #endregion

        #region Sprach support

        // --------------------------------------------------------------------
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }

        #region FormPasswordRemove_Disposed  

        public void FormResetKeyWord_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            // Both removals are needed: the static language event and the module's data event each
            // hold a reference to this form.
            _module.realData.DataChangedEvent -= new DataChangedDelegate(realData_DataChangedEvent);
        }
        #endregion

        #region ml_UpdateControls()

        // --------------------------------------------------------------------
        protected virtual void ml_UpdateControls()
        {
            // Replaces every visible text with the current language's string, using the German
            // texts as defaults. The initial texts come from resources in InitializeComponent.
            buttonOK.Text = ml.ml_string(186, "OK");
            Text = ml.ml_string(519, "Gerätekennwort zurücksetzen");
            label1.Text = ml.ml_string(521, "Code:");
            labelSN.Text = ml.ml_string(523, "  S/N:");
            textBoxInfo1.Text = ml.ml_string(522, "Mit Hilfe des angeforderten Code kann das Gerätekennwort zurückgesetzt werden!");
            textBoxInfo2.Text = ml.ml_string(520, "Mit der Seriennummer und diesem Code kann ein Rücksetzungskennwort generiert werden!");
        }
        #endregion

        #endregion Sprache support

        #region getCode

        private void gGetCode()
        {
            // The fields are cleared first, so values from an earlier request are never shown as
            // if they answered this one.
            textBoxCode.Text = "...";
            textBoxSerialNumber.Text = "...";

            // Nothing is returned here; the fields change only when the data event later delivers
            // a reset-id record.
            _module.Commands.AddCommand(JalsaLia.M6Comands.GetPasswordReset, 1, 0, 0, 0, 0);
        }

        #endregion

        #region buttonOK_Click

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a module the button does nothing and the form stays open.
            if (_module == null)
            {
                return;
            }

            Close();
        }

        #endregion

        #region FormPasswordRemove_Load

        private void FormResetKeyWord_Load(object sender, EventArgs e)
        {
            // Wired to Load in InitializeComponent, so each load of the form sends a new request
            // to the device.
            gGetCode();
        }
        #endregion

        #region FormPasswordRemove_HelpRequested
        private void FormResetKeyWord_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            JalsaLia.HelpFinder.StdHelp helpTopic = new JalsaLia.HelpFinder.StdHelp();
            helpTopic.Command = System.Windows.Forms.HelpNavigator.TopicId;
            helpTopic.Url = ml.ml_string(679, ".\\help\\GA_ZENLELIX_6300_3_SIS_DE.chm");
            // Same help file lookup as the new-password dialog, but with this dialog's own topic
            // id.
            helpTopic.Id = "131096";
            this.ShopHelp(helpTopic);
        }
        #endregion

        #region Designer generated code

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

        #endregion
    }
    #endregion PasswordRemove
    // --------------------------------------------------------------------
}
