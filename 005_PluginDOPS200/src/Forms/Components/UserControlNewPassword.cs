/*
 * Lets the user change the device password held in module.password, using a current entry and two
 * new entries. Every key-up and validating event rechecks the edited field, stores the result in a
 * per-field flag, colours the label and recomputes whether OK is enabled; the current entry only
 * counts when PasswordStatus is true. OK writes the entries to module.password, checks the current
 * one on the module, then sets the new one and reports the outcome in message boxes. The parent
 * form closes with OK on success, with Cancel if the user gives up after a failure, and with No
 * from the cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Plugin_DOPS_300.Core;

using System.Threading;
using System.Reflection;
using MLRuntime;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlNewPassword : UserControl
    {
        /// <summary>
        /// Written by both checkValueCurr and checkValueNew, so it holds whichever entry was
        /// checked last.
        /// </summary>
        private string password;
        private Core.Module module;
        /// <summary>
        /// When false, the current-password box is read-only and OK ignores currPwdState.
        /// </summary>
        private bool passwordStatus=false;
        /// <summary>
        /// Validity flags for the three boxes, all false at start; checkOkButton combines them.
        /// </summary>
        private bool currPwdState;
        private bool new1PwdState;
        private bool new2PwdState;

        public bool PasswordStatus
        {
            get { return passwordStatus; }
            set { passwordStatus = value;
                    // Only the property updates ReadOnly; assigning passwordStatus directly would
                    // leave the box unchanged.
                    textBoxCurrPassword.ReadOnly = passwordStatus == false;
                }
        }


        public Core.Module Module
        {
            get
            {
                return module;
            }

            set
            {
                module = value;
            }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public UserControlNewPassword()
        {
            InitializeComponent();
            toolTip1.SetToolTip(this.textBoxNewPassword, UserControlPassword.PASSWORD_TOOLTIP);
            toolTip1.SetToolTip(this.textBoxNewPassword2, UserControlPassword.PASSWORD_TOOLTIP);
            // With every flag still false, OK starts disabled.
            checkOkButton();

            this.Disposed += new EventHandler(UserControlNewPassword_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        private void textBoxCurrPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            checkValueCurr(sender);
            checkOkButton();
        }


        private void textBoxNewPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            checkValueNew(sender);
            checkOkButton();
        }

        private void checkOkButton()
        {
            if (PasswordStatus)
            {
                // Example: a valid current entry and matching valid new entries give true && true
                // && true, so OK is enabled; an empty current entry keeps it off.
                buttonOk.Enabled = currPwdState && new1PwdState && new2PwdState;
            }
            else
            {
                buttonOk.Enabled = new1PwdState && new2PwdState;
            }         
        }

        private void textBoxCurrPassword_KeyUp(object sender, KeyEventArgs e)
        {
            checkValueCurr(sender);
            checkOkButton();
        }

        private void textBoxNewPassword_KeyUp(object sender, KeyEventArgs e)
        {
            checkValueNew(sender);
            checkOkButton();
        }

        /// <summary>
        /// Both new boxes share this check, so typing in either compares the two texts. Differing
        /// texts clear both flags. Equal texts go to checkPassword with false, and its result
        /// becomes both flags and the return value. With module null, the flags keep their old
        /// values and the result stays false. An exception makes the result true.
        /// </summary>
        private bool checkValueNew(object sender)
        {
            bool error = false;
            try
            {
                if (sender is TextBox)
                {
                    string pwd1 = textBoxNewPassword.Text;
                    string pwd2 = textBoxNewPassword2.Text;
                    if (pwd1 != pwd2)
                    {
                        error = new1PwdState = new2PwdState = false;
                    }
                    else
                    {
                        password = pwd1;
                        if (module != null)
                        {
                            error = new1PwdState = new2PwdState = module.password.checkPassword(password, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                error = true;
            }
            finally
            {
                // A true result colours both labels black, a false one red.
                if (error)
                {
                    labelNewPassword.ForeColor = System.Drawing.Color.Black;
                    label1.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    labelNewPassword.ForeColor = System.Drawing.Color.Red;
                    label1.ForeColor = System.Drawing.Color.Red;
                }
            }
            return error;
        }

        /// <summary>
        /// An empty entry clears currPwdState. Any other entry is checked with checkPassword and
        /// flag true, and that result sets currPwdState. With module null the flag is untouched and
        /// the label turns red.
        /// </summary>
        private bool checkValueCurr(object sender)
        {
            bool error = false;
            try
            {
                if (sender is TextBox)
                {
                    password = ((TextBox)sender).Text;
                    if (module != null)
                    {
                        if (password.Length == 0)
                        {
                            error = true;
                            currPwdState = false;
                        }
                        else
                        {
                            error = currPwdState = module.password.checkPassword(password, true);
                        }

                    }
                }
            }
            catch (Exception)
            {
                error = true;
            }
            finally
            {
                if (error)
                {
                    labelCurrPassword.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    labelCurrPassword.ForeColor = System.Drawing.Color.Red;
                }
            }
            return error;
        }

        private void ShowErrorInOldPwdMsg()
        {
            string caption = ml.ml_string(668, "Passwort setzen");
            string msg = ml.ml_string(408, "Fehler im alten Passwort!");

            msg = ml.ml_string(669, "Das neue Passwort wurde nicht gesetzt!") + Environment.NewLine + msg;
            MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool retVal = false;
            if (module != null)
            {
                module.password.Password = textBoxCurrPassword.Text;
                module.password.NewPassword = textBoxNewPassword.Text;
            }

            // An empty current entry skips the module check and goes straight to setting the new
            // password. An entry of exactly five characters is checked with flag true, any other
            // length with false. A failed check shows the old-password warning and leaves the
            // dialog open.
            if (textBoxCurrPassword.Text.Length == 0)
            {
                retVal = true;
            }  
            else if (textBoxCurrPassword.Text.Length == 5)
            {
                retVal = module.password.checkPasswordOnModule(true);
                if (retVal == false)
                {
                    ShowErrorInOldPwdMsg();
                }
            }
            else
            {
                retVal = module.password.checkPasswordOnModule(false);
                if (retVal == false)
                {
                    ShowErrorInOldPwdMsg();
                }
            }

            if (retVal)
            {
                // A 200 ms pause separates the check from the set call on the module.
                System.Threading.Thread.Sleep(200);
                retVal = module.password.setNewPasswordOnModule();
                if (retVal)
                {
                    string caption = ml.ml_string(668, "Passwort setzen");
                    string msg = ml.ml_string(406, "Neues Passwort gesetzt!");

                    MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Threading.Thread.Sleep(200);

                    // The form closes with OK only after the success message has been dismissed.
                    if (this.ParentForm != null)
                    {
                        this.ParentForm.DialogResult = DialogResult.OK;
                        this.ParentForm.Close();
                    }
                }
                else
                {
                    string msg = "";
                    string caption = ml.ml_string(668, "Passwort setzen");
                    msg = ml.ml_string(669, "Das neue Passwort wurde nicht gesetzt!");
                    // A five-character current entry gets message 670 instead of 669.
                    if (textBoxCurrPassword.Text.Length == 5)
                    {
                        msg = ml.ml_string(670, "Das neue Kennwort wurde nicht gesetzt!" + '\n' + "Eventuell ist das Rücksetztkennwort nicht OK!");
                    }

                    DialogResult retVal1
                          = MessageBox.Show(msg, caption, MessageBoxButtons.OKCancel);

                    // Choosing OK here leaves the dialog open for another try; Cancel closes it
                    // with Cancel.
                    if (retVal1 == DialogResult.Cancel)
                    {
                        this.ParentForm.DialogResult = DialogResult.Cancel;
                        this.ParentForm.Close();
                    }
                }
            }
        }
           

        /// <summary>
        /// The cancel button closes with No, while the failure path above closes with Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                this.ParentForm.DialogResult = DialogResult.No;
                this.ParentForm.Close();
            }
        }

        /// <summary>
        /// When PasswordStatus is false the current box is read-only, so focus moves to the next
        /// tab stop after it, wrapping if needed.
        /// </summary>
        private void UserControlNewPassword_VisibleChanged(object sender, EventArgs e)
        {
            if (passwordStatus == false)
            {
                this.SelectNextControl(this.textBoxCurrPassword, true, true, true, true);
            }
        }

        /// <summary>
        /// Removes the static subscription made in the constructor, so the event no longer
        /// references this control.
        /// </summary>
        public void UserControlNewPassword_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        /// <summary>
        /// Refreshes the tooltip title with the other texts; the tooltip body set in the
        /// constructor is not refreshed.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            this.buttonCancel.Text = ml.ml_string(185, "Abbrechen");
            this.buttonOk.Text = ml.ml_string(186, "OK");
            this.label1.Text = ml.ml_string(493, "Neues Geräte Kennwort bestätigen");
            this.labelCurrPassword.Text = ml.ml_string(187, "Altes Geräte Kennwort");
            this.labelNewPassword.Text = ml.ml_string(161, "Neues Geräte Kennwort");
            toolTip1.ToolTipTitle = ml.ml_string(675, "Gültige Zeichen für das Kennwort:");
        }
    }
}
