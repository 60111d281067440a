/*
 * Lets an administrator browse and edit users. The list box is refilled from UserManager's user
 * data whenever it reports a load or an update. Choosing an entry copies that user into the fields
 * and right boxes. Save writes them back, saves the file and raises the update event, which
 * refills the list. New and Delete hand over to UserManager, and Exit only raises ExitUserControl.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MultiLang;

namespace JalsaLia.UserAdmin.Forms
{
    /// <summary>
    /// Benutzer > Verwaltung: the users, with name, automatic logout and rights. Creating and
    /// deleting users needs the right to manage users, changing rights the right to edit rights.
    /// </summary>
    public class UserManagerControl : UserControl
    {
        private readonly ListBox listBoxUsers = new ListBox { Dock = DockStyle.Left, Width = 160 };
        private readonly TextBox textBoxFirstName = new TextBox { Width = 200 };
        private readonly TextBox textBoxFamilyName = new TextBox { Width = 200 };
        /// <summary>
        /// Values range from 0 to 1440 minutes, which is one day; longer stored times are clipped
        /// when shown.
        /// </summary>
        private readonly NumericUpDown numericLogout = new NumericUpDown { Maximum = 1440, Width = 80 };
        private readonly CheckedListBox listRights = new CheckedListBox { Width = 300, Height = 260, CheckOnClick = true };
        private readonly Button buttonNew = new Button { AutoSize = true };
        private readonly Button buttonDelete = new Button { AutoSize = true };
        private readonly Button buttonSave = new Button { AutoSize = true };
        private readonly Button buttonExit = new Button { AutoSize = true };
        private readonly Label[] labels = { new Label { AutoSize = true }, new Label { AutoSize = true }, new Label { AutoSize = true }, new Label { AutoSize = true } };

        public event EventHandler ExitUserControl;

        public UserManagerControl()
        {
            // Distinct keeps one entry per value when several enum names share it. The list shows
            // the enum names themselves, untranslated.
            foreach (USER_RIGHTS right in Enum.GetValues(typeof(USER_RIGHTS)).Cast<USER_RIGHTS>().Distinct())
                listRights.Items.Add(right);
            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            fields.Controls.AddRange(new Control[] { labels[0], textBoxFirstName, labels[1], textBoxFamilyName, labels[2], numericLogout, labels[3], listRights });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonNew, buttonDelete, buttonSave, buttonExit });
            Controls.Add(fields);
            // The Fill panel is added first, so the later Left and Bottom controls dock before it
            // and it takes the remaining space.
            Controls.Add(listBoxUsers);
            Controls.Add(buttons);
            listBoxUsers.SelectedIndexChanged += (s, e) => showUser();
            buttonNew.Click += (s, e) => UserManager.Instance.UI_CreateNewUser();
            buttonDelete.Click += (s, e) => { if (SelectedUser != null) UserManager.Instance.UI_DeleteUser(SelectedUser.LoginName); };
            buttonSave.Click += (s, e) => saveUser();
            buttonExit.Click += (s, e) => ExitUserControl?.Invoke(this, EventArgs.Empty);
            // These handlers subscribe to the singleton, so the Disposed handler removes them to
            // stop a closed control from being refreshed.
            UserManager.Instance.UserDataLoaded += userData_Changed;
            UserManager.Instance.UserDataUpdated += userData_Changed;
            Disposed += (s, e) =>
            {
                UserManager.Instance.UserDataLoaded -= userData_Changed;
                UserManager.Instance.UserDataUpdated -= userData_Changed;
            };
            ml_UpdateControls();
        }

        private User SelectedUser
        {
            // Looks up the user by the shown login name, so a name no longer in the data gives
            // null.
            get { return listBoxUsers.SelectedItem == null ? null : UserManager.Instance.UserData.getUser((string)listBoxUsers.SelectedItem); }
        }

        private void userData_Changed(object sender, EventArgs e)
        {
            listBoxUsers.Items.Clear();
            foreach (User user in UserManager.Instance.UserData.Users) listBoxUsers.Items.Add(user.LoginName);
            // Selecting the first entry fires SelectedIndexChanged and fills the fields. An empty
            // list leaves the fields as they were.
            if (listBoxUsers.Items.Count > 0) listBoxUsers.SelectedIndex = 0;
        }

        private void showUser()
        {
            User user = SelectedUser;
            if (user == null) return;
            textBoxFirstName.Text = user.FirstName;
            textBoxFamilyName.Text = user.FamilyName;
            // NumericUpDown rejects values above its Maximum, so a longer time is shown as 1440.
            numericLogout.Value = Math.Min(user.AutoLogoutTime, (long)numericLogout.Maximum);
            for (int i = 0; i < listRights.Items.Count; i++)
                listRights.SetItemChecked(i, (user.Rights & (long)(USER_RIGHTS)listRights.Items[i]) != 0);
            // A user carrying the not-changable flag gets a read-only list, and saveUser then
            // leaves that user's rights alone.
            listRights.Enabled = (user.Rights & (long)USER_RIGHTS.FLAG_USER_IS_NOT_CHANGABLE) == 0;
        }

        private void saveUser()
        {
            User user = SelectedUser;
            // Without the right to edit rights, Save changes nothing, not even names or logout
            // time.
            if (user == null || !UserManager.Instance.UI_HasUserTheRightTo(USER_RIGHTS.ADM_EDIT_RIGHTS)) return;
            user.FirstName = textBoxFirstName.Text;
            user.FamilyName = textBoxFamilyName.Text;
            user.AutoLogoutTime = (long)numericLogout.Value;
            if (listRights.Enabled)
                user.Rights = listRights.CheckedItems.Cast<USER_RIGHTS>().Aggregate(0L, (rights, right) => rights | (long)right);
            UserManager.Instance.UserData.save();
            // Raising the event refills the list, which selects the first user again.
            UserManager.Instance.OnUserDataUpdated();
        }

        private void ml_UpdateControls()
        {
            labels[0].Text = ml.ml_string(119, "Vorname");
            labels[1].Text = ml.ml_string(120, "Nachname");
            labels[2].Text = ml.ml_string(121, "Automatisch abmelden nach (min)");
            labels[3].Text = ml.ml_string(122, "Rechte");
            buttonNew.Text = ml.ml_string(111, "Neuer Benutzer");
            buttonDelete.Text = ml.ml_string(124, "Benutzer löschen");
            buttonSave.Text = ml.ml_string(125, "Speichern");
            buttonExit.Text = ml.ml_string(126, "Schließen");
        }
    }
}
