/*
 * Lets the user pick the interface culture, German or English, in a small dialog. The choice is
 * stored as a culture name in a text file under local application data and applied to the current
 * thread's UI culture. LoadSettingsAndShow reads the file, shows the dialog only when forced or
 * when nothing is saved, then saves the choice and announces the change through MLRuntime.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MultiLang
{
    /// <summary>
    /// The language of the user interface: chosen in a dialog or set by the caller, and saved for
    /// the next start.
    /// </summary>
    public class SelectLanguage : Form
    {
        private static readonly string SettingsFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EXAMPLE_VENDOR_DATA", "language.txt");

        private readonly ComboBox comboBoxLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top, FormattingEnabled = true };

        public SelectLanguage()
        {
            Text = ml.ml_string(300, "Sprache");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(240, 60);
            comboBoxLanguage.Items.AddRange(new object[] { new CultureInfo("de-DE"), new CultureInfo("en") });
            // Items stay CultureInfo objects and only their NativeName is shown, so the cast on
            // SelectedItem works.
            comboBoxLanguage.Format += (s, e) => e.Value = ((CultureInfo)e.ListItem).NativeName;
            Button buttonOk = new Button { Text = ml.ml_string(123, "Ok"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(buttonOk);
            Controls.Add(comboBoxLanguage);
            AcceptButton = buttonOk;
        }

        public CultureInfo SelectedCulture { get; set; }

        /// <summary>
        /// Takes the saved language; shows the dialog when none is saved or when asked to.
        /// </summary>
        public void LoadSettingsAndShow(bool forceShow)
        {
            // The file holds the name SaveSettings wrote, e.g. "de-DE".
            SelectedCulture = File.Exists(SettingsFile) ? new CultureInfo(File.ReadAllText(SettingsFile).Trim()) : null;
            if (forceShow || SelectedCulture == null)
            {
                // English is index 1 and German index 0, matching the item order above; anything
                // not English preselects German.
                comboBoxLanguage.SelectedIndex = SelectedCulture != null && SelectedCulture.TwoLetterISOLanguageName == "en" ? 1 : 0;
                // On cancel nothing is applied or broadcast, so the thread keeps its current UI
                // culture.
                if (ShowDialog() != DialogResult.OK) return;
                SelectedCulture = (CultureInfo)comboBoxLanguage.SelectedItem;
                SaveSettings();
            }
            Thread.CurrentThread.CurrentUICulture = SelectedCulture;
            MLRuntime.MLRuntime.BroadcastLanguageChanged();
        }

        public void SaveSettings()
        {
            // With no culture there is nothing to write.
            if (SelectedCulture == null) return;
            // Creates any missing folders of the settings path; an existing folder is left as it
            // is.
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            File.WriteAllText(SettingsFile, SelectedCulture.Name);
        }
    }
}
