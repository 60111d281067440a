using JalsaLia.UserControlAdditions;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// Sensor types; the values are those of SENSOR_TYPE.
    /// </summary>
    public class SensorTypeDataSet : ComboBoxDataSet
    {
        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem((int)DataTypes.SENSOR_TYPE.EDDY_Current, ml.ml_string(938, "Wirbelstrom"), "", "", 0, ml.ml_string(938, "Wirbelstrom")));
            list.Add(new ComboBoxItem((int)DataTypes.SENSOR_TYPE.HALL, ml.ml_string(939, "Hall"), "", "", 0, ml.ml_string(939, "Hall")));
            list.Add(new ComboBoxItem((int)DataTypes.SENSOR_TYPE.VR, ml.ml_string(940, "VR (induktiv)"), "", "", 0, ml.ml_string(940, "VR (induktiv)")));
        }
    }

    /// <summary>
    /// What a current output shows: nothing, the speed or the acceleration.
    /// </summary>
    public class AnalogOutputDataSet : ComboBoxDataSet
    {
        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem(0, ml.ml_string(46, "Aus"), "", "", 0, ml.ml_string(46, "Aus")));
            list.Add(new ComboBoxItem(1, ml.ml_string(12, "Drehzahl"), "", ml.ml_string(87, "min⁻¹"), 0, ml.ml_string(12, "Drehzahl")));
            list.Add(new ComboBoxItem(2, ml.ml_string(210, "Beschleunigung"), "", ml.ml_string(360, "min⁻¹/s"), 0, ml.ml_string(210, "Beschleunigung")));
        }
    }
}
