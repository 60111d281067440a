/*
 * Drives UserManager's dialog actions for creating users, logging in, changing passwords and
 * logging out through Ui.WithDialogs, which hands each modal form that opens to a callback. Fill
 * and FillPassword write the form's private text boxes by field name and click OK. The callback
 * returns false for any other form, and WithDialogs then closes that form. Each test starts from a
 * new UserData whose file lies in a fresh random temp folder.
 */
using System.IO;
using System.Windows.Forms;
using JalsaLia.UserAdmin;
using JalsaLia.UserAdmin.ConfigData;
using JalsaLia.UserAdmin.Forms;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// Benutzer > Login, Logout, Kennwort ändern and Verwaltung, through UserManager's dialogs.
    /// </summary>
    public class UserFormsTests
    {
        /// <summary>
        /// The shared singleton keeps its users and current login between tests, so the constructor
        /// resets it.
        /// </summary>
        private readonly UserManager manager = UserManager.Instance;

        public UserFormsTests()
        {
            // FileName is set before Init so that Init works with this test's own file, not one
            // saved by another test.
            UserData.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "userdata.xml");
            manager.UserData = new UserData();
            manager.Init();
        }

        /// <summary>
        /// Texts fill, by position, the user, password and repeat boxes: two texts suit the login
        /// form, three the new-user form. Returns true only if an OK button was found and its click
        /// left DialogResult OK.
        /// </summary>
        private static bool Fill(Form form, params string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
                Ui.Field<TextBox>(form, new[] { "textBoxUser", "textBoxPassword", "textBoxRepeat" }[i]).Text = texts[i];
            return Ui.Click(form, "OK") && form.DialogResult == DialogResult.OK;
        }

        private static bool FillPassword(Form form, string old, string neu, string repeat)
        {
            Ui.Field<TextBox>(form, "textBoxOld").Text = old;
            Ui.Field<TextBox>(form, "textBoxNew").Text = neu;
            Ui.Field<TextBox>(form, "textBoxRepeat").Text = repeat;
            return Ui.Click(form, "OK") && form.DialogResult == DialogResult.OK;
        }

        [Fact]
        public void AdminCreatesAUserWhoLogsInChangesThePasswordAndLogsOut()
        {
            // Creating a user is done as Admin, so the login must come first.
            Assert.True(manager.LoginUser("Admin", "Admin1"));
            Ui.WithDialogs(() => manager.UI_CreateNewUser(), form => form is NewUserForm && Fill(form, "Service", "secret1", "secret1"));
            Assert.True(manager.IsUserAvailable("Service"));

            Ui.WithDialogs(() => manager.UI_LoginUser(), form => form is UserLoginForm && Fill(form, "Service", "secret1"));
            Assert.Equal("Service", manager.GetCurrentUser().LoginName);
            Ui.WithDialogs(() => manager.UI_ChangePassword(), form => form is UserChangePasswordForm && FillPassword(form, "secret1", "better22", "better22"));

            // Every dialog the logout opens is closed unanswered.
            Ui.WithDialogs(() => manager.UI_LogoutUser(), form => false);
            Assert.Equal("View", manager.GetCurrentUser().LoginName);
            // After the change, only the new password logs in.
            Assert.False(manager.LoginUser("Service", "secret1"));
            Assert.True(manager.LoginUser("Service", "better22"));
        }

        [Fact]
        public void WrongPasswordAndTooShortNewPasswordAreRefused()
        {
            // Dialogs is static and shared, so it is cleared to hold only this test's texts.
            Ui.Dialogs.Clear();
            Ui.WithDialogs(() => manager.UI_LoginUser(), form =>
                form is UserLoginForm ? Fill(form, "Admin", "wrong") : false);
            Assert.Equal("View", manager.GetCurrentUser().LoginName);
            Assert.Contains(Ui.Dialogs, d => d.Contains("Passwort falsch"));

            manager.LoginUser("Admin", "Admin1");
            Ui.WithDialogs(() => manager.UI_ChangePassword(), form =>
                form is UserChangePasswordForm ? FillPassword(form, "Admin1", "abc", "abc") : false);
            Assert.Contains(Ui.Dialogs, d => d.Contains("zuwenig Zeichen"));
            // The refused three-character password leaves Admin1 in place.
            Assert.True(manager.UserData.isPasswordOk("Admin", "Admin1"));
        }

        [Fact]
        public void UserWithoutTheRightCannotCreateUsers()
        {
            Ui.Dialogs.Clear();
            // After the constructor the current user is View, which the test expects to be
            // refused; any dialog is answered with Cancel or Abbrechen.
            Ui.WithDialogs(() => Assert.False(manager.UI_CreateNewUser()), form => Ui.Click(form, "Cancel") || Ui.Click(form, "Abbrechen"));
            Assert.Contains(Ui.Dialogs, d => d.Contains("nicht die notwendigen Rechte"));
        }
    }
}
