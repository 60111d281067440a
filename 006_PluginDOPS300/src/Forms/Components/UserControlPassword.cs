using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Entry of a device password (hidden characters), with the rule as tool tip.
    /// </summary>
    public class UserControlPassword : UserControl
    {
        /// <summary>
        /// The rule for device passwords (see ModulePassword.checkPassword).
        /// </summary>
        public static string PASSWORD_TOOLTIP
        {
            get { return ml.ml_string(949, "6 bis 20 Zeichen: Buchstaben, Ziffern und Sonderzeichen ohne Umlaute"); }
        }

        private readonly Label labelPassword = new Label();
        private readonly TextBox textBoxPassword = new TextBox();
        private readonly ToolTip toolTip = new ToolTip();

        public event EventHandler PasswordChanged;

        public UserControlPassword()
        {
            labelPassword.SetBounds(0, 4, 290, 18);
            textBoxPassword.SetBounds(0, 26, 290, 20);
            textBoxPassword.UseSystemPasswordChar = true;
            textBoxPassword.MaxLength = 20;
            textBoxPassword.TextChanged += (s, e) =>
            {
                if (PasswordChanged != null) PasswordChanged(this, EventArgs.Empty);
            };
            Controls.Add(labelPassword);
            Controls.Add(textBoxPassword);
            Size = new Size(294, 52);

            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
        }

        private void ml_UpdateControls()
        {
            labelPassword.Text = ml.ml_string(950, "Gerätekennwort:");
            toolTip.SetToolTip(textBoxPassword, PASSWORD_TOOLTIP);
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }
    }
}
