using System.Drawing;
using System.Windows.Forms;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// Heading of the confirmation view: what to check, and the column titles (sent value, value
    /// saved by the module).
    /// </summary>
    public class ConfigurationConfirmHeader : UserControl
    {
        private readonly Label labelInfo = new Label();
        private readonly Label labelSent = new Label();
        private readonly Label labelSaved = new Label();

        public ConfigurationConfirmHeader()
        {
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.TextAlign = ContentAlignment.MiddleLeft;
            labelInfo.Font = new Font(Font, FontStyle.Bold);

            labelSent.Dock = DockStyle.Right;
            labelSent.Width = 190;
            labelSent.TextAlign = ContentAlignment.BottomLeft;

            labelSaved.Dock = DockStyle.Right;
            labelSaved.Width = 140;
            labelSaved.TextAlign = ContentAlignment.BottomLeft;

            Controls.Add(labelInfo);
            Controls.Add(labelSent);
            Controls.Add(labelSaved);
            Size = new Size(520, 40);

            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
        }

        private void ml_UpdateControls()
        {
            labelInfo.Text = ml.ml_string(900, "Bitte prüfen Sie die vom Monitor gespeicherten Werte:");
            labelSent.Text = ml.ml_string(901, "Gesendet");
            labelSaved.Text = ml.ml_string(902, "Im Monitor gespeichert");
        }
    }
}
