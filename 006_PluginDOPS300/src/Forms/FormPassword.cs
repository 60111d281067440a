/*
 * Builds a fixed-size password dialog for one module whose OK button follows the module's own
 * password check. OK writes the typed text into module.password and closes with DialogResult.OK,
 * while Cancel or Escape closes with Cancel. The texts come from ml_UpdateControls, which runs at
 * construction and on every language change until the form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Forms.Components;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Asks for the device password of a module. OK stores it as the module's password (and in
    /// the user's profile) and closes with OK; the caller then checks it on the module.
    /// </summary>
    public class FormPassword : Form
    {
        private readonly UserControlPassword userControlPassword = new UserControlPassword();
        private readonly Button buttonOk = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly Module module;

        public FormPassword(Module module)
        {
            this.module = module;

            userControlPassword.Location = new Point(8, 8);
            // Re-evaluated on every edit, so OK is enabled exactly while checkPassword accepts the
            // current text.
            userControlPassword.PasswordChanged += (s, e) => buttonOk.Enabled = module.password.checkPassword(userControlPassword.Password);
            buttonOk.SetBounds(130, 80, 80, 26);
            // Off at the start because no PasswordChanged has fired yet for the empty field.
            buttonOk.Enabled = false;
            buttonOk.Click += buttonOk_Click;
            buttonCancel.SetBounds(220, 80, 80, 26);
            buttonCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { userControlPassword, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(310, 114);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            // The runtime's event is static, so unsubscribing on Disposed stops it from holding
            // the form and from updating disposed controls.
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
        }

        private void ml_UpdateControls()
        {
            Text = ml.ml_string(677, "Kennworteingabe") + " - " + module.Key.SerialNo;
            buttonOk.Text = ml.ml_string(947, "OK");
            buttonCancel.Text = ml.ml_string(948, "Abbrechen");
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Stored before DialogResult is set, so the caller already finds the new password on
            // the module when ShowDialog returns OK.
            module.password.Password = userControlPassword.Password;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
