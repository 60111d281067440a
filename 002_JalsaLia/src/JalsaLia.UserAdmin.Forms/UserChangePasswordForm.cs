/*
 * Dialog for the logged-in user's own password. Apply checks the old password against the stored
 * user data, then checks that the new entries match and pass UserManager's check. Only after all
 * of that does it set the password and save.
 */
using System.Windows.Forms;
using MultiLang;

namespace JalsaLia.UserAdmin.Forms
{
    /// <summary>
    /// Changes the password of the logged-in user and saves the user data.
    /// </summary>
    public class UserChangePasswordForm : UserFormBase
    {
        private readonly TextBox textBoxOld;
        private readonly TextBox textBoxNew;
        private readonly TextBox textBoxRepeat;

        public UserChangePasswordForm() : base(ml.ml_string(115, "Kennwort ändern"))
        {
            textBoxOld = AddField(ml.ml_string(116, "Altes Passwort"), true);
            textBoxNew = AddField(ml.ml_string(117, "Neues Passwort"), true);
            textBoxRepeat = AddField(ml.ml_string(112, "Passwort wiederholen"), true);
        }

        protected override bool Apply()
        {
            UserManager manager = UserManager.Instance;
            IUser user = manager.GetCurrentUser();
            // Having no logged-in user produces the same message as a wrong old password.
            if (user == null || !manager.UserData.isPasswordOk(user.LoginName, textBoxOld.Text))
            {
                MessageBox.Show(this, ml.ml_string(110, "Benutzer oder Passwort falsch!"), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (textBoxNew.Text != textBoxRepeat.Text)
            {
                MessageBox.Show(this, ml.ml_string(113, "Die Passwörter stimmen nicht überein!"), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The password is changed only after every check has passed, so a failed check leaves
            // the old one in place.
            if (!manager.UI_CheckPassword(textBoxNew.Text)) return false;
            user.Password = textBoxNew.Text;
            // save writes the whole user list, so any other unsaved edits in memory go to disk
            // too.
            manager.UserData.save();
            return true;
        }
    }
}
