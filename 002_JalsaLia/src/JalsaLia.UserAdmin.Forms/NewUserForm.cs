/*
 * Dialog that creates a user. Apply checks that both password entries match, lets UserManager
 * judge the password, and then asks it to create the user. Any failed step keeps the dialog open.
 */
using System.Windows.Forms;
using MultiLang;

namespace JalsaLia.UserAdmin.Forms
{
    public class NewUserForm : UserFormBase
    {
        private readonly TextBox textBoxUser;
        private readonly TextBox textBoxPassword;
        private readonly TextBox textBoxRepeat;

        public NewUserForm() : base(ml.ml_string(111, "Neuer Benutzer"))
        {
            textBoxUser = AddField(ml.ml_string(108, "Benutzer"), false);
            textBoxPassword = AddField(ml.ml_string(109, "Passwort"), true);
            textBoxRepeat = AddField(ml.ml_string(112, "Passwort wiederholen"), true);
        }

        protected override bool Apply()
        {
            UserManager manager = UserManager.Instance;
            if (textBoxPassword.Text != textBoxRepeat.Text)
            {
                MessageBox.Show(this, ml.ml_string(113, "Die Passwörter stimmen nicht überein!"), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A rejected password returns here without any message from this form.
            if (!manager.UI_CheckPassword(textBoxPassword.Text)) return false;
            // A false result from CreateNewUser is reported below as a name that already exists.
            if (manager.CreateNewUser(textBoxUser.Text, textBoxPassword.Text)) return true;
            MessageBox.Show(this, string.Format(ml.ml_string(114, "Benutzer: {0} ist schon vorhanden!"), textBoxUser.Text), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
