using System;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Forms.Components.Configuration;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Configuration page "Sensoreingang": sensor type, pulse form, teeth, trigger and sensor
    /// voltage limits (shown in V, stored in mV). The button asks the module for the trigger levels
    /// it measures (GetTriggerValues).
    /// </summary>
    public class UserControlSensorInputs : UserControlConfigPage
    {
        private readonly Button buttonTriggerLevel = new Button();

        public event EventHandler GetTriggerValues;

        public UserControlSensorInputs()
        {
            AddComboBox("SensorType", ml.ml_string(790, "Sensortyp"), new SensorTypeDataSet());
            AddComboBox("Messart", ml.ml_string(98, "Messart (Pulsform)"), new TypeOfMeasurementDataSet());
            AddParameter("Zaehne", ml.ml_string(95, "Anzahl Triggerzähne"), "", InputType.UInt, 1, 65535);
            AddParameter("Symmetry", ml.ml_string(92, "Symmetrie"), ml.ml_string(93, "%"), InputType.UInt, 0, 100);
            AddCheckBox("OffsNachf", ml.ml_string(80, "Triggerschwellennachführung"), ml.ml_string(46, "Aus"), ml.ml_string(82, "Ein"));
            AddParameter("Ob_Tr_Schw", ml.ml_string(141, "Obere Triggerschwelle"), ml.ml_string(137, "V"), InputType.Double, -26, 0, 1000);
            AddParameter("Un_Tr_Schw", ml.ml_string(140, "Untere Triggerschwelle"), ml.ml_string(137, "V"), InputType.Double, -26, 0, 1000);
            AddParameter("SensorSpgGrenze", ml.ml_string(791, "Obere Sensorspannungsgrenze"), ml.ml_string(137, "V"), InputType.Double, -26, 0, 1000);
            AddParameter("Gap_Schw_Max", ml.ml_string(910, "Obere Gap-Schwelle"), ml.ml_string(137, "V"), InputType.Double, -26, 0, 1000);
            AddParameter("Gap_Schw_Min", ml.ml_string(911, "Untere Gap-Schwelle"), ml.ml_string(137, "V"), InputType.Double, -26, 0, 1000);
            AddCheckBox("SensorCheck", ml.ml_string(912, "Sensorüberwachung"), ml.ml_string(46, "Aus"), ml.ml_string(82, "Ein"));
            AddCheckBox("SensorUmschAktiv", ml.ml_string(913, "Sensorumschaltung"), ml.ml_string(46, "Aus"), ml.ml_string(82, "Ein"));
            AddCheckBox("ImpulseFunktion", ml.ml_string(914, "Impulsausgang"), ml.ml_string(46, "Aus"), ml.ml_string(82, "Ein"));

            buttonTriggerLevel.Text = ml.ml_string(480, "Automatische Triggerschwellen Erkennung");
            buttonTriggerLevel.AutoSize = true;
            buttonTriggerLevel.Click += (s, e) =>
            {
                if (GetTriggerValues != null) GetTriggerValues(this, EventArgs.Empty);
            };
            panel.Controls.Add(buttonTriggerLevel);
        }

        public override bool UserRightsEnable
        {
            get { return base.UserRightsEnable; }
            set
            {
                base.UserRightsEnable = value;
                buttonTriggerLevel.Enabled = value;
            }
        }
    }
}
