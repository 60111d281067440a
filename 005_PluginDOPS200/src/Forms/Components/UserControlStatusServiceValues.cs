/*
 * Shows a device's service status values in labelled groups of value controls and keeps their
 * captions in the current language. Callers push data in through SetStatus and SetExtVersionData,
 * which scale the raw fields and write description, value and unit into each control. A handler on
 * the static MLRuntime.LanguageChanged event rewrites group titles and captions and resets the
 * version fields. That handler is attached in the constructor and detached when the control is
 * disposed. The IHelp members return the help file, the navigation mode and the topic for this
 * view.
 */
using MultiLang;
using JalsaLia.HelpFinder;
using System;
using Plugin_DOPS_200.DataTypes;
using System.Windows.Forms;
using MLRuntime;

namespace Plugin_DOPS_200.Forms.Components
{
    public partial class UserControlStatusServiceValues : UserControl, IHelp
    {
        #region Konstruktoren

        public UserControlStatusServiceValues()
        {
            InitializeComponent();
            // The Disposed hook must stay paired with the next line. LanguageChanged is static, so
            // without the detach the event would keep this control reachable and keep calling
            // ml_UpdateControls on a disposed control.
            this.Disposed += new EventHandler(UserControlStatusServiceValues_Disposed);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);

            // The designer leaves these two units empty, so the translated units are set here.
            // Group titles and the other captions keep their resource values until the language
            // first changes, because ml_UpdateControls is not called from the constructor.
            userControlStatusValue9._Unit = ml.ml_string (360, "min⁻¹/s");
            userControlStatusValue10._Unit = ml.ml_string(87, "min⁻¹");
        }

        #endregion Konstruktoren



        #region "STATUS"
        public void SetStatus(MMS6370StatusData value)
        {
            // The first status that arrives enables the control. Nothing in this class disables it
            // again, so later calls skip the assignment.
            if (!this.Enabled)
            {
                this.Enabled = true;
            }
            // USens
            userControlStatusValue1._Description = ml.ml_string(252, "Sensorspannung");
            // The raw value is divided by 1000 as a double and shown with unit V. For example,
            // 12345 becomes 12.345. The trigger thresholds, acceleration and current set points
            // below use the same division by 1000.
            userControlStatusValue1._ValueDouble =  ((double)value.USens / 1000);
            userControlStatusValue1._Unit = "V";
            // USensMax
            userControlStatusValue2._Description = ml.ml_string(351, "Sensorspannung Max");
            userControlStatusValue2._ValueDouble = ((double)value.USensMax / 1000);
            userControlStatusValue2._Unit = "V";
            // USensMin
            userControlStatusValue3._Description = ml.ml_string(352, "Sensorspannung Min");
            userControlStatusValue3._ValueDouble = ((double)value.USensMin / 1000);
            userControlStatusValue3._Unit = "V";
            // Analog A
            userControlStatusValue4._Description = ml.ml_string(353, "Analog 1");
            // The three analog inputs are passed through unscaled as integers with unit mV.
            userControlStatusValue4._ValueInt = value.AnalogA;
            userControlStatusValue4._Unit = "mV";
            //Analog B
            userControlStatusValue5._Description = ml.ml_string(354, "Analog 2");
            userControlStatusValue5._ValueInt = value.AnalogB;
            userControlStatusValue5._Unit = "mV";
            // Analog C
            userControlStatusValue6._Description = ml.ml_string(355, "Analog 3");
            userControlStatusValue6._ValueInt = value.AnalogC;
            userControlStatusValue6._Unit = "mV";

            // UTRigMax	
            userControlStatusValue7._Description = ml.ml_string(356, "Triggerschwelle Max");
            userControlStatusValue7._ValueDouble = ((double)value.UTrigMax / 1000);
            userControlStatusValue7._Unit = "V";
            // UTRigMin
            userControlStatusValue8._Description = ml.ml_string(357, "Triggerschwelle Min");
            userControlStatusValue8._ValueDouble = ((double)value.UTrigMin / 1000);
            userControlStatusValue8._Unit = "V";
            // Beschleunigung
            userControlStatusValue9._Description = ml.ml_string(210, "Beschleunigung");
            userControlStatusValue9._ValueDouble = ((double)value.Beschleunigung / 1000);
            userControlStatusValue9._Unit = ml.ml_string(360, "min⁻¹/s");
            // Drehzahl_un
            userControlStatusValue10._Description = ml.ml_string(417, "Drehzahl unbeeinflusst");
            // The cast binds before the division, so this is integer division and the fraction is
            // dropped. For example, a raw 1500999 is shown as 1500.
            userControlStatusValue10._ValueInt = (int)value.Drehzahl_un / 1000;
            userControlStatusValue10._Unit = ml.ml_string(87, "min⁻¹");
            // WarmstartsSafe
            userControlStatusValue18._Description = ml.ml_string(612, "Warmstarts (<24h)");
            // The start counters are shown unscaled with an empty unit.
            userControlStatusValue18._ValueInt = value.Warm_start_counter;
            userControlStatusValue18._Unit = "";
            // KaltstartsSafe
            userControlStatusValue12._Description = ml.ml_string(419, "Kaltstarts Safe µC");
            userControlStatusValue12._ValueInt = value.KaltstartSafe;
            userControlStatusValue12._Unit = "";
            // KaltstartsSub
            userControlStatusValue13._Description = ml.ml_string(614, "Kaltstarts");
            userControlStatusValue13._ValueInt = value.KaltstartSub;
            userControlStatusValue13._Unit = "";
            // Temperatur
            userControlStatusValue11._Description = ml.ml_string(229, "Temperatur");
            // This divides by 10 and writes to _ValueDoubleEineNKS rather than _ValueDouble. For
            // example, a raw 253 becomes 25.3 with unit °C. The maximum temperature below follows
            // the same path.
            userControlStatusValue11._ValueDoubleEineNKS = ((double)value.Temp / 10);
            userControlStatusValue11._Unit = ml.ml_string(362, "°C");
            // MaxTemperatur
            userControlStatusValue14._Description = ml.ml_string(363, "Maximale Temperatur");
            userControlStatusValue14._ValueDoubleEineNKS = ((double)value.MaxTemperatur / 10);
            userControlStatusValue14._Unit = ml.ml_string(362, "°C");
            // Strom Sollwert 1
            userControlStatusValue16._Description = ml.ml_string(364, "Strom Sollwert 1");
            userControlStatusValue16._ValueDouble = ((double)value.StromSollwert1 / 1000);
            userControlStatusValue16._Unit = "mA";
            // Strom Sollwert 2
            userControlStatusValue15._Description = ml.ml_string(365, "Strom Sollwert 2");
            userControlStatusValue15._ValueDouble = ((double)value.StromSollwert2 / 1000);
            userControlStatusValue15._Unit = "mA";
        }
        #endregion "STATUS"
        #region "EXTVERSION"
        /// <summary>
        /// Fills the four version fields. Unlike SetStatus, it does not enable the control. The
        /// build numbers are turned into text with ToString, and the version strings are shown as
        /// they arrive.
        /// </summary>
        public void SetExtVersionData(ExtVersionData value)
        {
            userControlStatusText6._Description = ml.ml_string(279, "Firmware Safe µC");
            userControlStatusText6._Text = value.VersionSafe;
            userControlStatusText7._Description = ml.ml_string(511, "Build Safe µC");
            userControlStatusText7._Text = value.uiReleaseSafe.ToString();
            userControlStatusText5._Description = ml.ml_string(280, "Firmware Sub µC");
            userControlStatusText5._Text = value.VersionSub;
            userControlStatusText9._Description = ml.ml_string(512, "Build Sub µC");
            userControlStatusText9._Text = value.uiReleaseNonSafe.ToString();
        }
        #endregion "EXTVERSION"
        #region "CONFIG"
        public void SetConfig(MMS6370ConfigData value)
        {
           
        }

        #endregion "CONFIG"



        #region Private Functions
        /// <summary>
        /// This is public so it can be wired as an event handler. Removing a freshly created
        /// delegate works because delegates compare equal when their target and method match.
        /// </summary>
        public void UserControlStatusServiceValues_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        /// <summary>
        /// Runs on every language change. It retitles all seven groups, re-reads captions and
        /// units, and writes the key 510 placeholder into the four version fields. Those fields
        /// show the placeholder until SetExtVersionData is called again. Measured values are not
        /// touched, so the last status stays visible under the new captions.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            groupBox1.Text = ml.ml_string(315, "Sensor");
            groupBox2.Text = ml.ml_string(316, "Analog");
            groupBox3.Text = ml.ml_string(317, "Trigger");
            groupBox4.Text = ml.ml_string(318, "Diverse");
            groupBox5.Text = ml.ml_string(319, "Monitor Information");
            groupBox6.Text = ml.ml_string(5, "Analoge Ausgänge");
            groupBox7.Text = ml.ml_string(278, "Versionen");
            // Texte und Einheiten zuruecksetzen
            userControlStatusText5._Description = ml.ml_string(280, "Firmware Sub µC");
            userControlStatusText5._Text = ml.ml_string(510, "         0");
            userControlStatusText6._Description = ml.ml_string(279, "Firmware Safe µC");
            userControlStatusText6._Text = ml.ml_string(510, "         0");
            userControlStatusText7._Description = ml.ml_string(511, "Build Safe µC");
            userControlStatusText7._Text = ml.ml_string(510, "         0");
            userControlStatusText9._Description = ml.ml_string(512, "Build Sub µC");
            userControlStatusText9._Text = ml.ml_string(510, "         0");
            // Several captions here come from other keys and defaults than in SetStatus, such as
            // 431 versus 252 for the sensor voltage or 418 versus 612 for value 18. The next
            // SetStatus call writes its own captions over them again.
            userControlStatusValue1._Description = ml.ml_string(431, "USens");
            userControlStatusValue10._Description = ml.ml_string(417, "Drehzahl unbeeinflusst");
            userControlStatusValue11._Description = ml.ml_string(229, "Temperatur");
            userControlStatusValue12._Description = ml.ml_string(419, "Kaltstarts Safe µC");
            userControlStatusValue13._Description = ml.ml_string(361, "Kaltstarts Sub µC");
            userControlStatusValue14._Description = ml.ml_string(363, "Maximale Temperatur");
            userControlStatusValue15._Description = ml.ml_string(365, "Strom Sollwert 2");
            // Only the current and rate units are translated. The V and mV units are left as
            // SetStatus set them.
            userControlStatusValue15._Unit = ml.ml_string(119, "mA");
            userControlStatusValue16._Description = ml.ml_string(364, "Strom Sollwert 1");
            userControlStatusValue16._Unit = ml.ml_string(119, "mA");
            userControlStatusValue18._Description = ml.ml_string(418, "Warmstarts Safe µC");
            userControlStatusValue2._Description = ml.ml_string(430, "USensMax");
            userControlStatusValue3._Description = ml.ml_string(429, "USensMin");
            userControlStatusValue4._Description = ml.ml_string(644, "Analog A");
            userControlStatusValue5._Description = ml.ml_string(645, "Analog B");
            userControlStatusValue6._Description = ml.ml_string(646, "Analog C");
            userControlStatusValue7._Description = ml.ml_string(356, "Triggerschwelle Max");
            userControlStatusValue8._Description = ml.ml_string(357, "Triggerschwelle Min");
            userControlStatusValue9._Description = ml.ml_string(210, "Beschleunigung");
            userControlStatusValue9._Unit = ml.ml_string(360, "min⁻¹/s");
            userControlStatusValue10._Unit = ml.ml_string(87, "min⁻¹");
        }

        #endregion Private Functions

        #region IHelp Members

        /// <summary>
        /// The help file path is read from the translation table, so each language can name its own
        /// file. The default is a path relative to the working directory.
        /// </summary>
        public string GetUrl()
        {
            return ml.ml_string (679, ".\\help\\GA_ZENLELIX_6300_SIS_DE.chm");
        }

        public HelpNavigator GetCommand()
        {
            // The parameter from GetParameter is meant to be read as a topic id inside the file
            // from GetUrl.
            return HelpNavigator.TopicId;
        }

		public object GetParameter()
        {
            // The topic id is returned as a string and pairs with HelpNavigator.TopicId from
            // GetCommand.
            return "131082";
        }

        #endregion

    }
}
