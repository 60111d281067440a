/*
 * A small rename dialog: CurrName fills the box, OK is enabled only while the trimmed text is not
 * empty, and NewName returns the trimmed text.
 */
using System.Drawing;
using System.Windows.Forms;
using MultiLang;

namespace GalvaRel.Forms
{
    /// <summary>
    /// Asks for a new project name; OK only with a name that is not empty.
    /// </summary>
    public class ProjectRename : Form
    {
        private readonly TextBox textBoxName = new TextBox { Dock = DockStyle.Top };

        public ProjectRename()
        {
            Text = ml.ml_string(227, "Projekt umbenennen");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 90);
            Button buttonOk = new Button { Text = ml.ml_string(123, "Ok"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button buttonCancel = new Button { Text = ml.ml_string(304, "Abbrechen"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Setting CurrName to a new value raises TextChanged, so the OK state follows the
            // given name.
            textBoxName.TextChanged += (s, e) => buttonOk.Enabled = textBoxName.Text.Trim().Length > 0;
            Controls.Add(textBoxName);
            Controls.Add(buttonCancel);
            // Docked controls: the text box at the top, with Cancel and OK at the bottom.
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        public string CurrName
        {
            set { textBoxName.Text = value; }
        }

        public string NewName
        {
            get { return textBoxName.Text.Trim(); }
        }
    }
}
