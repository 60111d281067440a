using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;
using MultiLang;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Switches the module's two test values (test speeds) on and off. The boxes show the state
    /// the module reports in its status; a click asks the module to change it.
    /// </summary>
    public class FormActivateTestValues : Form
    {
        private readonly Module module;
        private readonly CheckBox checkBoxTest1 = new CheckBox();
        private readonly CheckBox checkBoxTest2 = new CheckBox();
        private readonly Button buttonClose = new Button();

        public FormActivateTestValues(Module module)
        {
            this.module = module;

            checkBoxTest1.SetBounds(12, 12, 320, 22);
            checkBoxTest2.SetBounds(12, 40, 320, 22);
            foreach (CheckBox box in new[] { checkBoxTest1, checkBoxTest2 })
            {
                box.AutoCheck = false;
                box.Click += checkBoxTest_Click;
            }
            buttonClose.SetBounds(252, 74, 80, 26);
            buttonClose.DialogResult = DialogResult.OK;

            Controls.AddRange(new Control[] { checkBoxTest1, checkBoxTest2, buttonClose });
            CancelButton = buttonClose;
            ClientSize = new Size(344, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            MMS6370ConfigData config = module.realData.ConfigGen;
            Text = ml.ml_string(497, "Testwerte aktivieren") + " - " + module.Key.SerialNo;
            checkBoxTest1.Text = ml.ml_string(292, "Testwert 1 aktiv") + (config != null ? " (" + config.Pruefwert_1 + " " + ml.ml_string(87, "min⁻¹") + ")" : "");
            checkBoxTest2.Text = ml.ml_string(293, "Testwert 2 aktiv") + (config != null ? " (" + config.Pruefwert_2 + " " + ml.ml_string(87, "min⁻¹") + ")" : "");
            buttonClose.Text = ml.ml_string(957, "Schließen");

            ShowStatus(module.realData.Status);
            module.realData.DataChangedEvent += realData_DataChangedEvent;
            FormClosed += (s, e) => module.realData.DataChangedEvent -= realData_DataChangedEvent;
        }

        private void realData_DataChangedEvent(object sender, EventArgs e, Data_3_0 data)
        {
            MMS6370StatusData status = data as MMS6370StatusData;
            if (status == null || !IsHandleCreated) return;
            BeginInvoke(new Action<MMS6370StatusData>(ShowStatus), status);
        }

        private void ShowStatus(MMS6370StatusData status)
        {
            if (status == null) return;
            checkBoxTest1.Checked = status.F_PruefAktiv_1;
            checkBoxTest2.Checked = status.F_PruefAktiv_2;
        }

        /// <summary>
        /// Param1: test value index - 1, plus 2 to switch it on. The status is read again after
        /// 500 ms to show the result.
        /// </summary>
        private void checkBoxTest_Click(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            int index = box == checkBoxTest1 ? 0 : 1;
            if (!box.Checked) index += 2;
            module.Commands.AddCommand(M6Comands.M6_SET_TEST_VALUE, 1, 0, (ushort)index);
            module.Commands.AddCommandDelayed(M6Comands.M6_GET_STATUS, 1, 500);
        }
    }
}
