/*
 * Reads the module's measured trigger levels once when the dialog opens and shows them in volts.
 * Apply writes them into the general configuration and closes with OK, while Cancel or Escape
 * leaves the configuration unchanged. Apply is enabled only when both the measured levels and
 * ConfigGen exist at the moment the dialog opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Shows the trigger levels the module measured (realData.Triggerlevel) and lets the user take
    /// them as the lower and upper trigger threshold of the configuration.
    /// </summary>
    public class FormSetTriggerLevel : Form
    {
        private readonly Module module;
        private readonly Label labelMin = new Label();
        private readonly Label labelMax = new Label();
        private readonly Button buttonApply = new Button();
        private readonly Button buttonCancel = new Button();

        public FormSetTriggerLevel(Module module)
        {
            this.module = module;
            // Captured once, so the labels and Apply's enabled state do not follow later changes
            // of realData.
            MMS6370TriggerlevelData level = module.realData.Triggerlevel;

            labelMin.SetBounds(12, 12, 320, 20);
            labelMax.SetBounds(12, 36, 320, 20);
            buttonApply.SetBounds(122, 70, 120, 26);
            buttonApply.Click += buttonApply_Click;
            buttonApply.Enabled = level != null && module.configData.ConfigGen != null;
            buttonCancel.SetBounds(252, 70, 80, 26);
            buttonCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { labelMin, labelMax, buttonApply, buttonCancel });
            CancelButton = buttonCancel;
            ClientSize = new Size(344, 108);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            Text = ml.ml_string(480, "Automatische Triggerschwellen Erkennung") + " - " + module.Key.SerialNo;
            // A missing level shows "-" for both thresholds.
            labelMin.Text = ml.ml_string(140, "Untere Triggerschwelle") + ": " + Volt(level != null ? level.MinSchwelle : (short?)null);
            labelMax.Text = ml.ml_string(141, "Obere Triggerschwelle") + ": " + Volt(level != null ? level.MaxSchwelle : (short?)null);
            buttonApply.Text = ml.ml_string(956, "Übernehmen");
            buttonCancel.Text = ml.ml_string(948, "Abbrechen");
        }

        /// <summary>
        /// A level in mV as text in V.
        /// </summary>
        private static string Volt(short? millivolt)
        {
            // Divides by 1000 and prints three decimals in the current culture; for example, -9500
            // gives "-9.500 V" and -10500 gives "-10.500 V".
            return millivolt == null ? "-" : (millivolt.Value / 1000.0).ToString("0.000") + " " + ml.ml_string(137, "V");
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            MMS6370ConfigData config = module.configData.ConfigGen;
            // Triggerlevel is read again here rather than taken from the captured level, so the
            // values stored are those present at click time. MinSchwelle becomes the lower
            // threshold and MaxSchwelle the upper.
            config.Un_Tr_Schw = module.realData.Triggerlevel.MinSchwelle;
            config.Ob_Tr_Schw = module.realData.Triggerlevel.MaxSchwelle;
            // set again so that the views show the new thresholds
            module.configData.ConfigGen = config;
            // Only this path ends with OK, so OK tells the caller that the configuration was
            // changed.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
