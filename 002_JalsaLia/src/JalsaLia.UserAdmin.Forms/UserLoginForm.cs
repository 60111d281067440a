/*
 * Login dialog. Apply hands the name and password to UserManager.LoginUser and stays open with a
 * warning when the login fails.
 */
using System.Windows.Forms;
using MultiLang;

namespace JalsaLia.UserAdmin.Forms
{
    public class UserLoginForm : UserFormBase
    {
        private readonly TextBox textBoxUser;
        private readonly TextBox textBoxPassword;

        public UserLoginForm() : base(ml.ml_string(107, "Login"))
        {
            textBoxUser = AddField(ml.ml_string(108, "Benutzer"), false);
            textBoxPassword = AddField(ml.ml_string(109, "Passwort"), true);
        }

        protected override bool Apply()
        {
            if (UserManager.Instance.LoginUser(textBoxUser.Text, textBoxPassword.Text))
                return true;
            MessageBox.Show(this, ml.ml_string(110, "Benutzer oder Passwort falsch!"), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
