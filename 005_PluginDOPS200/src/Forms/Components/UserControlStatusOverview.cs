/*
 * Shows one device's state as LEDs, a value field and text fields. Callers push data in through
 * SetStatus, SetConfig, SetDeviceId and SetInfoData, and each method caches its argument. State is
 * shared between them: SetConfig builds the trip and output suffixes that SetStatus appends to LED
 * labels, and SetStatus stores the Profibus flag that SetConfig uses for the product lookup. So a
 * label reflects new config only after a later SetStatus, and the monitor type depends on the
 * status seen before it. On a language change, the two handlers first reset the plain labels and
 * then replay the cached data.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Forms.Components.Configuration;
using JalsaLia;
using JalsaLia.Inventory;
using JalsaLia.UserControlAdditions;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlStatusOverview : UserControl, ITabPage, JalsaLia.HelpFinder.IHelp
    {
        /// <summary>
        /// Only stored and returned through TabControler; nothing else in this class reads it.
        /// </summary>
        private ITabControler tabControler;
        private TripModeDataSet tripModeDs;
        /// <summary>
        /// Trip suffix such as " (...)" built by SetConfig; it stays empty until then and is
        /// appended to the trip LED label in SetStatus.
        /// </summary>
        private String tripLimitValue = "";
        /// <summary>
        /// Suffixes for outputs 1 to 6 at indexes 0 to 5, filled by SetConfig and appended to the
        /// output LED labels in SetStatus.
        /// </summary>
        private String[] outFunctions = new String[6];
        /// <summary>
        /// Lookup tables that map device codes to items via getItem; userDefined_UpdateControls
        /// regenerates them so their texts follow the current language.
        /// </summary>
        private DoFunctionDataSet functions = new DoFunctionDataSet();
        private DoOutputBehaviorDataSet ouBehaveior = new DoOutputBehaviorDataSet();
        private BackplaneDataSet backType = new BackplaneDataSet();

        public UserControlStatusOverview()
        {
            InitializeComponent();
            tripModeDs = new TripModeDataSet();

            // Starts every suffix as empty, so a SetStatus that comes before any SetConfig shows
            // only the plain output labels.
            for (int iLoop = 0; iLoop < outFunctions.Length; iLoop++)
            {
                outFunctions[iLoop] = "";
            }

            // LanguageChanged is static, so this unsubscribes on disposal; otherwise the event
            // would keep the control alive and call into it afterwards.
            this.Disposed += new System.EventHandler(this.UserControlStatusOverview_Disposed);
            // ml_UpdateControls is subscribed first, so it runs first: it resets the plain labels,
            // and userDefined_UpdateControls then replays the data and adds the suffixes back.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(userDefined_UpdateControls);
        }

        public ITabControler TabControler
        {
            get { return tabControler; }
            set { tabControler = value; }
        }

        /// <summary>
        /// The last status is kept so userDefined_UpdateControls can replay it after a language
        /// change.
        /// </summary>
        MMS6370StatusData tmpStatusData;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public void SetStatus(MMS6370StatusData value)
        {
            tmpStatusData = value;

            // The control is switched on by the first status it receives.
            if (this.Enabled == false)
            {
                this.Enabled = true;
            }

            this.userControlStatusLed1._Description = ml.ml_string(366, "Channel OK");
            this.userControlStatusLed1._Value = value.L_CC1 ? Led.GREEN : Led.GREY;
            this.userControlStatusLed4._Description = ml.ml_string(627, "Trip Grenzwert") + " :" + tripLimitValue;
            this.userControlStatusLed4._Value = value.L_Trip ? Led.RED : Led.GREY;

            this.userControlStatusLed32._Description = ml.ml_string(367, "Drehrichtung OK");
            // This LED is inverted: a set flag shows RED and a clear one GREEN, so it is never
            // grey.
            this.userControlStatusLed32._Value = value.F_Drehrichtung ? Led.RED : Led.GREEN;
            this.userControlStatusLed15._Description = ml.ml_string(51, "Stillstand");
            this.userControlStatusLed15._Value = value.F_StillStand ? Led.BLUE : Led.GREY;
            this.userControlStatusValue1._Description = ml.ml_string(368, "Maximale Drehzahl");
            // Integer division by 1000 drops the remainder, so a raw peak of 12999 shows as 12.
            this.userControlStatusValue1._Value_UInt32 = value.DrehzahlSpitzenwert / 1000;
            this.userControlStatusValue1._Unit = ml.ml_string(87, "min⁻¹");
            // Each label gets the suffix from the last SetConfig, or nothing if none has run yet.
            this.userControlStatusLed5._Description = ml.ml_string(272, "Ausgang 1") + outFunctions[0];
            this.userControlStatusLed5._Value = value.O_Out1 ? Led.BLUE : Led.GREY;
            this.userControlStatusLed6._Description = ml.ml_string(273, "Ausgang 2") + outFunctions[1];
            this.userControlStatusLed6._Value = value.O_Out2 ? Led.BLUE : Led.GREY;
            this.userControlStatusLed7._Description = ml.ml_string(277, "Ausgang 3") + outFunctions[2];
            this.userControlStatusLed7._Value = value.O_Out3 ? Led.BLUE : Led.GREY;
            this.userControlStatusLed8._Description = ml.ml_string(276, "Ausgang 4") + outFunctions[3];
            this.userControlStatusLed8._Value = value.O_Out4 ? Led.BLUE : Led.GREY;
            this.userControlStatusLed9._Description = ml.ml_string(275, "Ausgang 5") + outFunctions[4];
            this.userControlStatusLed9._Value = value.O_Out5 ? Led.BLUE : Led.GREY;
            this.userControlStatusLed10._Description = ml.ml_string(274, "Ausgang 6") + outFunctions[5];
            this.userControlStatusLed10._Value = value.O_Out6 ? Led.BLUE : Led.GREY;

            bool t = false;
            bool w = false;
            bool e = false;

            // Three summary flags: t is set if either test flag is set, w if any of three warning
            // flags is set, e if any of twelve error flags is set.
            t = value.F_PruefAktiv_1 || value.F_PruefAktiv_2;
            w = value.F_Gap || value.F_TempVA55 || value.F_TempVA65;
            e = value.F_Sensorfehler || value.F_FailCompAn_A || value.F_FailCompAn_B || value.F_FailCompAn_C || value.F_FailImpZahnr || value.F_FailImpPolr || value.F_FailDrehPolr || value.F_ADCFehler || value.F_Stromausgangsfehler || value.F_ProfibusFehler || value.F_Uebertemperatur || value.F_Trip_Relais;

            this.userControlStatusLed11._Description = ml.ml_string(617, "Testwerte");
            this.userControlStatusLed11._Value = t ? Led.BLUE : Led.GREY;


            this.userControlStatusLed2._Description = ml.ml_string(268, "Warnungen");
            this.userControlStatusLed2._Value = w ? Led.YELLOW : Led.GREY;
            this.userControlStatusLed3._Description = ml.ml_string(267, "Fehler");
            this.userControlStatusLed3._Value = e ? Led.RED : Led.GREY;

            this.userControlStatusText4._Comment = ml.ml_string(369, "Backplane-Typ");
            // AufsatzPltType is cast to an index into the backplane table, and the item's Print
            // text is shown.
            this.userControlStatusText4._Value = backType.getItem((int)value.AufsatzPltType).Print;

            // Stored for SetConfig's product lookup. A SetConfig that runs before any SetStatus
            // uses false.
            _ProfibusHardwareVorhanden = value.F_ProfibusHardwareVorhanden;
        }

        DeviceIdData tmpDeviceId;
        public void SetDeviceId(DataTypes.DeviceIdData value)
        {
            tmpDeviceId = value;

            this.userControlStatusText3._Comment = ml.ml_string(201, "Seriennummer");
            this.userControlStatusText3._Value = value.SerialNo;
            this.userControlStatusText6._Comment = ml.ml_string(513, "Firmware");
            this.userControlStatusText6._Value = value.FirmwareDops;
        }

        MMS6370ConfigData tmpConfigData;
        /// <summary>
        /// Sets the type texts and rebuilds tripLimitValue and outFunctions. The LED labels take
        /// these only on the next SetStatus.
        /// </summary>
        public void SetConfig(DataTypes.MMS6370ConfigData value)
        {
            tmpConfigData = value;

            this.userControlStatusText1._Comment = ml.ml_string(66, "Monitortyp");
            // Modultype is converted by its ToString name, so that name must parse as an M6Modules
            // value or Enum.Parse throws. The product also depends on the Profibus flag from the
            // last status.
            this.userControlStatusText1._Value = ProductList.GetProduct((JalsaLia.M6Modules)Enum.Parse(typeof(JalsaLia.M6Modules), value.Modultype.ToString()), value.Subtype, _ProfibusHardwareVorhanden).ProductName;
            this.userControlStatusText2._Comment = ml.ml_string(372, "Subtyp");
            this.userControlStatusText2._Value = value.Subtype.ToString();

            // tmp.Help is used as a format string, with {0} as Gw_Trip and {1} as the unit. For
            // example, Help "{0} {1}" with a value of 500 and unit "x" gives " (500 x)".
            ComboBoxItem tmp = this.tripModeDs.getItem((int)value.TripMode);
            String format = " (" + String.Format(tmp.Help, value.Gw_Trip, tmp.Unit) + ")";
            tripLimitValue = format;


            // Each output passes its mode, two limits, hysteresis and inversion code, and gets
            // back one label suffix.
            outFunctions[0] = formatTextForOutputFunction(value.Gw_Mode_Out1,
                                                          value.Gw_Out1,
                                                          value.Gw_Outb1,
                                                          value.Gw__Hys1,
                                                          value.Gw_Out_Inv1);
            outFunctions[1] = formatTextForOutputFunction(value.Gw_Mode_Out2,
                                                          value.Gw_Out2,
                                                          value.Gw_Outb2,
                                                          value.Gw__Hys2,
                                                          value.Gw_Out_Inv2);
            outFunctions[2] = formatTextForOutputFunction(value.Gw_Mode_Out3,
                                                          value.Gw_Out3,
                                                          value.Gw_Outb3,
                                                          value.Gw__Hys3,
                                                          value.Gw_Out_Inv3);
            outFunctions[3] = formatTextForOutputFunction(value.Gw_Mode_Out4,
                                                          value.Gw_Out4,
                                                          value.Gw_Outb4,
                                                          value.Gw__Hys4,
                                                          value.Gw_Out_Inv4);
            outFunctions[4] = formatTextForOutputFunction(value.Gw_Mode_Out5,
                                                          value.Gw_Out5,
                                                          value.Gw_Outb5,
                                                          value.Gw__Hys5,
                                                          value.Gw_Out_Inv5);
            outFunctions[5] = formatTextForOutputFunction(value.Gw_Mode_Out6,
                                                          value.Gw_Out6,
                                                          value.Gw_Outb6,
                                                          value.Gw__Hys6,
                                                          value.Gw_Out_Inv6);
        }

        MMS6370InfoData tmpInfoData;
        /// <summary>
        /// Written only by SetStatus and read only by SetConfig.
        /// </summary>
        bool _ProfibusHardwareVorhanden = false;
        public void SetInfoData(DataTypes.MMS6370InfoData value)
        {
            tmpInfoData = value;
            this.userControlStatusText9._Comment = ml.ml_string(438, "Konfigurationskommentar");

            this.userControlStatusText9._Value = value.ConfigName;
        }

        /// <summary>
        /// The function item's Print is a format string with {0} as Gw_Out, {1} as Gw_Outb, {2} as
        /// the hysteresis and {3} as the unit, followed by a hyphen and the behavior text. For
        /// example, Print "{0}" with 100 and behavior "X" gives " (100-X)".
        /// </summary>
        private String formatTextForOutputFunction(byte Gw_Mode_Out,
                                                   ushort Gw_Out,
                                                   ushort Gw_Outb,
                                                   ushort Gw__Hys,
                                                   byte Gw_Out_Inv)
        {
            String text = "";
            String format = "";
            ComboBoxItem tmpFunc = functions.getItem(Gw_Mode_Out);
            ComboBoxItem tmpBeha = ouBehaveior.getItem(Gw_Out_Inv);

            format = String.Format(tmpFunc.Print, Gw_Out, Gw_Outb, Gw__Hys, tmpFunc.Unit);
            text = " (" + format + "-" + tmpBeha.Print + ")";

            return text;
        }

        #region MultiLanguage Stuff
        /// <summary>
        /// New delegate instances still remove the handlers, because delegates are equal when their
        /// target and method match.
        /// </summary>
        public void UserControlStatusOverview_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(userDefined_UpdateControls);
        }

        /// <summary>
        /// Resets captions and plain labels only. The trip and output suffixes are restored when
        /// userDefined_UpdateControls replays SetStatus on the same event, but only once status
        /// data has arrived.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {

            // All three buttons share the same text key.
            this.buttonAlarm.Text = ml.ml_string(265, "Details ...");
            this.buttonCheckValues.Text = ml.ml_string(265, "Details ...");
            this.buttonWarning.Text = ml.ml_string(265, "Details ...");
            this.groupBox1.Text = ml.ml_string(264, "Monitor Status");
            this.groupBox2.Text = ml.ml_string(271, "Physikalischer Zustand Digitale Ausgänge");
            this.groupBox4.Text = ml.ml_string(257, "Monitor Informationen");
            this.groupBox5.Text = ml.ml_string(278, "Versionen");
            this.groupBox8.Text = ml.ml_string(269, "Anlagen Status");
            this.userControlStatusLed1._Description = ml.ml_string(266, "Channel OK");
            this.userControlStatusLed10._Description = ml.ml_string(274, "Ausgang 6");
            this.userControlStatusLed11._Description = ml.ml_string(617, "Testwerte");
            this.userControlStatusLed15._Description = ml.ml_string(51, "Stillstand");
            this.userControlStatusLed2._Description = ml.ml_string(268, "Warnungen");
            this.userControlStatusLed3._Description = ml.ml_string(267, "Fehler");
            this.userControlStatusLed32._Description = ml.ml_string(270, "Drehrichtung OK");
            this.userControlStatusLed4._Description = ml.ml_string(374, "Trip");
            this.userControlStatusLed5._Description = ml.ml_string(272, "Ausgang 1");
            this.userControlStatusLed6._Description = ml.ml_string(273, "Ausgang 2");
            this.userControlStatusLed7._Description = ml.ml_string(277, "Ausgang 3");
            this.userControlStatusLed8._Description = ml.ml_string(276, "Ausgang 4");
            this.userControlStatusLed9._Description = ml.ml_string(275, "Ausgang 5");
            this.userControlStatusText1._Comment = ml.ml_string(203, "Monitortyp");
            this.userControlStatusText2._Comment = ml.ml_string(202, "Sub Typ");
            this.userControlStatusText3._Comment = ml.ml_string(201, "Seriennummer");
            this.userControlStatusText4._Comment = ml.ml_string(263, "Backplane-Typ");
            this.userControlStatusText6._Comment = ml.ml_string(513, "Firmware");
            this.userControlStatusText9._Comment = ml.ml_string(515, "Konfigurationskommentar");
            this.userControlStatusValue1._Description = ml.ml_string(368, "Maximale Drehzahl");
            this.userControlStatusValue1._Unit = ml.ml_string(87, "min⁻¹");
        }

        /// <summary>
        /// Regenerates the lookup tables first, so the replayed data is formatted in the new
        /// language. Config is replayed before status, so the LED labels get freshly built
        /// suffixes. Data never received is skipped by the null checks.
        /// </summary>
        protected virtual void userDefined_UpdateControls()
        {
            functions.generate();
            ouBehaveior.generate();
            tripModeDs.generate();
            if (tmpConfigData != null)
            {
                SetConfig(tmpConfigData);
            }
            if (tmpStatusData != null)
            {
                SetStatus(tmpStatusData);
            }
            if (tmpDeviceId != null)
            {
                this.SetDeviceId(tmpDeviceId);
            }
            if (tmpInfoData != null)
            {
                SetInfoData(tmpInfoData);
            }

        }
        #endregion

        #region IHelp Members
        public string GetUrl()
        {
            // The help file path is itself a language string, so each language can point to its
            // own file; the literal is the fallback.
            return ml.ml_string(679, ".\\help\\GA_ZENLELIX_6300_SIS_DE.chm");
        }

        public System.Windows.Forms.HelpNavigator GetCommand()
        {
            return HelpNavigator.TopicId;
        }

        public object GetParameter()
        {
            // Topic id passed to the help viewer with the TopicId command from GetCommand.
            return "131080";
        }
        #endregion
    }
}
