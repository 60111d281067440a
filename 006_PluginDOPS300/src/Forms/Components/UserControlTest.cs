using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components.Configuration;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Configuration page "Test": the two test speeds, and switches that make the module use them
    /// (through the controller). The switches follow the module's status and can be used once
    /// _EnableTestValues is set.
    /// </summary>
    public class UserControlTest : UserControlConfigPage
    {
        private readonly CheckBox checkBoxTest1 = new CheckBox();
        private readonly CheckBox checkBoxTest2 = new CheckBox();
        private bool _enableTestValues;

        public UserControlTest()
        {
            AddParameter("Pruefwert_1", ml.ml_string(936, "Testwert 1"), ml.ml_string(87, "min⁻¹"), InputType.UInt, 1, 65535);
            AddParameter("Pruefwert_2", ml.ml_string(937, "Testwert 2"), ml.ml_string(87, "min⁻¹"), InputType.UInt, 1, 65535);

            checkBoxTest1.Text = ml.ml_string(292, "Testwert 1 aktiv");
            checkBoxTest2.Text = ml.ml_string(293, "Testwert 2 aktiv");
            foreach (CheckBox box in new[] { checkBoxTest1, checkBoxTest2 })
            {
                box.AutoSize = true;
                box.AutoCheck = false;
                box.Click += checkBoxTest_Click;
                panel.Controls.Add(box);
            }
            UpdateEnabled();
        }

        public IConfigController Controller { get; set; }

        public bool _EnableTestValues
        {
            get { return _enableTestValues; }
            set
            {
                _enableTestValues = value;
                UpdateEnabled();
            }
        }

        public override bool UserRightsEnable
        {
            get { return base.UserRightsEnable; }
            set
            {
                base.UserRightsEnable = value;
                UpdateEnabled();
            }
        }

        private void UpdateEnabled()
        {
            checkBoxTest1.Enabled = checkBoxTest2.Enabled = _enableTestValues && UserRightsEnable;
        }

        /// <summary>
        /// Asks the module to switch the test value; the box shows the new state when the module's
        /// status reports it.
        /// </summary>
        private void checkBoxTest_Click(object sender, System.EventArgs e)
        {
            if (Controller == null) return;
            CheckBox box = (CheckBox)sender;
            Controller.SetTestParameter(box == checkBoxTest1 ? 1 : 2, !box.Checked);
        }

        public override bool setData(MMS6370StatusData statusData)
        {
            if (statusData == null) return false;
            checkBoxTest1.Checked = statusData.F_PruefAktiv_1;
            checkBoxTest2.Checked = statusData.F_PruefAktiv_2;
            return true;
        }
    }
}
