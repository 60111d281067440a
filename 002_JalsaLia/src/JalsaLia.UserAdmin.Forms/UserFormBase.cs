/*
 * Base for the user dialogs. A derived constructor adds labelled text boxes through AddField. OK
 * calls Apply and closes the form only on success, while Cancel closes it at once through its
 * DialogResult.
 */
using System.Windows.Forms;

namespace JalsaLia.UserAdmin.Forms
{
    /// <summary>
    /// A small dialog of labelled text boxes with OK and Cancel; OK closes it only when Apply
    /// succeeds.
    /// </summary>
    public abstract class UserFormBase : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
        protected readonly Button buttonOk = new Button { Text = "OK" };

        protected UserFormBase(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Button buttonCancel = new Button { Text = MultiLang.ml.ml_string(106, "Abbrechen"), DialogResult = DialogResult.Cancel };
            // Setting DialogResult on a modal form closes it; a false Apply leaves the entries in
            // place for correction.
            buttonOk.Click += (s, e) => { if (Apply()) DialogResult = DialogResult.OK; };
            // Pressing Enter clicks OK and so runs the same Apply check.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(table);
            // The buttons are added on Load, after the derived constructor has made its AddField
            // calls. This places them below the fields in the two-column table; adding them here
            // in the constructor would put them first.
            Load += (s, e) => { table.Controls.Add(buttonOk); table.Controls.Add(buttonCancel); };
        }

        protected TextBox AddField(string label, bool password)
        {
            // When password is true, the input is masked with the system password character.
            TextBox box = new TextBox { Width = 180, UseSystemPasswordChar = password };
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(box);
            return box;
        }

        protected abstract bool Apply();
    }
}
