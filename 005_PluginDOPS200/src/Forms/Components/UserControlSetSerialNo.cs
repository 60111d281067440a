/*
 * Provides dialog content for giving a Module a new serial number. It shows the current number
 * read-only and checks the new one as the user edits it. Each key release and each Validating pass
 * runs the text through the serialNo object's check, which enables OK with a black label or
 * disables it with a red label. OK stores the number in the module's configData and closes the
 * hosting form with DialogResult.OK, while Cancel closes it with DialogResult.No. The language
 * subscription made in the constructor is removed again on Disposed.
 */
namespace Plugin_DOPS_300.Forms.Components
{
    using JalsaLia.Interfaces;
    using MLRuntime;
    using MultiLang;
    using Plugin_DOPS_300;
    using Plugin_DOPS_300.DataTypes;
    using Plugin_DOPS_300.Core;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UserControlSetSerialNo : UserControl
    {
        private IContainer components;
        private Button buttonCancel;
        private Button buttonOk;
        private Label labelNewSerialNo;
        private TextBox textBoxCurrSerialNo;
        private Label labelCurrSerialNo;
        private TextBox textBoxNewSerialNo;
        /// <summary>
        /// Validation calls check on this object, and the OK handler writes the new text into it
        /// before assigning it to the module.
        /// </summary>
        MMS6370SerialNoData serialNo;
        Module module = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserControlSetSerialNo));
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.labelNewSerialNo = new Label();
            this.textBoxCurrSerialNo = new TextBox();
            this.labelCurrSerialNo = new Label();
            this.textBoxNewSerialNo = new TextBox();
            base.SuspendLayout();
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            resources.ApplyResources(this.labelNewSerialNo, "labelNewSerialNo");
            this.labelNewSerialNo.Name = "labelNewSerialNo";
            resources.ApplyResources(this.textBoxCurrSerialNo, "textBoxCurrSerialNo");
            this.textBoxCurrSerialNo.Name = "textBoxCurrSerialNo";
            this.textBoxCurrSerialNo.ReadOnly = true;
            this.textBoxCurrSerialNo.TabStop = false;
            resources.ApplyResources(this.labelCurrSerialNo, "labelCurrSerialNo");
            this.labelCurrSerialNo.Name = "labelCurrSerialNo";
            resources.ApplyResources(this.textBoxNewSerialNo, "textBoxNewSerialNo");
            this.textBoxNewSerialNo.Name = "textBoxNewSerialNo";
            this.textBoxNewSerialNo.Validating += new CancelEventHandler(this.textBoxNewSerialNo_Validating);
            this.textBoxNewSerialNo.KeyUp += new KeyEventHandler(this.textBoxNewSerialNo_KeyUp);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.textBoxNewSerialNo);
            base.Controls.Add(this.textBoxCurrSerialNo);
            base.Controls.Add(this.labelCurrSerialNo);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.labelNewSerialNo);
            base.Name = "UserControlSetSerialNo";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// This returns the field even when OK was never pressed. Its SerialNo is assigned only in
        /// buttonOk_Click.
        /// </summary>
        public MMS6370SerialNoData SerialNo
        {
            get
            {
                return serialNo;
            }
        }

        /// <summary>
        /// Setting this fills the read-only box with module.Key.SerialNo, so it should be assigned
        /// before the control is shown.
        /// </summary>
        public Module Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
                textBoxCurrSerialNo.Text = module.Key.SerialNo;
            }
        }

        public UserControlSetSerialNo()
        {
            serialNo = new MMS6370SerialNoData();
            this.InitializeComponent();
            this.Disposed += new System.EventHandler(this.UserControlSetSerialNo_Disposed);
            global::MLRuntime.MLRuntime.LanguageChanged += new global::MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
       }

        private void textBoxNewSerialNo_Validating(object sender, CancelEventArgs e)
        {
            checkValue(sender);
        }

        private void textBoxNewSerialNo_KeyUp(object sender, KeyEventArgs e)
        {
            checkValue(sender);
        }

        /// <summary>
        /// Returns true, and enables OK, only when check accepts the text. A sender that is not a
        /// TextBox leaves flg false, which disables OK. The finally block applies the button and
        /// label state on every path. For example, text that check rejects leaves OK disabled and
        /// the label red.
        /// </summary>
        private bool checkValue(object sender)
        {
            bool flg = false;
            string text = "";

            try
            {
                if (sender is TextBox)
                {
                    text = ((TextBox)sender).Text;
                    flg = serialNo.check(text);
                }
            }
            catch (Exception)
            {
                flg = true;
            }
            finally
            {
                if (flg)
                {
                    buttonOk.Enabled = true;
                    labelNewSerialNo.ForeColor = Color.Black;
                }
                else
                {
                    buttonOk.Enabled = false;
                    labelNewSerialNo.ForeColor = Color.Red;
                }
            }

            return flg;

        }

        /// <summary>
        /// With no module assigned, nothing is stored, yet the form still closes with
        /// DialogResult.OK.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (module != null)
            {
                serialNo.SerialNo = textBoxNewSerialNo.Text;
                module.configData.SerialNo = serialNo;
            }

            if (ParentForm != null)
            {
                ParentForm.DialogResult = DialogResult.OK;
                ParentForm.Close();
            }
        }

        /// <summary>
        /// This uses DialogResult.No rather than Cancel, so a caller should test for OK rather than
        /// for Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                ParentForm.DialogResult = DialogResult.No;
                ParentForm.Close();
            }
        }

        public void UserControlSetSerialNo_Disposed(object sender, EventArgs e)
        {
            global::MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        /// <summary>
        /// All four captions are rewritten from text ids 185, 186, 192 and 191 whenever the
        /// language changes.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            buttonCancel.Text = ml.ml_string(185, "Abbrechen");
            buttonOk.Text = ml.ml_string(186, "OK");
            labelCurrSerialNo.Text = ml.ml_string(192, "Aktuelle Seriennummer");
            labelNewSerialNo.Text = ml.ml_string(191, "Neue Seriennummer");
        }
    }
}
