using MultiLang;
using Plugin_DOPS_300.Forms.Components.Configuration;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Configuration page "Grundeinstellungen": protective function, measuring mode and range,
    /// standstill detection, backplane.
    /// </summary>
    public class UserControlBaseSettings : UserControlConfigPage
    {
        public UserControlBaseSettings()
        {
            AddComboBox("TripMode", ml.ml_string(83, "Schutzfunktion (Trip)"), new TripModeDataSet());
            AddComboBox("MessMode", ml.ml_string(79, "Messmodus"), new ModeOfMeasurementDataSet());
            AddParameter("MaxDrehzahl", ml.ml_string(86, "Maximale Drehzahl"), ml.ml_string(87, "min⁻¹"), InputType.UInt, 1, 65535);
            AddParameter("MinDrehzahl", ml.ml_string(786, "Minimale Drehzahl"), ml.ml_string(87, "min⁻¹"), InputType.UInt, 0, 65535);
            AddParameter("Gw_Trip", ml.ml_string(628, "Trip Grenzwert"), ml.ml_string(87, "min⁻¹"), InputType.UInt, 0, 65535);
            AddCheckBox("VorzDrehrichtung", ml.ml_string(77, "Vorzugsdrehrichtung"), ml.ml_string(35, "Normal"), ml.ml_string(34, "Invertiert"));
            AddCheckBox("DrehAktiv", ml.ml_string(903, "Drehrichtungserkennung"), ml.ml_string(432, "Inaktiv"), ml.ml_string(433, "Aktiv"));
            AddComboBox("Cc_Funktion", ml.ml_string(904, "Verhalten Channel-OK-Ausgang"), new COKOutputBehaviorDataSet());
            AddCheckBox("S_GWU", ml.ml_string(905, "Grenzwertumschaltung"), ml.ml_string(46, "Aus"), ml.ml_string(82, "Ein"));
            AddParameter("Stillstand", ml.ml_string(906, "Stillstandserkennung"), ml.ml_string(907, "s"), InputType.UInt, 0, 400);
            AddParameter("StillstandGW", ml.ml_string(908, "Stillstandserkennungs-Grenzwert"), ml.ml_string(907, "s"), InputType.UInt, 0, 400);
            AddParameter("BeschBeruhigung", ml.ml_string(909, "Beruhigungszeit Beschleunigung"), ml.ml_string(907, "s"), InputType.UInt, 0, 50);
            AddComboBox("BackplaneCode", ml.ml_string(263, "Backplane-Typ"), new BackplaneDataSet());
        }
    }
}
