/*
 * Holds one module configuration as private fields, each tagged with a ByteSerializer position,
 * and converts it to and from a fixed-length telegram. FromBytes fills the fields from a buffer
 * through ByteSerializerFactory; getBytes serializes them and appends a CRC computed over those
 * bytes. Public properties wrap the fields, and the *_R properties turn a stored code into text by
 * looking it up in a data set. Private predicate methods, named as strings in CsEnabled
 * attributes, decide which settings apply, mostly from the sensor type, the six output modes and
 * the two analog input selections. CheckValidity enforces the cross-field rules that the setters
 * leave unchecked and throws on the first one that fails. Update copies fields by reflection, and
 * Copy builds a new object through an XML round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using Plugin_DOPS_300.Forms.Components.Configuration;
using CS_BaseInterface;
using System.Xml.Serialization;
using System.IO;
using JalsaLia;
using JalsaLia.Inventory;
using MultiLang;

namespace Plugin_DOPS_300.DataTypes
{
    /// <summary>
    /// XmlRoot fixes the root element name that the XmlSerializer in Copy writes and expects when
    /// it reads the copy back. The ByteSerializer numbers on the fields step by each field's width:
    /// 1 for a byte and 2 for a 16-bit value. They therefore work as byte positions in the
    /// telegram, running from 0 up to _counter at 136.
    /// </summary>
    [XmlRoot("MMS6370ConfigData")]
    public class MMS6370ConfigData : Data_3_0
    {
        /// <summary>
        /// Raised by the SensorType setter with the type as read back through SensorTypeEnum. A
        /// field-like event keeps its delegate in a private instance field. Update's reflective
        /// field copy therefore replaces this object's subscribers with the source's, and the
        /// object made by Copy starts with none.
        /// </summary>
        public event SensorChanged SensorChanged;

        /// <summary>
        /// The null check skips the call when nobody has subscribed. Because the method is virtual,
        /// a derived type can override how the notification goes out.
        /// </summary>
        public virtual void OnSensorChanged(SENSOR_TYPE type)
        {
            if (SensorChanged != null)
            {
                SensorChanged(type);
            }
        }

        /// <summary>
        /// Returned by GetLength. The highest ByteSerializer position is 136, held by the 16-bit
        /// _counter, so the serialized fields fill positions 0 to 137. getBytes appends the CRC
        /// bytes after them.
        /// </summary>
        public const int TELEGRAM_LENGTH = 140;

        /// <summary>
        /// Declared first but numbered 2, so it sits after the one-byte _modultype (0) and _subtype
        /// (1) in the position sequence. The initializer sets 2, and the CfgVersion setter keeps it
        /// there.
        /// </summary>
        [ViewAttribute(VA.StatusOverview)]
        [ByteSerializer(2)]
        [UnitAttribute(Unit.Version)]
        private UInt16 _cfgVersion = 2;

        #region Allgemeine Konfiguration
        /// <summary>
        /// Module code at position 0. getStandardValues sets it to 22, and Modultype_R turns it
        /// into a name.
        /// </summary>
        [ByteSerializer(0)]
        [UnitAttribute(Unit.Definition)]
        [ViewAttribute(VA.StatusOverview)]
        private byte _modultype;
        public byte Modultype
        {
            set { _modultype = value; }
            get { return _modultype; }
        }
        /// <summary>
        /// Turns the byte into its decimal string and parses that with Enum.Parse. Enum.Parse
        /// accepts a numeric string even when no M6Modules member has that value. For example, 22
        /// from getStandardValues becomes "22" and then (M6Modules)22, which is passed to
        /// ProductList.GetModuleName.
        /// </summary>
        public string Modultype_R
        {
            
            get
            {
                return ProductList.GetModuleName((M6Modules)Enum.Parse(typeof(M6Modules), _modultype.ToString()));
            }
        }
        /// <summary>
        /// One-byte field at position 1, between _modultype and _cfgVersion. It is serialized like
        /// the others even though its ViewAttribute differs.
        /// </summary>
        [ByteSerializer(1)]
        [UnitAttribute(Unit.Definition)]
        [ViewAttribute(VA.Nowhere)]
        private byte _subtype;
        [Cs("ml_Subtyp", "")]
        public byte Subtype
        {
            set { _subtype = value; }
            get { return _subtype; }
        }

        /// <summary>
        /// Exposes the version field; its setter does not take the assigned value.
        /// </summary>
        [Cs("ml_Versionsnummer_der_Konfiguration", "")]
        public UInt16 CfgVersion
        {
            // The incoming value is discarded and 2 is stored, so callers, and the XML
            // deserialization in Copy, cannot change the version through this property. Only
            // Update, which writes the private field directly, bypasses it.
            set { _cfgVersion = 2; }
            get { return _cfgVersion; }
        }
        /// <summary>
        /// Trip mode code at position 4. In CheckValidity any value from 1 upward forces Messart 0.
        /// The values 1 and 2 also forbid OffsNachf 1.
        /// </summary>
        [UnitAttribute(Unit.Definition)]
        [ByteSerializer(4)]
        [ViewAttribute(VA.ConfigBase)]
        private byte _tripMode;
        public byte TripMode
        {
            set { _tripMode = value; }
            get { return _tripMode; }
        }
        [CsGroup("General", 1)]
        [Cs("ml_Schutzfunktion_Trip", "")]
        public string TripMode_R
        {
            
            // Builds a fresh TripModeDataSet on each read and returns the Print text of the item
            // for _tripMode. Every *_R property below follows this pattern with its own data set
            // and the field it wraps.
            get
            {
                TripModeDataSet tripModeDataSet = new TripModeDataSet();
                return tripModeDataSet.getItem(_tripMode).Print;
            }
        }
        /// <summary>
        /// Code at position 5, shown through ModeOfMeasurementDataSet. No rule in CheckValidity
        /// reads it.
        /// </summary>
        [ViewAttribute(VA.ConfigBase)]
        [UnitAttribute(Unit.Definition)]
        [ByteSerializer(5)]
        private byte _messMode;
        public byte MessMode
        {
            set { _messMode = value; }
            get { return _messMode; }
        }
        [CsGroup("General", 2)]
        [Cs("ml_Messmodus", "")]
        public string MessMode_R
        {
            
            get
            {
                ModeOfMeasurementDataSet tripModeDataSet = new ModeOfMeasurementDataSet();
                return tripModeDataSet.getItem(_messMode).Print;
            }
        }
        /// <summary>
        /// Code at position 6. CheckValidity ties it to two other settings: it must be 0 whenever
        /// TripMode is 1 or more, and when it is 0, Symmetry must be exactly 50.
        /// </summary>
        [UnitAttribute(Unit.Definition)]
        [ByteSerializer(6)]
        [ViewAttribute(VA.ConfigBase)]
        private byte _messart;
        public byte Messart
        {
            set { _messart = value; }
            get { return _messart; }
        }
        [CsGroup("General", 10)]
        [Cs("ml_Messart_Pulsform", "")]
        public string Messart_R
        {
            
            get
            {
                TypeOfMeasurementDataSet tripModeDataSet = new TypeOfMeasurementDataSet();
                return tripModeDataSet.getItem(_messart).Print;
            }
        }
        /// <summary>
        /// UnitAttribute allows 1 to 50. CheckValidity accepts only 50 while Messart is 0, so the
        /// default 0 fails validation in that case.
        /// </summary>
        [UnitAttribute(Unit.Percent, 1, 1, 50)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(7)]
        private byte _symmetry;
        [Cs("ml_Symetrie", "ml_unit_percent")]
        [CsGroup("General", 12)]
        public byte Symmetry
        {
            set { _symmetry = value; }
            get { return _symmetry; }
        }
        /// <summary>
        /// Read by CheckValidity's first rule: Zaehne * MaxDrehzahl / 60 must not exceed 20000.
        /// UnitAttribute puts it between 1 and 1000.
        /// </summary>
        [UnitAttribute(Unit.Counter, 1, 1000)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(8)]
        private UInt16 _zaehne;
        [Cs("ml_Anzahl_Triggerzaehne", "ml_unit_anzahl")]
        [CsGroup("General", 11)]
        public UInt16 Zaehne
        {
            set { _zaehne = value; }
            get { return _zaehne; }
        }
        /// <summary>
        /// Reference value for several rules in CheckValidity. It must not be 0. Gw_Trip must lie
        /// between 0.67 times it and it. With SensorType 2, MinDrehzahl may be at most 30% of it.
        /// </summary>
        [UnitAttribute(Unit.RPM, 1, 65535)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(10)]
        private UInt16 _maxDrehzahl;
        [Cs("ml_Maximale_Drehzahl", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535)]
        [CsGroup("General", 9)]
        public UInt16 MaxDrehzahl
        {
            set { _maxDrehzahl = value; }
            get { return _maxDrehzahl; }
        }
        [UnitAttribute(Unit.RPM, 1, 65535)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(12)]
        private UInt16 _minDrehzahl;
        /// <summary>
        /// The CsEnabled argument names SensorType_EddyCurrent_Enabled by string. Renaming that
        /// method also needs this string changed, and the compiler does not catch a mismatch.
        /// </summary>
        [Cs("ml_Minimale_Drehzahl", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535)]
        [CsGroup("General", 9)]
        [CsEnabled("SensorType_EddyCurrent_Enabled")]
        public UInt16 MinDrehzahl
        {
            set { _minDrehzahl = value; }
            get { return _minDrehzahl; }
        }
        /// <summary>
        /// Default -1500 within a range of -26000 to 0. The Cs bounds -26 to 0, multiplied by
        /// Factor 1000, give the same range, so -1500 corresponds to -1.5 on that scale.
        /// </summary>
        [ByteSerializer(14)]
        [ViewAttribute(VA.ConfigSensor)]
        [UnitAttribute(Unit.Voltage, 0, -26000, 0)]
        private Int16 _sensorSpgGrenzwert = -1500;
        [Cs("ml_Sensorspannungs_Grenze", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0)]
        [CsGroup("Sensor", 3)]
        [CsEnabled("SensorType_Hall_WithCheck_Or_EddyCurrent_Enabled")]
        public Int16 SensorSpgGrenze
        {
            set { _sensorSpgGrenzwert = value; }
            get { return _sensorSpgGrenzwert; }
        }
        /// <summary>
        /// Starts at the bottom of the range, -26000. CheckValidity requires it to stay strictly
        /// below SensorSpgGrenze when SensorType is 0, or when SensorType is 1 and SensorCheck is
        /// 1. The defaults pass, since -26000 &lt; -1500.
        /// </summary>
        [UnitAttribute(Unit.Voltage, 0, -26000, 0)]
        [ViewAttribute(VA.ConfigSensor)]
        [ByteSerializer(16)]
        private Int16 _sensorSpgGrenzwertMin = -26000;
        [Cs("ml_Sensorspannungs_Grenze_Min", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0)]
        [CsGroup("Sensor", 4)]
        [CsEnabled("SensorType_Hall_WithCheck_Or_EddyCurrent_Enabled")]
        public Int16 SensorSpgGrenzwertMin
        {
            set { _sensorSpgGrenzwertMin = value; }
            get { return _sensorSpgGrenzwertMin; }
        }
        /// <summary>
        /// Raw sensor code at position 18. CheckValidity tests it both as a raw number (0, 1, 2)
        /// and through SensorTypeEnum. SensorCheck's getter and setter also branch on it.
        /// </summary>
        [ByteSerializer(18)]
        [ViewAttribute(VA.ConfigSensor)]
        private byte _sensorType;
        public byte SensorType
        {
            set 
            { 
                // The field is written before the event is raised, so handlers that read
                // SensorTypeEnum or SensorCheck see the new type. The event fires on every
                // assignment, including one that repeats the current value.
                _sensorType = value;
                OnSensorChanged(SensorTypeEnum);
            }
            get { return _sensorType; }
        }
        [CsGroup("Sensor", 1)]
        [Cs("ml_Sensortyp", "", Factor = 1, MinValue = 0, MaxValue = 2)]
        public string SensorType_R
        {
            get
            {
                SensorTypeDataSet sensorTypeDataSet = new SensorTypeDataSet();
                return sensorTypeDataSet.getItem(_sensorType).Print;
            }
        }
        /// <summary>
        /// Maps the raw byte onto SENSOR_TYPE.
        /// </summary>
        public SENSOR_TYPE SensorTypeEnum
        {
            get 
            {
                // EDDY_Current is the fallback when the byte matches no member. An unknown code
                // therefore behaves like eddy current wherever this property is read: SensorCheck
                // reads 1, and the eddy-only predicates return true.
                SENSOR_TYPE returnType = SENSOR_TYPE.EDDY_Current;
                if (Enum.IsDefined(typeof(SENSOR_TYPE), _sensorType))
                {
                    returnType = (SENSOR_TYPE)Enum.ToObject(typeof(SENSOR_TYPE), _sensorType);
                }
                return returnType;
            }
        }
        /// <summary>
        /// True only for EDDY_Current, including the fallback for unknown codes. It is referenced
        /// by name from the CsEnabled attributes of MinDrehzahl, Gap_Schw_Max and Gap_Schw_Min.
        /// SensorCheck_R also calls it directly.
        /// </summary>
        private bool SensorType_EddyCurrent_Enabled()
        {
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Named by the two sensor voltage limits. It is true for HALL when SensorCheck reads 1,
        /// and true for EDDY_Current. CheckValidity's voltage-limit rule uses the raw SensorType
        /// values 0 and 1 instead of this method.
        /// </summary>
        private bool SensorType_Hall_WithCheck_Or_EddyCurrent_Enabled()
        {
            if (SensorTypeEnum == SENSOR_TYPE.HALL && SensorCheck == 1)
            {
                return true;
            }
            if (SensorTypeEnum == SENSOR_TYPE.EDDY_Current)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True for every type except VR, including the eddy fallback. It is named by the trigger
        /// thresholds and by the OffsNachf, VorzDrehrichtung, DrehAktiv, SensorUmschAktiv and
        /// ImpulseFunktion texts.
        /// </summary>
        private bool SensorType_Not_VR_Enabled()
        {
            if (SensorTypeEnum != SENSOR_TYPE.VR)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The stored byte is used only while the type is HALL or VR; see the SensorCheck
        /// accessors.
        /// </summary>
        [ByteSerializer(19)]
        [ViewAttribute(VA.ConfigSensor)]
        private byte _sensorCheck;
        public byte SensorCheck
        {
            // Assign SensorType before SensorCheck. While the type still reads EDDY_Current, the
            // write is dropped, and the field keeps whatever it held before. HALL, VR and any
            // other member store the value.
            set 
            {
                switch (SensorTypeEnum)
                { 
                    case SENSOR_TYPE.HALL:
                    case SENSOR_TYPE.VR:
                        _sensorCheck = value;
                        break;
                    case SENSOR_TYPE.EDDY_Current:
                        break;
                    default:
                        _sensorCheck = value;
                        break;
                }
            }
            get 
            {
                // EDDY_Current, and any member other than HALL or VR, reads as 1. Only HALL and VR
                // expose the stored byte. CheckValidity's SensorCheck tests and
                // SensorType_Hall_WithCheck_Or_EddyCurrent_Enabled both go through this getter.
                switch (SensorTypeEnum)
                {
                    case SENSOR_TYPE.EDDY_Current:
                        return 1;
                    case SENSOR_TYPE.HALL:
                    case SENSOR_TYPE.VR:
                        return _sensorCheck;
                    default:
                        return 1;
                }
            }
        }
        [CsGroup("Sensor", 2)]
        [Cs("ml_Sensor_Check", "", Factor = 1, MinValue = 0, MaxValue = 1)]
        public string SensorCheck_R
        {
            
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                // Shows item 1 for EDDY_Current to match the getter. Otherwise it looks up the raw
                // field rather than the getter's result.
                if (SensorType_EddyCurrent_Enabled())
                { 
                    return onOffDataSet.getItem(1).Print;
                }
                else
                { 
                    return onOffDataSet.getItem(_sensorCheck).Print;
                }
            }
        }
        /// <summary>
        /// Initialized to 6 and serialized at position 20. Through the property it never changes.
        /// </summary>
        [ByteSerializer(20)]
        [ViewAttribute(VA.ConfigSensor)]
        private UInt16 _anzahlSensErrors = 6;
        public UInt16 AnzahlSensErrors
        {
            // The setter ignores its input and the getter returns the constant 6 without reading
            // the field. Only Update, which copies the private field directly, can put another
            // value into the telegram.
            set { _anzahlSensErrors = 6; }
            get { return 6; }
        }
        /// <summary>
        /// CheckValidity requires Un_Tr_Schw to be below Ob_Tr_Schw for every sensor type,
        /// including VR, even though SensorType_Not_VR_Enabled excludes both for VR. Both default
        /// to 0, so they must be moved apart before validation passes.
        /// </summary>
        [UnitAttribute(Unit.Voltage, 0, -26000, 0)]
        [ByteSerializer(22)]
        [ViewAttribute(VA.ConfigSensor)]
        private Int16 _ob_Tr_Schw;
        [Cs("ml_Obere_Triggerschwelle_OTS", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0)]
        [CsGroup("Sensor", 5)]
        [CsEnabled("SensorType_Not_VR_Enabled")]
        public Int16 Ob_Tr_Schw
        {
            set { _ob_Tr_Schw = value; }
            get { return _ob_Tr_Schw; }
        }
        [UnitAttribute(Unit.Voltage, 0, -26000, 0)]
        [ByteSerializer(24)]
        [ViewAttribute(VA.ConfigSensor)]
        private Int16 _un_Tr_Schw;
        [Cs("ml_Untere_Triggerschwelle_UTS", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0)]
        [CsGroup("Sensor", 6)]
        [CsEnabled("SensorType_Not_VR_Enabled")]
        public Int16 Un_Tr_Schw
        {
            set { _un_Tr_Schw = value; }
            get { return _un_Tr_Schw; }
        }
        /// <summary>
        /// Gap_Schw_Min must be below Gap_Schw_Max for every sensor type, not only EDDY_Current,
        /// which their CsEnabled predicate names. With both at the default 0, that check throws.
        /// </summary>
        [UnitAttribute(Unit.Voltage, 0, -26000, 0)]
        [ByteSerializer(26)]
        [ViewAttribute(VA.ConfigSensor)]
        private Int16 _gap_Schw_Max;
        [Cs("ml_Oberer_Gap_Grenzwert", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0)]
        [CsGroup("Sensor", 7)]
        [CsEnabled("SensorType_EddyCurrent_Enabled")]
        public Int16 Gap_Schw_Max
        {
            set { _gap_Schw_Max = value; }
            get { return _gap_Schw_Max; }
        }
        [UnitAttribute(Unit.Voltage, 0, -26000, 0)]
        [ByteSerializer(28)]
        [ViewAttribute(VA.ConfigSensor)]
        private Int16 _gap_Schw_Min;
        [Cs("ml_Unterer_Gap_Grenzwert", "ml_unit_V", Factor = 1000, MinValue = -26, MaxValue = 0)]
        [CsGroup("Sensor", 8)]
        [CsEnabled("SensorType_EddyCurrent_Enabled")]
        public Int16 Gap_Schw_Min
        {
            set { _gap_Schw_Min = value; }
            get { return _gap_Schw_Min; }
        }
        /// <summary>
        /// Serialized at position 30. Its ViewAttribute differs from its neighbours', but it still
        /// belongs to the telegram.
        /// </summary>
        [UnitAttribute(Unit.Time, 0, 0, 50)]
        [ByteSerializer(30)]
        [ViewAttribute(VA.Nowhere)]
        private UInt16 _beschBeruhigung;
        [Cs("ml_Beschleunigungs_Beruhigungszeit", "ml_unit_s", Factor = 10, MinValue = 0, MaxValue = 500)]
        [CsGroup("General", 8)]
        public UInt16 BeschBeruhigung
        {
            set { _beschBeruhigung = value; }
            get { return _beschBeruhigung; }
        }
        /// <summary>
        /// Whole units from 0 to 400 with no Factor, so the stored number is the displayed number.
        /// </summary>
        [UnitAttribute(Unit.Time, 1, 0, 400)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(32)]
        private UInt16 _stillstand;
        [Cs("ml_Stillstandserkennung", "ml_unit_s", MinValue = 0, MaxValue = 400, PostDezimalPositions = 0)]
        [CsGroup("General", 13)]
        public UInt16 Stillstand
        {
            set { _stillstand = value; }
            get { return _stillstand; }
        }
        /// <summary>
        /// Same range and scale as _stillstand, grouped with the digital output settings at
        /// position 34.
        /// </summary>
        [UnitAttribute(Unit.Time, 1, 0, 400)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(34)]
        private UInt16 _stillstandGW;
        [Cs("ml_Stillstandserkennungs_Grenzwert" , "ml_unit_s", MinValue = 0, MaxValue = 400, PostDezimalPositions = 0)]
        [CsGroup("DO", 2)]
        public UInt16 StillstandGW
        {
            set { _stillstandGW = value; }
            get { return _stillstandGW; }
        }
        /// <summary>
        /// Two 16-bit values at positions 36 and 38, shown with the same unit key as the speed
        /// fields. No rule in CheckValidity reads them.
        /// </summary>
        [UnitAttribute(Unit.Time, 1, 1, 65535)]
        [ViewAttribute(VA.ConfigCheckValues)]
        [ByteSerializer(36)]
        private UInt16 _pruefwert_1;
        [Cs("ml_Testwert_1", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535, PostDezimalPositions = 0)]
        [CsGroup("Test", 1)]
        public UInt16 Pruefwert_1
        {
            set { _pruefwert_1 = value; }
            get { return _pruefwert_1; }
        }
        [UnitAttribute(Unit.Time, 1, 1, 65535)]
        [ViewAttribute(VA.ConfigCheckValues)]
        [ByteSerializer(38)]
        private UInt16 _pruefwert_2;
        [Cs("ml_Testwert_2", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535, PostDezimalPositions = 0)]
        [CsGroup("Test", 2)]
        public UInt16 Pruefwert_2
        {
            set { _pruefwert_2 = value; }
            get { return _pruefwert_2; }
        }
        /// <summary>
        /// Code 0 or 1 at position 40, turned into text by COKOutputBehaviorDataSet.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(40)]
        
        private byte _cc_Funktion;
        public byte Cc_Funktion
        {
            set { _cc_Funktion = value; }
            get { return _cc_Funktion; }
        }
        [CsGroup("DO", 34)]
        [Cs("ml_Channel_Ok", "")]
        public string Cc_Funktion_R
        {
            
            get
            {
                COKOutputBehaviorDataSet cOKOutputBehaviorDataSet = new COKOutputBehaviorDataSet();
                return cOKOutputBehaviorDataSet.getItem(_cc_Funktion).Print;
            }
        }
        /// <summary>
        /// On/off code at position 41, shown through OnOffDataSet like the other switch fields.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(41)]
        private byte _s_GWU;
        public byte S_GWU
        {
            set { _s_GWU = value; }
            get { return _s_GWU; }
        }
        [CsGroup("DO", 3)]
        [Cs("ml_Grenzwertunterdrueckung", "")]
        public string S_GWU_R
        {
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_s_GWU).Print;
            }
        }
        /// <summary>
        /// CheckValidity bounds it by MaxDrehzahl. For example, MaxDrehzahl 3000 allows Gw_Trip
        /// from 0.67 * 3000 = 2010 up to 3000. 2009 is below the lower bound, and 3001 is above the
        /// upper one.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(42)]
        private UInt16 _gw_Trip;
        [Cs("ml_Trip", "ml_unit_1_pro_min", MinValue = 0, MaxValue = 65535)]
        [CsGroup("DO", 1)]
        public UInt16 Gw_Trip
        {
            set { _gw_Trip = value; }
            get { return _gw_Trip; }
        }
        /// <summary>
        /// Mode code for output 1, from 0 to 20. It decides which of Gw_Out1_Signed,
        /// Gw_Outb1_Signed and Gw__Hys1 apply and their unit key through GetUnitOuts. It also
        /// decides whether the stored values read as signed (16 to 20). CheckValidity applies the
        /// mode-specific rules for 1, 2, 11, 12 and 20, and refuses 6 or 7 in some sensor setups.
        /// Output 1 occupies positions 44 to 51.
        /// </summary>
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [UnitAttribute(Unit.Definition, 1, 0, 20)]
        [ByteSerializer(44)]
        private byte _gw_Mode_Out1;
        [Description("GW Mode: ")]
        [System.ComponentModel.Category(@"Funktionsausgang1")]
        public byte Gw_Mode_Out1
        {
            set { _gw_Mode_Out1 = value; }
            get { return _gw_Mode_Out1; }
        }
        [CsGroup("DO", 4)]
        [Cs("ml_Ausgang_1_Funktion", "")]
        public string Gw_Mode_Out1_R
        {
            get
            {
                DoFunctionDataSet doFunctionDataSet = new DoFunctionDataSet();
                // Reads the item's Display member, while the other lookups in this class read
                // Print.
                return doFunctionDataSet.getItem(_gw_Mode_Out1).Display;
            }
        }
        /// <summary>
        /// Code 0 or 1 at position 45, shown through DoOutputBehaviorDataSet.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(45)]
        private byte _gw_Out_Inv1;
        [Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        [System.ComponentModel.Category(@"Funktionsausgang1")]
        public byte Gw_Out_Inv1
        {
            set { _gw_Out_Inv1 = value; }
            get { return _gw_Out_Inv1; }
        }
        [CsGroup("DO", 5)]
        [Cs("ml_Ausgang_1_Wirkungsprinzip", "")]
        public string Gw_Out_Inv1_R
        {
            
            get
            {
                DoOutputBehaviorDataSet doOutputBehaviorDataSet = new DoOutputBehaviorDataSet();
                return doOutputBehaviorDataSet.getItem(_gw_Out_Inv1).Print;
            }
        }
        /// <summary>
        /// Raw 16-bit storage that Gw_Out1 and Gw_Out1_Signed share. Gw_Out1 passes it through
        /// unchanged, and Gw_Out1_Signed reads it as signed in modes 16 to 20. Writing either
        /// property changes both.
        /// </summary>
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(46)]
        private UInt16 _gw_Out1;
        [Description("Grenzwert-a")]
        [System.ComponentModel.Category(@"Funktionsausgang1")]
        public UInt16 Gw_Out1
        {
            set { _gw_Out1 = value; }
            get { return _gw_Out1; }
        }
        /// <summary>
        /// Value 1 applies in modes 1 to 4, 11, 12 and 16 to 20. This is exactly the set for which
        /// GetUnitOuts returns a non-empty unit key, so an enabled value always has a unit.
        /// </summary>
        private bool Gw_Out1_Signed_Enabled()
        {
            if (Gw_Mode_Out1 == 1 ||
                Gw_Mode_Out1 == 2 ||
                Gw_Mode_Out1 == 3 ||
                Gw_Mode_Out1 == 4 ||
                Gw_Mode_Out1 == 11 ||
                Gw_Mode_Out1 == 12 ||
                Gw_Mode_Out1 == 16 ||
                Gw_Mode_Out1 == 17 ||
                Gw_Mode_Out1 == 18 ||
                Gw_Mode_Out1 == 19 ||
                Gw_Mode_Out1 == 20)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each GetUnitOutN passes one output's mode to GetUnitOuts. The Cs unit argument names
        /// them with a '!' prefix, so renaming one also needs the matching string changed.
        /// </summary>
        private string GetUnitOut1()
        {
            return GetUnitOuts(Gw_Mode_Out1);
        }
        private string GetUnitOut2()
        {
            return GetUnitOuts(Gw_Mode_Out2);
        }
        private string GetUnitOut3()
        {
            return GetUnitOuts(Gw_Mode_Out3);
        }
        private string GetUnitOut4()
        {
            return GetUnitOuts(Gw_Mode_Out4);
        }
        private string GetUnitOut5()
        {
            return GetUnitOuts(Gw_Mode_Out5);
        }
        private string GetUnitOut6()
        {
            return GetUnitOuts(Gw_Mode_Out6);
        }
        private string GetUnitOuts(byte output)
        {
            // Modes 1 to 4, 11 and 12 return "ml_unit_1_pro_min", and 16 to 20 return
            // "ml_unit_1_pro_min_pro_s". Any other mode, including 0, 6 and 7, falls through to an
            // empty string. The range 16 to 20 is also the range that getGwSignedValue reads as
            // signed.
            switch(output)
            {
                // Drehzahl
                case 1:
                case 2:
                case 3:
                case 4:
                    return "ml_unit_1_pro_min";
                // Vergleichsdrehzahl
                case 11:
                case 12:
                    return "ml_unit_1_pro_min";
                // Beschleunigung
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    return "ml_unit_1_pro_min_pro_s";
            }
            return "";
        }
        [CsEnabled("Gw_Out1_Signed_Enabled")]
        [Cs("ml_Ausgang_1_Wert_1", "!GetUnitOut1", PostDezimalPositions=0)]
        [CsGroup("DO", 6)]
        public Int32 Gw_Out1_Signed
        {
            
            // Reads _gw_Out1 through getGwSignedValue with the current mode, so the same stored
            // bits read differently after a mode change. For example, 65526 reads as -10 in mode
            // 18 but as 65526 in mode 1.
            get 
            {
                return getGwSignedValue(_gw_Mode_Out1, _gw_Out1);
            }
            set
            {
                // Stores through setGwSignedValue whatever the mode, so -10 is written as 65526
                // even if the mode is later set to one that reads unsigned.
                _gw_Out1 = setGwSignedValue(value);
            }
        }
        /// <summary>
        /// Value 2 of output 1 at position 48, stored like _gw_Out1 and read through
        /// Gw_Outb1_Signed.
        /// </summary>
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(48)]
        private UInt16 _gw_Outb1;
        [Description("Grenzwert-b")]
        [System.ComponentModel.Category(@"Funktionsausgang1")]
        public UInt16 Gw_Outb1
        {
            set { _gw_Outb1 = value; }
            get { return _gw_Outb1; }
        }
        /// <summary>
        /// Value 2 applies only in modes 11, 12 and 20. These are the modes in which CheckValidity
        /// requires value 1 to be below value 2.
        /// </summary>
        private bool Gw_Outb1_Signed_Enabled()
        {
            switch (Gw_Mode_Out1)
            {
 
                case 11:
                case 12:
                case 20:
                    return true;
            }
            return false;
        }
        [CsEnabled("Gw_Outb1_Signed_Enabled")]
        [Cs("ml_Ausgang_1_Wert_2", "!GetUnitOut1", PostDezimalPositions=0)]
        [CsGroup("DO", 7)]
        public Int32 Gw_Outb1_Signed
        {
            
            // Same signed reading as value 1. In mode 20 it yields the signed numbers that
            // CheckValidity compares through a short cast.
            get 
            {
                return getGwSignedValue(_gw_Mode_Out1, _gw_Outb1);
            }
            set
            {
                _gw_Outb1 = setGwSignedValue(value);
            }
        }
        /// <summary>
        /// A single hysteresis for output 1, shared by value 1 and value 2. CheckValidity subtracts
        /// it in modes 1 and 11 and adds it in modes 2 and 12.
        /// </summary>
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(50)]
        private UInt16 _gw__Hys1;
        [Description("Hysterese")]
        [System.ComponentModel.Category(@"Funktionsausgang1")]
        [CsEnabled("Gw__Hys1_Enabled")]
        [Cs("ml_Ausgang_1_Hysterese", "!GetUnitOut1", PostDezimalPositions=0)]
        [CsGroup("DO", 8)]
        public UInt16 Gw__Hys1
        {
            set { _gw__Hys1 = value; }
            get { return _gw__Hys1; }
        }
        /// <summary>
        /// Modes 1, 2, 11, 12, 16, 17 and 20 use a hysteresis. Modes 3, 4, 18 and 19 enable value 1
        /// without one. CheckValidity checks the hysteresis only in modes 1, 2, 11 and 12.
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
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Output 2 block: the same fields, predicates and rules as output 1, eight positions
        /// further on (52 to 59).
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 20)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(52)]
        private byte _gw_Mode_Out2;
        [Description("GW Mode: ")]
        [System.ComponentModel.Category(@"Funktionsausgang2")]
        public byte Gw_Mode_Out2
        {
            set { _gw_Mode_Out2 = value; }
            get { return _gw_Mode_Out2; }
        }
        [CsGroup("DO", 9)]
        [Cs("ml_Ausgang_2_Funktion", "")]
        public string Gw_Mode_Out2_R
        {
            get
            {
                DoFunctionDataSet doFunctionDataSet = new DoFunctionDataSet();
                return doFunctionDataSet.getItem(_gw_Mode_Out2).Display;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(53)]
        private byte _gw_Out_Inv2;
        [Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        [System.ComponentModel.Category(@"Funktionsausgang2")]
        public byte Gw_Out_Inv2
        {
            set { _gw_Out_Inv2 = value; }
            get { return _gw_Out_Inv2; }
        }
        [CsGroup("DO", 10)]
        [Cs("ml_Ausgang_2_Wirkungsprinzip", "")]
        public string Gw_Out_Inv2_R
        {
            
            get
            {
                DoOutputBehaviorDataSet doOutputBehaviorDataSet = new DoOutputBehaviorDataSet();
                return doOutputBehaviorDataSet.getItem(_gw_Out_Inv2).Print;
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(54)]
        private UInt16 _gw_Out2;
        [Description("Grenzwert-a")]
        [System.ComponentModel.Category(@"Funktionsausgang2")]
        public UInt16 Gw_Out2
        {
            set { _gw_Out2 = value; }
            get { return _gw_Out2; }
        }
        /// <summary>
        /// Same mode set as Gw_Out1_Signed_Enabled, applied to Gw_Mode_Out2.
        /// </summary>
        private bool Gw_Out2_Signed_Enabled()
        {
            if (Gw_Mode_Out2 == 1 ||
                Gw_Mode_Out2 == 2 ||
                Gw_Mode_Out2 == 3 ||
                Gw_Mode_Out2 == 4 ||
                Gw_Mode_Out2 == 11 ||
                Gw_Mode_Out2 == 12 ||
                Gw_Mode_Out2 == 16 ||
                Gw_Mode_Out2 == 17 ||
                Gw_Mode_Out2 == 18 ||
                Gw_Mode_Out2 == 19 ||
                Gw_Mode_Out2 == 20)
            {
                return true;
            }
            return false;
        }
        [CsEnabled("Gw_Out2_Signed_Enabled")]
        [Cs("ml_Ausgang_2_Wert_1", "!GetUnitOut2", PostDezimalPositions=0)]
        [CsGroup("DO", 11)]
        public Int32 Gw_Out2_Signed
        {
            
            // Signed reading for modes 16 to 20, as with output 1.
            get 
            {
                return getGwSignedValue(_gw_Mode_Out2, _gw_Out2);
            }
            set
            {
                _gw_Out2 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(56)]
        private UInt16 _gw_Outb2;
        [Description("Grenzwert-b")]
        [System.ComponentModel.Category(@"Funktionsausgang2")]
        public UInt16 Gw_Outb2
        {
            set { _gw_Outb2 = value; }
            get { return _gw_Outb2; }
        }
        /// <summary>
        /// Modes 11, 12 and 20 only, as for output 1.
        /// </summary>
        private bool Gw_Outb2_Signed_Enabled()
        {
            switch (Gw_Mode_Out2)
            {
                 
                case 11:
                case 12:
                case 20:
                    return true;
            }
            return false;
        }
        [CsEnabled("Gw_Outb2_Signed_Enabled")]
        [Cs("ml_Ausgang_2_Wert_2", "!GetUnitOut2", PostDezimalPositions=0)]
        [CsGroup("DO", 12)]
        public Int32 Gw_Outb2_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out2, _gw_Outb2);
            }
            set
            {
                _gw_Outb2 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(58)]
        private UInt16 _gw__Hys2;
        [Description("Hysterese")]
        [System.ComponentModel.Category(@"Funktionsausgang2")]
        [CsEnabled("Gw__Hys2_Enabled")]
        [Cs("ml_Ausgang_2_Hysterese", "!GetUnitOut2", PostDezimalPositions=0)]
        [CsGroup("DO", 13)]
        public UInt16 Gw__Hys2
        {
            set { _gw__Hys2 = value; }
            get { return _gw__Hys2; }
        }
        /// <summary>
        /// Same hysteresis modes as output 1.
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
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Output 3 block at positions 60 to 67, mirroring output 1.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 20)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(60)]
        private byte _gw_Mode_Out3;
        [Description("GW Mode: ")]
        [System.ComponentModel.Category(@"Funktionsausgang3")]
        public byte Gw_Mode_Out3
        {
            set { _gw_Mode_Out3 = value; }
            get { return _gw_Mode_Out3; }
        }
        [CsGroup("DO", 14)]
        [Cs("ml_Ausgang_3_Funktion", "")]
        public string Gw_Mode_Out3_R
        {
            get
            {
                DoFunctionDataSet doFunctionDataSet = new DoFunctionDataSet();
                return doFunctionDataSet.getItem(_gw_Mode_Out3).Display;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(61)]
        private byte _gw_Out_Inv3;
        [Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom")]
        [System.ComponentModel.Category(@"Funktionsausgang3")]
        public byte Gw_Out_Inv3
        {
            set { _gw_Out_Inv3 = value; }
            get { return _gw_Out_Inv3; }
        }
        [CsGroup("DO", 15)]
        [Cs("ml_Ausgang_3_Wirkungsprinzip", "")]
        public string Gw_Out_Inv3_R
        {
           
            get
            {
                DoOutputBehaviorDataSet doOutputBehaviorDataSet = new DoOutputBehaviorDataSet();
                return doOutputBehaviorDataSet.getItem(_gw_Out_Inv3).Print;
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(62)]
        private UInt16 _gw_Out3;
        [Description("Grenzwert-a")]
        [System.ComponentModel.Category(@"Funktionsausgang3")]
        public UInt16 Gw_Out3
        {
            set { _gw_Out3 = value; }
            get { return _gw_Out3; }
        }
        /// <summary>
        /// Same mode set for value 1, applied to Gw_Mode_Out3.
        /// </summary>
        private bool Gw_Out3_Signed_Enabled()
        {
            if (Gw_Mode_Out3 == 1 ||
                Gw_Mode_Out3 == 2 ||
                Gw_Mode_Out3 == 3 ||
                Gw_Mode_Out3 == 4 ||
                Gw_Mode_Out3 == 11 ||
                Gw_Mode_Out3 == 12 ||
                Gw_Mode_Out3 == 16 ||
                Gw_Mode_Out3 == 17 ||
                Gw_Mode_Out3 == 18 ||
                Gw_Mode_Out3 == 19 ||
                Gw_Mode_Out3 == 20)
            {
                return true;
            }
            return false;
        }
        [CsEnabled("Gw_Out3_Signed_Enabled")]
        [Cs("ml_Ausgang_3_Wert_1", "!GetUnitOut3", PostDezimalPositions=0)]
        [CsGroup("DO", 16)]
        public Int32 Gw_Out3_Signed
        {
            
            // Signed reading for modes 16 to 20.
            get 
            {
                return getGwSignedValue(_gw_Mode_Out3, _gw_Out3);
            }
            set
            {
                _gw_Out3 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(64)]
        private UInt16 _gw_Outb3;
        [Description("Grenzwert-b")]
        [System.ComponentModel.Category(@"Funktionsausgang3")]
        public UInt16 Gw_Outb3
        {
            set { _gw_Outb3 = value; }
            get { return _gw_Outb3; }
        }
        private bool Gw_Outb3_Signed_Enabled()
        {
            switch (Gw_Mode_Out3)
            {
                case 11:
                case 12:
                case 20:
                    return true;
            }
            return false;
        }
        [CsEnabled("Gw_Outb3_Signed_Enabled")]
        [Cs("ml_Ausgang_3_Wert_2", "!GetUnitOut3", PostDezimalPositions=0)]
        [CsGroup("DO", 17)]
        public Int32 Gw_Outb3_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out3, _gw_Outb3);
            }
            set
            {
                _gw_Outb3 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(66)]
        private UInt16 _gw__Hys3;
        [Description("Hysterese")]
        [System.ComponentModel.Category(@"Funktionsausgang3")]
        [CsEnabled("Gw__Hys3_Enabled")]
        [Cs("ml_Ausgang_3_Hysterese", "!GetUnitOut3", PostDezimalPositions=0)]
        [CsGroup("DO", 18)]
        public UInt16 Gw__Hys3
        {
            set { _gw__Hys3 = value; }
            get { return _gw__Hys3; }
        }
        /// <summary>
        /// Same hysteresis modes as output 1.
        /// </summary>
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
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Output 4 block at positions 68 to 75, mirroring output 1.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 20)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(68)]
        private byte _gw_Mode_Out4;
        [Description("GW Mode: ")]
        [System.ComponentModel.Category(@"Funktionsausgang4")]
        public byte Gw_Mode_Out4
        {
            set { _gw_Mode_Out4 = value; }
            get { return _gw_Mode_Out4; }
        }
        [CsGroup("DO", 19)]
        [Cs("ml_Ausgang_4_Funktion", "")]
        public string Gw_Mode_Out4_R
        {
            get
            {
                DoFunctionDataSet doFunctionDataSet = new DoFunctionDataSet();
                return doFunctionDataSet.getItem(_gw_Mode_Out4).Display;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(69)]
        private byte _gw_Out_Inv4;
        [Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        [System.ComponentModel.Category(@"Funktionsausgang4")]
        public byte Gw_Out_Inv4
        {
            set { _gw_Out_Inv4 = value; }
            get { return _gw_Out_Inv4; }
        }
        [CsGroup("DO", 20)]
        [Cs("ml_Ausgang_4_Wirkungsprinzip", "")]
        public string Gw_Out_Inv4_R
        {
           
            get
            {
                DoOutputBehaviorDataSet doOutputBehaviorDataSet = new DoOutputBehaviorDataSet();
                return doOutputBehaviorDataSet.getItem(_gw_Out_Inv4).Print;
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(70)]
        private UInt16 _gw_Out4;
        [Description("Grenzwert-a")]
        [System.ComponentModel.Category(@"Funktionsausgang4")]
        public UInt16 Gw_Out4
        {
            set { _gw_Out4 = value; }
            get { return _gw_Out4; }
        }
        /// <summary>
        /// Same mode set for value 1, applied to Gw_Mode_Out4.
        /// </summary>
        private bool Gw_Out4_Signed_Enabled()
        {
            if (Gw_Mode_Out4 == 1 ||
                Gw_Mode_Out4 == 2 ||
                Gw_Mode_Out4 == 3 ||
                Gw_Mode_Out4 == 4 ||
                Gw_Mode_Out4 == 11 ||
                Gw_Mode_Out4 == 12 ||
                Gw_Mode_Out4 == 16 ||
                Gw_Mode_Out4 == 17 ||
                Gw_Mode_Out4 == 18 ||
                Gw_Mode_Out4 == 19 ||
                Gw_Mode_Out4 == 20)
            {
                return true;
            }
            return false;
        }
        [CsEnabled("Gw_Out4_Signed_Enabled")]
        [Cs("ml_Ausgang_4_Wert_1", "!GetUnitOut4", PostDezimalPositions=0)]
        [CsGroup("DO", 21)]
        public Int32 Gw_Out4_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out4, _gw_Out4);
            }
            set
            {
                _gw_Out4 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(72)]
        private UInt16 _gw_Outb4;
        [Description("Grenzwert-b")]
        [System.ComponentModel.Category(@"Funktionsausgang4")]
        public UInt16 Gw_Outb4
        {
            set { _gw_Outb4 = value; }
            get { return _gw_Outb4; }
        }
        private bool Gw_Outb4_Signed_Enabled()
        {
            switch (Gw_Mode_Out4)
            {
               
                case 11:
                case 12:
                case 20:
                    return true;
            }
            return false;
        }
        [CsEnabled("Gw_Outb4_Signed_Enabled")]
        [Cs("ml_Ausgang_4_Wert_2", "!GetUnitOut4", PostDezimalPositions=0)]
        [CsGroup("DO", 22)]
        public Int32 Gw_Outb4_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out4, _gw_Outb4);
            }
            set
            {
                _gw_Outb4 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(74)]
        private UInt16 _gw__Hys4;
        [Description("Hysterese")]
        [System.ComponentModel.Category(@"Funktionsausgang4")]
        [CsEnabled("Gw__Hys4_Enabled")]
        [Cs("ml_Ausgang_4_Hysterese", "!GetUnitOut4", PostDezimalPositions=0)]
        [CsGroup("DO", 23)]
        public UInt16 Gw__Hys4
        {
            set { _gw__Hys4 = value; }
            get { return _gw__Hys4; }
        }
        /// <summary>
        /// Same hysteresis modes as output 1.
        /// </summary>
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
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Output 5 block at positions 76 to 83, mirroring output 1.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 20)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(76)]
        private byte _gw_Mode_Out5;
        [Description("GW Mode: ")]
        [System.ComponentModel.Category(@"Funktionsausgang5")]
        public byte Gw_Mode_Out5
        {
            set { _gw_Mode_Out5 = value; }
            get { return _gw_Mode_Out5; }
        }
        [CsGroup("DO", 24)]
        [Cs("ml_Ausgang_5_Funktion", "")]
        public string Gw_Mode_Out5_R
        {
            get
            {
                DoFunctionDataSet doFunctionDataSet = new DoFunctionDataSet();
                return doFunctionDataSet.getItem(_gw_Mode_Out5).Display;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(77)]
        private byte _gw_Out_Inv5;
        [Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        [System.ComponentModel.Category(@"Funktionsausgang5")]
        public byte Gw_Out_Inv5
        {
            set { _gw_Out_Inv5 = value; }
            get { return _gw_Out_Inv5; }
        }
        [CsGroup("DO", 25)]
        [Cs("ml_Ausgang_5_Wirkungsprinzip", "")]
        public string Gw_Out_Inv5_R
        {
            get
            {
                DoOutputBehaviorDataSet doOutputBehaviorDataSet = new DoOutputBehaviorDataSet();
                return doOutputBehaviorDataSet.getItem(_gw_Out_Inv5).Print;
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(78)]
        private UInt16 _gw_Out5;
        [Description("Grenzwert-a")]
        [System.ComponentModel.Category(@"Funktionsausgang5")]
        public UInt16 Gw_Out5
        {
            set { _gw_Out5 = value; }
            get { return _gw_Out5; }
        }
        /// <summary>
        /// Same mode set for value 1, applied to Gw_Mode_Out5.
        /// </summary>
        private bool Gw_Out5_Signed_Enabled()
        {
            if (Gw_Mode_Out5 == 1 ||
                Gw_Mode_Out5 == 2 ||
                Gw_Mode_Out5 == 3 ||
                Gw_Mode_Out5 == 4 ||
                Gw_Mode_Out5 == 11 ||
                Gw_Mode_Out5 == 12 ||
                Gw_Mode_Out5 == 16 ||
                Gw_Mode_Out5 == 17 ||
                Gw_Mode_Out5 == 18 ||
                Gw_Mode_Out5 == 19 ||
                Gw_Mode_Out5 == 20)
            {
                return true;
            }
            return false;
        }
        [CsEnabled("Gw_Out5_Signed_Enabled")]
        [Cs("ml_Ausgang_5_Wert_1", "!GetUnitOut5", PostDezimalPositions=0)]
        [CsGroup("DO", 26)]
        public Int32 Gw_Out5_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out5, _gw_Out5);
            }
            set
            {
                _gw_Out5 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(80)]
        private UInt16 _gw_Outb5;
        [Description("Grenzwert-b")]
        [System.ComponentModel.Category(@"Funktionsausgang5")]
        public UInt16 Gw_Outb5
        {
            set { _gw_Outb5 = value; }
            get { return _gw_Outb5; }
        }
        private bool Gw_Outb5_Signed_Enabled()
        {
            switch (Gw_Mode_Out5)
            {
               
                case 11:
                case 12:
                case 20:
                    return true;
            }
            return false;
        }
        [CsEnabled("Gw_Outb5_Signed_Enabled")]
        [Cs("ml_Ausgang_5_Wert_2", "!GetUnitOut5", PostDezimalPositions=0)]
        [CsGroup("DO", 27)]
        public Int32 Gw_Outb5_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out5, _gw_Outb5);
            }
            set
            {
                _gw_Outb5 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(82)]
        private UInt16 _gw__Hys5;
        [Description("Hysterese")]
        [System.ComponentModel.Category(@"Funktionsausgang5")]
        [CsEnabled("Gw__Hys5_Enabled")]
        [Cs("ml_Ausgang_5_Hysterese", "!GetUnitOut5", PostDezimalPositions=0)]
        [CsGroup("DO", 28)]
        public UInt16 Gw__Hys5
        {
            set { _gw__Hys5 = value; }
            get { return _gw__Hys5; }
        }
        /// <summary>
        /// Same hysteresis modes as output 1.
        /// </summary>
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
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Output 6 block at positions 84 to 91, the last of the six; the general switches follow
        /// at 92.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 20)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(84)]
        private byte _gw_Mode_Out6;
        [Description("GW Mode: ")]
        [System.ComponentModel.Category(@"Funktionsausgang6")]
        public byte Gw_Mode_Out6
        {
            set { _gw_Mode_Out6 = value; }
            get { return _gw_Mode_Out6; }
        }
        [CsGroup("DO", 29)]
        [Cs("ml_Ausgang_6_Funktion", "")]
        public string Gw_Mode_Out6_R
        {
            get
            {
                DoFunctionDataSet doFunctionDataSet = new DoFunctionDataSet();
                return doFunctionDataSet.getItem(_gw_Mode_Out6).Display;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(85)]
        private byte _gw_Out_Inv6;
        [Description("Grenzwert Winkungsprinzip, 0=Arbeitsstrom/1=Ruhestrom.")]
        [System.ComponentModel.Category(@"Funktionsausgang6")]
        public byte Gw_Out_Inv6
        {
            set { _gw_Out_Inv6 = value; }
            get { return _gw_Out_Inv6; }
        }
        [CsGroup("DO", 30)]
        [Cs("ml_Ausgang_6_Wirkungsprinzip", "")]
        public string Gw_Out_Inv6_R
        {
            get
            {
                DoOutputBehaviorDataSet doOutputBehaviorDataSet = new DoOutputBehaviorDataSet();
                return doOutputBehaviorDataSet.getItem(_gw_Out_Inv6).Print;
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(86)]
        private UInt16 _gw_Out6;
        [Description("Grenzwert-a")]
        [System.ComponentModel.Category(@"Funktionsausgang6")]
        public UInt16 Gw_Out6
        {
            set { _gw_Out6 = value; }
            get { return _gw_Out6; }
        }
        /// <summary>
        /// Same mode set for value 1, applied to Gw_Mode_Out6.
        /// </summary>
        private bool Gw_Out6_Signed_Enabled()
        {
            if (Gw_Mode_Out6 == 1 ||
                Gw_Mode_Out6 == 2 ||
                Gw_Mode_Out6 == 3 ||
                Gw_Mode_Out6 == 4 ||
                Gw_Mode_Out6 == 11 ||
                Gw_Mode_Out6 == 12 ||
                Gw_Mode_Out6 == 16 ||
                Gw_Mode_Out6 == 17 ||
                Gw_Mode_Out6 == 18 ||
                Gw_Mode_Out6 == 19 ||
                Gw_Mode_Out6 == 20)
            {
                return true;
            }
            return false;
        }
        [CsEnabled("Gw_Out6_Signed_Enabled")]
        [Cs("ml_Ausgang_6_Wert_1", "!GetUnitOut6", PostDezimalPositions=0)]
        [CsGroup("DO", 31)]
        public Int32 Gw_Out6_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out6, _gw_Out6);
            }
            set
            {
                _gw_Out6 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(88)]
        private UInt16 _gw_Outb6;
        [Description("Grenzwert-b")]
        [System.ComponentModel.Category(@"Funktionsausgang6")]
        public UInt16 Gw_Outb6
        {
            set { _gw_Outb6 = value; }
            get { return _gw_Outb6; }
        }
        private bool Gw_Outb6_Signed_Enabled()
        {
            switch (Gw_Mode_Out6)
            {
                
                case 11:
                case 12:
                case 20:
                    return true;
            }
            return false;
        }
        [CsEnabled("Gw_Outb6_Signed_Enabled")]
        [Cs("ml_Ausgang_6_Wert_2", "!GetUnitOut6", PostDezimalPositions=0)]
        [CsGroup("DO", 32)]
        public Int32 Gw_Outb6_Signed
        {
            
            get 
            {
                return getGwSignedValue(_gw_Mode_Out6, _gw_Outb6);
            }
            set
            {
                _gw_Outb6 = setGwSignedValue(value);
            }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigDigitalOutputs)]
        [ByteSerializer(90)]
        private UInt16 _gw__Hys6;
        [Description("Hysterese")]
        [System.ComponentModel.Category(@"Funktionsausgang6")]
        [CsEnabled("Gw__Hys6_Enabled")]
        [Cs("ml_Ausgang_6_Hysterese", "!GetUnitOut6", PostDezimalPositions=0)]
        [CsGroup("DO", 33)]
        public UInt16 Gw__Hys6
        {
            set { _gw__Hys6 = value; }
            get { return _gw__Hys6; }
        }
        /// <summary>
        /// Same hysteresis modes as output 1.
        /// </summary>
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
                    return true;
            }
            return false;
        }

        /// <summary>
        /// On/off switch at position 92. CheckValidity rejects the value 1 when TripMode is 1 or 2,
        /// with a different message for each; TripMode 3 or above with 1 passes that block.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(92)]
        private byte _offsNachf;
        public byte OffsNachf
        {
            set { _offsNachf = value; }
            get { return _offsNachf; }
        }
        /// <summary>
        /// This text and the four switch texts after it share the CsEnabled predicate
        /// SensorType_Not_VR_Enabled, so all five depend on the sensor type in the same way.
        /// </summary>
        [CsEnabled("SensorType_Not_VR_Enabled")]
        [Cs("ml_Offset_Nachfuehrung", "")]
        [CsGroup("General", 6)]
        public string OffsNachf_R
        {
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_offsNachf).Print;
            }
        }
        /// <summary>
        /// Code 0 or 1 at position 93, shown through InvertedDataSet rather than OnOffDataSet.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(93)]
        private byte _vorzDrehrichtung;
        public byte VorzDrehrichtung
        {
            set { _vorzDrehrichtung = value; }
            get { return _vorzDrehrichtung; }
        }
        [CsEnabled("SensorType_Not_VR_Enabled")]
        [Cs("ml_Vorzugsdrehrichtung", "")]
        [CsGroup("General", 4)]
        public string VorzDrehrichtung_R
        {
            get
            {
                InvertedDataSet invertedDataSet = new InvertedDataSet();
                return invertedDataSet.getItem(_vorzDrehrichtung).Print;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(94)]
        private byte _drehAktiv;
        public byte DrehAktiv
        {
            set { _drehAktiv = value; }
            get { return _drehAktiv; }
        }
        [CsEnabled("SensorType_Not_VR_Enabled")]
        [Cs("ml_Drehrichtungs_Reset_extern", "")]
        [CsGroup("General", 5)]
        public string DrehAktiv_R
        {
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_drehAktiv).Print;
            }
        }
        /// <summary>
        /// Serialized at position 95 even though its ViewAttribute differs from the surrounding
        /// switches.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ByteSerializer(95)]
        [ViewAttribute(VA.Nowhere)]
        private byte _sensorUmschAktiv;
        public byte SensorUmschAktiv
        {
            set { _sensorUmschAktiv = value; }
            get { return _sensorUmschAktiv; }
        }
        [CsGroup("General", 7)]
        [Cs("ml_Sensorumschaltung", "")]
        [CsEnabled("SensorType_Not_VR_Enabled")]
        public string SensorUmschAktiv_R
        {
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_sensorUmschAktiv).Print;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(96)]
        private byte _impulseFunktion;
        public byte ImpulseFunktion
        {
            set { _impulseFunktion = value; }
            get { return _impulseFunktion; }
        }
        [Cs("ml_Impulsvergleich", "")]
        [CsGroup("General", 3)]
        [CsEnabled("SensorType_Not_VR_Enabled")]
        public string ImpulseFunktion_R
        {
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_impulseFunktion).Print;
            }
        }
        /// <summary>
        /// UnitAttribute allows 0 to 15, but CheckValidity accepts only 12 or 14. The default 0
        /// therefore fails validation until a code is chosen.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 15)]
        [ViewAttribute(VA.ConfigBase)]
        [ByteSerializer(97)]
        private byte _backplaneCode;
        public byte BackplaneCode
        {
            set { _backplaneCode = value; }
            get { return _backplaneCode; }
        }
        [CsGroup("General", 14)]
        [Cs("ml_Backplane_Typ", "")]
        public string BackplaneCode_R
        {
            get
            {
                BackplaneDataSet bdatset = new BackplaneDataSet();
                return bdatset.getItem(_backplaneCode).Print;
            }
        }
        /// <summary>
        /// Selects what analog output 1 follows, from 0 to 2. Both 1 and 2 enable most AO 1
        /// settings through Analog1SpeedOrAcc and choose the unit key in GetUnitA1. Only 1 enables
        /// MinValue1 and the SharpBend1 settings, and only 1 switches on CheckValidity's AO 1
        /// rules. AO 1 occupies positions 98 to 115.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 2)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(98)]
        private byte _input1;
        public byte Input1
        {
            set { _input1 = value; }
            get { return _input1; }
        }
        /// <summary>
        /// Referenced by name from the CsEnabled attributes of Range1_R, Slowdown1, Offset1,
        /// Faktor1 and MaxValue1. It is also the first half of Suppression1_R_Enabled.
        /// </summary>
        private bool Analog1SpeedOrAcc()
        {
            return Input1 == 1 || Input1 == 2;
        }
        [CsGroup("AO 1", 1)]
        [Cs("ml_Ausgang_1_Kenngroesse", "")]
        public string Input1_R
        {
            
            get
            {
                AnalogOutputDataSet analogOutputDataSet = new AnalogOutputDataSet();
                return analogOutputDataSet.getItem(_input1).Print;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(99)]
        private byte _suppression1;
        public byte Suppression1
        {
            set { _suppression1 = value; }
            get { return _suppression1; }
        }
        private bool Suppression1_R_Enabled()
        {
            // Requires Input1 to be 1 or 2 and Range1 to be 1 or 3. These are the same two range
            // codes for which CheckValidity demands a SharpBendCurrent1 of at least 4000.
            return Analog1SpeedOrAcc() && (Range1 == 1 || Range1 == 3);
        }
        [CsEnabled("Suppression1_R_Enabled")]
        [CsGroup("AO 1", 3)]
        [Cs("ml_Ausgang_1_Stromunterdrueckung", "")]
        public string Suppression1_R
        {
            
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_suppression1).Print;
            }
        }
        /// <summary>
        /// Range code from 0 to 3, shown through CurrentStepsDataSet. Codes 1 and 3 are the ones
        /// with the 4000 lower bound on the sharp-bend current.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 3)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(100)]
        private byte _range1;
        public byte Range1
        {
            set { _range1 = value; }
            get { return _range1; }
        }
        [CsGroup("AO 1", 2)]
        [Cs("ml_Ausgang_1_Stromausgangsbereich", "ml_unit_mA")]
        [CsEnabled("Analog1SpeedOrAcc")]
        public string Range1_R
        {
            
            get
            {
                CurrentStepsDataSet currentStepsDataSet = new CurrentStepsDataSet();
                return currentStepsDataSet.getItem(_range1).Print;
            }
        }
        /// <summary>
        /// Factor 10 on a span of 0 to 25.5 matches the byte range 0 to 255. For example, a stored
        /// 35 corresponds to 3.5.
        /// </summary>
        [UnitAttribute(Unit.Time, 0, 0, 255)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(101)]
        private byte _slowdown1;
        [Cs("ml_Ausgang_1_Stromberuhigung", "ml_unit_s", Factor = 10, MinValue = 0, MaxValue = 25.5)]
        [CsGroup("AO 1", 6)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public byte Slowdown1
        {
            set { _slowdown1 = value; }
            get { return _slowdown1; }
        }
        /// <summary>
        /// On/off code for the AO 1 sharp bend. The value 1 switches on SharpBend1_Active and
        /// CheckValidity's checks on SharpBendValue1 and SharpBendCurrent1.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(102)]
        private byte _sharpBend1;

        public byte SharpBend1
        {
            set { _sharpBend1 = value; }
            get { return _sharpBend1; }
        }
        [CsGroup("AO 1", 9)]
        [Cs("ml_Ausgang_1_Knickpunkt", "")]
        [CsEnabled("SharpBend1_Enabled")]
        public string SharpBend1_R
        {
            
            get
            {
                ActivInactivDataSet activInactivDataSet = new ActivInactivDataSet();
                return activInactivDataSet.getItem(_sharpBend1).Print;
            }
        }
        /// <summary>
        /// One-byte filler at position 103 that keeps the following 16-bit fields at even
        /// positions.
        /// </summary>
        [ViewAttribute(VA.Nowhere)]
        [ByteSerializer(103)]
        private byte _reserved1;
        public byte Reserved1
        {
            set { _reserved1 = value; }
            get { return _reserved1; }
        }
        /// <summary>
        /// The Cs span of -10 to 10 times Factor 1000 equals UnitAttribute's -10000 to 10000, so
        /// 1500 corresponds to 1.5.
        /// </summary>
        [UnitAttribute(Unit.MilliCurrent, 0, -10000, 10000)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(104)]
        private Int16 _offset1;
        [Cs("ml_Ausgang_1_Stromkalibration_Offset", "ml_unit_mA", Factor = 1000, MinValue = -10, MaxValue = 10)]
        [CsGroup("AO 1", 5)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public Int16 Offset1
        {
            set { _offset1 = value; }
            get { return _offset1; }
        }
        /// <summary>
        /// Scaled by 10000: the stored range 9000 to 11000 corresponds to 0.9 to 1.1, so 10000
        /// stands for 1.0.
        /// </summary>
        [UnitAttribute(Unit.Counter, 0, 9000, 11000)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(106)]
        private UInt16 _faktor1;
        [Cs("ml_Ausgang_1_Stromkalibration_Faktor", "", Factor = 10000, MinValue = 0.9, MaxValue = 1.1)]
        [CsGroup("AO 1", 4)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public UInt16 Faktor1
        {
            set { _faktor1 = value; }
            get { return _faktor1; }
        }
        /// <summary>
        /// Only Input1 1 enables MinValue1. MaxValue1 follows Analog1SpeedOrAcc and so also appears
        /// when Input1 is 2.
        /// </summary>
        private bool MinValue1_Enabled()
        {
            return Input1 == 1;
        }
        private string GetUnitA1()
        {
            // Named as "!GetUnitA1" in the Cs unit argument of MinValue1, MaxValue1 and
            // SharpBendValue1. Input1 values 1 and 2 give the two unit keys; 0 gives an empty
            // string.
            switch (Input1)
            {
                // Geschwindigkeit
                case 1: return "ml_unit_1_pro_min";
                // Beschleunigung 
                case 2: return "ml_unit_1_pro_min_pro_s";
            }
            return "";
        }

        /// <summary>
        /// When Input1 is 1, CheckValidity requires MinValue1 to be strictly below MaxValue1. Equal
        /// values, such as 0 and 0 from the defaults, fail.
        /// </summary>
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(108)]
        private UInt16 _minValue1;
        [Cs("ml_Ausgang_1_Minimale_Drehz__Beschl_", "!GetUnitA1", MinValue = 0, MaxValue = 65535)]
        [CsGroup("AO 1", 8)]
        [CsEnabled("MinValue1_Enabled")]
        public UInt16 MinValue1
        {
            set { _minValue1 = value; }
            get { return _minValue1; }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(110)]
        private UInt16 _maxValue1;
        [Cs("ml_Ausgang_1_Maximale_Drehz__Beschl_", "!GetUnitA1", MinValue = 0, MaxValue = 65535)]
        [CsGroup("AO 1", 7)]
        [CsEnabled("Analog1SpeedOrAcc")]
        public UInt16 MaxValue1
        {
            set { _maxValue1 = value; }
            get { return _maxValue1; }
        }
        /// <summary>
        /// With the sharp bend active, it must lie between MinValue1 and MaxValue1, both ends
        /// included.
        /// </summary>
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(112)]
        private UInt16 _sharpBendValue1;
        [Cs("ml_Ausgang_1_Knickpunkt_Drehz__Beschl_", "!GetUnitA1", MinValue = 0, MaxValue = 65535)]
        [CsGroup("AO 1", 10)]
        [CsEnabled("SharpBend1_Active")]
        public UInt16 SharpBendValue1
        {
            set { _sharpBendValue1 = value; }
            get { return _sharpBendValue1; }
        }
        /// <summary>
        /// SharpBend1_Active narrows this predicate further by also requiring SharpBend1 to be 1.
        /// That is the same condition under which CheckValidity tests the sharp-bend value and
        /// current.
        /// </summary>
        private bool SharpBend1_Enabled()
        {
            return Input1 == 1;
        }
        private bool SharpBend1_Active()
        {
            return SharpBend1_Enabled() && SharpBend1 == 1;
        }
        /// <summary>
        /// Stored from 0 to 20000 and scaled by Factor 1000. The bounds 4000 and 20000 that
        /// CheckValidity enforces are the ones its messages report as 4 mA and 20 mA.
        /// </summary>
        [UnitAttribute(Unit.RPM, 0, 0, 20000)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(114)]
        private UInt16 _sharpBendCurrent1;
        [Cs("ml_Ausgang_1_Knickpunkt_Strom", "ml_unit_mA", Factor = 1000, MinValue = 0, MaxValue = 20)]
        [CsGroup("AO 1", 11)]
        [CsEnabled("SharpBend1_Active")]
        public UInt16 SharpBendCurrent1
        {
            set { _sharpBendCurrent1 = value; }
            get { return _sharpBendCurrent1; }
        }
        /// <summary>
        /// Selects what analog output 2 follows. The AO 2 block mirrors AO 1 at positions 116 to
        /// 133, with its own predicates and the same CheckValidity rules.
        /// </summary>
        [UnitAttribute(Unit.Definition, 1, 0, 2)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(116)]
        private byte _input2;
        public byte Input2
        {
            set { _input2 = value; }
            get { return _input2; }
        }
        [CsGroup("AO 2", 1)]
        [Cs("ml_Ausgang_2_Kenngroesse", "")]
        public string Input2_R
        {
            
            get
            {
                AnalogOutputDataSet analogOutputDataSet = new AnalogOutputDataSet();
                return analogOutputDataSet.getItem(_input2).Print;
            }
        }
        /// <summary>
        /// Counterpart of Analog1SpeedOrAcc for Input2, referenced by name from the AO 2 CsEnabled
        /// attributes.
        /// </summary>
        private bool Analog2SpeedOrAcc()
        {
            return Input2 == 1 || Input2 == 2;
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(117)]
        private byte _suppression2;
        public byte Suppression2
        {
            set { _suppression2 = value; }
            get { return _suppression2; }
        }
        private bool Suppression2_R_Enabled()
        {
            // Input2 must be 1 or 2 and Range2 must be 1 or 3, as for AO 1.
            return Analog2SpeedOrAcc() && (Range2 == 1 || Range2 == 3);
        }
        [CsEnabled("Suppression2_R_Enabled")]
        [Cs("ml_Ausgang_2_Stromunterdrueckung", "")]
        [CsGroup("AO 2", 3)]
        public string Suppression2_R
        {
            
            get
            {
                OnOffDataSet onOffDataSet = new OnOffDataSet();
                return onOffDataSet.getItem(_suppression2).Print;
            }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 3)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(118)]
        private byte _range2;
        public byte Range2
        {
            set { _range2 = value; }
            get { return _range2; }
        }
        [Cs("ml_Ausgang_2_Stromausgangsbereich","ml_unit_mA")]
        [CsGroup("AO 2",2)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public string Range2_R
        {
            
            get
            {
                CurrentStepsDataSet currentStepsDataSet = new CurrentStepsDataSet();
                return currentStepsDataSet.getItem(_range2).Print;
            }
        }
        [UnitAttribute(Unit.Time, 0, 0, 255)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(119)]
        private byte _slowdown2;
        [Cs("ml_Ausgang_2_Stromberuhigung", "ml_unit_s", Factor = 10, MinValue = 0, MaxValue = 25.5)]
        [CsGroup("AO 2", 6)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public byte Slowdown2
        {
            set { _slowdown2 = value; }
            get { return _slowdown2; }
        }
        [UnitAttribute(Unit.Definition, 1, 0, 1)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(120)]
        private byte _sharpBend2;

        public byte SharpBend2
        {
            set { _sharpBend2 = value; }
            get { return _sharpBend2; }
        }
        [CsGroup("AO 2", 9)]
        [Cs("ml_Ausgang_2_Knickpunkt", "")]
        [CsEnabled("SharpBend2_Enabled")]
        public string SharpBend2_R
        {
            
            get
            {
                ActivInactivDataSet activInactivDataSet = new ActivInactivDataSet();
                return activInactivDataSet.getItem(_sharpBend2).Print;
            }
        }
        /// <summary>
        /// Filler at position 121, like _reserved1.
        /// </summary>
        [ViewAttribute(VA.Nowhere)]
        [ByteSerializer(121)]
        private byte _reserved2;
        public byte Reserved2
        {
            set { _reserved2 = value; }
            get { return _reserved2; }
        }
        [UnitAttribute(Unit.MilliCurrent, 0, -10000, 10000)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(122)]
        private Int16 _offset2;
        [Cs("ml_Ausgang_2_Stromkalibration_Offset", "ml_unit_mA", Factor = 1000, MinValue = -10, MaxValue = 10)]
        [CsGroup("AO 2", 5)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public Int16 Offset2
        {
            set { _offset2 = value; }
            get { return _offset2; }
        }
        /// <summary>
        /// Scaled by 10000 like _faktor1, with 10000 standing for 1.0.
        /// </summary>
        [UnitAttribute(Unit.Counter, 0, 9000, 11000)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(124)]
        private UInt16 _faktor2;
        [Cs("ml_Ausgang_2_Stromkalibration_Faktor", "", Factor = 10000, MinValue = 0.9, MaxValue = 1.1)]
        [CsGroup("AO 2", 4)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public UInt16 Faktor2
        {
            set { _faktor2 = value; }
            get { return _faktor2; }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(126)]
        private UInt16 _minValue2;
        [Cs("ml_Ausgang_2_Minimale_Drehz__Beschl_", "!GetUnitA2", MinValue = 0, MaxValue = 65535)]
        [CsGroup("AO 2", 8)]
        [CsEnabled("MinValue2_Enabled")]
        public UInt16 MinValue2
        {
            set { _minValue2 = value; }
            get { return _minValue2; }
        }
        /// <summary>
        /// Only Input2 1 enables MinValue2, as for AO 1.
        /// </summary>
        private bool MinValue2_Enabled()
        {
            return Input2 == 1;
        }
        /// <summary>
        /// Named as "!GetUnitA2" by MinValue2, MaxValue2 and SharpBendValue2.
        /// </summary>
        private string GetUnitA2()
        {
            switch (Input2)
            {
                // Geschwindigkeit
                case 1: return "ml_unit_1_pro_min";
                // Beschleunigung 
                case 2: return "ml_unit_1_pro_min_pro_s";
            }
            return "";
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(128)]
        private UInt16 _maxValue2;
        [Cs("ml_Ausgang_2_Maximale_Drehz__Beschl_", "!GetUnitA2", MinValue=0, MaxValue=65535)]
        [CsGroup("AO 2", 7)]
        [CsEnabled("Analog2SpeedOrAcc")]
        public UInt16 MaxValue2
        {
            set { _maxValue2 = value; }
            get { return _maxValue2; }
        }
        [UnitAttribute(Unit.RPM, 1, 0, 65535)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(130)]
        private UInt16 _sharpBendValue2;
        [Cs("ml_Ausgang_2_Knickpunkt_Drehz__Beschl_", "!GetUnitA2", MinValue = 0, MaxValue = 65535)]
        [CsGroup("AO 2", 10)]
        [CsEnabled("SharpBend2_Active")]
        public UInt16 SharpBendValue2
        {
            set { _sharpBendValue2 = value; }
            get { return _sharpBendValue2; }
        }
        private bool SharpBend2_Enabled()
        {
            return Input2 == 1;
        }
        /// <summary>
        /// Requires Input2 to be 1 and SharpBend2 to be 1, matching CheckValidity's sharp-bend
        /// checks for AO 2.
        /// </summary>
        private bool SharpBend2_Active()
        {
            return SharpBend2_Enabled() && SharpBend2 == 1;
        }
        [UnitAttribute(Unit.RPM, 0, 0, 20000)]
        [ViewAttribute(VA.ConfigAnalogOutput)]
        [ByteSerializer(132)]
        private UInt16 _sharpBendCurrent2;
        [Cs("ml_Ausgang_2_Knickpunkt_Strom", "ml_unit_mA", Factor = 1000, MinValue = 0, MaxValue = 20)]
        [CsGroup("AO 2", 11)]
        [CsEnabled("SharpBend2_Active")]
        public UInt16 SharpBendCurrent2
        {
            set { _sharpBendCurrent2 = value; }
            get { return _sharpBendCurrent2; }
        }
        /// <summary>
        /// _id and _counter close the field sequence at positions 134 and 136.
        /// </summary>
        [ByteSerializer(134)]
        private UInt16 _id;
        public UInt16 Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// getStandardValues sets it to 0 explicitly, which is also its default.
        /// </summary>
        [ViewAttribute(VA.Nowhere)]
        [UnitAttribute(Unit.Counter)]
        [ByteSerializer(136)]
        private UInt16 _counter;
        public UInt16 Counter
        {
            set { _counter = value; }
            get { return _counter; }
        }

        #endregion

        /// <summary>
        /// XmlSerializer in Copy needs this public parameterless constructor to build the copy.
        /// Fields start from their initializers: _cfgVersion 2, _sensorSpgGrenzwert -1500,
        /// _sensorSpgGrenzwertMin -26000, _anzahlSensErrors 6, and everything else 0.
        /// </summary>
        public MMS6370ConfigData() { }

        public override int GetLength()
        {
            return TELEGRAM_LENGTH;
        }

        protected override void FromBytes(byte[] buffer)
        {
            // Passes the whole buffer and this instance to ByteSerializerFactory.FillFields. Field
            // placement comes from the ByteSerializer numbers, not from the order of declaration.
            ByteSerializerFactory.FillFields(buffer, this);
        }

        public override byte[] getBytes()
        {
            // Serialized bytes without the CRC.
            List<byte> tmp = ByteSerializerFactory.ToBytes(this).ToList();
            // The CRC is computed over exactly the serialized bytes before it is appended, so it
            // never covers itself. BitConverter.GetBytes writes it in the machine's byte order.
            tmp.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(tmp.ToArray())));
            return tmp.ToArray();
        }

        /// <summary>
        /// Checks the cross-field rules in a fixed order and throws an Exception on the first one
        /// that fails, so each call reports at most one problem. It returns true only when every
        /// rule passes and never returns false.
        /// </summary>
        public override bool CheckValidity()
        {
            // Integer arithmetic. Zaehne 60 with MaxDrehzahl 3000 gives 60 * 3000 / 60 = 3000,
            // within 20000. Zaehne 500 with the same speed gives 25000 and throws.
            if (Zaehne * MaxDrehzahl / 60 > 20000)
                throw new Exception(ml.ml_string(621, "Fehler: Frequenz zu hoch (Anzahl Zähne * Maximale Drehzahl / 60) darf nicht 20000 überschreiten!"));
            // A double comparison. With MaxDrehzahl 0, both sides are 0 and this passes, leaving
            // the zero case to the explicit check a few rules later.
            if (Gw_Trip < 0.67 * MaxDrehzahl)
                throw new Exception(ml.ml_string(622, "Fehler: Der Trip-Grenzwert ist kleiner als 0,67 * der maximalen Drehzahl!"));
            // Chained with the next rule: a nonzero TripMode forces Messart 0, and Messart 0
            // forces Symmetry 50. Any trip mode from 1 upward therefore also needs Symmetry 50.
            if (TripMode >= 1 && Messart != 0)
                throw new Exception(ml.ml_string(623, "Fehler: Messart fehlerhaft, wenn die Schutzfunktion (Trip) Drehrichtung ist, dann muss die Messart Polrad sein!"));
            if (Messart == 0 && Symmetry != 50)
                throw new Exception(ml.ml_string(624, "Fehler: Symmetrie ist falsch, bei Messart Polrad muss die Symmetrie 50% sein!"));
            // Only TripMode 1 and 2 are rejected here, each with its own message.
            if (TripMode >= 1 && OffsNachf == 1)
            {
                if (TripMode == 1)
                    throw new Exception(ml.ml_string(625, "Fehler: Triggerschwellennachführung bei Trip-Mode \"Drehrichtung\" aktiviert!"));
                if (TripMode == 2)
                    throw new Exception(ml.ml_string(794, "Fehler: Triggerschwellennachführung bei Trip-Mode \"Drehzahl + Drehrichtung\" aktiviert!"));
            }
            // This rule is only reached if the speed rules above passed. They do pass with
            // MaxDrehzahl 0 when Gw_Trip is also 0.
            if (MaxDrehzahl == 0)
                throw new Exception(ml.ml_string(626, "Fehler: Maximale Drehzahl ist ungültig (darf nicht 0 sein)!"));
            // Upper bound for Gw_Trip; the lower bound was checked above.
            if (Gw_Trip > MaxDrehzahl)
                throw new Exception(ml.ml_string(766, "Fehler: Trip Grenzwert ist größer als Maximale Drehzahl!"));

            // Only the backplane codes 12 and 14 are accepted.
            if (BackplaneCode != (byte)12 && BackplaneCode != (byte)14)
               
                    throw new Exception(ml.ml_string(651, "Fehler: Es ist kein gültiger Backplane Typ ausgewählt!"));
            if (SensorTypeEnum == SENSOR_TYPE.VR && MinDrehzahl < 0)
                throw new Exception(ml.ml_string(797, "Error: Minimal speed is invalid (must be greater than 0)!"));
            // Uses the raw SensorType 2. For example, MaxDrehzahl 3000 allows MinDrehzahl up to
            // 900, and the message shows (int)(3000 * 0.3f) = 900.
            if (SensorType == 2 && MinDrehzahl > 0.3 * MaxDrehzahl)
                throw new Exception(string.Format(ml.ml_string(798, "Error: Minimal speed must be smaller than 30% ({0:0}) of Maximum speed!"), (int)((float)MaxDrehzahl * 0.3)));

            //check sensortype value
            if (SensorType == 0 && (SensorSpgGrenzwertMin >= SensorSpgGrenze))
                throw new Exception(ml.ml_string(789, "Error: \"Upper sensor voltage limit\" must be greater than \"Lower sensor voltage limit\"!"));
            // Raw SensorType 0 always needs SensorSpgGrenzwertMin below SensorSpgGrenze.
            // SensorType 1 needs this only while SensorCheck reads 1.
            if (SensorType == 1 && SensorCheck == 1 && (SensorSpgGrenzwertMin >= SensorSpgGrenze))
                throw new Exception(ml.ml_string(789, "Error: \"Upper sensor voltage limit\" must be greater than \"Lower sensor voltage limit\"!"));
            //check SensorFehler
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current && SensorCheck == 0 && Gw_Mode_Out1 == 7)
                throw new Exception(string.Format(ml.ml_string(795, "Fehler: \"Sensor überwachung\" ist nicht aktiviert obwohl der Digitale Ausgang {0} auf \"Sensor fehler\" eingestellt ist, bitte die Einstellung überprüfen!"), 1));
            // The same test runs for each of the six outputs: mode 7 is refused while SensorCheck
            // reads 0 for a type other than EDDY_Current. The output number goes into the message
            // through {0}.
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current && SensorCheck == 0 && Gw_Mode_Out2 == 7)
                throw new Exception(string.Format(ml.ml_string(795, "Fehler: \"Sensor überwachung\" ist nicht aktiviert obwohl der Digitale Ausgang {0} auf \"Sensor fehler\" eingestellt ist, bitte die Einstellung überprüfen!"), 2));
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current && SensorCheck == 0 && Gw_Mode_Out3 == 7)
                throw new Exception(string.Format(ml.ml_string(795, "Fehler: \"Sensor überwachung\" ist nicht aktiviert obwohl der Digitale Ausgang {0} auf \"Sensor fehler\" eingestellt ist, bitte die Einstellung überprüfen!"), 3));
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current && SensorCheck == 0 && Gw_Mode_Out4 == 7)
                throw new Exception(string.Format(ml.ml_string(795, "Fehler: \"Sensor überwachung\" ist nicht aktiviert obwohl der Digitale Ausgang {0} auf \"Sensor fehler\" eingestellt ist, bitte die Einstellung überprüfen!"), 4));
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current && SensorCheck == 0 && Gw_Mode_Out5 == 7)
                throw new Exception(string.Format(ml.ml_string(795, "Fehler: \"Sensor überwachung\" ist nicht aktiviert obwohl der Digitale Ausgang {0} auf \"Sensor fehler\" eingestellt ist, bitte die Einstellung überprüfen!"), 5));
            if (SensorTypeEnum != SENSOR_TYPE.EDDY_Current && SensorCheck == 0 && Gw_Mode_Out6 == 7)
                throw new Exception(string.Format(ml.ml_string(795, "Fehler: \"Sensor überwachung\" ist nicht aktiviert obwohl der Digitale Ausgang {0} auf \"Sensor fehler\" eingestellt ist, bitte die Einstellung überprüfen!"), 6));

            //check vor out function Drehrichtung
            if (SensorTypeEnum == SENSOR_TYPE.VR && Gw_Mode_Out1 == 6)
                throw new Exception(string.Format(ml.ml_string(796, "Error: The output function \"Direction of rotation\" for digital output 1 is not available if \"VR sensor type\" is selected, please check the setting!"), 1));
            // The same test runs for all six outputs: mode 6 is refused while the type reads VR,
            // and the output number fills {0}.
            if (SensorTypeEnum == SENSOR_TYPE.VR && Gw_Mode_Out2 == 6)
                throw new Exception(string.Format(ml.ml_string(796, "Error: The output function \"Direction of rotation\" for digital output 1 is not available if \"VR sensor type\" is selected, please check the setting!"), 2));
            if (SensorTypeEnum == SENSOR_TYPE.VR && Gw_Mode_Out3 == 6)
                throw new Exception(string.Format(ml.ml_string(796, "Error: The output function \"Direction of rotation\" for digital output 1 is not available if \"VR sensor type\" is selected, please check the setting!"), 3));
            if (SensorTypeEnum == SENSOR_TYPE.VR && Gw_Mode_Out4 == 6)
                throw new Exception(string.Format(ml.ml_string(796, "Error: The output function \"Direction of rotation\" for digital output 1 is not available if \"VR sensor type\" is selected, please check the setting!"), 4));
            if (SensorTypeEnum == SENSOR_TYPE.VR && Gw_Mode_Out5 == 6)
                throw new Exception(string.Format(ml.ml_string(796, "Error: The output function \"Direction of rotation\" for digital output 1 is not available if \"VR sensor type\" is selected, please check the setting!"), 5));
            if (SensorTypeEnum == SENSOR_TYPE.VR && Gw_Mode_Out6 == 6)
                throw new Exception(string.Format(ml.ml_string(796, "Error: The output function \"Direction of rotation\" for digital output 1 is not available if \"VR sensor type\" is selected, please check the setting!"), 6));

            // AO 1 rules apply only when Input1 is 1, matching MinValue1_Enabled and
            // SharpBend1_Enabled.
            if (Input1 == 1)
            {
                if (MinValue1 >= MaxValue1)
                    throw new Exception(ml.ml_string(652, "Fehler: Minimal-Wert >=  Maximal-Wert! "));
                if (SharpBend1 == 1)
                {
                    if (SharpBendValue1 < MinValue1)
                        throw new Exception(ml.ml_string(653, "Fehler: Knickpunkt < Minimal-Wert! "));
                    if (SharpBendValue1 > MaxValue1)
                        throw new Exception(ml.ml_string(654, "Fehler: Knickpunkt > Maximal-Wert! "));
                    // Range codes 1 and 3 need at least 4000. The upper limit of 20000 holds for
                    // every range.
                    if (Range1 == 3 || Range1 == 1)
                        if (SharpBendCurrent1 < 4000)
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA! ");
                    if (Range1 == 0 || Range1 == 2)
                        if (SharpBendCurrent1 < 0)
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA! ");
                    if (SharpBendCurrent1 > 20000)
                        throw new Exception("Fehler: Knickpunkt Strom > 20 mA! ");
                }
            }
            // AO 2 runs the same rules on its own fields, also only when Input2 is 1.
            if (Input2 == 1)
            {
                if (MinValue2 >= MaxValue2)
                    throw new Exception(ml.ml_string(655, "Fehler: Minimal-Wert >= Maximal-Wert!"));
                if (SharpBend2 == 1)
                {
                    if (SharpBendValue2 < MinValue2)
                        throw new Exception(ml.ml_string(656, "Fehler: Knickpunkt < Minimal-Wert!"));
                    if (SharpBendValue2 > MaxValue2)
                        throw new Exception(ml.ml_string(657, "Fehler: Knickpunkt > Maximal-Wert!"));
                    if (Range2 == 3 || Range2 == 1)
                        if (SharpBendCurrent2 < 4000)
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA!");
                    if (Range2 == 0 || Range2 == 2)
                        if (SharpBendCurrent2 < 0)
                            throw new Exception("Fehler: Knickpunkt Strom < 4 mA!");
                    if (SharpBendCurrent2 > 20000)
                        throw new Exception("Fehler: Knickpunkt Strom > 20 mA!");
                }
            }
            // This rule and the gap rule after it apply whatever the sensor type.
            if (Un_Tr_Schw >= Ob_Tr_Schw)
                throw new Exception(ml.ml_string(658, "Fehler: Unter Triggerschwelle >=  obere Triggerschwelle!"));
            if (Gap_Schw_Min >= Gap_Schw_Max)
                throw new Exception(ml.ml_string(659, "Fehler: Untere Gap-Schwellwertgrenze >= obere Gap-Schwellwertgrenze!"));
            // Each output has one if/else chain, so it is checked only against the rules of its
            // own mode. Mode 1: value 1 minus the hysteresis must not go below 0; Gw_Out1 100 with
            // Gw__Hys1 150 gives -50 and throws. Mode 2: value 1 plus the hysteresis must stay
            // within 65535. Mode 20 compares the two values as signed 16-bit numbers, matching
            // getGwSignedValue: stored 65526 (-10) against 5 passes, although unsigned it would
            // fail.
            if (Gw_Mode_Out1 == (Byte)1 && (Int32)Gw_Out1 - (Int32)Gw__Hys1 < 0)
                throw new Exception(ml.ml_string(758, "Fehler: Hysterese ist größer als Wert 1"));
            else if (Gw_Mode_Out1 == (Byte)2 && (Int32)Gw_Out1 + (Int32)Gw__Hys1 > 65535)
                throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            else if (Gw_Mode_Out1 == (Byte)11)
            {
                // Mode 11: both values minus the shared hysteresis must stay at 0 or above, and
                // value 1 must be below value 2 in an unsigned comparison. For example, Gw_Out1
                // 500, Gw_Outb1 800 and hysteresis 100 pass.
                if ((int)Gw_Out1 - (int)Gw__Hys1 < 0)
                    throw new Exception(ml.ml_string(662, "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                else if ((int)Gw_Outb1 - (int)Gw__Hys1 < 0)
                    throw new Exception(ml.ml_string(660, "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                else if (Gw_Out1 >= Gw_Outb1)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out1 == (Byte)12)
            {
                // Mode 12: both values plus the hysteresis must stay within 65535, and value 1
                // must be below value 2.
                if ((int)Gw_Out1 + (int)Gw__Hys1 > 65535)
                    throw new Exception(ml.ml_string(760, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if ((int)Gw_Outb1 + (int)Gw__Hys1 > 65535)
                    throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if (Gw_Out1 >= Gw_Outb1)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out1 == (Byte)20 && (short)Gw_Out1 >= (short)Gw_Outb1)
                throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            // Output 2: the same chain on its own fields.
            if (Gw_Mode_Out2 == (Byte)1 && (Int32)Gw_Out2 - (Int32)Gw__Hys2 < 0)
                throw new Exception(ml.ml_string(758, "Fehler: Hysterese ist größer als Wert 1"));
            else if (Gw_Mode_Out2 == (Byte)2 && (Int32)Gw_Out2 + (Int32)Gw__Hys2 > 65535)
                throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            else if (Gw_Mode_Out2 == (Byte)11)
            {
                if ((int)Gw_Out2 - (int)Gw__Hys2 < 0)
                    throw new Exception(ml.ml_string(662, "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                else if ((int)Gw_Outb2 - (int)Gw__Hys2 < 0)
                    throw new Exception(ml.ml_string(660, "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                else if (Gw_Out2 >= Gw_Outb2)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out2 == (Byte)12)
            {
                if ((int)Gw_Out2 + (int)Gw__Hys2 > 65535)
                    throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if ((int)Gw_Outb2 + (int)Gw__Hys2 > 65535)
                    throw new Exception(ml.ml_string(661, "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                else if (Gw_Out2 >= Gw_Outb2)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out2 == (Byte)20 && (short)Gw_Out2 >= (short)Gw_Outb2)
                throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            // Output 3: the same chain.
            if (Gw_Mode_Out3 == (Byte)1 && (Int32)Gw_Out3 - (Int32)Gw__Hys3 < 0)
                throw new Exception(ml.ml_string(758, "Fehler: Hysterese ist größer als Wert 1"));
            else if (Gw_Mode_Out3 == (Byte)2 && (Int32)Gw_Out3 + (Int32)Gw__Hys3 > 65535)
                throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            else if (Gw_Mode_Out3 == (Byte)11)
            {
                if ((int)Gw_Out3 - (int)Gw__Hys3 < 0)
                    throw new Exception(ml.ml_string(662, "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                else if ((int)Gw_Outb3 - (int)Gw__Hys3 < 0)
                    throw new Exception(ml.ml_string(660, "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                else if (Gw_Out3 >= Gw_Outb3)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out3 == (Byte)12)
            {
                if ((int)Gw_Out3 + (int)Gw__Hys3 > 65535)
                    throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if ((int)Gw_Outb3 + (int)Gw__Hys3 > 65535)
                    throw new Exception(ml.ml_string(661, "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                else if (Gw_Out3 >= Gw_Outb3)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out3 == (Byte)20 && (short)Gw_Out3 >= (short)Gw_Outb3)
                throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            // Output 4: the same chain.
            if (Gw_Mode_Out4 == (Byte)1 && (Int32)Gw_Out4 - (Int32)Gw__Hys4 < 0)
                throw new Exception(ml.ml_string(758, "Fehler: Hysterese ist größer als Wert 1"));
            else if (Gw_Mode_Out4 == (Byte)2 && (Int32)Gw_Out4 + (Int32)Gw__Hys4 > 65535)
                throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            else if (Gw_Mode_Out4 == (Byte)11)
            {
                if ((int)Gw_Out4 - (int)Gw__Hys4 < 0)

                    throw new Exception(ml.ml_string(662, "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                else if ((int)Gw_Outb4 - (int)Gw__Hys4 < 0)
                    throw new Exception(ml.ml_string(660, "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                else if (Gw_Out4 >= Gw_Outb4)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out4 == (Byte)12)
            {
                if ((int)Gw_Out4 + (int)Gw__Hys4 > 65535)
                    throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if ((int)Gw_Outb4 + (int)Gw__Hys4 > 65535)
                    throw new Exception(ml.ml_string(661, "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                else if (Gw_Out4 >= Gw_Outb4)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out4 == (Byte)20 && (short)Gw_Out4 >= (short)Gw_Outb4)
                throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            // Output 5: the same chain.
            if (Gw_Mode_Out5 == (Byte)1 && (Int32)Gw_Out5 - (Int32)Gw__Hys5 < 0)
                throw new Exception(ml.ml_string(758, "Fehler: Hysterese ist größer als Wert 1"));
            else if (Gw_Mode_Out5 == (Byte)2 && (Int32)Gw_Out5 + (Int32)Gw__Hys5 > 65535)
                throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            else if (Gw_Mode_Out5 == (Byte)11)
            {
                if ((int)Gw_Out5 - (int)Gw__Hys5 < 0)
                    throw new Exception(ml.ml_string(662, "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                else if ((int)Gw_Outb5 - (int)Gw__Hys5 < 0)
                    throw new Exception(ml.ml_string(660, "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                else if (Gw_Out5 >= Gw_Outb5)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out5 == (Byte)12)
            {
                if ((int)Gw_Out5 + (int)Gw__Hys5 > 65535)
                    throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if ((int)Gw_Outb5 + (int)Gw__Hys5 > 65535)
                    throw new Exception(ml.ml_string(661, "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                else if (Gw_Out5 >= Gw_Outb5)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out5 == (Byte)20 && (short)Gw_Out5 >= (short)Gw_Outb5)
                throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            // Output 6: the same chain, the last rule before success.
            if (Gw_Mode_Out6 == (Byte)1 && (Int32)Gw_Out6 - (Int32)Gw__Hys6 < 0)
                throw new Exception(ml.ml_string(758, "Fehler: Hysterese ist größer als Wert 1"));
            else if (Gw_Mode_Out6 == (Byte)2 && (Int32)Gw_Out6 + (Int32)Gw__Hys6 > 65535)
                throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
            else if (Gw_Mode_Out6 == (Byte)11)
            {
                if ((int)Gw_Out6 - (int)Gw__Hys6 < 0)
                    throw new Exception(ml.ml_string(662, "Fehler: Wert 1 - Hysterese ist kleiner 0! "));
                else if ((int)Gw_Outb6 - (int)Gw__Hys6 < 0)
                    throw new Exception(ml.ml_string(660, "Fehler: Wert 2 - Hysterese ist kleiner 0! "));
                else if (Gw_Out6 >= Gw_Outb6)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out6 == (Byte)12)
            {
                if ((int)Gw_Out6 + (int)Gw__Hys6 > 65535)
                    throw new Exception(ml.ml_string(759, "Fehler: Wert 1 + Hysterese ist größer 65535! "));
                else if ((int)Gw_Outb6 + (int)Gw__Hys6 > 65535)
                    throw new Exception(ml.ml_string(661, "Fehler: Wert 2 + Hysterese ist größer 65535! "));
                else if (Gw_Out6 >= Gw_Outb6)
                    throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            }
            else if (Gw_Mode_Out6 == (Byte)20 && (short)Gw_Out6 >= (short)Gw_Outb6)
                throw new Exception(ml.ml_string(663, "Fehler: Wert 1 >= Wert 2 "));
            return true;
        }
        /// <summary>
        /// Starts from the constructor defaults and sets only Counter and Modultype. The result
        /// does not pass CheckValidity as it stands: the first three rules pass with all zeros, and
        /// the fourth throws because Messart is 0 while Symmetry is 0.
        /// </summary>
        public static MMS6370ConfigData getStandardValues()
        {
            return new MMS6370ConfigData()
            {
                Counter = 0x0,
                Modultype = (byte)22
            };
        }
        /// <summary>
        /// Copies every non-public instance field of o into this object, from o's runtime type up
        /// through each base type. Setters are bypassed, so the CfgVersion and AnzahlSensErrors
        /// locks and SensorCheck's eddy rule do not apply, and SensorChanged is not raised. The
        /// event's private delegate field is copied too, so this object ends up with o's
        /// subscribers. A null o throws at o.GetType().
        /// </summary>
        public void Update(MMS6370ConfigData o)
        {
            MMS6370ConfigData toThis = this;
            // The loop ends after object, whose BaseType is null. Fields declared in Data_3_0 and
            // above are therefore copied as well.
            for (Type objType = o.GetType(); objType != null; objType = objType.BaseType)
            {
                UpdateForType(objType, o, toThis);
            }
        }
        private static void UpdateForType(Type type, MMS6370ConfigData source, MMS6370ConfigData destination)
        {
            // Asking a type for non-public instance fields does not return private fields declared
            // on its base types, which is why Update calls this once per level. Inherited
            // protected fields can come back at more than one level and are then set again with
            // the same value.
            FieldInfo[] myObjectFields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo fi in myObjectFields)
            {
                // The copy is shallow: a reference-typed field ends up pointing at the same object
                // in source and destination.
                fi.SetValue(destination, fi.GetValue(source));
            }
        }
        private static UInt16 setGwSignedValue(Int32 value)
        {
            UInt16 tmpValue = 0;
            if (value < 0)
            {
                // A negative value goes through Int16 first, so -10 becomes 65526, the bit pattern
                // that getGwSignedValue turns back into -10 in modes 16 to 20.
                tmpValue = (UInt16)(Int16)value;
            }
            else
            {
                // Non-negative values keep their number: 300 stays 300. In an unchecked context,
                // anything above 65535 wraps, so 70000 becomes 4464.
                tmpValue = (UInt16)value;
            }
            return tmpValue;
        }
        private static Int32 getGwSignedValue(byte mode, Int32 value)
        {
            // Modes 16 to 20 read the 16 bits as Int16, so 65526 gives -10 and 300 gives 300. This
            // is the same range in which GetUnitOuts returns the per-second unit key.
            if ((mode >= 16 && mode <= 20))
            {
                return (Int16)value;
            }
            // Every other mode reads the bits unsigned, so 65526 stays 65526. The Int32 parameter
            // receives the UInt16 field unchanged.
            return (UInt16)value;
        }

        /// <summary>
        /// Copies through an XML round trip instead of field by field. XmlSerializer writes and
        /// reads only public read/write members, so the read-only *_R texts and the SensorChanged
        /// subscribers are not carried over. Every value passes through its setter on the copy:
        /// CfgVersion comes back as 2, AnzahlSensErrors stays 6, and SensorCheck's value is dropped
        /// if the copy's type reads EDDY_Current at that moment.
        /// </summary>
        public MMS6370ConfigData Copy()
        {
            StringWriter myWriter = new StringWriter();
            // The serializer is built for the runtime type, so a derived instance is written and
            // read back as that derived type before the cast.
            XmlSerializer mySerializer = new XmlSerializer(this.GetType());
            mySerializer.Serialize(myWriter, this);

            StringReader myReader = new StringReader(myWriter.ToString());
            // Reads back the text just written; the cast succeeds because the serializer was
            // created for this object's own type.
            return (MMS6370ConfigData)mySerializer.Deserialize(myReader);
        }
    }
}
