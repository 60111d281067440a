/*
 * Shows a grid of status LEDs, sorted into group boxes, for one MMS6370StatusData snapshot, and
 * supplies help lookup data through IHelp. The constructor builds the layout and then subscribes
 * to the static MLRuntime.LanguageChanged event. The Disposed handler removes that subscription
 * again. SetStatus is called from outside with each new snapshot and sets every LED's state and
 * label. ml_UpdateControls relabels the group boxes and LEDs on a language change without touching
 * their states. Group box captions come from the designer resources until the first
 * LanguageChanged event arrives, because nothing here calls ml_UpdateControls at startup.
 */
using System;
using System.Windows.Forms;
using JalsaLia.HelpFinder;
using Plugin_DOPS_300.DataTypes;
using MLRuntime;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components
{
    public partial class UserControlStatusServiceStates : UserControl, IHelp
    {
        /// <summary>
        /// InitializeComponent has to run before the subscriptions, because both handlers write to
        /// the designer-created LEDs and group boxes, which are null until then.
        /// </summary>
        public UserControlStatusServiceStates()
        {
            InitializeComponent();
            this.Disposed += new EventHandler(UserControlStatusServiceStates_Disposed);
            // The event is static, so it holds a reference to this instance. Without the matching
            // unsubscribe in the Disposed handler, a disposed control would stay alive and keep
            // getting language updates.
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
        }

        /// <summary>
        /// Maps every flag of the snapshot onto one LED. A true flag gives a fixed number chosen
        /// per LED, cast to Led, and a false flag always gives 0. For example, F_TempVA65 true sets
        /// userControlStatusLed22 to (Led)3, while F_Uebertemperatur true sets
        /// userControlStatusLed23 to (Led)4. This call also rewrites the descriptions, so its
        /// labels stay in place until ml_UpdateControls runs again.
        /// </summary>
        public void SetStatus(MMS6370StatusData value)
        {
            // The control becomes enabled when the first snapshot arrives. Nothing in this class
            // turns it off again.
            if (!Enabled)
                Enabled = true;

            userControlStatusLed12._Description = ml.ml_string(286, "Offset Nachführung");
            userControlStatusLed12._Value = (Led)(value.F_OffsNachf ? 1 : 0);

            userControlStatusLed13._Description = ml.ml_string(287, "Reset Latch HW");
            userControlStatusLed13._Value = (Led)(value.F_RES_Latch_HW ? 1 : 0);

            userControlStatusLed14._Description = ml.ml_string(288, "Reset Latch SW");
            userControlStatusLed14._Value = (Led)(value.F_RES_Latch_SW ? 1 : 0);

            userControlStatusLed31._Description = ml.ml_string(289, "Umschaltung Drehrichtung");
            userControlStatusLed31._Value = (Led)(value.F_DrehrUmsch_3 ? 1 : 0);

            userControlStatusLed17._Description = ml.ml_string(292, "Testwert 1 aktiv");
            userControlStatusLed17._Value = (Led)(value.F_PruefAktiv_1 ? 1 : 0);

            userControlStatusLed18._Description = ml.ml_string(293, "Testwert 2 aktiv");
            userControlStatusLed18._Value = (Led)(value.F_PruefAktiv_2 ? 1 : 0);

            // Both software test-value LEDs, 19 and 20, get the same text key 347, so they show
            // identical labels and differ only in their state.
            userControlStatusLed19._Description = ml.ml_string(347, "SW");
            userControlStatusLed19._Value = (Led)(value.F_PB_PruefAk_1 ? 1 : 0);

            userControlStatusLed20._Description = ml.ml_string(347, "SW");
            userControlStatusLed20._Value = (Led)(value.F_PB_PruefAk_2 ? 1 : 0);

            userControlStatusLed21._Description = ml.ml_string(348, "Temperatur Meldung 55°C");
            userControlStatusLed21._Value = (Led)(value.F_TempVA55 ? 1 : 0);

            userControlStatusLed22._Description = ml.ml_string(349, "Temperatur Warnung 65°C");
            // This LED and the gap warning use 3 when true, unlike the 55°C message on LED 21,
            // which uses 1. So the two temperature steps look different.
            userControlStatusLed22._Value = (Led)(value.F_TempVA65 ? 3 : 0);

            userControlStatusLed23._Description = ml.ml_string(350, "Übertemperatur Alarm");
            // Every LED in the warnings/errors group box uses 4 when true. LED 23 in the
            // temperature group uses 4 as well.
            userControlStatusLed23._Value = (Led)(value.F_Uebertemperatur ? 4 : 0);

            userControlStatusLed27._Description = ml.ml_string(57, "Gapwarnung");
            userControlStatusLed27._Value = (Led)(value.F_Gap ? 3 : 0);

            userControlStatusLed26._Description = ml.ml_string(56, "Sensorfehler");
            userControlStatusLed26._Value = (Led)(value.F_Sensorfehler ? 4 : 0);

            userControlStatusLed28._Description = ml.ml_string(301, "Analogfehler 1");
            userControlStatusLed28._Value = (Led)(value.F_FailCompAn_A ? 4 : 0);
            userControlStatusLed29._Description = ml.ml_string(302, "Analogfehler 2");
            userControlStatusLed29._Value = (Led)(value.F_FailCompAn_B ? 4 : 0);
            userControlStatusLed30._Description = ml.ml_string(303, "Analogfehler 3");
            userControlStatusLed30._Value = (Led)(value.F_FailCompAn_C ? 4 : 0);

            userControlStatusLed11._Description = ml.ml_string(300, "Impulsfehler Polrad Dynamisch");
            userControlStatusLed11._Value = (Led)(value.F_FailDrehPolr ? 4 : 0);

            userControlStatusLed1._Description = ml.ml_string(615, "Erweiterter Impulsfehler Polrad Statisch");
            userControlStatusLed1._Value = (Led)(value.F_FailImpPolr ? 4 : 0);

            userControlStatusLed2._Description = ml.ml_string(616, "Erweiterter Impulsfehler Zahnrad");
            userControlStatusLed2._Value = (Led)(value.F_FailImpZahnr ? 4 : 0);

            userControlStatusLed3._Description = ml.ml_string(283, "Eingangsimpulsfehler");
            userControlStatusLed3._Value = (Led)(value.F_Impuls_B ? 4 : 0);

            userControlStatusLed34._Description = ml.ml_string(415, "ADC-Fehler");
            userControlStatusLed34._Value = (Led)(value.F_ADCFehler ? 4 : 0);

            userControlStatusLed8._Description = ml.ml_string(309, "Stromausgangsfehler");
            userControlStatusLed8._Value = (Led)(value.F_Stromausgangsfehler ? 4 : 0);

            userControlStatusLed7._Description = ml.ml_string(308, "Profibusfehler");
            userControlStatusLed7._Value = (Led)(value.F_ProfibusFehler ? 4 : 0);

            userControlStatusLed25._Description = ml.ml_string(416, "Fehler Trip-Relais");
            userControlStatusLed25._Value = (Led)(value.F_Trip_Relais ? 4 : 0);

            // The PulsB flag drives the "Digital 1" LED. The Digital 2/3 flags and the relay
            // feedbacks F_RM1/F_RM2 use the same on-value of 2.
            userControlStatusLed24._Description = ml.ml_string(314, "Digital 1");
            userControlStatusLed24._Value = (Led)(value.PulsB ? 2 : 0);

            userControlStatusLed16._Description = ml.ml_string(313, "Digital 2");
            userControlStatusLed16._Value = (Led)(value.Digitlal2 ? 2 : 0);

            userControlStatusLed15._Description = ml.ml_string(312, "Digital 3");
            userControlStatusLed15._Value = (Led)(value.Digitlal3 ? 2 : 0);

            userControlStatusLed10._Description = ml.ml_string(311, "Rückmeldung Relais 1");
            userControlStatusLed10._Value = (Led)(value.F_RM1 ? 2 : 0);

            userControlStatusLed9._Description = ml.ml_string(310, "Rückmeldung Relais 2");
            userControlStatusLed9._Value = (Led)(value.F_RM2 ? 2 : 0);

            // These three flags use 1 when true, even though their LEDs sit in the same group box
            // as the digital inputs and relay feedbacks, which use 2.
            userControlStatusLed6._Description = ml.ml_string(307, "Default Config");
            userControlStatusLed6._Value = (Led)(value.F_DefaultCfg ? 1 : 0);

            userControlStatusLed5._Description = ml.ml_string(306, "Start-Up-Phase");
            userControlStatusLed5._Value = (Led)(value.F_PowerOnMode ? 1 : 0);

            userControlStatusLed4._Description = ml.ml_string(159, "Stillstandsmeldung");
            userControlStatusLed4._Value = (Led)(value.F_StillstandGW ? 1 : 0);
        }

        /// <summary>
        /// This is public and wired to Disposed in the constructor. It only detaches the language
        /// handler, and the components container is disposed separately in the designer part.
        /// </summary>
        public void UserControlStatusServiceStates_Disposed(object sender, EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }

        /// <summary>
        /// Runs on each LanguageChanged event. It resets the five group box captions and all LED
        /// descriptions but leaves every _Value alone, so the shown states survive a language
        /// switch. For LEDs 1, 2, 4, 19, 20, 21, 22, 23, 25 and 34 it uses different text keys than
        /// SetStatus. Their labels therefore depend on which of the two methods ran last.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            groupBox2.Text      =  ml.ml_string(304, "Rückmeldungen");//Feedback
            groupBox3.Text      =  ml.ml_string(229, "Temperatur");//Temperature
            groupBox4.Text      =  ml.ml_string(290, "Testwerte");//Test-Mode
            groupBox5.Text      =  ml.ml_string(297, "Warnungen / Fehler");//Warnings / Errors
            groupBox7.Text      =  ml.ml_string(285, "Modis");// Modus

            userControlStatusLed1._Description         =  ml.ml_string(282, "Erweiterter Impulsfehler Polrad Statisch");//Extended pulse error static pole wheel
            userControlStatusLed10._Description        =  ml.ml_string(311, "Rückmeldung Relais 1");//Feedback relays 1
            userControlStatusLed11._Description        =  ml.ml_string(300, "Impulsfehler Polrad Dynamisch");//Pulse error dynamic pole wheel 
            userControlStatusLed12._Description        =  ml.ml_string(286, "Offset Nachführung");//Offset Tracking
            userControlStatusLed13._Description        =  ml.ml_string(287, "Reset Latch HW");//Reset Latch HW
            userControlStatusLed14._Description        =  ml.ml_string(288, "Reset Latch SW");//Reset Latch SW
            userControlStatusLed15._Description        =  ml.ml_string(312, "Digital 3");//Digital 3
            userControlStatusLed16._Description        =  ml.ml_string(313, "Digital 2");//Digital 2
            userControlStatusLed17._Description        =  ml.ml_string(292, "Testwert 1 aktiv");//TEST-MODE 1 active
            userControlStatusLed18._Description        =  ml.ml_string(293, "Testwert 2 aktiv");//TEST-MODE 2 active
            userControlStatusLed19._Description        =  ml.ml_string(291, "Software");//Software
            userControlStatusLed2._Description         =  ml.ml_string(284, "Erweiterter Impulsfehler Zahnrad");//Extended pulse error gearwheel
            userControlStatusLed20._Description        =  ml.ml_string(291, "Software");//Software
            userControlStatusLed21._Description        =  ml.ml_string(294, "Temperatur Voralarm 55°C");//Temperature warning 55°C
            userControlStatusLed22._Description        =  ml.ml_string(295, "Temperatur Voralarm 65°C");//Temperature warning 65°C
            userControlStatusLed23._Description        =  ml.ml_string(296, "Übertemperatur");//Over-temperature
            userControlStatusLed24._Description        =  ml.ml_string(314, "Digital 1");//Digital 1
            userControlStatusLed25._Description        =  ml.ml_string(380, "Fehler Relaiskontakt Trip");//Fault relay contact trip!
            userControlStatusLed26._Description        =  ml.ml_string(56, "Sensorfehler");//Sensor error
            userControlStatusLed27._Description        =  ml.ml_string(57, "Gapwarnung");//Gap warning
            userControlStatusLed28._Description        =  ml.ml_string(301, "Analogfehler 1");//Analog Error 1
            userControlStatusLed29._Description        =  ml.ml_string(302, "Analogfehler 2");//Analog Error 2
            userControlStatusLed3._Description         =  ml.ml_string(283, "Eingangsimpulsfehler");//Input pulse error
            userControlStatusLed30._Description        =  ml.ml_string(303, "Analogfehler 3");//Analog Error 3
            userControlStatusLed31._Description        =  ml.ml_string(289, "Umschaltung Drehrichtung");//Switching the direction of rotation 
            userControlStatusLed34._Description        =  ml.ml_string(298, "F-ADC-Fehler");//Safety ADC Error
            userControlStatusLed4._Description         =  ml.ml_string(305, "Stillstandsmeldung");//Stand still
            userControlStatusLed5._Description         =  ml.ml_string(306, "Start-Up-Phase");//Start up
            userControlStatusLed6._Description         =  ml.ml_string(307, "Default Config");//Default Config
            userControlStatusLed7._Description         =  ml.ml_string(308, "Profibusfehler");//Profibus error
            userControlStatusLed8._Description         =  ml.ml_string(309, "Stromausgangsfehler");//Current output error
            userControlStatusLed9._Description         =  ml.ml_string(310, "Rückmeldung Relais 2");//Feedback relay 2
        }

        /// <summary>
        /// The help file path is itself looked up through key 679, so the language table can point
        /// each language at its own file. The relative path is resolved against the process's
        /// current directory.
        /// </summary>
        public string GetUrl()
        {
            return ml.ml_string(679, ".\\help\\GA_CSI_6300_SIS_DE.chm");
        }

        /// <summary>
        /// TopicId makes the help viewer read GetParameter's value as a numeric topic id rather
        /// than as a keyword or a page name.
        /// </summary>
        public HelpNavigator GetCommand()
        {
            return HelpNavigator.TopicId;
        }

        /// <summary>
        /// The topic id is returned as a string, and unlike the help path it is the same for every
        /// language.
        /// </summary>
        public object GetParameter()
        {
            return "131083";
        }
    }
}
