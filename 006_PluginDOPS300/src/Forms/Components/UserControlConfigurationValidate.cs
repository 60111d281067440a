/*
 * Shows a device configuration handed in from outside, each field beside a saved comparison value,
 * and lets the user accept or reject it. The constructor gives the combo boxes their lists,
 * switches all fourteen configuration controls into save-value dialog mode and sets the language
 * texts. The host then assigns ConfigData, which fills the fields and adapts group visibility to
 * the sensor type, and SaveData, which fills the comparison values. AddListener supplies the
 * controller that the accept button uses to send the configuration. Both buttons close the parent
 * form with a DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;

using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components.Configuration;

using JalsaLia.HelpFinder;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlConfigurationValidate : UserControl, IConfigView, IHelp
    {
        #region generated Eigenschaften
        public MMS6370StatusData StatusData { get; set; }
        public MMS6370InfoData InfoData { get; set; }
        #endregion

        public UserControlConfigurationValidate()
        {
            // InitializeComponent creates every control, so all the assignments below depend on it
            // running first.
            InitializeComponent();

            // The designer leaves _DataSource null. The lists are assigned here so each combo box
            // has its entries before ConfigData sets _Select.
            configurationDropDownModeOfMeasurement._DataSource  = new ModeOfMeasurementDataSet();
            configurationDropDownTripMode._DataSource = new TripModeDataSet();
            configurationParameterTypeOfMeasurement._DataSource = new TypeOfMeasurementDataSet();
            configurationComboBoxSensorType._DataSource = new SensorTypeDataSet();

            // Each of the fourteen configuration controls is switched to CT_WITH_SAVE_VALUE. A
            // control added in the designer but left out of this list is not switched.
            configurationComboBoxSensorType.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationDropDownModeOfMeasurement.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationDropDownTripMode.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterCoutOfTriggerKeys.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterLowerTriggerThreshold.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterMaxSpeed.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterMinSpeed.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterOffsetTracking.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterOutputTrip.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterRotationPreference.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterSensorVoltageLimitValue.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterSymmetry.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterTypeOfMeasurement.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);
            configurationParameterUpperTriggerThreshold.DialogBehaviour_DialogChangedEvent(ConfigDialogType.CT_WITH_SAVE_VALUE);

            // After subscribing, ml_UpdateControls is called once directly, so the texts match the
            // current language without waiting for a change event.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            ml_UpdateControls();
        }

        /// <summary>
        /// Accept acts only when the control sits in a form. With no parent form, nothing is sent
        /// and nothing closes.
        /// </summary>
        private void buttonConfirmAccepted_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                // SendConfiguration2 runs before the form closes, but only if AddListener
                // registered a controller. Without one, the dialog still closes with Yes and
                // nothing is sent.
                if (controller != null) controller.SendConfiguration2();
                ParentForm.DialogResult = DialogResult.Yes;
                ParentForm.Close();
            }
        }

        /// <summary>
        /// Reject sends nothing. It closes the parent form with DialogResult.No, or does nothing
        /// when there is no parent form.
        /// </summary>
        private void buttonDenieConfiguration_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                ParentForm.DialogResult = DialogResult.No;
                ParentForm.Close();
            }
        }

        #region IConfigView Member

        public MMS6370ConfigData MonitorData
        {
            set { 	/* nichts weil im ValidateDialog keine Daten zu ueberwachen sind */ }
        }

        
        public MMS6370ConfigData ConfigData
        {
            get {  return null; /* wird nicht benoetigt, sodern die Config-Daten kommen von aussen */  }
            set 
            {
                // A null configuration leaves every field and all group visibility as it was.
                if (value == null) return;

                // MessMode, TripMode, Messart and SensorType are passed straight to _Select, with
                // no translation between the stored value and the selection.
                configurationDropDownModeOfMeasurement._Select              = value.MessMode;
                configurationDropDownTripMode._Select                       = value.TripMode; 
                configurationParameterCoutOfTriggerKeys._Value              = value.Zaehne.ToString();
                configurationParameterMaxSpeed._Value                       = value.MaxDrehzahl.ToString();
                configurationParameterMinSpeed._Value                       = value.MinDrehzahl.ToString();
                // The flags become checkbox values by comparing with 1: a stored 1 gives true, and
                // any other value, such as 0 or 2, gives false.
                configurationParameterOffsetTracking._Value                 = (value.OffsNachf == 1);
                configurationParameterRotationPreference._Value             = (value.VorzDrehrichtung == 1);
                configurationParameterSymmetry._Value                       = value.Symmetry.ToString();
                configurationParameterTypeOfMeasurement._Select             = value.Messart;
                configurationComboBoxSensorType._Select                     = value.SensorType;


                // The stored thresholds are divided by 1000.0 before formatting, so a stored -2500
                // becomes -2.5. That matches the designer range of -26 to 0 and the unit V set in
                // ml_UpdateControls.
                configurationParameterLowerTriggerThreshold._Value           = string.Format("{0:0.0,00}", value.Un_Tr_Schw / 1000.0);
                configurationParameterUpperTriggerThreshold._Value           = string.Format("{0:0.0,00}", value.Ob_Tr_Schw / 1000.0);
                configurationParameterSensorVoltageLimitValue._Value         = string.Format("{0:0.0,00}", value.SensorSpgGrenze / 1000.0);
                // Dividing by 1 leaves the value unchanged. The "0" format prints it with no
                // decimal places.
                configurationParameterOutputTrip._Value                      = string.Format("{0:0}", value.Gw_Trip / 1);

                // Visibility is set only for the three listed sensor types. Any other
                // SensorTypeEnum value leaves the groups as they were.
                switch (value.SensorTypeEnum)
                {
                    case SENSOR_TYPE.EDDY_Current:
                        groupBox1.Visible = true;
                        groupBox2.Visible = true;
                        groupBox3.Visible = true;
                        groupBox5.Visible = true;
                        break;

                    case SENSOR_TYPE.HALL:
                    case SENSOR_TYPE.VR:
                        //bei Hall & VR wird der Block ausgeblendet: 
                        this.groupBox1.Visible = false;
                        this.groupBox2.Visible = false;
                        this.groupBox3.Visible = false;
                        this.groupBox5.Visible = false;
                        configurationComboBoxSensorType.Visible = true;
                        configurationParameterSensorVoltageLimitValue.Visible = false;
                        configurationParameterUpperTriggerThreshold.Visible = false;
                        configurationParameterLowerTriggerThreshold.Visible = false;
                        // The height is reduced by 72 pixels from its current value. Each further
                        // Hall or VR assignment therefore shrinks groupBox4 by another 72.
                        this.groupBox4.Height -= 72;
                        break;
                }
            }
        }

        public ConfigSaveData SaveData
        {
            /* wenn die eigene MessageBox verwendet wird ist ein Save nicht noetig, aber die Daten sollen in der Ansicht gemerkt werden.
             * zum anzeigen der SaveData wird die ConfigSaveData verwendet, 
             * beim Initialieren der Werte wird SaveDate zugewiesen um genau diese anzuzeigen.
             */
            set 
            {
                // A null value leaves all comparison values unchanged.
                if (value == null) return;

                // Each saved value goes into the matching control's _ValueSaveCompare, which the
                // designer initializes to an empty string. The offset-tracking and rotation
                // checkboxes also take their comparison values here rather than booleans.
                configurationDropDownModeOfMeasurement._ValueSaveCompare       = value.MessMode;
                configurationDropDownTripMode._ValueSaveCompare                = value.TripMode;
                configurationParameterCoutOfTriggerKeys._ValueSaveCompare      = value.Zaehne;
                configurationParameterMaxSpeed._ValueSaveCompare               = value.MaxDrehzahl;
                configurationParameterMinSpeed._ValueSaveCompare               = value.MinDrehzahl;
                configurationParameterOffsetTracking._ValueSaveCompare         = value.OffsetNachführung;
                configurationParameterRotationPreference._ValueSaveCompare     = value.VorzugsDrehrichtung;
                configurationParameterSymmetry._ValueSaveCompare               = value.Symmetry;
                configurationParameterTypeOfMeasurement._ValueSaveCompare      = value.MessArt;
                configurationComboBoxSensorType._ValueSaveCompare              = value.SensorType;


                // The voltage and trip comparison values are assigned exactly as ConfigSaveData
                // holds them. There is no division by 1000 here, unlike the ConfigData setter.
                configurationParameterLowerTriggerThreshold._ValueSaveCompare = value.UntereTriggerSchwelle;
                configurationParameterUpperTriggerThreshold._ValueSaveCompare = value.ObereTriggerSchwelle;
                configurationParameterSensorVoltageLimitValue._ValueSaveCompare = value.MaxSensGrenzwert;
                configurationParameterOutputTrip._ValueSaveCompare = value.TrippDrehzahl;
            }
        }

        protected void compareData()
        {
        }

        #endregion

        #region IConfigView

        /// <summary>
        /// Stays null until AddListener is called, and each later call replaces it. The accept
        /// button checks it for null before sending.
        /// </summary>
        IConfigController controller;
        public void AddListener(IConfigController controller)
        {
            this.controller = controller;
        }

        #region DelegatemethodenFuerBuildinAnzeige
        /// <summary>
        /// The header and error delegates have empty bodies, so calls to them change nothing in
        /// this view.
        /// </summary>
        public void setHeaderInfo(string info, Color color, Led state)
        {
        }

        public void setErrorInfo(string info, Color color, Led state) { }

        #endregion

         #endregion

        #region Multilang

        /// <summary>
        /// Each text is looked up in the language table by numeric id, with the German string as
        /// fallback. This runs once from the constructor and again on every LanguageChanged event.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            this.buttonConfirmAccepted.Text = ml.ml_string(152, "Konfiguration akzeptieren");
            this.buttonDenieConfiguration.Text = ml.ml_string(151, "Konfiguration ablehnen");
            this.configurationDropDownModeOfMeasurement._Comment = ml.ml_string(79, "Messmodus           ");
            this.configurationDropDownModeOfMeasurement._ValidContent = ml.ml_string(143, "1 x pro Umdrehung/Automatisch");
            this.configurationDropDownTripMode._Comment = ml.ml_string(83, "Schutzfunktion (Trip)             ");
            this.configurationDropDownTripMode._ValidContent = ml.ml_string(145, "Drehzahl/Drehrichtung/Drehzahl+Drehrichtung");
            this.configurationParameterCoutOfTriggerKeys._Comment = ml.ml_string(95, "Anzahl Triggerzähne");
            this.configurationParameterCoutOfTriggerKeys._Unit = ml.ml_string(96, "");
            this.configurationParameterLowerTriggerThreshold._Comment = ml.ml_string(140, "Untere Triggerschwelle        ");
            this.configurationParameterLowerTriggerThreshold._Unit = ml.ml_string(137, "V");
            this.configurationParameterMaxSpeed._Comment = ml.ml_string(86, "Maximale Drehzahl");
            // MaxSpeed, MinSpeed and OutputTrip share unit id 87, and both trigger thresholds
            // share id 137, so changing one table entry changes all users of it. The sensor
            // voltage field gets a comment text but no unit.
            this.configurationParameterMaxSpeed._Unit = ml.ml_string(87, "min⁻¹");
            this.configurationParameterMinSpeed._Comment = ml.ml_string(786, "Minimale Drehzahl");
            this.configurationParameterMinSpeed._Unit = ml.ml_string(87, "min⁻¹");
            this.configurationParameterOffsetTracking._Comment = ml.ml_string(80, "Triggerschwellennachführung");
            this.configurationParameterOffsetTracking._ValidContent = ml.ml_string(81, "Aus/Ein");
            this.configurationParameterOffsetTracking._ValidContent_0 = ml.ml_string(46, "Aus");
            this.configurationParameterOffsetTracking._ValidContent_1 = ml.ml_string(82, "Ein");
            this.configurationParameterOutputTrip._Comment = ml.ml_string(628, "Trip Grenzwert");
            this.configurationParameterOutputTrip._Unit = ml.ml_string(87, "min⁻¹");
            this.configurationParameterRotationPreference._Comment = ml.ml_string(77, "Vorzugsdrehrichtung");
            this.configurationParameterRotationPreference._ValidContent = ml.ml_string(78, "Normal/Invertiert");
            this.configurationParameterRotationPreference._ValidContent_0 = ml.ml_string(35, "Normal");
            this.configurationParameterRotationPreference._ValidContent_1 = ml.ml_string(34, "Invertiert");
            this.configurationParameterSymmetry._Comment = ml.ml_string(92, "Symmetrie");
            this.configurationParameterSymmetry._Unit = ml.ml_string(93, "%");
            this.configurationParameterTypeOfMeasurement._Comment = ml.ml_string(98, "Messart (Pulsform)");
            this.configurationParameterTypeOfMeasurement._ValidContent = ml.ml_string(99, "Polrad/Zahnrad");
            this.configurationParameterUpperTriggerThreshold._Comment = ml.ml_string(141, "Obere Triggerschwelle ");
            this.configurationParameterUpperTriggerThreshold._Unit = ml.ml_string(137, "V");
            this.groupBox1.Text = ml.ml_string(26, "Messfunktionen");
            this.groupBox2.Text = ml.ml_string(27, "Messbereich");
            this.groupBox3.Text = ml.ml_string(28, "Anlagenparameter");
            this.groupBox4.Text = ml.ml_string(32, "Allgemein");
            this.groupBox5.Text = ml.ml_string(153, "Schutzausgang");
            this.configurationComboBoxSensorType._Comment = ml.ml_string(790, "Sensortyp");
            this.configurationParameterSensorVoltageLimitValue._Comment = ml.ml_string(791, "Obere Sensorspannungsgrenze");
        }

        #endregion

        #region IHelp
        public string GetUrl()
        {
            // The help file path also comes from the language table, under id 679, so each
            // language can point to its own file.
            return ml.ml_string(679, ".\\help\\GA_CSI_6300_3_SIS_DE.chm");
        }

        public HelpNavigator GetCommand()
        {
            // TopicId tells the help viewer to open the topic whose id GetParameter returns.
            return HelpNavigator.TopicId;
        }

        public object GetParameter()
        {
            return "131098";
        }
        #endregion

    }
}
