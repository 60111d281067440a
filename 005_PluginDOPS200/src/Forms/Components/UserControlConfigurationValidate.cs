/*
 * Shows one configuration snapshot for the user to accept or reject, inside a parent dialog. A
 * controller calls AddListener, then feeds values in through ConfigData (current values) and
 * SaveData (comparison values), which copy them into the field controls the designer builds.
 * Accepting asks the stored controller to send the configuration, then closes the parent form with
 * Yes. Rejecting closes it with No and sends nothing. Field texts are localized through a static
 * language-change event that is subscribed in the constructor and removed in the Disposed handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CommonBaseInterface;

using Plugin_DOPS_200.Controller;
using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Forms.Components.Configuration;

using MLRuntime;
using MultiLang;


namespace Plugin_DOPS_200.Forms.Components
{
    public partial class UserControlConfigurationValidate : UserControl, IConfigView
    {
        /// <summary>
        /// Holds the controller registered by AddListener; it stays null until then, and confirming
        /// while it is null closes the dialog without sending.
        /// </summary>
        private IConfigController controller;

        /// <summary>
        /// InitializeComponent sets each combo box _DataSource to null, so the data sets must be
        /// assigned after it or they would be overwritten. The static LanguageChanged event keeps a
        /// reference to this control until UserControlAllSettings_Disposed removes it, and labels
        /// are refreshed by ml_UpdateControls only when that event is raised.
        /// </summary>
        public UserControlConfigurationValidate()
        {
            InitializeComponent();
            this.configurationDropDownModeOfMeasurement._DataSource = new ModeOfMeasurementDataSet();
            this.configurationDropDownTripMode._DataSource = new TripModeDataSet();
            this.configurationParameterTypeOfMeasurement._DataSource = new TypeOfMeasurementDataSet();

            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }


        public MMS6370StatusData StatusData
        {
            get;
            set;
        }

        public MMS6370InfoData InfoData
        {
            get;
            set;
        }


        /// <summary>
        /// Does nothing at all, not even sending, unless the control sits on a form. The
        /// configuration is sent before the form is closed, so the send runs while the dialog is
        /// still open.
        /// </summary>
        private void buttonConfirmAccepted_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                if (this.controller != null)
                {
                    this.controller.SendConfiguration2();
                }

                this.ParentForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.ParentForm.Close();
            }
        }

        /// <summary>
        /// Closes the hosting form with No without contacting the controller; with no parent form
        /// the click has no effect.
        /// </summary>
        private void buttonDenieConfiguration_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                this.ParentForm.DialogResult = DialogResult.No;
                this.ParentForm.Close();
            }
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal when they have
        /// the same target and method, so this undoes the constructor's subscription.
        /// </summary>
        public void UserControlAllSettings_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        #region IConfigView interface

        #region Write only properties


        /// <summary>
        /// The setter discards the value, so monitor updates never change this view.
        /// </summary>
        public MMS6370ConfigData MonitorData
        {
            set
            {
            }
        }

        #endregion

        #region Properties


        /// <summary>
        /// Write-mostly view of the configuration: reading always yields null, and writing fills
        /// every field control.
        /// </summary>
        public MMS6370ConfigData ConfigData
        {
            get
            {
                // nicht vorhanden
                return null;
            }
            set
            {
                // A null value is ignored and the controls keep what they showed before.
                if (value != null)
                {
                    this.configurationDropDownModeOfMeasurement._Select = value.MessMode;
                    this.configurationDropDownTripMode._Select = value.TripMode;
                    this.configurationParameterCoutOfTriggerKeys._Value = value.Zaehne.ToString();
                    this.configurationParameterMaxSpeed._Value = value.MaxDrehzahl.ToString();
                    // Only the stored value 1 maps to a checked box; 0 or any other number maps to
                    // unchecked.
                    this.configurationParameterOffsetTracking._Value = (value.OffsNachf == 1 ? true : false);
                    this.configurationParameterRotationPreference._Value = (value.VorzDrehrichtung == 1 ? true : false);
                    this.configurationParameterSymmetry._Value = value.Symmetry.ToString();
                    this.configurationParameterTypeOfMeasurement._Select = value.Messart;
                    // The stored threshold is divided by 1000.0 before formatting, so for example
                    // -2500 becomes -2.5; the designer limits both thresholds to the range -26 to
                    // 0.
                    this.configurationParameterLowerTriggerThreshold._Value = string.Format("{0:0.0,00}", value.Un_Tr_Schw / 1000.0);
                    this.configurationParameterUpperTriggerThreshold._Value = string.Format("{0:0.0,00}", value.Ob_Tr_Schw / 1000.0);
                    // The trip limit is shown with no decimal places; the designer limits it to 1
                    // through 65535.
                    this.configurationParameterOutputTrip._Value = string.Format("{0:0}", value.Gw_Trip / 1);
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the comparison value of every field control from a ConfigSaveData; a null value
        /// leaves the previous comparison values unchanged.
        /// </summary>
        public ConfigSaveData SaveData
        {
            set
            {
                if (value != null)
                {
                    this.configurationDropDownModeOfMeasurement._ValueSaveCompare = value.MessMode;
                    this.configurationDropDownTripMode._ValueSaveCompare = value.TripMode;
                    this.configurationParameterCoutOfTriggerKeys._ValueSaveCompare = value.Zaehne;
                    this.configurationParameterMaxSpeed._ValueSaveCompare = value.MaxDrehzahl;
                    this.configurationParameterOffsetTracking._ValueSaveCompare = value.OffsetNachführung;
                    this.configurationParameterRotationPreference._ValueSaveCompare = value.VorzugsDrehrichtung;
                    this.configurationParameterSymmetry._ValueSaveCompare = value.Symmetry;
                    this.configurationParameterTypeOfMeasurement._ValueSaveCompare = value.MessArt;
                    this.configurationParameterLowerTriggerThreshold._ValueSaveCompare = value.UntereTriggerSchwelle;
                    this.configurationParameterUpperTriggerThreshold._ValueSaveCompare = value.ObereTriggerSchwelle;
                    this.configurationParameterOutputTrip._ValueSaveCompare = value.TrippDrehzahl;
                }
                else
                {
                    return;
                }
            }
        }
        #endregion

        #region Methoden


        /// <summary>
        /// Only one controller is kept, so a second call replaces the first one.
        /// </summary>
        public void AddListener(IConfigController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Empty, so header updates sent to this view have no visible effect.
        /// </summary>
        public void setHeaderInfo(string info, Color color, Led state)
        {
        }


        /// <summary>
        /// Empty, so error reports sent to this view are not shown.
        /// </summary>
        public void setErrorInfo(string info, Color color, Led state)
        {
        }
        #endregion

        #endregion


        #region MultiLanguageSupport

        /// <summary>
        /// Each text comes from ml.ml_string with a numeric key and a German fallback. Some keys
        /// are shared: 87 supplies the unit of both the maximum speed and the trip limit, and 137
        /// supplies the unit of both trigger thresholds. The method is virtual, so a derived
        /// control can replace or extend the relabeling.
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
            this.configurationParameterCoutOfTriggerKeys._Unit = ml.ml_string(96, "Anzahl");
            this.configurationParameterLowerTriggerThreshold._Comment = ml.ml_string(140, "Untere Triggerschwelle UTS        ");
            this.configurationParameterLowerTriggerThreshold._Unit = ml.ml_string(137, "V");
            this.configurationParameterMaxSpeed._Comment = ml.ml_string(86, "Maximale Drehzahl");
            this.configurationParameterMaxSpeed._Unit = ml.ml_string(87, "min⁻¹");
            this.configurationParameterOffsetTracking._Comment = ml.ml_string(80, "Triggerschwellen Nachführung");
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
            this.configurationParameterUpperTriggerThreshold._Comment = ml.ml_string(141, "Obere Triggerschwelle OTS ");
            this.configurationParameterUpperTriggerThreshold._Unit = ml.ml_string(137, "V");
            this.groupBox1.Text = ml.ml_string(26, "Messfunktionen");
            this.groupBox2.Text = ml.ml_string(27, "Messbereich");
            this.groupBox3.Text = ml.ml_string(28, "Anlagenparameter");
            this.groupBox4.Text = ml.ml_string(32, "Allgemein");
            this.groupBox5.Text = ml.ml_string(153, "Schutzausgang");
        }
        #endregion




    }
}
