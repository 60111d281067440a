/*
 * Fixed option lists for configuration combo boxes, each one a ComboBoxDataSet subclass that fills
 * the inherited list in its createDataSource override. Each entry pairs a numeric Value with texts
 * fetched through ml.ml_string, which takes a text id and a German fallback string. The order of
 * the Add calls sets the order of the list. Value, not position, identifies an option, and in
 * COKOutputBehaviorDataSet and CurrentStepsDataSet the two differ. BackplaneDataSet also offers
 * removeUnselectableItems, which strips its 255 entry so the list matches BackplaneConfigDataSet.
 */
using MultiLang;
using JalsaLia.UserControlAdditions;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// Digital-output functions with values 0 to 20 in order, built with the positional
    /// ComboBoxItem constructor. Its arguments are value, display text, help text, unit text, an
    /// integer, and a print text that is sometimes a composite format string.
    /// </summary>
    class DoFunctionDataSet : ComboBoxDataSet
    {
        /// <summary>
        /// Empty constructor; all entries come from the createDataSource override.
        /// </summary>
        public DoFunctionDataSet()
        {

        }

        override protected void createDataSource()
        {
            // Entries with no threshold pass an empty unit and 0 as the integer. Their print text
            // is the display text itself, under the same id.
            list.Add(new ComboBoxItem(0, ml.ml_string(46, "Aus"), ml.ml_string(451, "Keine Funktion"), "", 0, ml.ml_string(46, "Aus")));
            // In composite formatting, {0,5} right-aligns argument 0 in five characters and {3,-4}
            // left-aligns argument 3 in four. For example, formatting 1500 as argument 0 and "rpm"
            // as argument 3 yields ">=  1500 rpm ".
            list.Add(new ComboBoxItem(1, ml.ml_string(47, ">= Grenzwert"), ml.ml_string(452, ">= Grenzwert: Output=1, < Grenzwert-Hysterese: Output=0"), ml.ml_string(87, "min⁻¹"), 5, ml.ml_string(382, ">= {0,5} {3,-4}")));
            list.Add(new ComboBoxItem(2, ml.ml_string(48, "<= Grenzwert"), ml.ml_string(453, "<= Grenzwert, ODER AusgAuswNr = 1(Out2) und Stillstansflag GW2 = 1: Output=1, > Grenzwert+Hysterese: Output=0"), ml.ml_string(87, "min⁻¹"), 5, ml.ml_string(383, "<= {0,5} {3,-4}")));
            // The two latch variants pass 1 as the integer, where the plain comparisons pass 5.
            // Their print formats append " + Latch" to the same value layout.
            list.Add(new ComboBoxItem(3, ml.ml_string(49, ">= Grenzwert + Latch"), ml.ml_string(454, ">= Grenzwert + Latch: Output=1, ResetLatch_HW oder ResetLatch_SW = 1: Output=0"), ml.ml_string(87, "min⁻¹"), 1, ml.ml_string(384, ">= {0,5} {3,-4} + Latch")));
            list.Add(new ComboBoxItem(4, ml.ml_string(50, "<= Grenzwert + Latch"), ml.ml_string(455, "<= Grenzwert + Latch: Output=1, ResetLatch_HW oder ResetLatch_SW = 1: Output=0"), ml.ml_string(87, "min⁻¹"), 1, ml.ml_string(385, "<= {0,5} {3,-4} + Latch")));
            list.Add(new ComboBoxItem(5, ml.ml_string(51, "Stillstand"), ml.ml_string(456, "Stillstand: Output=1, kein Stillstand: Output=0"), "", 0, ml.ml_string(51, "Stillstand")));
            list.Add(new ComboBoxItem(6, ml.ml_string(52, "Drehrichtung"), ml.ml_string(458, "Drehrichtung falsch: Output=1, Drehrichtung richtig: Output=0"), "", 0, ml.ml_string(52, "Drehrichtung")));
            list.Add(new ComboBoxItem(7, ml.ml_string(56, "Sensorfehler"), ml.ml_string(459, "Sensorfehler: Output=1, kein Sensorfehler: Output=0"), "", 0, ml.ml_string(56, "Sensorfehler")));
            list.Add(new ComboBoxItem(8, ml.ml_string(57, "Gapwarnung"), ml.ml_string(460, "Gapwarnung: Output=1, keine Gapwarnung: Output=0"), "", 0, ml.ml_string(57, "Gapwarnung")));
            list.Add(new ComboBoxItem(9, ml.ml_string(55, "Testwert-1 aktiv"), ml.ml_string(461, "Testwert-1 aktiv: Output=1, Testwert-1 inaktiv: Output=0"), "", 0, ml.ml_string(55, "Testwert-1 aktiv")));
            list.Add(new ComboBoxItem(10, ml.ml_string(59, "Testwert-2 aktiv"), ml.ml_string(462, "Testwert-2 aktiv: Output=1, Testwert-2 inaktiv: Output=0"), "", 0, ml.ml_string(59, "Testwert-2 aktiv")));
            // The two window entries format two values, {0,5} and {1,5}, as the lower and upper
            // bound text. They pass 7 as the integer.
            list.Add(new ComboBoxItem(11, ml.ml_string(176, ">< Grenzwert Fenster"), ml.ml_string(463, ">< Grenzwert-Fenster: Ausserhalb der Fenstergrenzwerte: Output=1, Innerhalb der Fenstergrenzwerte und innen liegender Hyterese: Output=0"), ml.ml_string(87, "min⁻¹"), 7, ml.ml_string(386, "{0,5} >< {1,5} {3,-4}")));
            list.Add(new ComboBoxItem(12, ml.ml_string(177, "<> Grenzwert Fenster"), ml.ml_string(464, "<> Grenzwert-Fenster: Innerhalb der Fenstergrenzwerte: Output=1, Ausserhalb der Fenstergrenzwerte und aussen liegender Hyterese: Output=0"), ml.ml_string(87, "min⁻¹"), 7, ml.ml_string(387, "{0,5} <> {1,5} {3,-4}")));
            // Values 13 and 14 share help text 465 and differ only in their display and print
            // texts.
            list.Add(new ComboBoxItem(13, ml.ml_string(178, "Temperaturwarnung 55°C"), ml.ml_string(465, "Warnung: Output=1, keine Warnung: Output=0"), "", 0, ml.ml_string(178, "Temperaturwarnung 55°C")));
            list.Add(new ComboBoxItem(14, ml.ml_string(60, "Temperaturwarnung 65°C"), ml.ml_string(465, "Warnung: Output=1, keine Warnung: Output=0"), "", 0, ml.ml_string(60, "Temperaturwarnung 65°C")));
            // Display uses id 632 but print uses id 633. The fallbacks are equal, but a
            // translation can make the screen text and the printed text differ.
            list.Add(new ComboBoxItem(15, ml.ml_string(632, "Trip Grenzwert"), ml.ml_string(466, "Trip: Output=1, kein Trip: Output=0"), "", 0, ml.ml_string(633, "Trip Grenzwert")));
            // Values 16 to 20 reuse print formats 382 to 386 from the speed entries; only the unit
            // changes, to id 360 (per-second rate). The window variant at value 20 is the last
            // entry in the list.
            list.Add(new ComboBoxItem(16, ml.ml_string(180, ">= Beschleunigungsgrenzwert"), ml.ml_string(467, ">= Beschleunigungsgrenzwert: Output=1, < Beschleunigungsgrenzwert-Hysterese: Output=0"), ml.ml_string(360, "min⁻¹/s"), 5, ml.ml_string(382, ">= {0,5} {3,-4}")));
            list.Add(new ComboBoxItem(17, ml.ml_string(181, "<= Beschleunigungsgrenzwert"), ml.ml_string(468, "<= Beschleunigungsgrenzwert: Output=1, > Beschleunigungsgrenzwert+Hysterese: Output=0"), ml.ml_string(360, "min⁻¹/s"), 5, ml.ml_string(383, "<= {0,5} {3,-4}")));
            list.Add(new ComboBoxItem(18, ml.ml_string(182, ">= Beschleunigungsgrenzwert + Latch"), ml.ml_string(469, ">= Beschleunigungsgrenzwert + Latch: Output=1, ResetLatch_HW oder ResetLatch_SW = 1: Output=0"), ml.ml_string(360, "min⁻¹/s"), 1, ml.ml_string(384, ">= {0,5} {3,-4} + Latch")));
            list.Add(new ComboBoxItem(19, ml.ml_string(183, "<= Beschleunigungsgrenzwert + Latch"), ml.ml_string(470, "<= Beschleunigungsgrenzwert + Latch: Output=1, ResetLatch_HW oder ResetLatch_SW = 1: Output=0"), ml.ml_string(360, "min⁻¹/s"), 1, ml.ml_string(385, "<= {0,5} {3,-4} + Latch")));
            list.Add(new ComboBoxItem(20, ml.ml_string(184, ">< Beschleunigungsgrenzwert Fenster"), ml.ml_string(471, ">< Beschleunigungsgrenzwert-Fenster: Ausserhalb der Fenstergrenzwerte: Output=1, Innerhalb der Fenstergrenzwerte und innen liegender Hyterese: Output=0"), ml.ml_string(360, "min⁻¹/s"), 7, ml.ml_string(386, "{0,5} >< {1,5} {3,-4}")));
        }
    }

    /// <summary>
    /// Output polarity as two entries: value 0 is the high-active current mode and value 1 the
    /// low-active one. The help texts spell out the +24V/0V levels.
    /// </summary>
    class DoOutputBehaviorDataSet : ComboBoxDataSet
    {
        public DoOutputBehaviorDataSet()
        {

        }

        /// <summary>
        /// These entries use object initializers and leave Unit unset, unlike the positional
        /// constructor used for the function list.
        /// </summary>
        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(41, "Arbeitsstrom"),
                Help = ml.ml_string(648, "Der aktive Zustand entspricht einem „High“ Signal (+24V) und der passive Zustand einem „Low“ Signal (0V)"),
                Print = ml.ml_string(41, "Arbeitsstrom")
            });
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(40, "Ruhestrom"),
                Help = ml.ml_string(649, "Der aktive Zustand entspricht einem „Low“ Signal (0V) und der passive Zustand einem „High“ Signal (+24V)"),
                Print = ml.ml_string(40, "Ruhestrom")
            });
        }
    }

    /// <summary>
    /// Off/on choice with values 0 and 1. The help ids 553 and 554 are shared with
    /// ActivInactivDataSet, so only the labels differ between the two lists.
    /// </summary>
    class OnOffDataSet : ComboBoxDataSet
    {
        public OnOffDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(46, "Aus"),
                Help = ml.ml_string(553, "Die Funktion ist nicht aktiv!"),
                Print = ml.ml_string(46, "Aus")
            });
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(82, "Ein"),
                Help = ml.ml_string(554, "Die Funktion ist aktiv!"),
                Print = ml.ml_string(82, "Ein")
            });
        }
    }

    /// <summary>
    /// Same values and help texts as OnOffDataSet, labelled inactive/active instead of off/on.
    /// </summary>
    class ActivInactivDataSet : ComboBoxDataSet
    {
        public ActivInactivDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(432, "Inaktiv"),
                Help = ml.ml_string(553, "Die Funktion ist nicht aktiv!"),
                Print = ml.ml_string(432, "Inaktiv")
            });
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(433, "Aktiv"),
                Help = ml.ml_string(554, "Die Funktion ist aktiv!"),
                Print = ml.ml_string(433, "Aktiv")
            });
        }
    }

    /// <summary>
    /// Normal (0) or inverted (1) choice, each with its own help text.
    /// </summary>
    class InvertedDataSet : ComboBoxDataSet
    {
        public InvertedDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(35, "Normal"),
                Help = ml.ml_string(555, "Die Funktion ist nicht Normal!"),
                Print = ml.ml_string(35, "Normal")
            });
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(556, "Invertiert"),
                Help = ml.ml_string(557, "Die Funktion ist invertiert!"),
                Print = ml.ml_string(556, "Invertiert")
            });
        }
    }

    /// <summary>
    /// Same texts as DoOutputBehaviorDataSet, but the values are swapped: the high-active mode is 1
    /// and the low-active mode is 0. The entry with value 1 is added first, so list position 0
    /// holds value 1. Do not mix the two sets up when mapping values.
    /// </summary>
    class COKOutputBehaviorDataSet : ComboBoxDataSet
    {
        public COKOutputBehaviorDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(41, "Arbeitsstrom"),
                Help = ml.ml_string(648, "Der aktive Zustand entspricht einem „High“ Signal (+24V) und der passive Zustand einem „Low“ Signal (0V)"),
                Print = ml.ml_string(41, "Arbeitsstrom")
            });
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(40, "Ruhestrom"),
                Help = ml.ml_string(649, "Der aktive Zustand entspricht einem „Low“ Signal (0V) und der passive Zustand einem „High“ Signal (+24V)"),
                Print = ml.ml_string(40, "Ruhestrom")
            });
        }
    }

    /// <summary>
    /// Backplane choices with values 0xE (14) for not-voted, 0xC (12) for voted and 255 for no
    /// backplane. The 255 entry is the one removeUnselectableItems targets.
    /// </summary>
    public class BackplaneDataSet : ComboBoxDataSet
    {
        public BackplaneDataSet()
        {

        }

        /// <summary>
        /// RemoveAll drops every entry whose Value is 0xFF, that is, the 255 "keine Backplane"
        /// entry. On a list that no longer holds it, or on an empty list, the call removes nothing,
        /// so repeating it has no further effect.
        /// </summary>
        public void removeUnselectableItems()
        {
            list.RemoveAll(x => x.Value == 0xFF);
        }

        override protected void createDataSource()
        {
            // 0xE and 0xC must stay equal to the values in BackplaneConfigDataSet so that both
            // lists map a stored value to the same text.
            list.Add(new ComboBoxItem
            {
                Value = 0xE,
                Display = ml.ml_string(375, "Not-Voted"),
                Print = ml.ml_string(375, "Not-Voted")
            });
            list.Add(new ComboBoxItem
            {
                Value = 0xC,
                Display = ml.ml_string(376, "Voted"),
                Print = ml.ml_string(376, "Voted")
            });
            list.Add(new ComboBoxItem
            {
                Value = 255,
                Display = ml.ml_string(558, "keine Backplane"),
                Print = ml.ml_string(558, "keine Backplane")
            });
        }
    }

    /// <summary>
    /// The two selectable backplane modes, the same as BackplaneDataSet after
    /// removeUnselectableItems has run. This list has no 255 entry to strip.
    /// </summary>
    public class BackplaneConfigDataSet : ComboBoxDataSet
    {
        public BackplaneConfigDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0xE,
                Display = ml.ml_string(375, "Not-Voted"),
                Print = ml.ml_string(375, "Not-Voted")
            });
            list.Add(new ComboBoxItem
            {
                Value = 0xC,
                Display = ml.ml_string(376, "Voted"),
                Print = ml.ml_string(376, "Voted")
            });
        }
    }

    /// <summary>
    /// Measurement mode: once per revolution (0) or automatic (1). There are no help texts, so Help
    /// keeps whatever default ComboBoxItem gives it.
    /// </summary>
    public class ModeOfMeasurementDataSet : ComboBoxDataSet
    {
        public ModeOfMeasurementDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(38, "1x pro Umdrehung"),
                Print = ml.ml_string(38, "1x pro Umdrehung")
            });
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(488, "Automatisch"),
                Print = ml.ml_string(488, "Automatisch")
            });
        }
    }

    /// <summary>
    /// Trip condition with values 0 to 2. Here Help holds a short format with {0} and {1}, and Unit
    /// carries the speed unit id 87.
    /// </summary>
    public class TripModeDataSet : ComboBoxDataSet
    {
        public TripModeDataSet()
        {

        }

        override protected void createDataSource()
        {
            // With composite formatting, "Drehzahl >= {0} {1}" takes the threshold as {0} and a
            // unit as {1}. For example, 3000 and the unit text give "Drehzahl >= 3000 " followed
            // by the unit.
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(12, "Drehzahl"),
                Print = ml.ml_string(12, "Drehzahl"),
                Help = ml.ml_string(559, "Drehzahl >= {0} {1}"),
                Unit = ml.ml_string(87, "min⁻¹")
            });
            // Direction-only mode has a help text without placeholders. Formatting it with
            // arguments would leave it unchanged, even though Unit is still set.
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(52, "Drehrichtung"),
                Print = ml.ml_string(52, "Drehrichtung"),
                Help = ml.ml_string(52, "Drehrichtung"),
                Unit = ml.ml_string(87, "min⁻¹")
            });
            list.Add(new ComboBoxItem
            {
                Value = 2,
                Display = ml.ml_string(144, "Drehzahl + Drehrichtung"),
                Print = ml.ml_string(144, "Drehzahl + Drehrichtung"),
                Help = ml.ml_string(560, "Drehz. >= {0} {1} + Drehr."),
                Unit = ml.ml_string(87, "min⁻¹")
            });
        }
    }

    /// <summary>
    /// Sensing target: pole wheel (0) or gear wheel (1), without help or unit texts.
    /// </summary>
    public class TypeOfMeasurementDataSet : ComboBoxDataSet
    {
        public TypeOfMeasurementDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
                Value = 0,
                Display = ml.ml_string(64, "Polrad"),
                Print = ml.ml_string(64, "Polrad")
            });
            list.Add(new ComboBoxItem
            {
                Value = 1,
                Display = ml.ml_string(65, "Zahnrad"),
                Print = ml.ml_string(65, "Zahnrad")
            });
        }
    }

    /// <summary>
    /// Three entries with values 0 to 2, whose Display and Print are empty strings. They use no
    /// ml_string lookup, so nothing in this list is translated.
    /// </summary>
    public class DataSet : ComboBoxDataSet
    {
        public DataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
              Value = 0,
              Display = "",
              Print = "",
            });
            list.Add(new ComboBoxItem
            {
              Value = 1,
              Display = "",
              Print = "",
            });
            list.Add(new ComboBoxItem
            {
              Value = 2,
              Display = "",
              Print = "",
            });
        }
    }

    /// <summary>
    /// Current output range choices. The Value codes are added in the order 0, 1, 3, 2, so the
    /// third entry (position 2) carries value 3 and the fourth carries value 2. Code must select by
    /// Value, not by index.
    /// </summary>
    public class CurrentStepsDataSet : ComboBoxDataSet
    {
        public CurrentStepsDataSet()
        {

        }

        override protected void createDataSource()
        {
            list.Add(new ComboBoxItem
            {
              Value = 0,
              Display = ml.ml_string(131,"0 ... 20"),
              Print = ml.ml_string(131,"0 ... 20"),
            });
            list.Add(new ComboBoxItem
            {
              Value = 1,
              Display = ml.ml_string(132,"4 ... 20"),
              Print = ml.ml_string(132,"4 ... 20"),
            });
            // Value 3 is the inverted 20 ... 4 range and is listed before value 2 (20 ... 0). This
            // keeps the two falling ranges after the two rising ones.
            list.Add(new ComboBoxItem
            {
              Value = 3,
              Display = ml.ml_string(133,"20 ... 4"),
              Print = ml.ml_string(133,"20 ... 4"),
            });
            list.Add(new ComboBoxItem
            {
              Value = 2,
              Display = ml.ml_string(134,"20 ... 0"),
              Print = ml.ml_string(134,"20 ... 0"),
            });

        }
    }
}
