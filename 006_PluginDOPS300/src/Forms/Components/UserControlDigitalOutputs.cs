using MultiLang;
using Plugin_DOPS_300.Forms.Components.Configuration;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Configuration page of the six switching outputs: function, output behaviour, limit values
    /// and hysteresis of each.
    /// </summary>
    public class UserControlDigitalOutputs : UserControlConfigPage
    {
        public UserControlDigitalOutputs()
        {
            for (int i = 1; i <= 6; i++)
            {
                string n = i.ToString();
                string output = ml.ml_string(926, "Ausgang") + " " + n + ": ";
                AddComboBox("Gw_Mode_Out" + n, output + ml.ml_string(927, "Funktion"), new DoFunctionDataSet());
                AddComboBox("Gw_Out_Inv" + n, output + ml.ml_string(928, "Ausgangsverhalten"), new DoOutputBehaviorDataSet());
                AddParameter("Gw_Out" + n + "_Signed", output + ml.ml_string(929, "Wert 1"), "", InputType.Int, -32768, 65535);
                AddParameter("Gw_Outb" + n + "_Signed", output + ml.ml_string(930, "Wert 2"), "", InputType.Int, -32768, 65535);
                AddParameter("Gw__Hys" + n, output + ml.ml_string(931, "Hysterese"), "", InputType.UInt, 0, 65535);
            }
        }
    }
}
