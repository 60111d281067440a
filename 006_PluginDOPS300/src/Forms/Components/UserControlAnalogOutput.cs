using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Forms.Components.Configuration;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Configuration page of one current output; _OutputIndex (1 or 2) selects the output and so
    /// the properties shown (Input1 ... or Input2 ...).
    /// </summary>
    public class UserControlAnalogOutput : UserControlConfigPage
    {
        private int _outputIndex;
        private readonly Label labelGroup = new Label { Dock = DockStyle.Top, AutoSize = true };

        /// <summary>
        /// A title above the page, where several pages stand together.
        /// </summary>
        public string GroupText
        {
            get { return labelGroup.Text; }
            set
            {
                labelGroup.Text = value;
                if (labelGroup.Parent == null) Controls.Add(labelGroup);
            }
        }

        public int _OutputIndex
        {
            get { return _outputIndex; }
            set
            {
                _outputIndex = value;
                ClearRows();
                string n = value.ToString();
                AddComboBox("Input" + n, ml.ml_string(915, "Kenngröße"), new AnalogOutputDataSet());
                AddComboBox("Range" + n, ml.ml_string(916, "Strombereich"), new CurrentStepsDataSet());
                AddCheckBox("Suppression" + n, ml.ml_string(917, "Stromunterdrückung"), ml.ml_string(46, "Aus"), ml.ml_string(82, "Ein"));
                AddParameter("Slowdown" + n, ml.ml_string(918, "Dämpfung"), ml.ml_string(907, "s"), InputType.UInt, 0, 255);
                AddParameter("MinValue" + n, ml.ml_string(919, "Minimale Drehzahl / Beschleunigung"), "", InputType.UInt, 0, 65535);
                AddParameter("MaxValue" + n, ml.ml_string(920, "Maximale Drehzahl / Beschleunigung"), "", InputType.UInt, 0, 65535);
                AddComboBox("SharpBend" + n, ml.ml_string(921, "Knickpunkt"), new ActivInactivDataSet());
                AddParameter("SharpBendValue" + n, ml.ml_string(922, "Knickpunkt Drehzahl / Beschleunigung"), "", InputType.UInt, 0, 65535);
                AddParameter("SharpBendCurrent" + n, ml.ml_string(923, "Knickpunkt Strom"), "", InputType.UInt, 0, 20000);
                AddParameter("Offset" + n, ml.ml_string(924, "Stromkalibration Offset"), ml.ml_string(119, "mA"), InputType.Double, -10, 10, 1000);
                AddParameter("Faktor" + n, ml.ml_string(925, "Stromkalibration Faktor"), "", InputType.Double, 0.9, 1.1, 10000);
            }
        }
    }
}
