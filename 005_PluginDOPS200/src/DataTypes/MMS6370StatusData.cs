/*
 * Maps a module's status telegram onto typed fields. Each private field carries a ByteSerializer
 * attribute giving its byte offset and, for single flags, a bit mask within that byte.
 * ByteSerializerFactory builds the object from received bytes in FromBytes and turns it back into
 * bytes in getBytes, which appends a CRC. Update copies every non-public instance field from
 * another instance into this one by reflection, so an existing object can take new readings in
 * place while callers keep their reference to it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#endregion

namespace Plugin_DOPS_200.DataTypes
{
    public class MMS6370StatusData : Data_3_0
    {
        /// <summary>
        /// 61 bytes: the data runs from offset 0 through the single byte at offset 58, which is 59
        /// bytes, plus two trailing checksum bytes.
        /// </summary>
        public const int TELEGRAM_LENGTH = 61;

        /// <summary>
        /// Offsets 0, 4 and 8 hold 32-bit ints, so each field takes four bytes and the next one
        /// starts four bytes later.
        /// </summary>
        [ByteSerializer(0)]
        private int _drehzahl;
        /// <summary>
        /// Every field is exposed through a property with a plain getter and setter, so setting a
        /// property changes what getBytes will serialize.
        /// </summary>
        public int Drehzahl { get { return _drehzahl; } set { _drehzahl = value; } }

        [ByteSerializer(4)]
        private int _drehzahl_un;
        public int Drehzahl_un { get { return _drehzahl_un; } set { _drehzahl_un = value; } }

        [ByteSerializer(8)]
        private int _beschleunigung;
        public int Beschleunigung { get { return _beschleunigung; } set { _beschleunigung = value; } }
        

        /// <summary>
        /// From offset 12 to 28 the fields are 16-bit shorts at two-byte steps, ending with AnalogC
        /// at bytes 28 and 29.
        /// </summary>
        [ByteSerializer(12)]
        private short _uSens;
        public short USens { get { return _uSens; } set { _uSens = value; } }

        [ByteSerializer(14)]
        private short _uSensMin;
        public short USensMin { get { return _uSensMin; } set { _uSensMin = value; } }

        [ByteSerializer(16)]
        private short _uSensMax;
        public short USensMax { get { return _uSensMax; } set { _uSensMax = value; } }

        [ByteSerializer(18)]
        private short _uTrigMin;
        public short UTrigMin { get { return _uTrigMin; } set { _uTrigMin = value; } }

        [ByteSerializer(20)]
        private short _uTrigMax;
        public short UTrigMax { get { return _uTrigMax; } set { _uTrigMax = value; } }

        [ByteSerializer(22)]
        private short _temp;
        public short Temp { get { return _temp; } set { _temp = value; } }

        [ByteSerializer(24)]
        private short _analogA;
        public short AnalogA { get { return _analogA; } set { _analogA = value; } }

        [ByteSerializer(26)]
        private short _analogB;
        public short AnalogB { get { return _analogB; } set { _analogB = value; } }

        [ByteSerializer(28)]
        private short _analogC;
        public short AnalogC { get { return _analogC; } set { _analogC = value; } }


        /// <summary>
        /// Bytes 30 to 35 are flag bytes. Several bool fields share one offset, and each reads only
        /// the bit in its Mask, from 0x01 for bit 0 up to 0x80 for bit 7. For example, a byte 30
        /// value of 0x09 sets PulsB (0x01) and F_StillStand (0x08) and clears the other six flags
        /// of that byte.
        /// </summary>
        [ByteSerializer(30, Mask = 0x01)]
        private bool _pulsB;
        public bool PulsB { get { return _pulsB; } set { _pulsB = value; } }

        [ByteSerializer(30, Mask = 0x02)]
        private bool _digitlal2;
        public bool Digitlal2 { get { return _digitlal2; } set { _digitlal2 = value; } }

        [ByteSerializer(30, Mask = 0x04)]
        private bool _digitlal3;
        public bool Digitlal3 { get { return _digitlal3; } set { _digitlal3 = value; } }

        [ByteSerializer(30, Mask = 0x08)]
        private bool _f_StillStand;
        public bool F_StillStand { get { return _f_StillStand; } set { _f_StillStand = value; } }


        [ByteSerializer(30, Mask = 0x10)]
        private bool _f_Sensorfehler;
        public bool F_Sensorfehler { get { return _f_Sensorfehler; } set { _f_Sensorfehler = value; } }

        [ByteSerializer(30, Mask = 0x20)]
        private bool _f_Gap;
        public bool F_Gap { get { return _f_Gap; } set { _f_Gap = value; } }

        [ByteSerializer(30, Mask = 0x40)]
        private bool _f_StillstandGW;
        public bool F_StillstandGW { get { return _f_StillstandGW; } set { _f_StillstandGW = value; } }

        [ByteSerializer(30, Mask = 0x80)]
        private bool _f_Drehrichtung;
        public bool F_Drehrichtung { get { return _f_Drehrichtung; } set { _f_Drehrichtung = value; } }


        /// <summary>
        /// Byte 31 uses all eight bits, one field per mask.
        /// </summary>
        [ByteSerializer(31, Mask = 0x01)]
        private bool _f_OffsNachf;
        public bool F_OffsNachf { get { return _f_OffsNachf; } set { _f_OffsNachf = value; } }

        [ByteSerializer(31, Mask = 0x02)]
        private bool _f_PruefAktiv_1;
        public bool F_PruefAktiv_1 { get { return _f_PruefAktiv_1; } set { _f_PruefAktiv_1 = value; } }

        [ByteSerializer(31, Mask = 0x04)]
        private bool _f_PruefAktiv_2;
        public bool F_PruefAktiv_2 { get { return _f_PruefAktiv_2; } set { _f_PruefAktiv_2 = value; } }

        [ByteSerializer(31, Mask = 0x08)]
        private bool _o_Trip;
        public bool O_Trip { get { return _o_Trip; } set { _o_Trip = value; } }

        [ByteSerializer(31, Mask = 0x10)]
        private bool _o_CC1;
        public bool O_CC1 { get { return _o_CC1; } set { _o_CC1 = value; } }

        [ByteSerializer(31, Mask = 0x20)]
        private bool _o_CC2;
        public bool O_CC2 { get { return _o_CC2; } set { _o_CC2 = value; } }

        [ByteSerializer(31, Mask = 0x40)]
        private bool _o_CC3;
        public bool O_CC3 { get { return _o_CC3; } set { _o_CC3 = value; } }

        [ByteSerializer(31, Mask = 0x80)]
        private bool _o_Out1;
        public bool O_Out1 { get { return _o_Out1; } set { _o_Out1 = value; } }


        /// <summary>
        /// Byte 32 also maps all eight bits: five output flags at 0x01 to 0x10, followed by three
        /// flags at 0x20 to 0x80.
        /// </summary>
        [ByteSerializer(32, Mask = 0x01)]
        private bool _o_Out2;
        public bool O_Out2 { get { return _o_Out2; } set { _o_Out2 = value; } }

        [ByteSerializer(32, Mask = 0x02)]
        private bool _o_Out3;
        public bool O_Out3 { get { return _o_Out3; } set { _o_Out3 = value; } }

        [ByteSerializer(32, Mask = 0x04)]
        private bool _o_Out4;
        public bool O_Out4 { get { return _o_Out4; } set { _o_Out4 = value; } }

        [ByteSerializer(32, Mask = 0x08)]
        private bool _o_Out5;
        public bool O_Out5 { get { return _o_Out5; } set { _o_Out5 = value; } }

        [ByteSerializer(32, Mask = 0x10)]
        private bool _o_Out6;
        public bool O_Out6 { get { return _o_Out6; } set { _o_Out6 = value; } }

        [ByteSerializer(32, Mask = 0x20)]
        private bool _f_FailCompAn_A;
        public bool F_FailCompAn_A { get { return _f_FailCompAn_A; } set { _f_FailCompAn_A = value; } }

        [ByteSerializer(32, Mask = 0x40)]
        private bool _f_FailCompAn_B;
        public bool F_FailCompAn_B { get { return _f_FailCompAn_B; } set { _f_FailCompAn_B = value; } }

        [ByteSerializer(32, Mask = 0x80)]
        private bool _f_FailCompAn_C;
        public bool F_FailCompAn_C { get { return _f_FailCompAn_C; } set { _f_FailCompAn_C = value; } }


        /// <summary>
        /// Byte 33 likewise maps all eight bits.
        /// </summary>
        [ByteSerializer(33, Mask = 0x01)]
        private bool _f_Uebertemperatur;
        public bool F_Uebertemperatur { get { return _f_Uebertemperatur; } set { _f_Uebertemperatur = value; } }

        [ByteSerializer(33, Mask = 0x02)]
        private bool _f_RM1;
        public bool F_RM1 { get { return _f_RM1; } set { _f_RM1 = value; } }

        [ByteSerializer(33, Mask = 0x04)]
        private bool _f_RM2;
        public bool F_RM2 { get { return _f_RM2; } set { _f_RM2 = value; } }        

        [ByteSerializer(33, Mask = 0x08)]
        private bool _f_PB_PruefAk_1;
        public bool F_PB_PruefAk_1 { get { return _f_PB_PruefAk_1; } set { _f_PB_PruefAk_1 = value; } }

        [ByteSerializer(33, Mask = 0x10)]
        private bool _f_PB_PruefAk_2;
        public bool F_PB_PruefAk_2 { get { return _f_PB_PruefAk_2; } set { _f_PB_PruefAk_2 = value; } }

        [ByteSerializer(33, Mask = 0x20)]
        private bool _f_RES_Latch_HW;
        public bool F_RES_Latch_HW { get { return _f_RES_Latch_HW; } set { _f_RES_Latch_HW = value; } }

        [ByteSerializer(33, Mask = 0x40)]
        private bool _f_RES_Latch_SW;
        public bool F_RES_Latch_SW { get { return _f_RES_Latch_SW; } set { _f_RES_Latch_SW = value; } }

        [ByteSerializer(33, Mask = 0x80)]
        private bool _f_FailImpZahnr;
        public bool F_FailImpZahnr { get { return _f_FailImpZahnr; } set { _f_FailImpZahnr = value; } }


        /// <summary>
        /// In byte 34 the bit at 0x04 is bound to F_Free_1, so all eight bits are still mapped.
        /// </summary>
        [ByteSerializer(34, Mask = 0x01)]
        private bool _f_FailDrehPolr;
        public bool F_FailDrehPolr { get { return _f_FailDrehPolr; } set { _f_FailDrehPolr = value; } }

        [ByteSerializer(34, Mask = 0x02)]
        private bool _f_FailImpPolr;
        public bool F_FailImpPolr { get { return _f_FailImpPolr; } set { _f_FailImpPolr = value; } }

        [ByteSerializer(34, Mask = 0x04)]
        private bool _f_Free_1;
        public bool F_Free_1 { get { return _f_Free_1; } set { _f_Free_1 = value; } }

        [ByteSerializer(34, Mask = 0x08)]
        private bool _f_Trip_Relais;
        public bool F_Trip_Relais { get { return _f_Trip_Relais; } set { _f_Trip_Relais = value; } }

        [ByteSerializer(34, Mask = 0x10)]
        private bool _f_DrehrUmsch_3;
        public bool F_DrehrUmsch_3 { get { return _f_DrehrUmsch_3; } set { _f_DrehrUmsch_3 = value; } }

        [ByteSerializer(34, Mask = 0x20)]
        private bool _f_TempVA55;
        public bool F_TempVA55 { get { return _f_TempVA55; } set { _f_TempVA55 = value; } }

        [ByteSerializer(34, Mask = 0x40)]
        private bool _f_TempVA65;
        public bool F_TempVA65 { get { return _f_TempVA65; } set { _f_TempVA65 = value; } }

        [ByteSerializer(34, Mask = 0x80)]
        private bool _f_ADCFehler;
        public bool F_ADCFehler { get { return _f_ADCFehler; } set { _f_ADCFehler = value; } }


        /// <summary>
        /// Byte 35 binds only its two lowest bits; bits 0x04 to 0x80 are not read into any field.
        /// </summary>
        [ByteSerializer(35, Mask = 0x01)]
        private bool _f_PowerOnMode;
        public bool F_PowerOnMode { get { return _f_PowerOnMode; } set { _f_PowerOnMode = value; } }

        [ByteSerializer(35, Mask = 0x02)]
        private bool _f_Impuls_B;
        public bool F_Impuls_B { get { return _f_Impuls_B; } set { _f_Impuls_B = value; } }


        /// <summary>
        /// Offsets 36 and 37 are single bytes, so Var_Zaehne starts right after them at 38 and
        /// takes bytes 38 and 39.
        /// </summary>
        [ByteSerializer(36)]
        private byte _sw_hw_Error;
        public byte Sw_hw_Error { get { return _sw_hw_Error; } set { _sw_hw_Error = value; } }

        [ByteSerializer(37)]
        private byte _readPara;
        public byte ReadPara { get { return _readPara; } set { _readPara = value; } }

        [ByteSerializer(38)]
        private short _var_Zaehne;
        public short Var_Zaehne { get { return _var_Zaehne; } set { _var_Zaehne = value; } }
        
        /// <summary>
        /// Two one-byte counters at 40 and 41; as bytes they range from 0 to 255.
        /// </summary>
        [ByteSerializer(40)]
        private byte _warm_start_counter;
        public byte Warm_start_counter { get { return _warm_start_counter; } set { _warm_start_counter = value; } }

        [ByteSerializer(41)]
        private byte _eh02_error_counter;
        public byte Eh02_error_counter { get { return _eh02_error_counter; } set { _eh02_error_counter = value; } }
        

        /// <summary>
        /// Two 16-bit shorts at 42 and 44 fill bytes 42 to 45, just before the flag byte at 46.
        /// </summary>
        [ByteSerializer(42)]
        private short _stromSollwert1;
        public short StromSollwert1 { get { return _stromSollwert1; } set { _stromSollwert1 = value; } }

        [ByteSerializer(44)]
        private short _stromSollwert2;
        public short StromSollwert2 { get { return _stromSollwert2; } set { _stromSollwert2 = value; } }

        /// <summary>
        /// Byte 46 is another flag byte with all eight masks in use.
        /// </summary>
        [ByteSerializer(46, Mask = 0x01)]
        private bool _l_Out1;
        public bool L_Out1 { get { return _l_Out1; } set { _l_Out1 = value; } }

        [ByteSerializer(46, Mask = 0x02)]
        private bool _l_Out2;
        public bool L_Out2 { get { return _l_Out2; } set { _l_Out2 = value; } }

        [ByteSerializer(46, Mask = 0x04)]
        private bool _l_Out3;
        public bool L_Out3 { get { return _l_Out3; } set { _l_Out3 = value; } }

        [ByteSerializer(46, Mask = 0x08)]
        private bool _l_Out4;
        public bool L_Out4 { get { return _l_Out4; } set { _l_Out4 = value; } }

        [ByteSerializer(46, Mask = 0x10)]
        private bool _l_Out5;
        public bool L_Out5 { get { return _l_Out5; } set { _l_Out5 = value; } }

        [ByteSerializer(46, Mask = 0x20)]
        private bool _l_Out6;
        public bool L_Out6 { get { return _l_Out6; } set { _l_Out6 = value; } }

        [ByteSerializer(46, Mask = 0x40)]
        private bool _l_CC1;
        public bool L_CC1 { get { return _l_CC1; } set { _l_CC1 = value; } }

        [ByteSerializer(46, Mask = 0x80)]
        private bool _l_Trip;
        public bool L_Trip { get { return _l_Trip; } set { _l_Trip = value; } }



        /// <summary>
        /// Byte 47 maps bits 0x01 to 0x40; bit 0x80 is not read into any field.
        /// </summary>
        [ByteSerializer(47, Mask = 0x01)]
        private bool _f_Passwordstatus;
        public bool F_PasswordStatus { get { return _f_Passwordstatus; } set { _f_Passwordstatus = value; } }

        [ByteSerializer(47, Mask = 0x02)]
        private bool _f_DefaultCfg;
        public bool F_DefaultCfg { get { return _f_DefaultCfg; } set { _f_DefaultCfg = value; } }

        [ByteSerializer(47, Mask = 0x04)]
        private bool _f_Stromausgangsfehler;
        public bool F_Stromausgangsfehler { get { return _f_Stromausgangsfehler; } set { _f_Stromausgangsfehler = value; } }

        [ByteSerializer(47, Mask = 0x08)]
        private bool _f_ProfibusFehler;
        public bool F_ProfibusFehler { get { return _f_ProfibusFehler; } set { _f_ProfibusFehler = value; } }

        [ByteSerializer(47, Mask = 0x10)]
        private bool _f_GerätNichtGetestet;
        public bool F_GerätNichtGetestet { get { return _f_GerätNichtGetestet; } set { _f_GerätNichtGetestet = value; } }

        [ByteSerializer(47, Mask = 0x20)]
        private bool _f_InternerKommunikationFehler;
        public bool F_InternerKommunikationFehler { get { return _f_InternerKommunikationFehler; } set { _f_InternerKommunikationFehler = value; } }

        [ByteSerializer(47, Mask = 0x40)]
        private bool _f_ProfibusHardwareVorhanden;
        public bool F_ProfibusHardwareVorhanden { get { return _f_ProfibusHardwareVorhanden; } set { _f_ProfibusHardwareVorhanden = value; } }


        /// <summary>
        /// An unsigned 32-bit value at bytes 48 to 51 is followed by unsigned 16-bit values at 52
        /// and 54, so none of these three can hold a negative number.
        /// </summary>
        [ByteSerializer(48)]
        private UInt32 _drehzahlSpitzenwert;
        public UInt32 DrehzahlSpitzenwert { get { return _drehzahlSpitzenwert; } set { _drehzahlSpitzenwert = value; } }

        [ByteSerializer(52)]
        private UInt16 _kaltstartSafe;
        public UInt16 KaltstartSafe { get { return _kaltstartSafe; } set { _kaltstartSafe = value; } }

        [ByteSerializer(54)]
        private UInt16 _kaltstartSub;
        public UInt16 KaltstartSub { get { return _kaltstartSub; } set { _kaltstartSub = value; } }

        /// <summary>
        /// The short at 56 and the byte at 58 end the data; byte 58 is the last data byte counted
        /// in TELEGRAM_LENGTH.
        /// </summary>
        [ByteSerializer(56)]
        private short _maxTemperatur;
        public short MaxTemperatur { get { return _maxTemperatur; } set { _maxTemperatur = value; } }

        [ByteSerializer(58)]
        private byte _aufsatzPltType;
        public byte AufsatzPltType { get { return _aufsatzPltType; } set { _aufsatzPltType = value; } }


        /// <summary>
        ///     Methode, um die aktuelle groesse anzugeben.
        /// </summary>
        /// <returns></returns>
        public override int GetLength()
        {
            // Returns the constant rather than the size of any received buffer, so callers sizing
            // arrays get 61 regardless of the data.
            return TELEGRAM_LENGTH;
        }

        /// <summary>
        ///     Methode, um die Objektattribute zu setzen.
        /// </summary>
        /// <param name="buffer"></param>
        protected override void FromBytes(byte[] buffer)
        {
            // Populates this object by handing the buffer and the instance to
            // ByteSerializerFactory, which works from the attribute layout declared above.
            ByteSerializerFactory.FillFields(buffer, this);
        }

        public override byte[] getBytes()
        {
            // Serializes the attributed fields, then appends the bytes of CRC.CalcNewCRC computed
            // over them. BitConverter uses machine byte order, so on little-endian hosts the low
            // byte of the CRC comes first.
            List<byte> list = ByteSerializerFactory.ToBytes(this).ToList();
            list.AddRange(System.BitConverter.GetBytes(CRC.CalcNewCRC(list.ToArray())));
            return list.ToArray();
        }


        /// <summary>
        /// o must not be null, since o.GetType() is called on it first. The loop walks from o's
        /// runtime type up through each base type, because GetFields on one type does not return
        /// private fields declared on its base types. This way any private fields of base classes
        /// such as Data_3_0 are copied as well.
        /// </summary>
        public void Update(MMS6370StatusData o)
        {
            MMS6370StatusData t = this;
            for (System.Type type = o.GetType(); type != null; type = type.BaseType)
            {
                UpdateForType(type, o, t);
            }
        }

        private static void UpdateForType(System.Type type, MMS6370StatusData source, MMS6370StatusData destination)
        {
            // Instance together with NonPublic selects the private backing fields such as
            // _drehzahl. The public properties are not used, so their setters never run during the
            // copy.
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (var field in fields)
            {
                // Each value is assigned as it stands: value-type fields are copied, while any
                // reference-type field would end up shared between the two objects.
                field.SetValue(destination, field.GetValue(source));
            }
        }
    }
}
