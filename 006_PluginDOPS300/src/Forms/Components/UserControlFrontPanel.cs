using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// The module's front panel as the status shows it: the speed display and the LEDs of the trip
    /// output, the channel-OK output and the six switching outputs.
    /// </summary>
    public class UserControlFrontPanel : UserControl
    {
        private readonly Label labelSpeed = new Label();
        private readonly UserControlLed ledTrip = new UserControlLed();
        private readonly UserControlLed ledChannelOk = new UserControlLed();
        private readonly UserControlLed[] ledOut = new UserControlLed[6];
        private readonly Label[] labels = new Label[8];

        public UserControlFrontPanel()
        {
            BackColor = Color.FromArgb(64, 64, 64);

            labelSpeed.Font = new Font(FontFamily.GenericMonospace, 16f, FontStyle.Bold);
            labelSpeed.ForeColor = Color.Lime;
            labelSpeed.BackColor = Color.Black;
            labelSpeed.TextAlign = ContentAlignment.MiddleRight;
            labelSpeed.SetBounds(8, 8, 144, 32);
            labelSpeed.Text = "-----";
            Controls.Add(labelSpeed);

            UserControlLed[] leds = new UserControlLed[8];
            leds[0] = ledTrip;
            leds[1] = ledChannelOk;
            for (int i = 0; i < 6; i++) leds[i + 2] = ledOut[i] = new UserControlLed();
            for (int i = 0; i < leds.Length; i++)
            {
                leds[i].SetBounds(8, 48 + i * 20, 16, 16);
                leds[i].BackColor = Color.Transparent;
                Controls.Add(leds[i]);
                labels[i] = new Label { ForeColor = Color.White, AutoSize = true, Location = new Point(28, 48 + i * 20) };
                Controls.Add(labels[i]);
            }
            Size = new Size(160, 212);

            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
        }

        private void ml_UpdateControls()
        {
            labels[0].Text = ml.ml_string(941, "Trip");
            labels[1].Text = ml.ml_string(942, "Channel OK");
            for (int i = 0; i < 6; i++) labels[i + 2].Text = ml.ml_string(926, "Ausgang") + " " + (i + 1);
        }

        /// <summary>
        /// Shows a status block (speed in min⁻¹; the block holds thousandths).
        /// </summary>
        public void SetStatus(MMS6370StatusData status)
        {
            if (status == null) return;
            if (InvokeRequired)
            {
                if (IsHandleCreated) BeginInvoke(new Action<MMS6370StatusData>(SetStatus), status);
                return;
            }

            labelSpeed.Text = (status.Drehzahl / 1000.0).ToString("0");
            ledTrip._Value = status.O_Trip ? Led.RED : Led.GREY;
            ledChannelOk._Value = status.O_CC1 ? Led.GREEN : Led.GREY;
            bool[] outputs = { status.O_Out1, status.O_Out2, status.O_Out3, status.O_Out4, status.O_Out5, status.O_Out6 };
            for (int i = 0; i < 6; i++) ledOut[i]._Value = outputs[i] ? Led.YELLOW : Led.GREY;
        }
    }
}
