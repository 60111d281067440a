/*
 * Builds the about dialog in code: the title, the version of the executing assembly, and the list
 * of plug-ins found, in one label above an OK button.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MultiLang;

namespace GalvaRel.Forms
{
    /// <summary>
    /// Hilfe > Info über: the program's name and version and the plug-ins it has loaded.
    /// </summary>
    public class AboutBoxDOPS_CS : Form
    {
        public AboutBoxDOPS_CS()
        {
            Text = ml.ml_string(301, "Info über");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 200);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string text = ml.ml_string(204, "Konfigurations-Software") + "\n"
                + ml.ml_string(302, "Version") + " " + assembly.GetName().Version + "\n\n"
                + ml.ml_string(303, "Plugins:");
            // Reading MEFHelper.Instance here scans the program folder for plug-ins if it has not
            // been used yet.
            foreach (var entry in Configuration.MEFHelper.Instance.AvailablePlugins)
                text += "\n  " + entry;
            Button buttonOk = new Button { Text = ml.ml_string(123, "Ok"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(10) });
            Controls.Add(buttonOk);
            // Both Enter and Esc close the dialog with OK.
            AcceptButton = CancelButton = buttonOk;
        }
    }
}
