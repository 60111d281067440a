/*
 * Holds the 132-byte configuration telegram of an MMS6370 module as private fields, each tagged
 * with its byte offset, and turns it into editable values for the user interface.
 * ByteSerializerFactory fills the fields from a received buffer in FromBytes and turns them back
 * into bytes in getBytes, which also appends a CRC. Public properties expose each raw value, and
 * the companion _R properties turn coded bytes into display text through lookup data sets. The Cs,
 * CsGroup and CsEnabled attributes attach labels, units, display scaling, grouping and the names
 * of private predicates that decide when an entry can be edited. The Signed properties read a
 * stored 16-bit limit as signed or unsigned depending on the output's mode, and CheckValidity
 * throws on the first broken cross-field rule. getStandardValues, Update and Copy create,
 * overwrite and duplicate instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MultiLang;
using Plugin_DOPS_200.Forms.Components.Configuration;
using JalsaLia;
using JalsaLia.Inventory;

namespace Plugin_DOPS_200.DataTypes
{
    /// <summary>
    /// Klassen für die MMS6370 Konfigurationsdaten.
    /// </summary>
    [XmlRoot("MMS6370ConfigData")]
    public class MMS6370ConfigData : Data_3_0
    {
        /// <summary>
        /// Länge des Swap-Telegramms
        /// </summary>
        public const int TELEGRAM_LENGTH = 132;

        /// <summary>
        /// Dimensionslose Kennzahl, die den Moduletyp definiert.
        /// </summary>
        [ByteSerializer(0), View(VA.StatusOverview), Unit(Unit.Definition)]
        private byte _modultype;

        /// <summary>
        /// Dimensionslose Kennzahl die den Subtyp definiert.
        /// </summary>
        [ByteSerializer(1), View(VA.Nowhere), Unit(Unit.Definition)]
        private byte _subtype;

        /// <summary>
        /// Versionsnummer der Konfiguration.
        /// </summary>
        [ByteSerializer(2), View(VA.StatusOverview), Unit(Unit.Version)]
        private ushort _cfgVersion;

        /// <summary>
        /// Trip-Modus
        /// </summary>
        [ByteSerializer(4), View(VA.ConfigBase), Unit(Unit.Definition)]
        private byte _tripMode;

        /// <summary>
        /// Messmodus
        /// </summary>
        [ByteSerializer(5), View(VA.ConfigBase), Unit(Unit.Definition)]
        private byte _messMode;

        /// <summary>
        /// Messart
        /// </summary>
        [ByteSerializer(6), View(VA.ConfigBase), Unit(Unit.Definition)]
        private byte _messart;

        /// <summary>
        /// Symetrieverhältnis
        /// </summary>
        [ByteSerializer(7), View(VA.ConfigBase), Unit(Unit.Percent, 1, 1, 50)]
        private byte _symmetry;

        /// <summary>
        /// Anzahl der Zähne des Resoluters.
        /// </summary>
        [ByteSerializer(8), View(VA.ConfigBase), Unit(Unit.Counter, 1, 1000)]
        private ushort _zaehne;

        /// <summary>
        /// Maximale Drehzahl.
        /// </summary>
        [ByteSerializer(10), View(VA.ConfigBase), Unit(Unit.RPM, 1, 65535)]
        private ushort _maxDrehzahl;

        /// <summary>
        /// Sensor-Spannungs-Grenze in Volt. (0.001V)
        /// </summary>
        [ByteSerializer(12), View(VA.ConfigSensor), Unit(Unit.Voltage, 0, -26000, -1500)]
        private short _sensorSpgGrenze;

        /// <summary>
        /// Trigger-Schwelle nach oben.
        /// </summary>
        [ByteSerializer(14), View(VA.ConfigSensor), Unit(Unit.Voltage, 0, -26000, 0)]
        private short _ob_Tr_Schw;

        /// <summary>
        /// Trigger-Schwelle nach unten.
        /// </summary>
        [ByteSerializer(16), View(VA.ConfigSensor), Unit(Unit.Voltage, 0, -26000, 0)]
        private short _un_Tr_Schw;

        /// <summary>
        /// Obere Schwelle der Gap-Detection.
        /// </summary>
        [ByteSerializer(18), View(VA.ConfigSensor), Unit(Unit.Voltage, 0, -26000, 0)]
        private short _gap_Schw_Max;

        /// <summary>
        /// Untere Schwelle der Gap-Detection.
        /// </summary>
        [ByteSerializer(20), View(VA.ConfigSensor), Unit(Unit.Voltage, 0, -26000, 0)]
        private short _gap_Schw_Min;

        /// <summary>
        /// Beschleunigungs-Beruhigungszeit.
        /// </summary>
        [ByteSerializer(22), View(VA.Nowhere), Unit(Unit.Time, 0, 0, 50)]
        private ushort _beschBeruhigung;

        /// <summary>
        /// Zeit in 0.lms.
        /// </summary>
        [ByteSerializer(24), View(VA.ConfigBase), Unit(Unit.Time, 1, 0, 400)]
        private ushort _stillstand;

        /// <summary>
        /// Zeit in 0.lms.
        /// </summary>
        [ByteSerializer(26), View(VA.ConfigDigitalOutputs), Unit(Unit.Time, 1, 0, 400)]
        private ushort _stillstandGW;

        /// <summary>
        /// Frequenz: 0-65535 (Maschinendreh.1/min) 
        /// </summary>
        [ByteSerializer(28), View(VA.ConfigCheckValues), Unit(Unit.Time, 1, 1, 65535)]
        private ushort _pruefwert_1;

        /// <summary>
        /// Frequenz: 0-65535 (Maschinendreh.1/min) 
        /// </summary>
        [ByteSerializer(30), View(VA.ConfigCheckValues), Unit(Unit.Time, 1, 1, 65535)]
        private ushort _pruefwert_2;

        /// <summary>
        /// Dimensionslose Kennzahl für die Channel-OK-Funktion.
        /// </summary>
        [ByteSerializer(32), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _cc_Funktion;

        /// <summary>
        /// Dimensionslose Kennzahl für die Grenzwertunterdrückung.
        /// </summary>
        [ByteSerializer(33), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _s_GWU;

        /// <summary>
        /// Trip-Grenzwert.
        /// </summary>
        [ByteSerializer(34), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 65535)]
        private ushort _gw_Trip;

        /// <summary>
        /// Dimensionslose Kennzahl für die Funktion von Ausgang 1.
        /// </summary>
        [ByteSerializer(36), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 20)]
        private byte _gw_Mode_Out1;

        /// <summary>
        /// Dimensionslose Kennzahl für das Wirkungsprinzip von Ausgang 1.
        /// </summary>
        [ByteSerializer(37), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _gw_Out_Inv1;

        /// <summary>
        /// Grenzwert-a von Ausgang 1.
        /// </summary>
        [ByteSerializer(38), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Out1;

        /// <summary>
        /// Grenzwert-b von Ausgang 1.
        /// </summary>
        [ByteSerializer(40), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Outb1;

        /// <summary>
        /// Hysterese von Ausgang 1.
        /// </summary>
        [ByteSerializer(42), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw__Hys1;

        /// <summary>
        /// Dimensionslose Kennzahl für die Funktion von Ausgang 2.
        /// </summary>
        [ByteSerializer(44), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 20)]
        private byte _gw_Mode_Out2;

        /// <summary>
        /// Dimensionslose Kennzahl für das Wirkungsprinzip von Ausgang 2.
        /// </summary>
        [ByteSerializer(45), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _gw_Out_Inv2;

        /// <summary>
        /// Grenzwert-a von Ausgang 2.
        /// </summary>
        [ByteSerializer(46), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Out2;

        /// <summary>
        /// Grenzwert-b von Ausgang 2.
        /// </summary>
        [ByteSerializer(48), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Outb2;

        /// <summary>
        /// Hysterese von Ausgang 2.
        /// </summary>
        [ByteSerializer(50), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw__Hys2;

        /// <summary>
        /// Dimensionslose Kennzahl für die Funktion von Ausgang 3.
        /// </summary>
        [ByteSerializer(52), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 20)]
        private byte _gw_Mode_Out3;

        /// <summary>
        /// Dimensionslose Kennzahl für das Wirkungsprinzip von Ausgang 3.
        /// </summary>
        [ByteSerializer(53), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _gw_Out_Inv3;

        /// <summary>
        /// Grenzwert-a von Ausgang 3.
        /// </summary>
        [ByteSerializer(54), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Out3;

        /// <summary>
        /// Grenzwert-b von Ausgang 3.
        /// </summary>
        [ByteSerializer(56), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Outb3;

        /// <summary>
        /// Hysterese von Ausgang 3.
        /// </summary>
        [ByteSerializer(58), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw__Hys3;

        /// <summary>
        /// Dimensionslose Kennzahl für die Funktion von Ausgang 4.
        /// </summary>
        [ByteSerializer(60), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 20)]
        private byte _gw_Mode_Out4;

        /// <summary>
        /// Dimensionslose Kennzahl für das Wirkungsprinzip von Ausgang 4.
        /// </summary>
        [ByteSerializer(61), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _gw_Out_Inv4;

        /// <summary>
        /// Grenzwert-a von Ausgang 4.
        /// </summary>
        [ByteSerializer(62), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Out4;

        /// <summary>
        /// Grenzwert-b von Ausgang 4.
        /// </summary>
        [ByteSerializer(64), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Outb4;

        /// <summary>
        /// Hysterese von Ausgang 4.
        /// </summary>
        [ByteSerializer(66), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw__Hys4;

        /// <summary>
        /// Dimensionslose Kennzahl für die Funktion von Ausgang 5.
        /// </summary>
        [ByteSerializer(68), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 20)]
        private byte _gw_Mode_Out5;

        /// <summary>
        /// Dimensionslose Kennzahl für das Wirkungsprinzip von Ausgang 5.
        /// </summary>
        [ByteSerializer(69), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _gw_Out_Inv5;

        /// <summary>
        /// Grenzwert-a von Ausgang 5.
        /// </summary>
        [ByteSerializer(70), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Out5;

        /// <summary>
        /// Grenzwert-b von Ausgang 5.
        /// </summary>
        [ByteSerializer(72), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Outb5;

        /// <summary>
        /// Hysterese von Ausgang 5.
        /// </summary>
        [ByteSerializer(74), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw__Hys5;

        /// <summary>
        /// Dimensionslose Kennzahl für die Funktion von Ausgang 6.
        /// </summary>
        [ByteSerializer(76), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 20)]
        private byte _gw_Mode_Out6;

        /// <summary>
        /// Dimensionslose Kennzahl für das Wirkungsprinzip von Ausgang 6.
        /// </summary>
        [ByteSerializer(77), View(VA.ConfigDigitalOutputs), Unit(Unit.Definition, 1, 0, 1)]
        private byte _gw_Out_Inv6;

        /// <summary>
        /// Grenzwert-a von Ausgang 6.
        /// </summary>
        [ByteSerializer(78), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Out6;

        /// <summary>
        /// Grenzwert-b von Ausgang 6.
        /// </summary>
        [ByteSerializer(80), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw_Outb6;

        /// <summary>
        /// Hysterese von Ausgang 6.
        /// </summary>
        [ByteSerializer(82), View(VA.ConfigDigitalOutputs), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _gw__Hys6;

        /// <summary>
        /// Dimensionslose Kennzahl für die Offset-Nachführung.
        /// </summary>
        [ByteSerializer(84), View(VA.ConfigBase), Unit(Unit.Definition, 1, 0, 1)]
        private byte _offsNachf;

        /// <summary>
        /// Dimensionslose Kennzahl für die bevorzugte Drehrichtung.
        /// </summary>
        [ByteSerializer(85), View(VA.ConfigBase), Unit(Unit.Definition, 1, 0, 1)]
        private byte _vorzDrehrichtung;

        /// <summary>
        /// Dimensionslose Kennzahl für die Drehrichtungs-Umschaltung.
        /// </summary>
        [ByteSerializer(86), View(VA.ConfigBase), Unit(Unit.Definition, 1, 0, 1)]
        private byte _drehAktiv;

        /// <summary>
        /// Dimensionslose Kennzahl die die Sensor-Umschaltung aktiviert.
        /// </summary>
        [ByteSerializer(87), View(VA.Nowhere), Unit(Unit.Definition, 1, 0, 1)]
        private byte _sensorUmschAktiv;

        /// <summary>
        /// Dimensionslose Kennzahl die die Impulsverlust-Überwachung aktiviert.
        /// </summary>
        [ByteSerializer(88), View(VA.ConfigBase), Unit(Unit.Definition, 1, 0, 1)]
        private byte _impulseFunktion;
        
        /// <summary>
        /// Dimensionslose Kennzahl, die den Backplane Typ angibt
        /// </summary>
        [ByteSerializer(89), View(VA.ConfigBase), Unit(Unit.Definition, 1, 0, 15)]
        private byte _backplaneCode;

        /// <summary>
        /// Dimensionslose Kennzahl für Eingang 1.
        /// </summary>
        [ByteSerializer(90), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 2)]
        private byte _input1;

        /// <summary>
        /// Dimensionslose Kennzahl die Strom-unterdückung aktiviert.
        /// </summary>
        [ByteSerializer(91), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 1)]
        private byte _suppression1;

        /// <summary>
        /// Dimensionslose Kennzahl für den Differenzstrom.
        /// </summary>
        [ByteSerializer(92), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 3)]
        private byte _range1;

        /// <summary>
        /// Strom-Streckungsverlangsamung.
        /// </summary>
        [ByteSerializer(93), View(VA.ConfigAnalogOutput), Unit(Unit.Time, 0, 0, 255)]
        private byte _slowdown1;

        /// <summary>
        /// Dimensionslose Kennzahl die die Knickpunkt-Kennlinie aktiviert.
        /// </summary>
        [ByteSerializer(94), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 1)]
        private byte _sharpBend1;

        /// <summary>
        /// Reserviert
        /// </summary>
        [ByteSerializer(95), View(VA.Nowhere)]
        private byte _reserved1;

        /// <summary>
        /// Kalibrations-Offset
        /// </summary>
        [ByteSerializer(96), View(VA.ConfigAnalogOutput), Unit(Unit.MilliCurrent, 0, -10000, 10000)]
        private short _offset1;

        /// <summary>
        /// Kalibrations-Faktor
        /// </summary>
        [ByteSerializer(98), View(VA.ConfigAnalogOutput), Unit(Unit.Counter, 0, 9000, 11000)]
        private ushort _faktor1;

        /// <summary>
        /// Minimale-Drehzahl-Spannung/Beschleinigung des 4mA Strom.
        /// </summary>
        [ByteSerializer(100), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _minValue1;

        /// <summary>
        /// Maximale-Drehzahl-Spannung/Beschleinigung des 20mA Strom
        /// </summary>
        [ByteSerializer(102), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _maxValue1;

        /// <summary>
        /// Knickpunkt-Drehzahl/Beschleinigung.
        /// </summary>
        [ByteSerializer(104), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _sharpBendValue1;

        /// <summary>
        /// Knickpunkt-Strom in µA (4.000-20.000)
        /// </summary>
        [ByteSerializer(106), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 0, 0, 20000)]
        private ushort _sharpBendCurrent1;

        /// <summary>
        /// Dimensionslose Kennzahl für Eingang 2.
        /// </summary>
        [ByteSerializer(108), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 2)]
        private byte _input2;

        /// <summary>
        /// Dimensionslose Kennzahl die Strom-unterdückung aktiviert.
        /// </summary>
        [ByteSerializer(109), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 1)]
        private byte _suppression2;

        /// <summary>
        /// Dimensionslose Kennzahl für den Differenzstrom.
        /// </summary>
        [ByteSerializer(110), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 3)]
        private byte _range2;

        /// <summary>
        /// Strom-Streckungsverlangsamung.
        /// </summary>
        [ByteSerializer(111), View(VA.ConfigAnalogOutput), Unit(Unit.Time, 0, 0, 255)]
        private byte _slowdown2;

        /// <summary>
        /// Dimensionslose Kennzahl die die Knickpunkt-Kennlinie aktiviert.
        /// </summary>
        [ByteSerializer(112), View(VA.ConfigAnalogOutput), Unit(Unit.Definition, 1, 0, 1)]
        private byte _sharpBend2;

        /// <summary>
        /// Reserviert
        /// </summary>
        [ByteSerializer(113), View(VA.Nowhere)]
        private byte _reserved2;

        /// <summary>
        /// Kalibrations-Offset
        /// </summary>
        [ByteSerializer(114), View(VA.ConfigAnalogOutput), Unit(Unit.MilliCurrent, 0, -10000, 10000)]
        private short _offset2;

        /// <summary>
        /// Kalibrations-Faktor
        /// </summary>
        [ByteSerializer(116), View(VA.ConfigAnalogOutput), Unit(Unit.Counter, 0, 9000, 11000)]
        private ushort _faktor2;

        /// <summary>
        /// Minimale-Drehzahl-Spannung/Beschleinigung des 4mA Strom.
        /// </summary>
        [ByteSerializer(118), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _minValue2;

        /// <summary>
        /// Maximale-Drehzahl-Spannung/Beschleinigung des 20mA Strom
        /// </summary>
        [ByteSerializer(120), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _maxValue2;

        /// <summary>
        /// Knickpunkt-Drehzahl/Beschleinigung.
        /// </summary>
        [ByteSerializer(122), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 1, 0, 65535)]
        private ushort _sharpBendValue2;

        /// <summary>
        /// Knickpunkt-Strom in µA (4.000-20.000)
        /// </summary>
        [ByteSerializer(124), View(VA.ConfigAnalogOutput), Unit(Unit.RPM, 0, 0, 20000)]
        private ushort _sharpBendCurrent2;
        
        /// <summary>
        /// Reserviert
        /// </summary>
        [ByteSerializer(126)]
        private ushort _id;

        /// <summary>
        /// Zähler um Änderung der Daten fest zu stellen.
        /// </summary>
        [ByteSerializer(128), View(VA.Nowhere), Unit(Unit.Counter)]
        private ushort _counter;

        #region properties

        /// <summary>
        /// Raw module type code stored at byte 0. getStandardValues sets it to 22. The readable
        /// name comes from Modultype_R.
        /// </summary>
        public byte Modultype
        {
            get { return _modultype; }
            set { _modultype = value; }
        }

        public string Modultype_R
        {
            // The byte is first turned into its decimal text, for example "22", so Enum.Parse
            // matches by numeric value rather than by member name. Enum.Parse accepts a numeric
            // string even when no named M6Modules member has that value. The parsed value is
            // passed to ProductList.GetModuleName to get the shown module name.
            get { return ProductList.GetModuleName((M6Modules)Enum.Parse(typeof(M6Modules), _modultype.ToString() )); }
        }

        /// <summary>
        /// The first Cs argument is the multi-language label key and the second is the unit key. An
        /// empty unit key is used throughout this class for values that have no unit.
        /// </summary>
        [Cs("ml_Subtyp", "")]
        public byte Subtype
        {
            get { return _subtype; }
            set { _subtype = value; }
        }

        /// <summary>
        /// Shown with a label but without a CsGroup, unlike most labelled entries. The value sits
        /// at bytes 2 and 3 of the telegram.
        /// </summary>
        [Cs("ml_Versionsnummer_der_Konfiguration", "")]
        public UInt16 CfgVersion
        {
            get { return _cfgVersion; }
            set { _cfgVersion = value; }
        }

        /// <summary>
        /// Raw trip-mode code. CheckValidity treats any value of 1 or more as a trip mode that
        /// requires Messart 0 and forbids OffsNachf 1.
        /// </summary>
        public byte TripMode
        {
            get { return _tripMode; }
            set { _tripMode = value; }
        }
        /// <summary>
        /// Read-only display form of TripMode. The Cs label sits here rather than on the raw byte
        /// property, and every coded value in this class follows that pattern. It is first in the
        /// General group.
        /// </summary>
        [Cs("ml_Schutzfunktion_Trip", ""), CsGroup("General", 1)]
        public string TripMode_R
        {
            get
            {
                // A new TripModeDataSet is built on each read. getItem picks the entry for the raw
                // code, and Print supplies its text.
                var ds = new TripModeDataSet();
                TripModeDataSet.TripMode item = ds.getItem(_tripMode);
                return item.Print;
            }
        }

        /// <summary>
        /// Raw measuring-mode code. CheckValidity has no rule for it; only its display text is
        /// derived from it.
        /// </summary>
        public byte MessMode
        {
            get { return _messMode; }
            set { _messMode = value; }
        }
        [Cs("ml_Messmodus", ""), CsGroup("General", 2)]
        public string MessMode_R
        {
            get
            {
                // Same lookup pattern as TripMode_R, using the measurement-mode data set, which is
                // rebuilt on every read.
                var ds = new ModeOfMeasurementDataSet();
                ModeOfMeasurementDataSet.ModeOfMeasurement item = ds.getItem(_messMode);
                return item.Print;
            }
        }

        /// <summary>
        /// Raw pulse-shape code. CheckValidity gives 0 a special role: it is the only value allowed
        /// while TripMode is 1 or more, and it forces Symmetry to be exactly 50.
        /// </summary>
        public byte Messart
        {
            get { return _messart; }
            set { _messart = value; }
        }
        /// <summary>
        /// Position 10 in the General group. The CsGroup numbers order the entries independently of
        /// the order in which the properties are declared here.
        /// </summary>
        [Cs("ml_Messart_Pulsform", ""), CsGroup("General", 10)]
        public string Messart_R
        {
            get
            {
                var ds = new TypeOfMeasurementDataSet();
                TypeOfMeasurementDataSet.TypeOfMeasurement item = ds.getItem(_messart);
                return item.Print;
            }
        }

        /// <summary>
        /// Stored directly in percent with no Factor. CheckValidity requires exactly 50 whenever
        /// Messart is 0, for example 49 with Messart 0 throws.
        /// </summary>
        [Cs("ml_Symetrie", "ml_unit_percent"), CsGroup("General", 12)]
        public byte Symmetry
        {
            get { return _symmetry; }
            set { _symmetry = value; }
        }

        /// <summary>
        /// Tooth count enters the frequency rule in CheckValidity together with MaxDrehzahl: Zaehne
        /// × MaxDrehzahl / 60 must not exceed 20000. For example, 400 teeth at 3000 rpm give
        /// exactly 20000 and pass, while 401 teeth give 20050 and fail.
        /// </summary>
        [Cs("ml_Anzahl_Triggerzaehne", "ml_unit_anzahl"), CsGroup("General", 11)]
        public UInt16 Zaehne
        {
            get { return _zaehne; }
            set { _zaehne = value; }
        }

        /// <summary>
        /// Must not be 0. It bounds Gw_Trip from both sides: CheckValidity requires 0.67 ×
        /// MaxDrehzahl ≤ Gw_Trip ≤ MaxDrehzahl.
        /// </summary>
        [Cs("ml_Maximale_Drehzahl", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535), CsGroup("General", 9)]
        public UInt16 MaxDrehzahl
        {
            get { return _maxDrehzahl; }
            set { _maxDrehzahl = value; }
        }

        /// <summary>
        /// Factor 1000 scales the stored integer to the volt value shown, so the Cs limits −26 to
        /// −1.5 match the raw range −26000 to −1500 in the field's Unit attribute. For example, raw
        /// −5000 is shown as −5 V.
        /// </summary>
        [Cs("ml_Sensorspannungs_Grenze", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = -1.5), CsGroup("Sensor", 1)]
        public Int16 SensorSpgGrenze
        {
            get { return _sensorSpgGrenze; }
            set { _sensorSpgGrenze = value; }
        }

        /// <summary>
        /// Upper trigger threshold, scaled like SensorSpgGrenze. CheckValidity requires Un_Tr_Schw
        /// to be strictly below it, comparing raw signed values: −3000 below −2000 passes, and
        /// equal values throw.
        /// </summary>
        [Cs("ml_Obere_Triggerschwelle_OTS", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0), CsGroup("Sensor", 2)]
        public Int16 Ob_Tr_Schw
        {
            get { return _ob_Tr_Schw; }
            set { _ob_Tr_Schw = value; }
        }

        /// <summary>
        /// Lower trigger threshold. Because both thresholds are negative, "lower" means more
        /// negative, for example −3000 against an upper −2000.
        /// </summary>
        [Cs("ml_Untere_Triggerschwelle_UTS", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0), CsGroup("Sensor", 3)]
        public Int16 Un_Tr_Schw
        {
            get { return _un_Tr_Schw; }
            set { _un_Tr_Schw = value; }
        }

        /// <summary>
        /// Upper gap-detection limit. CheckValidity requires Gap_Schw_Min to be strictly below it,
        /// again on raw signed values scaled by 1000 for display.
        /// </summary>
        [Cs("ml_Oberer_Gap_Grenzwert", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0), CsGroup("Sensor", 4)]
        public Int16 Gap_Schw_Max
        {
            get { return _gap_Schw_Max; }
            set { _gap_Schw_Max = value; }
        }

        /// <summary>
        /// Lower gap limit, shown with the same Factor 1000 and limits −26 to 0 V as the other
        /// sensor thresholds.
        /// </summary>
        [Cs("ml_Unterer_Gap_Grenzwert", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0), CsGroup("Sensor", 5)]
        public Int16 Gap_Schw_Min
        {
            get { return _gap_Schw_Min; }
            set { _gap_Schw_Min = value; }
        }

        /// <summary>
        /// Displayed with Factor 10, so raw 20 appears as 2 s. No rule in CheckValidity reads this
        /// value.
        /// </summary>
        [Cs("ml_Beschleunigungs_Beruhigungszeit", "ml_unit_s", Factor = 10, MinValue = 0, MaxValue = 500), CsGroup("General", 8)]
        public UInt16 BeschBeruhigung
        {
            get { return _beschBeruhigung; }
            set { _beschBeruhigung = value; }
        }

        /// <summary>
        /// No Factor is given, so the Cs limits 0 to 400 equal the field's raw range.
        /// PostDezimalPositions = 0 shows the value without decimals.
        /// </summary>
        [Cs("ml_Stillstandserkennung", "ml_unit_s", MinValue = 0, MaxValue = 400, PostDezimalPositions = 0), CsGroup("General", 13)]
        public UInt16 Stillstand
        {
            get { return _stillstand; }
            set { _stillstand = value; }
        }

        /// <summary>
        /// Placed in the DO group, at position 2 right after the trip limit, although it is a time
        /// value like Stillstand.
        /// </summary>
        [Cs("ml_Stillstandserkennungs_Grenzwert", "ml_unit_s", MinValue = 0, MaxValue = 400, PostDezimalPositions = 0), CsGroup("DO", 2)]
        public UInt16 StillstandGW
        {
            get { return _stillstandGW; }
            set { _stillstandGW = value; }
        }

        /// <summary>
        /// Test value stored in the telegram. CheckValidity does not read it.
        /// </summary>
        [Cs("ml_Testwert_1", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535, PostDezimalPositions = 0), CsGroup("Test", 1)]
        public UInt16 Pruefwert_1
        {
            get { return _pruefwert_1; }
            set { _pruefwert_1 = value; }
        }

        [Cs("ml_Testwert_2", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535, PostDezimalPositions = 0), CsGroup("Test", 2)]
        public UInt16 Pruefwert_2
        {
            get { return _pruefwert_2; }
            set { _pruefwert_2 = value; }
        }

        /// <summary>
        /// Raw Channel-OK code. Its text comes from COKOutputBehaviorDataSet, and it is placed last
        /// in the DO group at position 34.
        /// </summary>
        public byte Cc_Funktion
        {
            get { return _cc_Funktion; }
            set { _cc_Funktion = value; }
        }
        [Cs("ml_Channel_Ok", ""), CsGroup("DO", 34)]
        public string Cc_Funktion_R
        {
            get
            {
                var ds = new COKOutputBehaviorDataSet();
                COKOutputBehaviorDataSet.COKOutputBehavior item = ds.getItem(_cc_Funktion);
                return item.Print;
            }
        }

        /// <summary>
        /// Coded on/off flag. Its text comes from OnOffDataSet, the same lookup used for OffsNachf,
        /// DrehAktiv, SensorUmschAktiv, ImpulseFunktion and both Suppression values.
        /// </summary>
        public byte S_GWU
        {
            get { return _s_GWU; }
            set { _s_GWU = value; }
        }
        [Cs("ml_Grenzwertunterdrueckung", ""), CsGroup("DO", 3)]
        public string S_GWU_R
        {
            get
            {
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_s_GWU);
                return item.Print;
            }
        }

        /// <summary>
        /// Trip limit in rpm. CheckValidity requires 0.67 × MaxDrehzahl ≤ Gw_Trip ≤ MaxDrehzahl;
        /// for example, with MaxDrehzahl 3000 the accepted range is 2010 to 3000.
        /// </summary>
        [Cs("ml_Trip", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535), CsGroup("DO", 1)]
        public UInt16 Gw_Trip
        {
            get { return _gw_Trip; }
            set { _gw_Trip = value; }
        }

        /// <summary>
        /// Function code of digital output 1. It decides which of the first value, second value and
        /// hysteresis are editable, whether the stored limits are shown as signed, and which rules
        /// CheckValidity applies to this output.
        /// </summary>
        [Category("Funktionsausgang1"), Description("GW Mode: ")]
        public byte Gw_Mode_Out1
        {
            get { return _gw_Mode_Out1; }
            set { _gw_Mode_Out1 = value; }
        }

        /// <summary>
        /// Unlike the other lookups, this one returns the item's Display text rather than Print.
        /// The function displays of outputs 2 to 6 do the same.
        /// </summary>
        [Cs("ml_Ausgang_1_Funktion", ""), CsGroup("DO", 4)]
        public string Gw_Mode_Out1_R
        {
            get
            {
                var ds = new DoFunctionDataSet();
                DoFunctionDataSet.DoFunction item = ds.getItem(_gw_Mode_Out1);
                return item.Display;
            }
        }
        /// <summary>
        /// Category and Description from System.ComponentModel group the raw output-1 members for
        /// property-grid style views. The Cs attributes label the _R and Signed counterparts
        /// instead.
        /// </summary>
        [Category("Funktionsausgang1"), Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        public byte Gw_Out_Inv1
        {
            get { return _gw_Out_Inv1; }
            set { _gw_Out_Inv1 = value; }
        }
        [Cs("ml_Ausgang_1_Wirkungsprinzip", ""), CsGroup("DO", 5)]
        public string Gw_Out_Inv1_R
        {
            get
            {
                var ds = new DoOutputBehaviorDataSet();
                DoOutputBehaviorDataSet.DoOutputBehavior item = ds.getItem(_gw_Out_Inv1);
                return item.Print;
            }
        }
        /// <summary>
        /// Raw first limit of output 1 exactly as stored. In modes 16 to 20 the same 16 bits carry
        /// a signed value, which Gw_Out1_Signed exposes.
        /// </summary>
        [Category("Funktionsausgang1"), Description("Grenzwert-a")]
        public UInt16 Gw_Out1
        {
            get { return _gw_Out1; }
            set { _gw_Out1 = value; }
        }

        /// <summary>
        /// The CsEnabled attribute on Gw_Out1_Signed names this method by string, so renaming one
        /// means renaming the other. Returns true for modes 1–4, 11, 12 and 16–20; for example,
        /// mode 0 or 5 leaves the first value disabled.
        /// </summary>
        private bool Gw_Out1_Signed_Enabled()
        {
            switch (Gw_Mode_Out1)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        /// <summary>
        /// Editable form of the first limit. The getter widens the stored ushort to int, signed for
        /// modes 16–20 and unsigned otherwise, and the setter folds the int back into 16 bits. For
        /// example, stored 65436 reads as −100 in mode 18 and as 65436 in mode 1.
        /// </summary>
        [Cs("ml_Ausgang_1_Wert_1", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 6)]
        [CsEnabled("Gw_Out1_Signed_Enabled")]
        public Int32 Gw_Out1_Signed
        {
            // The mode is read on every get, so changing Gw_Mode_Out1 changes how an unchanged
            // stored value is shown.
            get { return getGwSignedValue(_gw_Mode_Out1, _gw_Out1); }
            // The setter ignores the mode. Writing −100 stores 65436 in any mode, and that reads
            // back as −100 only while the mode is between 16 and 20.
            set { _gw_Out1 = setGwSignedValue(value); }
        }

        /// <summary>
        /// Raw second limit of output 1. CheckValidity compares it with Gw_Out1 in modes 11, 12 and
        /// 20.
        /// </summary>
        [Category("Funktionsausgang1"), Description("Grenzwert-b")]
        public UInt16 Gw_Outb1
        {
            get { return _gw_Outb1; }
            set { _gw_Outb1 = value; }
        }
        /// <summary>
        /// Second value is editable only in modes 11, 12 and 20. These are exactly the modes in
        /// which CheckValidity orders Gw_Out1 below Gw_Outb1.
        /// </summary>
        private bool Gw_Outb1_Signed_Enabled()
        {
            switch (Gw_Mode_Out1)
            {
                case 11:
                case 12:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        /// <summary>
        /// Of the three modes that enable this entry, only 20 falls in the signed range 16–20. So
        /// the second value is shown signed in mode 20 and unsigned in modes 11 and 12.
        /// </summary>
        [Cs("ml_Ausgang_1_Wert_2", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 7)]
        [CsEnabled("Gw_Outb1_Signed_Enabled")]
        public Int32 Gw_Outb1_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out1, _gw_Outb1); }
            set { _gw_Outb1 = setGwSignedValue(value); }
        }

        /// <summary>
        /// Hysteresis is editable in modes 1, 2, 11, 12, 16, 17 and 20. CheckValidity only uses it
        /// in modes 1, 2, 11 and 12.
        /// </summary>
        private bool Gw__Hys1_Enabled()
        {
            switch (Gw_Mode_Out1)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                case 16:
                case 17:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        /// <summary>
        /// Unlike the limits, the hysteresis has no Signed wrapper and is always edited and checked
        /// as an unsigned value.
        /// </summary>
        [Category("Funktionsausgang1"), Description("Hysterese")]
        [Cs("ml_Ausgang_1_Hysterese", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 8)]
        [CsEnabled("Gw__Hys1_Enabled")]
        public UInt16 Gw__Hys1
        {
          get { return _gw__Hys1; }
          set { _gw__Hys1 = value; }
        }

        /// <summary>
        /// Output 2 repeats the output-1 layout: the same three predicates with the same mode
        /// lists, the same Signed conversion and DO positions 9 to 13.
        /// </summary>
        [Category("Funktionsausgang2"), Description("GW Mode: ")]
        public byte Gw_Mode_Out2
        {
            get { return _gw_Mode_Out2; }
            set { _gw_Mode_Out2 = value; }
        }
        [Cs("ml_Ausgang_2_Funktion", ""), CsGroup("DO", 9)]
        public string Gw_Mode_Out2_R
        {
            get
            {
                var ds = new DoFunctionDataSet();
                DoFunctionDataSet.DoFunction item = ds.getItem(_gw_Mode_Out2);
                return item.Display;
            }
        }
        [Category("Funktionsausgang2"), Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        public byte Gw_Out_Inv2
        {
            get { return _gw_Out_Inv2; }
            set { _gw_Out_Inv2 = value; }
        }
        [Cs("ml_Ausgang_2_Wirkungsprinzip", ""), CsGroup("DO", 10)]
        public string Gw_Out_Inv2_R
        {
            get
            {
                var ds = new DoOutputBehaviorDataSet();
                DoOutputBehaviorDataSet.DoOutputBehavior item = ds.getItem(_gw_Out_Inv2);
                return item.Print;
            }
        }
        [Category("Funktionsausgang2"), Description("Grenzwert-a")]
        public UInt16 Gw_Out2
        {
            get { return _gw_Out2; }
            set { _gw_Out2 = value; }
        }
        /// <summary>
        /// Same mode list as for output 1, read from Gw_Mode_Out2.
        /// </summary>
        private bool Gw_Out2_Signed_Enabled()
        {
            switch (Gw_Mode_Out2)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
       }
        [Cs("ml_Ausgang_2_Wert_1", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 11)]
        [CsEnabled("Gw_Out2_Signed_Enabled")]
        public Int32 Gw_Out2_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out2, _gw_Out2); }
            set { _gw_Out2 = setGwSignedValue(value); }
        }
        /// <summary>
        /// The #region directive between this attribute list and the property has no effect on the
        /// attributes, so they still apply to Gw_Outb2.
        /// </summary>
        [Category("Funktionsausgang2"), Description("Grenzwert-b")]
        #region Funktionsausgang2 - Gw_Outb2
        public UInt16 Gw_Outb2
        {
            get { return _gw_Outb2; }
            set { _gw_Outb2 = value; }
        }
        private bool Gw_Outb2_Signed_Enabled()
        {
            switch (Gw_Mode_Out2)
            {
                case 11:
                case 12:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        /// <summary>
        /// Shown signed only in mode 20, exactly as for output 1.
        /// </summary>
        [Cs("ml_Ausgang_2_Wert_2", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 12)]
        [CsEnabled("Gw_Outb2_Signed_Enabled")]
        public Int32 Gw_Outb2_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out2, _gw_Outb2); }
            set { _gw_Outb2 = setGwSignedValue(value); }
        }
#endregion

        #region Funktionsausgang2 - Gw__Hys2
        /// <summary>
        /// Same seven hysteresis modes as for output 1.
        /// </summary>
        private bool Gw__Hys2_Enabled()
        {
            switch (Gw_Mode_Out2)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                case 16:
                case 17:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Category("Funktionsausgang2"), Description("Hysterese")]
        [Cs("ml_Ausgang_2_Hysterese", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 13)]
        [CsEnabled("Gw__Hys2_Enabled")]
        public UInt16 Gw__Hys2
        {
            get { return _gw__Hys2; }
            set { _gw__Hys2 = value; }
        }
#endregion

        /// <summary>
        /// Output 3 takes DO positions 14 to 18. Output n uses five consecutive positions starting
        /// at 4 + 5 × (n − 1), so output 1 starts at 4 and output 6 at 29.
        /// </summary>
        [Category("Funktionsausgang3"), Description("GW Mode: ")]
        public byte Gw_Mode_Out3
        {
            get { return _gw_Mode_Out3; }
            set { _gw_Mode_Out3 = value; }
        }
        [Cs("ml_Ausgang_3_Funktion", ""), CsGroup("DO", 14)]
        public string Gw_Mode_Out3_R
        {
            get
            {
                var ds = new DoFunctionDataSet();
                DoFunctionDataSet.DoFunction item = ds.getItem(_gw_Mode_Out3);
                return item.Display;
            }
        }
        [Category("Funktionsausgang3"), Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom")]
        public byte Gw_Out_Inv3
        {
            get { return _gw_Out_Inv3; }
            set { _gw_Out_Inv3 = value; }
        }
        [Cs("ml_Ausgang_3_Wirkungsprinzip", ""), CsGroup("DO", 15)]
        public string Gw_Out_Inv3_R
        {
            get
            {
                var ds = new DoOutputBehaviorDataSet();
                DoOutputBehaviorDataSet.DoOutputBehavior item = ds.getItem(_gw_Out_Inv3);
                return item.Print;
            }
        }
        [Category("Funktionsausgang3"), Description("Grenzwert-a")]
        public UInt16 Gw_Out3
        {
            get { return _gw_Out3; }
            set { _gw_Out3 = value; }
        }
        /// <summary>
        /// Same mode list as the other outputs; the string in CsEnabled on Gw_Out3_Signed must
        /// match this name.
        /// </summary>
        private bool Gw_Out3_Signed_Enabled()
        {
            switch (Gw_Mode_Out3)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_3_Wert_1", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 16)]
        [CsEnabled("Gw_Out3_Signed_Enabled")]
        public Int32 Gw_Out3_Signed
        {
            // Reads the stored bits through the current output-3 mode, so stored 40000 shows as
            // −25536 in mode 18 and as 40000 in mode 11.
            get { return getGwSignedValue(_gw_Mode_Out3, _gw_Out3); }
            set { _gw_Out3 = setGwSignedValue(value); }
        }
        [Category("Funktionsausgang3"), Description("Grenzwert-b")]
        public UInt16 Gw_Outb3
        {
            get { return _gw_Outb3; }
            set { _gw_Outb3 = value; }
        }
        private bool Gw_Outb3_Signed_Enabled()
        {
            switch (Gw_Mode_Out3)
            {
                case 11:
                case 12:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_3_Wert_2", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 17)]
        [CsEnabled("Gw_Outb3_Signed_Enabled")]
        public Int32 Gw_Outb3_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out3, _gw_Outb3); }
            set { _gw_Outb3 = setGwSignedValue(value); }
        }
        private bool Gw__Hys3_Enabled()
        {
            switch (Gw_Mode_Out3)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                case 16:
                case 17:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Category("Funktionsausgang3"), Description("Hysterese")]
        [Cs("ml_Ausgang_3_Hysterese", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 18)]
        [CsEnabled("Gw__Hys3_Enabled")]
        public UInt16 Gw__Hys3
        {
            get { return _gw__Hys3; }
            set { _gw__Hys3 = value; }
        }

        /// <summary>
        /// Output 4 follows the same pattern, taking DO positions 19 to 23.
        /// </summary>
        [Category("Funktionsausgang4"), Description("GW Mode: ")]
        public byte Gw_Mode_Out4
        {
            get { return _gw_Mode_Out4; }
            set { _gw_Mode_Out4 = value; }
        }

        [Cs("ml_Ausgang_4_Funktion", ""), CsGroup("DO", 19)]
        public string Gw_Mode_Out4_R
        {
            get
            {
                var ds = new DoFunctionDataSet();
                DoFunctionDataSet.DoFunction item = ds.getItem(_gw_Mode_Out4);
                return item.Display;
            }
        }
        [Category("Funktionsausgang4"), Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        public byte Gw_Out_Inv4
        {
            get { return _gw_Out_Inv4; }
            set { _gw_Out_Inv4 = value; }
        }
        [Cs("ml_Ausgang_4_Wirkungsprinzip", ""), CsGroup("DO", 20)]
        public string Gw_Out_Inv4_R
        {
            get
            {
                var ds = new DoOutputBehaviorDataSet();
                DoOutputBehaviorDataSet.DoOutputBehavior item = ds.getItem(_gw_Out_Inv4);
                return item.Print;
            }
        }
        [Category("Funktionsausgang4"), Description("Grenzwert-a")]
        public UInt16 Gw_Out4
        {
            get { return _gw_Out4; }
            set { _gw_Out4 = value; }
        }
        private bool Gw_Out4_Signed_Enabled()
        {
            switch (Gw_Mode_Out4)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_4_Wert_1", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 21)]
        [CsEnabled("Gw_Out4_Signed_Enabled")]
        public Int32 Gw_Out4_Signed
        {
            // Signed interpretation for modes 16–20, exactly as for the other outputs.
            get { return getGwSignedValue(_gw_Mode_Out4, _gw_Out4); }
            set { _gw_Out4 = setGwSignedValue(value); }
        }
        [Category("Funktionsausgang4"), Description("Grenzwert-b")]
        public UInt16 Gw_Outb4
        {
            get { return _gw_Outb4; }
            set { _gw_Outb4 = value; }
        }
        private bool Gw_Outb4_Signed_Enabled()
        {
            switch (Gw_Mode_Out4)
            {
                case 11:
                case 12:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_4_Wert_2", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 22)]
        [CsEnabled("Gw_Outb4_Signed_Enabled")]
        public Int32 Gw_Outb4_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out4, _gw_Outb4); }
            set { _gw_Outb4 = setGwSignedValue(value); }
        }
        private bool Gw__Hys4_Enabled()
        {
            switch (Gw_Mode_Out4)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                case 16:
                case 17:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Category("Funktionsausgang4"), Description("Hysterese")]
        [Cs("ml_Ausgang_4_Hysterese", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 23)]
        [CsEnabled("Gw__Hys4_Enabled")]
        public UInt16 Gw__Hys4
        {
            get { return _gw__Hys4; }
            set { _gw__Hys4 = value; }
        }

        /// <summary>
        /// Output 5 follows the same pattern, taking DO positions 24 to 28.
        /// </summary>
        [Category("Funktionsausgang5"), Description("GW Mode: ")]
        public byte Gw_Mode_Out5
        {
            get { return _gw_Mode_Out5; }
            set { _gw_Mode_Out5 = value; }
        }

        [Cs("ml_Ausgang_5_Funktion", ""), CsGroup("DO", 24)]
        public string Gw_Mode_Out5_R
        {
            get
            {
                var ds = new DoFunctionDataSet();
                DoFunctionDataSet.DoFunction item = ds.getItem(_gw_Mode_Out5);
                return item.Display;
            }
        }
        [Category("Funktionsausgang5"), Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        public byte Gw_Out_Inv5
        {
            get { return _gw_Out_Inv5; }
            set { _gw_Out_Inv5 = value; }
        }
        [Cs("ml_Ausgang_5_Wirkungsprinzip", ""), CsGroup("DO", 25)]
        public string Gw_Out_Inv5_R
        {
            get
            {
                var ds = new DoOutputBehaviorDataSet();
                DoOutputBehaviorDataSet.DoOutputBehavior item = ds.getItem(_gw_Out_Inv5);
                return item.Print;
            }
        }
        [Category("Funktionsausgang5"), Description("Grenzwert-a")]
        public UInt16 Gw_Out5
        {
            get { return _gw_Out5; }
            set { _gw_Out5 = value; }
        }
        private bool Gw_Out5_Signed_Enabled()
        {
            switch (Gw_Mode_Out5)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_5_Wert_1", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 26)]
        [CsEnabled("Gw_Out5_Signed_Enabled")]
        public Int32 Gw_Out5_Signed
        {
            // The get and set conversions are shared with every other output through
            // getGwSignedValue and setGwSignedValue.
            get { return getGwSignedValue(_gw_Mode_Out5, _gw_Out5); }
            set { _gw_Out5 = setGwSignedValue(value); }
        }
        [Category("Funktionsausgang5"), Description("Grenzwert-b")]
        public UInt16 Gw_Outb5
        {
            get { return _gw_Outb5; }
            set { _gw_Outb5 = value; }
        }
        private bool Gw_Outb5_Signed_Enabled()
        {
            switch (Gw_Mode_Out5)
            {
                case 11:
                case 12:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_5_Wert_2", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 27)]
        [CsEnabled("Gw_Outb5_Signed_Enabled")]
        public Int32 Gw_Outb5_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out5, _gw_Outb5); }
            set { _gw_Outb5 = setGwSignedValue(value); }
        }
        private bool Gw__Hys5_Enabled()
        {
            switch (Gw_Mode_Out5)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                case 16:
                case 17:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Category("Funktionsausgang5"), Description("Hysterese")]
        [Cs("ml_Ausgang_5_Hysterese", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 28)]
        [CsEnabled("Gw__Hys5_Enabled")]
        public UInt16 Gw__Hys5
        {
            get { return _gw__Hys5; }
            set { _gw__Hys5 = value; }
        }

        /// <summary>
        /// Output 6 follows the same pattern, taking DO positions 29 to 33, just before
        /// Cc_Funktion_R at 34.
        /// </summary>
        [Category("Funktionsausgang6"), Description("GW Mode: ")]
        public byte Gw_Mode_Out6
        {
            get { return _gw_Mode_Out6; }
            set { _gw_Mode_Out6 = value; }
        }

        [Cs("ml_Ausgang_6_Funktion", ""), CsGroup("DO", 29)]
        public string Gw_Mode_Out6_R
        {
            get
            {
                var ds = new DoFunctionDataSet();
                DoFunctionDataSet.DoFunction item = ds.getItem(_gw_Mode_Out6);
                return item.Display;
            }
        }
        [Category("Funktionsausgang6"), Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        public byte Gw_Out_Inv6
        {
            get { return _gw_Out_Inv6; }
            set { _gw_Out_Inv6 = value; }
        }
        [Cs("ml_Ausgang_6_Wirkungsprinzip", ""), CsGroup("DO", 30)]
        public string Gw_Out_Inv6_R
        {
            get
            {
                var ds = new DoOutputBehaviorDataSet();
                DoOutputBehaviorDataSet.DoOutputBehavior item = ds.getItem(_gw_Out_Inv6);
                return item.Print;
            }

        }
        [Category("Funktionsausgang6"), Description("Grenzwert-a")]
        public UInt16 Gw_Out6
        {
            get { return _gw_Out6; }
            set { _gw_Out6 = value; }
        }
        private bool Gw_Out6_Signed_Enabled()
        {
            switch (Gw_Mode_Out6)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 11:
                case 12:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_6_Wert_1", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 31)]
        [CsEnabled("Gw_Out6_Signed_Enabled")]
        public Int32 Gw_Out6_Signed
        {
            // Same signed conversion as the other outputs, keyed on Gw_Mode_Out6.
            get { return getGwSignedValue(_gw_Mode_Out6, _gw_Out6); }
            set { _gw_Out6 = setGwSignedValue(value); }
        }
        [Category("Funktionsausgang6"), Description("Grenzwert-b")]
        public UInt16 Gw_Outb6
        {
            get { return _gw_Outb6; }
            set { _gw_Outb6 = value; }
        }
        private bool Gw_Outb6_Signed_Enabled()
        {
            switch (Gw_Mode_Out6)
            {
                case 11:
                case 12:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Cs("ml_Ausgang_6_Wert_2", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 32)]
        [CsEnabled("Gw_Outb6_Signed_Enabled")]
        public Int32 Gw_Outb6_Signed
        {
            get { return getGwSignedValue(_gw_Mode_Out6, _gw_Outb6); }
            set { _gw_Outb6 = setGwSignedValue(value); }
        }
        private bool Gw__Hys6_Enabled()
        {
            switch (Gw_Mode_Out6)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                case 16:
                case 17:
                case 20:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        [Category("Funktionsausgang6"), Description("Hysterese")]
        [Cs("ml_Ausgang_6_Hysterese", "ml_unit_1_pro_min__1_pro_min_pro_s", PostDezimalPositions = 0), CsGroup("DO", 33)]
        [CsEnabled("Gw__Hys6_Enabled")]
        public UInt16 Gw__Hys6
        {
            get { return _gw__Hys6; }
            set { _gw__Hys6 = value; }
        }

        /// <summary>
        /// CheckValidity rejects the value 1 while TripMode is 1 or more.
        /// </summary>
        public byte OffsNachf
        {
            get { return _offsNachf; }
            set { _offsNachf = value; }
        }
        [Cs("ml_Offset_Nachfuehrung", ""), CsGroup("General", 6)]
        public string OffsNachf_R
        {
            get
            {
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_offsNachf);
                return item.Print;
            }
        }

        /// <summary>
        /// Its text comes from InvertedDataSet rather than the on/off lookup used by the
        /// neighbouring flags.
        /// </summary>
        public byte VorzDrehrichtung
        {
            get { return _vorzDrehrichtung; }
            set { _vorzDrehrichtung = value; }
        }
        [Cs("ml_Vorzugsdrehrichtung", ""), CsGroup("General", 4)]
        public string VorzDrehrichtung_R
        {
            get
            {
                var ds = new InvertedDataSet();
                InvertedDataSet.Inverted item = ds.getItem(_vorzDrehrichtung);
                return item.Print;
            }
        }

        /// <summary>
        /// On/off flag shown under the external direction-reset label. CheckValidity has no rule
        /// for it.
        /// </summary>
        public byte DrehAktiv
        {
            get { return _drehAktiv; }
            set { _drehAktiv = value; }
        }
        [Cs("ml_Drehrichtungs_Reset_extern", ""), CsGroup("General", 5)]
        public string DrehAktiv_R
        {
            get
            {
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_drehAktiv);
                return item.Print;
            }
        }

        /// <summary>
        /// Coded on/off flag with a labelled display at General position 7.
        /// </summary>
        public byte SensorUmschAktiv
        {
            get { return _sensorUmschAktiv; }
            set { _sensorUmschAktiv = value; }
        }
        [Cs("ml_Sensorumschaltung", ""), CsGroup("General", 7)]
        public string SensorUmschAktiv_R
        {
            get 
            { 
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_sensorUmschAktiv);
                return item.Print;
            }
        }

        /// <summary>
        /// On/off flag for the pulse comparison, shown at General position 3.
        /// </summary>
        public byte ImpulseFunktion
        {
            get { return _impulseFunktion; }
            set { _impulseFunktion = value; }
        }
        [Cs("ml_Impulsvergleich", ""), CsGroup("General", 3)]
        public string ImpulseFunktion_R
        {
            get 
            {
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_impulseFunktion);
                return item.Print;
            }
        }

        /// <summary>
        /// CheckValidity rejects only the codes 0 and 255 as "no backplane selected".
        /// </summary>
        public byte BackplaneCode
        {
            get { return _backplaneCode; }
            set { _backplaneCode = value; }
        }
        [Cs("ml_Backplane_Typ", ""), CsGroup("General", 14)]
        public string BackplaneCode_R
        {
            get
            {
                // The text comes from BackplaneDataSet, built anew on each read like the other
                // lookups.
                var ds = new BackplaneDataSet();
                BackplaneDataSet.Backplane item = ds.getItem(_backplaneCode);
                return item.Print;
            }
        }

        #region Analogausgang1

        #region Analogausgang1 - Input1

        /// <summary>
        /// Selects the quantity driven by analog output 1. Values 1 and 2 enable range, suppression
        /// (with a suitable range), calibration, slowdown and maximum. Only 1 also enables the
        /// minimum and the sharp-bend entries and triggers the analog checks in CheckValidity.
        /// </summary>
        public byte Input1
        {
            get { return _input1; }
            set { _input1 = value; }
        }
        /// <summary>
        /// Referenced by name from several CsEnabled attributes and called by
        /// Suppression1_R_Enabled. Returns false for 0 and for any value above 2.
        /// </summary>
        private Boolean Analog1SpeedOrAcc()
        {
            return Input1 == 1 || Input1 == 2;
        }
        [Cs("ml_Ausgang_1_Kenngroesse", ""), CsGroup("AO 1", 1)]
        public string Input1_R
        {
            get
            {
                var ds = new AnalogOutputDataSet();
                AnalogOutputDataSet.AnalogOutput item = ds.getItem(_input1);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang1 - Suppression / Unterdrückung

        /// <summary>
        /// Raw suppression flag. Its display is enabled only for a speed or acceleration input
        /// combined with range 1 or 3.
        /// </summary>
        public byte Suppression1
        {
            get { return _suppression1; }
            set { _suppression1 = value; }
        }

        /// <summary>
        /// Both conditions must hold. For example, Input1 2 with Range1 3 enables suppression,
        /// while Input1 2 with Range1 2 does not.
        /// </summary>
        private Boolean Suppression1_R_Enabled()
        {
            return Analog1SpeedOrAcc() && (Range1 == 1 || Range1 == 3);
        }
        [Cs("ml_Ausgang_1_Stromunterdrueckung", ""), CsEnabled("Suppression1_R_Enabled"), CsGroup("AO 1", 3)]
        public string Suppression1_R
        {
            get
            {
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_suppression1);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang1 - _range1

        /// <summary>
        /// Raw current-range code. Codes 1 and 3 enable suppression and, in CheckValidity, require
        /// a sharp-bend current of at least 4000.
        /// </summary>
        public byte Range1
        {
            get { return _range1; }
            set { _range1 = value; }
        }
        /// <summary>
        /// Enabled through Analog1SpeedOrAcc, so the range cannot be edited while Input1 is 0.
        /// </summary>
        [Cs("ml_Ausgang_1_Stromausgangsbereich", "ml_unit_mA"), CsGroup("AO 1", 2), CsEnabled("Analog1SpeedOrAcc")]
        public string Range1_R
        {
            get
            {
                var ds = new CurrentStepsDataSet();
                CurrentStepsDataSet.CurrentSteps item = ds.getItem(_range1);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang1 - _slowdown1
        /// <summary>
        /// Factor 10 with maximum 25.5 matches the byte's raw 0 to 255. For example, raw 37 is
        /// shown as 3.7 s.
        /// </summary>
        [Cs("ml_Ausgang_1_Stromberuhigung", "ml_unit_s", Factor = 10, MinValue = 0, MaxValue = 25.5), CsGroup("AO 1", 6)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public byte Slowdown1
        {
            get { return _slowdown1; }
            set { _slowdown1 = value; }
        }
        #endregion

        #region Analogausgang1 - _sharpBend1
        /// <summary>
        /// Raw sharp-bend flag. A value of 1 together with Input1 1 activates the sharp-bend value
        /// and current entries.
        /// </summary>
        public byte SharpBend1
        {
            get { return _sharpBend1; }
            set { _sharpBend1 = value; }
        }
        /// <summary>
        /// Enabled through SharpBend1_Enabled, so only while Input1 is 1.
        /// </summary>
        [Cs("ml_Ausgang_1_Knickpunkt", ""), CsGroup("AO 1", 9), CsEnabled("SharpBend1_Enabled")]
        public string SharpBend1_R
        {
            get
            {
                var ds = new ActivInactivDataSet();
                ActivInactivDataSet.ActivInactiv item = ds.getItem(_sharpBend1);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang1 - _reserved1
        /// <summary>
        /// Public read/write property for the byte at offset 95. Having one lets Copy's XML round
        /// trip carry this byte. It has no Cs attribute, so it has no labelled entry.
        /// </summary>
        public byte Reserved1
        {
            get { return _reserved1; }
            set { _reserved1 = value; }
        }
        #endregion

        #region Analogausgang1 - _offset1
        /// <summary>
        /// Factor 1000 with limits ±10 mA matches raw ±10000. For example, raw −250 is shown as
        /// −0.25 mA.
        /// </summary>
        [Cs("ml_Ausgang_1_Stromkalibration_Offset", "ml_unit_mA", Factor = 1000, MinValue = -10, MaxValue = 10), CsGroup("AO 1", 5)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public Int16 Offset1
        {
            get { return _offset1; }
            set { _offset1 = value; }
        }
        #endregion

        #region Analogausgang1 - _faktor1
        /// <summary>
        /// Factor 10000 maps raw 9000 to 11000 onto 0.9 to 1.1. For example, raw 10000 is a factor
        /// of exactly 1.0.
        /// </summary>
        [Cs("ml_Ausgang_1_Stromkalibration_Faktor", "", Factor = 10000, MinValue = 0.9, MaxValue = 1.1), CsGroup("AO 1", 4)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public UInt16 Faktor1
        {
            get { return _faktor1; }
            set { _faktor1 = value; }
        }
        #endregion

        #region Analogausgang1 - _minValue1
        /// <summary>
        /// The minimum is editable only for Input1 1. This matches CheckValidity, which compares
        /// MinValue1 with MaxValue1 only in that case.
        /// </summary>
        private Boolean MinValue1_Enabled()
        {
            return Input1 == 1;
        }
        [Cs("ml_Ausgang_1_Minimale_Drehz__Beschl_", "ml_unit_1_pro_min__1_pro_min_pro_s", MinValue = 0, MaxValue = 65535), CsGroup("AO 1", 8)]
        [CsEnabled("MinValue1_Enabled")]
        public UInt16 MinValue1
        {
            get { return _minValue1; }
            set { _minValue1 = value; }
        }
        #endregion

        #region Analogausgang1 - _maxValue1
        /// <summary>
        /// Editable for Input1 1 or 2, but CheckValidity only relates it to the minimum and the
        /// sharp-bend point when Input1 is 1.
        /// </summary>
        [Cs("ml_Ausgang_1_Maximale_Drehz__Beschl_", "ml_unit_1_pro_min__1_pro_min_pro_s", MinValue = 0, MaxValue = 65535), CsGroup("AO 1", 7)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public UInt16 MaxValue1
        {
            get { return _maxValue1; }
            set { _maxValue1 = value; }
        }
        #endregion

        #region Analogausgang1 - Knickpunkt
        /// <summary>
        /// Same test as MinValue1_Enabled. It gates the sharp-bend flag itself and, through
        /// SharpBend1_Active, its value and current.
        /// </summary>
        private bool SharpBend1_Enabled()
        {
            return Input1 == 1;
        }

        /// <summary>
        /// Needs both Input1 1 and flag value 1. Switching the flag on while Input1 is 2 still
        /// leaves the value and current disabled.
        /// </summary>
        private Boolean SharpBend1_Active()
        {
            return SharpBend1_Enabled() && SharpBend1 == 1;
        }

        /// <summary>
        /// CheckValidity accepts the sharp-bend point anywhere from MinValue1 to MaxValue1, both
        /// ends included.
        /// </summary>
        [Cs("ml_Ausgang_1_Knickpunkt_Drehz__Beschl_", "ml_unit_1_pro_min__1_pro_min_pro_s", MinValue = 0, MaxValue = 65535), CsGroup("AO 1", 10)]
        [CsEnabled("SharpBend1_Active")]
        public UInt16 SharpBendValue1
        {
            get { return _sharpBendValue1; }
            set { _sharpBendValue1 = value; }
        }

        /// <summary>
        /// Stored in µA and shown in mA with Factor 1000, so raw 12000 is 12 mA. CheckValidity
        /// requires at most 20000 and, for Range1 1 or 3, at least 4000.
        /// </summary>
        [Cs("ml_Ausgang_1_Knickpunkt_Strom", "ml_unit_mA", Factor = 1000, MinValue = 0, MaxValue = 20), CsGroup("AO 1", 11)]
        [CsEnabled("SharpBend1_Active")]
        public UInt16 SharpBendCurrent1
        {
            get { return _sharpBendCurrent1; }
            set { _sharpBendCurrent1 = value; }
        }
        #endregion

        #endregion

        #region Analogausgang2

        #region Analogausgang2 - Input2

        /// <summary>
        /// Analog output 2 mirrors output 1 member for member, with field offsets 18 bytes higher:
        /// 108 to 125 instead of 90 to 107.
        /// </summary>
        public byte Input2
        {
            get { return _input2; }
            set { _input2 = value; }
        }

        /// <summary>
        /// Same test as Analog1SpeedOrAcc, applied to Input2.
        /// </summary>
        private bool Analog2SpeedOrAcc()
        {
            return Input2 == 1 || Input2 == 2;
        }
        [Cs("ml_Ausgang_2_Kenngroesse", ""), CsGroup("AO 2", 1)]
        public string Input2_R
        {
            get
            {
                var ds = new AnalogOutputDataSet();
                AnalogOutputDataSet.AnalogOutput item = ds.getItem(_input2);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang2 - Suppression / Unterdrückung
        public byte Suppression2
        {
            get { return _suppression2; }
            set { _suppression2 = value; }
        }

        /// <summary>
        /// Same rule as for output 1: Input2 1 or 2 and Range2 1 or 3.
        /// </summary>
        private Boolean Suppression2_R_Enabled()
        {
            return Analog2SpeedOrAcc() && (Range2 == 1 || Range2 == 3);
        }
        [Cs("ml_Ausgang_2_Stromunterdrueckung", ""), CsGroup("AO 2", 3), CsEnabled("Suppression2_R_Enabled")]
        public string Suppression2_R
        {
            get
            {
                var ds = new OnOffDataSet();
                OnOffDataSet.OnOff item = ds.getItem(_suppression2);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang2 - _range2
        public byte Range2
        {
            get { return _range2; }
            set { _range2 = value; }
        }
        /// <summary>
        /// Range codes 1 and 3 here also drive the 4000 µA minimum for SharpBendCurrent2.
        /// </summary>
        [Cs("ml_Ausgang_2_Stromausgangsbereich", "ml_unit_mA"), CsGroup("AO 2", 2), CsEnabled("Analog2SpeedOrAcc")]
        public string Range2_R
        {
            get
            {
                var ds = new CurrentStepsDataSet();
                CurrentStepsDataSet.CurrentSteps item = ds.getItem(_range2);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang2 - _slowdown2
        /// <summary>
        /// Same scaling as Slowdown1, so raw 255 is shown as 25.5 s.
        /// </summary>
        [Cs("ml_Ausgang_2_Stromberuhigung", "ml_unit_s", Factor = 10, MinValue = 0, MaxValue = 25.5), CsGroup("AO 2", 6)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public byte Slowdown2
        {
            get { return _slowdown2; }
            set { _slowdown2 = value; }
        }
        #endregion

        #region Analogausgang2 - _sharpBend2
        public byte SharpBend2
        {
            get { return _sharpBend2; }
            set { _sharpBend2 = value; }
        }
        [Cs("ml_Ausgang_2_Knickpunkt", ""), CsGroup("AO 2", 9), CsEnabled("SharpBend2_Enabled")]
        public string SharpBend2_R
        {
            get
            {
                var ds = new ActivInactivDataSet();
                ActivInactivDataSet.ActivInactiv item = ds.getItem(_sharpBend2);
                return item.Print;
            }
        }
        #endregion

        #region Analogausgang2 - _reserved2
        /// <summary>
        /// Covers the byte at offset 113 in the same way Reserved1 covers offset 95.
        /// </summary>
        public byte Reserved2
        {
            get { return _reserved2; }
            set { _reserved2 = value; }
        }
        #endregion

        #region Analogausgang2 - _offset2
        /// <summary>
        /// Same ±10 mA display range as Offset1, scaled by 1000.
        /// </summary>
        [Cs("ml_Ausgang_2_Stromkalibration_Offset", "ml_unit_mA", Factor = 1000, MinValue = -10, MaxValue = 10), CsGroup("AO 2", 5)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public Int16 Offset2
        {
            get { return _offset2; }
            set { _offset2 = value; }
        }
        #endregion

        #region Analogausgang2 - _faktor2
        /// <summary>
        /// Same 0.9 to 1.1 display range as Faktor1, scaled by 10000.
        /// </summary>
        [Cs("ml_Ausgang_2_Stromkalibration_Faktor", "", Factor = 10000, MinValue = 0.9, MaxValue = 1.1), CsGroup("AO 2", 4)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public UInt16 Faktor2
        {
            get { return _faktor2; }
            set { _faktor2 = value; }
        }
        #endregion

        #region Analogausgang2 - _minValue2
        /// <summary>
        /// Only Input2 1 enables the minimum, matching the Input2 1 condition for the analog
        /// checks.
        /// </summary>
        private Boolean MinValue2_Enabled()
        {
            return Input2 == 1;
        }
        [Cs("ml_Ausgang_2_Minimale_Drehz__Beschl_", "ml_unit_1_pro_min__1_pro_min_pro_s", MinValue = 0, MaxValue = 65535), CsGroup("AO 2", 8)]
        [CsEnabled("MinValue2_Enabled")]
        public UInt16 MinValue2
        {
            get { return _minValue2; }
            set { _minValue2 = value; }
        }
        #endregion

        #region Analogausgang2 - _maxValue2
        [Cs("ml_Ausgang_2_Maximale_Drehz__Beschl_", "ml_unit_1_pro_min__1_pro_min_pro_s", MinValue = 0, MaxValue = 65535), CsGroup("AO 2", 7)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public UInt16 MaxValue2
        {
            get { return _maxValue2; }
            set { _maxValue2 = value; }
        }
        #endregion

        #region Analogausgang2 - Knickpunkt
        private bool SharpBend2_Enabled()
        {
            return Input2 == 1;
        }

        /// <summary>
        /// Value and current stay disabled unless Input2 is 1 and SharpBend2 is 1.
        /// </summary>
        private Boolean SharpBend2_Active()
        {
            return SharpBend2_Enabled() && SharpBend2 == 1;
        }

        [Cs("ml_Ausgang_2_Knickpunkt_Drehz__Beschl_", "ml_unit_1_pro_min__1_pro_min_pro_s", MinValue = 0, MaxValue = 65535), CsGroup("AO 2", 10)]
        [CsEnabled("SharpBend2_Active")]
        public UInt16 SharpBendValue2
        {
            get { return _sharpBendValue2; }
            set { _sharpBendValue2 = value; }
        }

        /// <summary>
        /// Stored in µA like SharpBendCurrent1. For example, raw 4000 is the 4 mA lower bound
        /// enforced for ranges 1 and 3.
        /// </summary>
        [Cs("ml_Ausgang_2_Knickpunkt_Strom", "ml_unit_mA", Factor = 1000, MinValue = 0, MaxValue = 20), CsGroup("AO 2", 11)]
        [CsEnabled("SharpBend2_Active")]
        public UInt16 SharpBendCurrent2
        {
            get { return _sharpBendCurrent2; }
            set { _sharpBendCurrent2 = value; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Public property for the two bytes at offset 126. Its field carries only the byte offset
        /// and no View or Unit attribute.
        /// </summary>
        public UInt16 Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// getStandardValues starts it at 0. It occupies bytes 128 and 129, the highest offset of
        /// any field.
        /// </summary>
        public UInt16 Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }
        #endregion

        #region Override methods of Data_3_0

        /// <summary>
        /// Die Länge des Swap-Telegramms zurückgeben.
        /// </summary>
        /// <returns>Länge des Swap-Telegramms.</returns>
        public override int GetLength()
        {
            // The field offsets run from 0 to 129, leaving two of the 132 bytes past the last
            // field. getBytes appends the CRC after the serialized fields.
            return TELEGRAM_LENGTH;
        }

        /// <summary>
        /// Instanzdaten aus dem Byte-Array des Swap-Telegramms zusammen stellen.
        /// </summary>
        /// <param name="buffer">Byte-Array.</param>
        protected override void FromBytes(byte[] buffer)
        {
            // The buffer is mapped onto the fields through their ByteSerializer offsets. Nothing
            // here calls CheckValidity, so loaded values are not checked.
            ByteSerializerFactory.FillFields(buffer, this);
        }

        /// <summary>
        /// Instanzdaten in Byte-Array des Swap-Telegramms umwandeln.
        /// </summary>
        /// <returns>Byte-Array.</returns>
        public override byte[] getBytes()
        {
            // The CRC is computed over the serialized field bytes only. Its bytes come from
            // BitConverter and so follow the machine's byte order.
            var l = ByteSerializerFactory.ToBytes(this).ToList();
            l.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(l.ToArray())));

            // Any property change after this call is not reflected in the returned array; getBytes
            // has to be called again.
            return l.ToArray();
        }

        /// <summary>
        /// Die Gültigkeit der Daten überprüfen.
        /// </summary>
        /// <returns>Gültigkeit der Daten.</returns>
        public override bool CheckValidity()
        {
            #region Check Common Configs
            // The product is formed in int before dividing, and the division truncates. For
            // example, 400 × 3001 = 1200400, and 1200400 / 60 = 20006, which throws.
            if (((int)Zaehne 
                    * (int)MaxDrehzahl / 60) > 20000)
            {
                throw new Exception(ml.ml_string(621, "Fehler: Frequenz zu hoch " +
                                                        "(Anzahl Zähne * Maximale Drehzahl / 60) " +
                                                        "darf nicht 20000 überschreiten!" ));
            }

            // The comparison is done in double. With MaxDrehzahl 3000 the bound is 2010, so
            // Gw_Trip 2009 throws and 2010 passes. With MaxDrehzahl 0 this rule passes for any
            // trip value, and the zero check further down throws instead.
            if (Gw_Trip < 0.67 * MaxDrehzahl)
            {
                throw new Exception(ml.ml_string(622,"Fehler: Der Trip-Grenzwert ist kleiner als 0,67 * der maximalen Drehzahl!"));
            }

            // Any nonzero trip mode requires Messart 0. With the next rule, that also forces
            // Symmetry 50.
            if (TripMode >= 1 && Messart != 0)
            {
                throw new Exception(ml.ml_string(623,
                                    "Fehler: Messart fehlerhaft, wenn die Schutzfunktion (Trip) Drehrichtung ist, " +
                                    "dann muss die Messart Polrad sein!"));
            }

            // Applies whenever Messart is 0, whatever the trip mode. For example, Symmetry 45 with
            // Messart 0 throws.
            if (Messart == 0 && Symmetry != 50)
            {
                throw new Exception(ml.ml_string(624,
                                    "Fehler: Symmetrie ist falsch, bei Messart Polrad muss die Symmetrie 50% sein!"));
            }

            // Trigger-threshold tracking cannot be on (value 1) while a trip mode of 1 or more is
            // set.
            if (TripMode >= 1
                && OffsNachf == 1)
            {
                throw new Exception(ml.ml_string(625,
                                    "Fehler: Triggerschwellennachführung bei Trip-Mode \"Drehrichtung\" aktiviert!"));
            }

            // Checked after two rules that already use MaxDrehzahl. Neither of them divides by it,
            // so a zero value first fails here.
            if (MaxDrehzahl == 0)
            {
                throw new Exception(ml.ml_string(626,
                                    "Fehler: Maximale Drehzahl ist ungültig (darf nicht 0 sein)!"));
            }

            // Together with the 0.67 rule, this bounds the trip limit on both sides.
            if (Gw_Trip > MaxDrehzahl)
            {
                throw new Exception(ml.ml_string(766,
                                    "Fehler: Trip Grenzwert ist größer als Maximale Drehzahl!"));
            }

            // Only these two codes are rejected; every other backplane code passes this rule.
            if (BackplaneCode == 0 ||
                BackplaneCode == 255)
            {
                throw new Exception(ml.ml_string(651,"Fehler: Es ist kein gültiger Backplane Typ ausgewählt!"));
            }
            #endregion

            #region Check Analog-Output Config
            #region Check Analog Port 1 Config
            // Analog output 1 is checked only for Input1 1. With Input1 2, the minimum, sharp-bend
            // value and current are not checked at all.
            if (Input1 == 1)
            {
                // The comparison is strict, so equal minimum and maximum, for example both 1500,
                // are rejected.
                if (MinValue1 >= MaxValue1)
                {
                    throw new Exception(ml.ml_string(652,"Fehler: Minimal-Wert >=  Maximal-Wert! "));
                }
                // The sharp-bend checks run only when the flag is exactly 1; other values skip
                // them.
                if (SharpBend1 == 1)
                {
                    // The sharp-bend point may sit exactly on the minimum or the maximum. Only
                    // values outside that interval throw.
                    if (SharpBendValue1 < (ushort)MinValue1)
                    {
                        throw new Exception(ml.ml_string(653, "Fehler: Knickpunkt < Minimal-Wert! "));
                    }

                    if (SharpBendValue1 > (ushort)MaxValue1)
                    {
                        throw new Exception(ml.ml_string(654,"Fehler: Knickpunkt > Maximal-Wert! "));
                    }

                    // Ranges 1 and 3 need at least 4000 µA (4 mA), so 3500 throws. These current
                    // messages use plain text without an ml_string key.
                    if (Range1 == 3 ||
                        Range1 == 1)
                    {
                        if (SharpBendCurrent1 < 4000)
                        {
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA! ");
                        }
                    }
                    if (Range1 == 0 ||
                        Range1 == 2)
                    {
                        if (SharpBendCurrent1 < 0)
                        {
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA! ");
                        }
                    }

                    // Applies to every range: 20000 µA passes and 20001 throws.
                    if (SharpBendCurrent1 > 20000)
                    {
                        throw new Exception("Fehler: Knickpunkt Strom > 20 mA! ");
                    }
                }
            }
            #endregion

            #region Check Analog Port 2 Config
            // Same rules as for analog output 1, using the port-2 values and message keys 655 to
            // 657.
            if (Input2 == 1)
            {
                if (MinValue2 >= MaxValue2)
                {
                    throw new Exception(ml.ml_string(655, "Fehler: Minimal-Wert >= Maximal-Wert!"));
                }
                if (SharpBend2 == 1)
                {
                    if (SharpBendValue2 < MinValue2)
                    {
                        throw new Exception(ml.ml_string(656, "Fehler: Knickpunkt < Minimal-Wert!"));
                    }

                    if (SharpBendValue2 > MaxValue2)
                    {
                        throw new Exception(ml.ml_string(657, "Fehler: Knickpunkt > Maximal-Wert!"));
                    }

                    // For ranges 1 and 3, the current check here uses the same 4000 µA lower bound
                    // as port 1.
                    if (Range2 == 3 || Range2 == 1)
                    {
                        if (SharpBendCurrent2 < 4000)
                        {
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA!");
                        }
                    }
                    if (Range2 == 0 || Range2 == 2)
                    {
                        if (SharpBendCurrent2 < 0)
                        {
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA!");
                        }
                    }

                    if (SharpBendCurrent2 > 20000)
                    {
                        throw new Exception("Fehler: Knickpunkt Strom > 20 mA!");
                    }
                }
            }
            #endregion

            #region Schwellengrenzen
            // Compares raw signed values. For example, a lower threshold of −3000 with an upper
            // one of −2000 passes, while equal values throw.
            if (Un_Tr_Schw >= Ob_Tr_Schw)
            {
                throw new Exception(ml.ml_string(658,"Fehler: Unter Triggerschwelle >=  obere Triggerschwelle!"));
            }

            // Same strict ordering for the gap-detection limits.
            if (Gap_Schw_Min >= Gap_Schw_Max)
            {
                throw new Exception(ml.ml_string(659,"Fehler: Untere Gap-Schwellwertgrenze >= obere Gap-Schwellwertgrenze!"));
            }
            #endregion

            #region Check Digital Output 1 Config
            //Hysterese Unterschreitung
            if (Gw_Mode_Out1 == 1 &&
                ((Gw_Out1) - Gw__Hys1 < 0))
            {
                // The ushort properties are promoted to int before subtracting, so the difference
                // can go negative. For example, Gw_Out1 100 with Gw__Hys1 150 gives −50 and
                // throws.
                throw new Exception(ml.ml_string(758,"Fehler: Wert 1 - Hysterese ist kleiner 0! "));
            }
            //Hysterese Überschreitung
            if (Gw_Mode_Out1 == 2 && ((Gw_Out1) + Gw__Hys1 > 65535))
            {
                // The sum is computed in int, so it can exceed 65535 without wrapping. For
                // example, 65000 + 600 = 65600 throws.
                throw new Exception(ml.ml_string(759,
                                    "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            }
            //Bereichsüberwachung aufsteigend
            if (Gw_Mode_Out1 == 11)
            {
                // Mode 11 checks both limits minus the hysteresis, then requires Gw_Out1 strictly
                // below Gw_Outb1, all on unsigned values.
                if ((Gw_Out1) - Gw__Hys1
                        < 0)
                {
                    throw new Exception(ml.ml_string(662,
                                        "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                }
                if ((Gw_Outb1) - Gw__Hys1
                        < 0)
                {
                    throw new Exception(ml.ml_string(660,
                                        "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                }
                // Equal limits are rejected as well; for example, 1000 and 1000 throw.
                if (Gw_Out1 >= Gw_Outb1)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            //Bereichsüberwachung absteigend
            if (Gw_Mode_Out1 == 12)
            {
                // Mode 12 checks both limits plus the hysteresis against 65535, then applies the
                // same strict order.
                if ((Gw_Out1) + Gw__Hys1
                        > 65535)
                {
                    throw new Exception(ml.ml_string(760,
                                        "Fehler: Wert 1+ Hysterese ist größer 65535! "));
                }
                if ((Gw_Outb1) + Gw__Hys1
                        > 65535)
                {
                    throw new Exception(ml.ml_string(759,
                                        "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                }
                if (Gw_Out1 >= Gw_Outb1)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            // Mode 20 compares the limits as signed 16-bit values, matching how the Signed
            // properties show them. For example, stored 65436 (−100) against 100 passes, although
            // 65436 > 100 unsigned.
            if (Gw_Mode_Out1 == 20
                && ((short)Gw_Out1 >= (short)Gw_Outb1))
            {
                throw new Exception(ml.ml_string(663,
                                    "Fehler: Wert 1 >= Wert 2 "));
            }
            #endregion

            #region Check Digital Output 2 Config

            //Hysterese Unterschreitung
            if (Gw_Mode_Out2 == 1 &&
                ((Gw_Out2) - Gw__Hys2 < 0))
            {
                // Output 2 applies the same per-mode rules as output 1, with its own mode, limits
                // and hysteresis.
                throw new Exception(ml.ml_string(758,
                                    "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
            }
            //Hysterese Überschreitung
            if (Gw_Mode_Out2 == 2 && ((Gw_Out2) + Gw__Hys2 > 65535))
            {
                throw new Exception(ml.ml_string(759,
                                    "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            }
            //Bereichsüberwachung aufsteigend
            if (Gw_Mode_Out2 == 11)
            {
                if ((Gw_Out2) - Gw__Hys2
                        < 0)
                {
                    throw new Exception(ml.ml_string(662,
                                        "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                }
                if ((Gw_Outb2) - Gw__Hys2
                        < 0)
                {
                    throw new Exception(ml.ml_string(660,
                                        "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                }
                if (Gw_Out2 >= Gw_Outb2)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            //Bereichsüberwachung absteigend
            if (Gw_Mode_Out2 == 12)
            {
                if ((Gw_Out2) + Gw__Hys2
                        > 65535)
                {
                    throw new Exception(ml.ml_string(759,
                                        "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                }
                if ((Gw_Outb2) + Gw__Hys2
                        > 65535)
                {
                    throw new Exception(ml.ml_string(661,
                                        "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                }
                if (Gw_Out2 >= Gw_Outb2)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            // As for output 1, only modes 1, 2, 11, 12 and 20 have rules here. Modes 16 to 19, for
            // example, pass whatever the limits.
            if (Gw_Mode_Out2 == 20
                && ((short)Gw_Out2 >= (short)Gw_Outb2))
            {
                throw new Exception(ml.ml_string(663,
                                    "Fehler: Wert 1 >= Wert 2 "));
            }
            #endregion

            #region Check Digital Output 3 Config
            //Hysterese Unterschreitung
            if (Gw_Mode_Out3 == 1 &&
                ((Gw_Out3) - Gw__Hys3 < 0))
            {
                // Output 3 repeats the rules, so changing one output's checks means changing all
                // six blocks alike.
                throw new Exception(ml.ml_string(758,
                                    "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
            }
            //Hysterese Überschreitung
            if (Gw_Mode_Out3 == 2 && ((Gw_Out3) + Gw__Hys3 > 65535))
            {
                throw new Exception(ml.ml_string(759,
                                    "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            }
            //Bereichsüberwachung aufsteigend
            if (Gw_Mode_Out3 == 11)
            {
                if ((Gw_Out3) - Gw__Hys3
                        < 0)
                {
                    throw new Exception(ml.ml_string(662,
                                        "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                }
                if ((Gw_Outb3) - Gw__Hys3
                        < 0)
                {
                    throw new Exception(ml.ml_string(660,
                                        "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                }
                if (Gw_Out3 >= Gw_Outb3)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            //Bereichsüberwachung absteigend
            if (Gw_Mode_Out3 == 12)
            {
                if ((Gw_Out3) + Gw__Hys3
                        > 65535)
                {
                    throw new Exception(ml.ml_string(759,
                                        "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                }
                if ((Gw_Outb3) + Gw__Hys3
                        > 65535)
                {
                    throw new Exception(ml.ml_string(661,
                                        "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                }
                if (Gw_Out3 >= Gw_Outb3)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            // Signed comparison for mode 20, as in the blocks for outputs 1 and 2.
            if (Gw_Mode_Out3 == 20
                && ((short)Gw_Out3 >= (short)Gw_Outb3))
            {
                throw new Exception(ml.ml_string(663,
                                    "Fehler: Wert 1 >= Wert 2 "));
            }

            #endregion

            #region Check Digital Output 4 Config
            //Hysterese Unterschreitung
            if (Gw_Mode_Out4 == 1 &&
                ((Gw_Out4) - Gw__Hys4 < 0))
            {
                // Output 4 repeats the same mode 1, 2, 11, 12 and 20 rules.
                throw new Exception(ml.ml_string(758,
                                    "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
            }
            //Hysterese Überschreitung
            if (Gw_Mode_Out4 == 2 && ((Gw_Out4) + Gw__Hys4 > 65535))
            {
                throw new Exception(ml.ml_string(759,
                                    "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            }
            //Bereichsüberwachung aufsteigend
            if (Gw_Mode_Out4 == 11)
            {
                if ((Gw_Out4) - Gw__Hys4
                        < 0)
                {
                    throw new Exception(ml.ml_string(662,
                                        "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                }
                if ((Gw_Outb4) - Gw__Hys4
                        < 0)
                {
                    throw new Exception(ml.ml_string(660,
                                        "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                }
                if (Gw_Out4 >= Gw_Outb4)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            //Bereichsüberwachung absteigend
            if (Gw_Mode_Out4 == 12)
            {
                if ((Gw_Out4) + Gw__Hys4
                        > 65535)
                {
                    throw new Exception(ml.ml_string(759,
                                        "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                }
                if ((Gw_Outb4) + Gw__Hys4
                        > 65535)
                {
                    throw new Exception(ml.ml_string(661,
                                        "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                }
                if (Gw_Out4 >= Gw_Outb4)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            // Signed ordering for mode 20 on output 4.
            if (Gw_Mode_Out4 == 20
                && ((short)Gw_Out4 >= (short)Gw_Outb4))
            {
                throw new Exception(ml.ml_string(663,
                                    "Fehler: Wert 1 >= Wert 2 "));
            }
            #endregion

            #region Check Digital Output 5 Config
            //Hysterese Unterschreitung
            if (Gw_Mode_Out5 == 1 &&
                ((Gw_Out5) - Gw__Hys5 < 0))
            {
                // Output 5 repeats the same rules with its own values.
                throw new Exception(ml.ml_string(758,
                                    "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
            }
            //Hysterese Überschreitung
            if (Gw_Mode_Out5 == 2 && ((Gw_Out5) + Gw__Hys5 > 65535))
            {
                throw new Exception(ml.ml_string(759,
                                    "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            }
            //Bereichsüberwachung aufsteigend
            if (Gw_Mode_Out5 == 11)
            {
                if ((Gw_Out5) - Gw__Hys5
                        < 0)
                {
                    throw new Exception(ml.ml_string(662,
                                        "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                }
                if ((Gw_Outb5) - Gw__Hys5
                        < 0)
                {
                    throw new Exception(ml.ml_string(660,
                                        "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                }
                if (Gw_Out5 >= Gw_Outb5)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            //Bereichsüberwachung absteigend
            if (Gw_Mode_Out5 == 12)
            {
                if ((Gw_Out5) + Gw__Hys5
                        > 65535)
                {
                    throw new Exception(ml.ml_string(759,
                                        "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                }
                if ((Gw_Outb5) + Gw__Hys5
                        > 65535)
                {
                    throw new Exception(ml.ml_string(661,
                                        "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                }
                if (Gw_Out5 >= Gw_Outb5)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            // Signed ordering for mode 20 on output 5.
            if (Gw_Mode_Out5 == 20
                && ((short)Gw_Out5 >= (short)Gw_Outb5))
            {
                throw new Exception(ml.ml_string(663,
                                    "Fehler: Wert 1 >= Wert 2 "));
            }
            #endregion

            #region Check Digital Output 6 Config
            //Hysterese Unterschreitung
            if (Gw_Mode_Out6 == 1 &&
                ((Gw_Out6) - Gw__Hys6 < 0))
            {
                // Output 6 is the last block; rules end after its mode-20 check.
                throw new Exception(ml.ml_string(758,
                                    "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
            }
            //Hysterese Überschreitung
            if (Gw_Mode_Out6 == 2 && ((Gw_Out6) + Gw__Hys6 > 65535))
            {
                throw new Exception(ml.ml_string(759,
                                    "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            }
            //Bereichsüberwachung aufsteigend
            if (Gw_Mode_Out6 == 11)
            {
                if ((Gw_Out6) - Gw__Hys6
                        < 0)
                {
                    throw new Exception(ml.ml_string(662,
                                        "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                }
                if ((Gw_Outb6) - Gw__Hys6
                        < 0)
                {
                    throw new Exception(ml.ml_string(660,
                                        "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                }
                if (Gw_Out6 >= Gw_Outb6)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            //Bereichsüberwachung absteigend
            if (Gw_Mode_Out6 == 12)
            {
                if ((Gw_Out6) + Gw__Hys6
                        > 65535)
                {
                    throw new Exception(ml.ml_string(759,
                                        "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                }
                if ((Gw_Outb6) + Gw__Hys6
                        > 65535)
                {
                    throw new Exception(ml.ml_string(661,
                                        "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                }
                if (Gw_Out6 >= Gw_Outb6)
                {
                    throw new Exception(ml.ml_string(663,
                                        "Fehler: Wert 1 >= Wert 2 "));
                }
            }
            // Signed ordering for mode 20 on output 6.
            if (Gw_Mode_Out6 == 20
                && ((short)Gw_Out6 >= (short)Gw_Outb6))
            {
                throw new Exception(ml.ml_string(663,
                                    "Fehler: Wert 1 >= Wert 2 "));
            }
            #endregion
            #endregion

            // Reached only when no rule threw, so no path returns false. A caller learns of a
            // problem only through the exception, and sees just the first broken rule.
            return true;
        }
        #endregion

        #region static Methods

        /// <summary>
        /// Erstellt ein MMS6370ConfigData Objekt mit Standardwerten.
        /// </summary>
        /// <returns></returns>
        public static MMS6370ConfigData getStandardValues()
        {
            // Only Counter and Modultype are assigned here. Values left at zero fail
            // CheckValidity; for example, Messart 0 with Symmetry 0 breaks the 50 % rule.
            var standardConfig = new MMS6370ConfigData
            {
                Counter = 0,
                Modultype = 22
            };

            return standardConfig;
        }
        #endregion

        /// <summary>
        /// Overwrites this instance in place instead of replacing the reference, so every holder of
        /// this object sees the new values. It walks from o's runtime type up through each
        /// BaseType, because reflection on a type does not return private fields declared in its
        /// base classes. A null o throws at GetType.
        /// </summary>
        public void Update(MMS6370ConfigData o)
        {
            var destination = this;

            for (var model = o.GetType(); model != null; model = model.BaseType)
            {
                UpdateForType(model, o, destination);
            }

        }

        private static void UpdateForType(Type type, MMS6370ConfigData source, MMS6370ConfigData destination)
        {
            // Returns the non-public instance fields visible on the given type. For
            // MMS6370ConfigData that includes every private field declared in this class;
            // protected fields may be visited again at a base level, which only assigns the same
            // value twice.
            var fieldInfos = type.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            foreach (var fieldInfo in fieldInfos)
            {
                // Each value is read from source and assigned to destination directly. Nothing is
                // validated, the counter is not changed and no CRC is recomputed.
                fieldInfo.SetValue(destination, fieldInfo.GetValue(source));
            }
        }

        /// <summary>
        /// Erstellt einen Gw-Output-Signed Wert aus der Member-Variable und dem anzuzeigenden Wert.
        /// </summary>
        /// <param name="value">Anzuzeigender Wert.</param>
        private static ushort setGwSignedValue(int value)
        {
            // Negative inputs pass through short so their two's-complement bits are kept: −100
            // becomes short −100 and then ushort 65436. Non-negative inputs are cast directly, so
            // 0 to 65535 are stored unchanged.
            ushort tripLimitValue = 0;

            if (value < 0)
            {
                tripLimitValue = (ushort) (short) value;
            }
            else
            {
                tripLimitValue = (ushort) value;
            }

            return tripLimitValue;
        }

        /// <summary>
        /// Erstellt einen anzuzeigenden Wert aus der Member-Variable.
        /// </summary>
        private static int getGwSignedValue(byte mode, int value)
        {
            // Modes 16 to 20 read the 16 bits as signed, for example 65436 becomes −100; other
            // modes read them as unsigned, so 65436 stays 65436. A value written in one mode may
            // read back differently in another: 40000 written in mode 18 reads as −25536.
            if (mode >= 16 && mode <= 20)
            {
                return (short) value;
            }
            return (ushort) value;
        }

        /// <summary>
        /// Eine Kopie des Aktuellen Objekts erstellen und zurückgeben.
        /// </summary>
        public new MMS6370ConfigData Copy()
        {
            // Makes a copy through an XML round trip. XmlSerializer handles public read/write
            // properties, so the read-only _R properties are skipped, while each field declared
            // here reaches the copy through its public property. Because this method is declared
            // with new, a call through a Data_3_0 reference does not reach it.
            var stringwriter = new StringWriter();
            // GetType() is used instead of a fixed type so the runtime type of the instance
            // decides what is serialized.
            var serializer = new XmlSerializer(GetType());
            serializer.Serialize(stringwriter, this);

            var stringreader = new StringReader(stringwriter.ToString());
            // The Signed properties are also written and set again on reading. Since a set after a
            // get returns the original bits for every stored ushort, this leaves the limits
            // unchanged.
            return (MMS6370ConfigData)serializer.Deserialize(stringreader);
        }
    }
}
