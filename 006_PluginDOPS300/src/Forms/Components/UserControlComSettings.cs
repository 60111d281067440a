using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;
using MultiLang;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Bus address and baud rate of the module, as read from the device. OK writes them into the
    /// module's configuration (configData.Address, configData.Baud) and closes the form with OK;
    /// the caller sends them.
    /// </summary>
    public class UserControlComSettings : UserControl
    {
        private static readonly uint[] BaudRates = { 9600, 19200, 38400, 57600, 115200 };

        private Core.Module module;
        private readonly Label labelAddress = new Label();
        private readonly NumericUpDown numericAddress = new NumericUpDown();
        private readonly Label labelBaud = new Label();
        private readonly ComboBox comboBaud = new ComboBox();
        private readonly Button buttonOk = new Button();
        private readonly Button buttonCancel = new Button();

        public UserControlComSettings()
        {
            labelAddress.SetBounds(8, 12, 140, 20);
            numericAddress.SetBounds(150, 10, 120, 20);
            numericAddress.Minimum = 0;
            numericAddress.Maximum = 255;
            labelBaud.SetBounds(8, 42, 140, 20);
            comboBaud.SetBounds(150, 40, 120, 20);
            comboBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (uint baud in BaudRates) comboBaud.Items.Add(baud);
            buttonOk.SetBounds(110, 76, 75, 24);
            buttonCancel.SetBounds(195, 76, 75, 24);
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close(DialogResult.Cancel);
            readTimer.Tick += readTimer_Tick;

            Controls.AddRange(new Control[] { labelAddress, numericAddress, labelBaud, comboBaud, buttonOk, buttonCancel });
            Size = new Size(280, 110);

            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
        }

        private void ml_UpdateControls()
        {
            labelAddress.Text = ml.ml_string(945, "Adresse");
            labelBaud.Text = ml.ml_string(946, "Baudrate");
            buttonOk.Text = ml.ml_string(947, "OK");
            buttonCancel.Text = ml.ml_string(948, "Abbrechen");
        }

        /// <summary>
        /// The module whose settings are shown: first the values it last read from the device, else
        /// its key's address and its port's baud rate; then the values read anew, which are asked
        /// for here. OK waits for them: the caller compares the new settings with them.
        /// </summary>
        public Core.Module Module
        {
            get { return module; }
            set
            {
                module = value;
                if (module == null) return;

                ShowSettings(module.realData.Address ?? module.configData.Address, module.realData.Baud ?? module.configData.Baud);
                readAddress = module.realData.Address;
                readBaud = module.realData.Baud;
                buttonOk.Enabled = false;
                module.Commands.AddCommand(M6Comands.M6_GET_ADDR);
                module.Commands.AddCommand(M6Comands.M6_GET_BAUD);
                readTimer.Start();
            }
        }

        private MMS6370AddrData readAddress;
        private MMS6370BaudData readBaud;
        private readonly Timer readTimer = new Timer { Interval = 100 };

        /// <summary>
        /// Shows the device's values once both have been read anew, and enables OK.
        /// </summary>
        private void readTimer_Tick(object sender, EventArgs e)
        {
            if (module.realData.Address == readAddress || module.realData.Baud == readBaud) return;
            readTimer.Stop();
            ShowSettings(module.realData.Address, module.realData.Baud);
            buttonOk.Enabled = true;
        }

        private void ShowSettings(MMS6370AddrData address, MMS6370BaudData baud)
        {
            numericAddress.Value = Math.Min(255, address != null ? address.Adresse : module.Key.Address);
            uint rate = baud != null ? baud.Baudrate : (module.Port != null ? (uint)module.Port.Settings.BaudRate : BaudRates[0]);
            int index = Array.IndexOf(BaudRates, rate);
            comboBaud.SelectedIndex = index >= 0 ? index : 0;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (module != null)
            {
                module.configData.Address = new MMS6370AddrData { Adresse = (ushort)numericAddress.Value };
                module.configData.Baud = new MMS6370BaudData { Baudrate = (uint)comboBaud.SelectedItem };
            }
            Close(DialogResult.OK);
        }

        private void Close(DialogResult result)
        {
            readTimer.Stop();
            if (ParentForm == null) return;
            ParentForm.DialogResult = result;
            ParentForm.Close();
        }
    }
}
