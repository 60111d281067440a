/*
 * Maps a 63-byte status telegram onto typed fields and back. Each private field carries a
 * ByteSerializer attribute that gives its byte offset, and flag fields also give a bit mask.
 * ByteSerializerFactory uses these attributes to fill the fields from a received buffer in
 * FromBytes and to rebuild the bytes in getBytes, which then appends a CRC computed over the
 * serialized fields. The public properties read and write the backing fields directly, so a value
 * set through them is what the next getBytes call emits. Update copies the non-public instance
 * fields of another instance into this one, level by level up the type hierarchy.
 */
namespace Plugin_DOPS_300.DataTypes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The layout is fixed by the attribute offsets. To move, add or resize a field, check that its
    /// offset range overlaps no other field and that TELEGRAM_LENGTH still matches the highest byte
    /// in use.
    /// </summary>
    public class MMS6370StatusData : Data_3_0
    {
        /// <summary>
        /// The attributed fields span offsets 0 through 60: the last is a one-byte field at 60, so
        /// 61 bytes. The declared length of 63 therefore leaves two bytes beyond the fields.
        /// </summary>
        public const int TELEGRAM_LENGTH = 63;

        /// <summary>
        /// The three int fields take four bytes each and sit back to back at 0, 4 and 8. Byte 12 is
        /// the first free byte.
        /// </summary>
        [ByteSerializer(0)]
        private int _drehzahl;

        [ByteSerializer(4)]
        private int _drehzahl_un;

        [ByteSerializer(8)]
        private int _beschleunigung;

        /// <summary>
        /// The short fields take two bytes each, from 12 through 29. For example, _temp at 22 uses
        /// bytes 22 and 23, and the next field starts at 24.
        /// </summary>
        [ByteSerializer(12)]
        private short _uSens;

        [ByteSerializer(14)]
        private short _uSensMin;

        [ByteSerializer(16)]
        private short _uSensMax;

        [ByteSerializer(18)]
        private short _uTrigMin;

        [ByteSerializer(20)]
        private short _uTrigMax;

        [ByteSerializer(22)]
        private short _temp;

        [ByteSerializer(24)]
        private short _analogA;

        [ByteSerializer(26)]
        private short _analogB;

        [ByteSerializer(28)]
        private short _analogC;

        /// <summary>
        /// Bytes 30 through 34 each hold eight bool flags, one per mask bit from 0x01 to 0x80. Each
        /// bool takes the bit its Mask selects. For example, if byte 30 is 0x28, the 0x08 and 0x20
        /// bits are set, so _f_StillStand and _f_Gap read true and the other six flags in that byte
        /// read false.
        /// </summary>
        [ByteSerializer(30, Mask = 0x01)]
        private bool _pulsB;

        [ByteSerializer(30, Mask = 0x02)]
        private bool _digitlal2;
        
        [ByteSerializer(30, Mask = 0x04)]
        private bool _digitlal3;

        [ByteSerializer(30, Mask = 0x08)]
        private bool _f_StillStand;

        [ByteSerializer(30, Mask = 0x10)]
        private bool _f_Sensorfehler;

        [ByteSerializer(30, Mask = 0x20)]
        private bool _f_Gap;

        [ByteSerializer(30, Mask = 0x40)]
        private bool _f_StillstandGW;

        [ByteSerializer(30, Mask = 0x80)]
        private bool _f_Drehrichtung;

        /// <summary>
        /// Second flag byte: offset 31, all eight bits assigned.
        /// </summary>
        [ByteSerializer(31, Mask = 0x01)]
        private bool _f_OffsNachf;

        [ByteSerializer(31, Mask = 0x02)]
        private bool _f_PruefAktiv_1;

        [ByteSerializer(31, Mask = 0x04)]
        private bool _f_PruefAktiv_2;

        [ByteSerializer(31, Mask = 0x08)]
        private bool _o_Trip;

        [ByteSerializer(31, Mask = 0x10)]
        private bool _o_CC1;

        [ByteSerializer(31, Mask = 0x20)]
        private bool _o_CC2;

        [ByteSerializer(31, Mask = 0x40)]
        private bool _o_CC3;

        [ByteSerializer(31, Mask = 0x80)]
        private bool _o_Out1;

        /// <summary>
        /// Third flag byte: offset 32, all eight bits assigned.
        /// </summary>
        [ByteSerializer(32, Mask = 0x01)]
        private bool _o_Out2;

        [ByteSerializer(32, Mask = 0x02)]
        private bool _o_Out3;

        [ByteSerializer(32, Mask = 0x04)]
        private bool _o_Out4;

        [ByteSerializer(32, Mask = 0x08)]
        private bool _o_Out5;

        [ByteSerializer(32, Mask = 0x10)]
        private bool _o_Out6;

        [ByteSerializer(32, Mask = 0x20)]
        private bool _f_FailCompAn_A;

        [ByteSerializer(32, Mask = 0x40)]
        private bool _f_FailCompAn_B;

        [ByteSerializer(32, Mask = 0x80)]
        private bool _f_FailCompAn_C;

        /// <summary>
        /// Fourth flag byte: offset 33, all eight bits assigned.
        /// </summary>
        [ByteSerializer(33, Mask = 0x01)]
        private bool _f_Uebertemperatur;

        [ByteSerializer(33, Mask = 0x02)]
        private bool _f_RM1;

        [ByteSerializer(33, Mask = 0x04)]
        private bool _f_RM2;

        [ByteSerializer(33, Mask = 0x08)]
        private bool _f_PB_PruefAk_1;

        [ByteSerializer(33, Mask = 0x10)]
        private bool _f_PB_PruefAk_2;

        [ByteSerializer(33, Mask = 0x20)]
        private bool _f_RES_Latch_HW;

        [ByteSerializer(33, Mask = 0x40)]
        private bool _f_RES_Latch_SW;

        [ByteSerializer(33, Mask = 0x80)]
        private bool _f_FailImpZahnr;

        /// <summary>
        /// Fifth flag byte: offset 34, all eight bits assigned.
        /// </summary>
        [ByteSerializer(34, Mask = 0x01)]
        private bool _f_FailDrehPolr;

        [ByteSerializer(34, Mask = 0x02)]
        private bool _f_FailImpPolr;

        [ByteSerializer(34, Mask = 0x04)]
        private bool _f_Free_1;

        [ByteSerializer(34, Mask = 0x08)]
        private bool _f_Trip_Relais;

        [ByteSerializer(34, Mask = 0x10)]
        private bool _f_DrehrUmsch_3;

        [ByteSerializer(34, Mask = 0x20)]
        private bool _f_TempVA55;

        [ByteSerializer(34, Mask = 0x40)]
        private bool _f_TempVA65;

        [ByteSerializer(34, Mask = 0x80)]
        private bool _f_ADCFehler;

        /// <summary>
        /// Byte 35 uses only the 0x01 and 0x02 bits. The upper six bits have no field, so they are
        /// not captured when reading.
        /// </summary>
        [ByteSerializer(35, Mask = 0x01)]
        private bool _f_PowerOnMode;

        [ByteSerializer(35, Mask = 0x02)]
        private bool _f_Impuls_B;

        /// <summary>
        /// Bytes 36 and 37 are single-byte values, so each ranges from 0 to 255 with no byte-order
        /// concern.
        /// </summary>
        [ByteSerializer(36)]
        private byte _sw_hw_Error;

        [ByteSerializer(37)]
        private byte _readPara;

        /// <summary>
        /// Two-byte field at 38–39. It keeps the even alignment of the shorts before it, so the
        /// single bytes that follow start at 40.
        /// </summary>
        [ByteSerializer(38)]
        private short _var_Zaehne;

        /// <summary>
        /// Four one-byte fields fill offsets 40 through 43 in order. Each byte counter stops at 255
        /// in this representation.
        /// </summary>
        [ByteSerializer(40)]
        private byte _warm_start_counter;

        [ByteSerializer(41)]
        private byte _eh02_error_counter;

        [ByteSerializer(42)]
        private byte _tripEvent;

        [ByteSerializer(43)]
        private byte _frei;

        /// <summary>
        /// Two signed shorts at 44–45 and 46–47. Each ranges from -32768 to 32767.
        /// </summary>
        [ByteSerializer(44)]
        private short _stromSollwert1;

        [ByteSerializer(46)]
        private short _stromSollwert2;

        /// <summary>
        /// Byte 48 is a full flag byte with all eight bits assigned. The mask order here differs
        /// from that of byte 31, so check each Mask rather than the field order when mapping bits.
        /// </summary>
        [ByteSerializer(48, Mask = 0x01)]
        private bool _l_Out1;

        [ByteSerializer(48, Mask = 0x02)]
        private bool _l_Out2;

        [ByteSerializer(48, Mask = 0x04)]
        private bool _l_Out3;

        [ByteSerializer(48, Mask = 0x08)]
        private bool _l_Out4;

        [ByteSerializer(48, Mask = 0x10)]
        private bool _l_Out5;

        [ByteSerializer(48, Mask = 0x20)]
        private bool _l_Out6;

        [ByteSerializer(48, Mask = 0x40)]
        private bool _l_CC1;

        [ByteSerializer(48, Mask = 0x80)]
        private bool _l_Trip;

        /// <summary>
        /// Byte 49 assigns the bits 0x01 through 0x40. The 0x80 bit has no field.
        /// </summary>
        [ByteSerializer(49, Mask = 0x01)]
        private bool _f_Passwordstatus;

        [ByteSerializer(49, Mask = 0x02)]
        private bool _f_DefaultCfg;

        [ByteSerializer(49, Mask = 0x04)]
        private bool _f_Stromausgangsfehler;

        [ByteSerializer(49, Mask = 0x08)]
        private bool _f_ProfibusFehler;

        [ByteSerializer(49, Mask = 0x10)]
        private bool _f_GerätNichtGetestet;

        [ByteSerializer(49, Mask = 0x20)]
        private bool _f_InternerKommunikationFehler;

        [ByteSerializer(49, Mask = 0x40)]
        private bool _f_ProfibusHardwareVorhanden;

        /// <summary>
        /// Unsigned four-byte value at 50–53. Unlike the int fields at 0, 4 and 8, it cannot be
        /// negative.
        /// </summary>
        [ByteSerializer(50)]
        private uint _drehzahlSpitzenwert;

        /// <summary>
        /// Two unsigned shorts at 54–55 and 56–57. Each ranges from 0 to 65535.
        /// </summary>
        [ByteSerializer(54)]
        private ushort _kaltstartSafe;

        [ByteSerializer(56)]
        private ushort _kaltstartSub;

        /// <summary>
        /// Signed short at 58–59, so negative values are representable.
        /// </summary>
        [ByteSerializer(58)]
        private short _maxTemperatur;

        /// <summary>
        /// The final field, at offset 60. It is the highest byte the attributes cover.
        /// </summary>
        [ByteSerializer(60)]
        private byte _aufsatzPltType;

        #region public override methods

        /// <summary>
        /// Returns the fixed telegram size rather than counting fields, so it must be edited by
        /// hand whenever the layout changes.
        /// </summary>
        public override int GetLength()
        {
            return TELEGRAM_LENGTH;
        }

        #endregion

        #region protected override methods

        /// <summary>
        /// Fills the attributed fields from the buffer according to their offsets and masks. Only
        /// attributed fields change; anything else on the object keeps its current value.
        /// </summary>
        protected override void FromBytes(byte[] buffer)
        {
            ByteSerializerFactory.FillFields(buffer, this);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Serializes the attributed fields, then appends the CRC bytes. The CRC covers only the
        /// serialized fields and not itself, so a receiver must check it against the bytes that
        /// precede it.
        /// </summary>
        public override byte[] getBytes()
        {
            // Copies the serialized bytes into a list so that the CRC bytes can be appended after
            // them.
            List<byte> bytes = ByteSerializerFactory.ToBytes(this).ToList();
            // BitConverter.GetBytes writes the CRC value in the machine's native byte order. The
            // CRC is computed over a snapshot of the list taken before the append.
            bytes.AddRange(BitConverter.GetBytes(CRC.CalcNewCRC(bytes.ToArray())));

            return bytes.ToArray();
        }

        #endregion
        #region public properties

        /// <summary>
        /// Setting a property writes only the backing field. The change reaches the wire on the
        /// next getBytes call because serialization reads the field.
        /// </summary>
        public int Drehzahl
        {
            get { return _drehzahl; }
            set { _drehzahl = value; }
        }

        public int Beschleunigung
        {
            get { return _beschleunigung; }
            set { _beschleunigung = value; }
        }

        public bool F_StillStand
        {
            get { return _f_StillStand; }
            set { _f_StillStand = value; }
        }

        public bool F_Sensorfehler
        {
            get { return _f_Sensorfehler; }
            set { _f_Sensorfehler = value; }
        }

        public bool F_Gap
        {
            get { return _f_Gap; }
            set { _f_Gap = value; }
        }

        public bool F_StillstandGW
        {
            get { return _f_StillstandGW; }
            set { _f_StillstandGW = value; }
        }

        public bool F_Drehrichtung
        {
            get { return _f_Drehrichtung; }
            set { _f_Drehrichtung = value; }
        }

        public bool F_OffsNachf
        {
            get { return _f_OffsNachf; }
            set { _f_OffsNachf = value; }
        }

        public bool F_PruefAktiv_1
        {
            get { return _f_PruefAktiv_1; }
            set { _f_PruefAktiv_1 = value; }
        }

        public bool F_PruefAktiv_2
        {
            get { return _f_PruefAktiv_2; }
            set { _f_PruefAktiv_2 = value; }
        }

        public bool O_CC1
        {
            get { return _o_CC1; }
            set { _o_CC1 = value; }
        }

        public bool O_CC2
        {
            get { return _o_CC2; }
            set { _o_CC2 = value; }
        }

        public bool O_CC3
        {
            get { return _o_CC3; }
            set { _o_CC3 = value; }
        }

        public bool O_Out1
        {
            get { return _o_Out1; }
            set { _o_Out1 = value; }
        }

        public bool O_Out2
        {
            get { return _o_Out2; }
            set { _o_Out2 = value; }
        }

        public bool O_Out3
        {
            get { return _o_Out3; }
            set { _o_Out3 = value; }
        }

        public bool O_Out4
        {
            get { return _o_Out4; }
            set { _o_Out4 = value; }
        }

        public bool O_Out5
        {
            get { return _o_Out5; }
            set { _o_Out5 = value; }
        }

        public bool O_Out6
        {
            get { return _o_Out6; }
            set { _o_Out6 = value; }
        }

        public bool L_CC1
        {
            get { return _l_CC1; }
            set { _l_CC1 = value; }
        }

        public bool L_Out1
        {
            get { return _l_Out1; }
            set { _l_Out1 = value; }
        }

        public bool L_Out2
        {
            get { return _l_Out2; }
            set { _l_Out2 = value; }
        }

        public bool L_Out3
        {
            get { return _l_Out3; }
            set { _l_Out3 = value; }
        }

        public bool L_Out4
        {
            get { return _l_Out4; }
            set { _l_Out4 = value; }
        }

        public bool L_Out5
        {
            get { return _l_Out5; }
            set { _l_Out5 = value; }
        }

        public bool L_Out6
        {
            get { return _l_Out6; }
            set { _l_Out6 = value; }
        }

        public bool F_FailCompAn_A
        {
            get { return _f_FailCompAn_A; }
            set { _f_FailCompAn_A = value; }
        }

        public bool F_FailCompAn_B
        {
            get { return _f_FailCompAn_B; }
            set { _f_FailCompAn_B = value; }
        }

        public bool F_FailCompAn_C
        {
            get { return _f_FailCompAn_C; }
            set { _f_FailCompAn_C = value; }
        }

        /// <summary>
        /// The analog values, like the other short properties, are exposed as raw integers with no
        /// scaling applied.
        /// </summary>
        public short AnalogA
        {
            get { return _analogA; }
            set { _analogA = value; }
        }

        public short AnalogB
        {
            get { return _analogB; }
            set { _analogB = value; }
        }

        public short AnalogC
        {
            get { return _analogC; }
            set { _analogC = value; }
        }

        public short USens
        {
            get { return _uSens; }
            set { _uSens = value; }
        }

        public short USensMin
        {
            get { return _uSensMin; }
            set { _uSensMin = value; }
        }

        public short USensMax
        {
            get { return _uSensMax; }
            set { _uSensMax = value; }
        }

        public short UTrigMin
        {
            get { return _uTrigMin; }
            set { _uTrigMin = value; }
        }

        public short UTrigMax
        {
            get { return _uTrigMax; }
            set { _uTrigMax = value; }
        }

        public short Temp
        {
            get { return _temp; }
            set { _temp = value; }
        }


        /// <summary>
        /// These flags come from the low three bits of byte 30: 0x01, 0x02 and 0x04.
        /// </summary>
        public bool PulsB
        {
            get { return _pulsB; }
            set { _pulsB = value; }
        }

        public bool Digitlal2
        {
            get { return _digitlal2; }
            set { _digitlal2 = value; }
        }

        public bool Digitlal3
        {
            get { return _digitlal3; }
            set { _digitlal3 = value; }
        }


        public bool F_PB_PruefAk_1
        {
            get { return _f_PB_PruefAk_1; }
            set { _f_PB_PruefAk_1 = value; }
        }

        public bool F_PB_PruefAk_2
        {
            get { return _f_PB_PruefAk_2; }
            set { _f_PB_PruefAk_2 = value; }
        }

        /// <summary>
        /// Reads the 0x08 bit of byte 31.
        /// </summary>
        public bool O_Trip
        {
            get { return _o_Trip; }
            set { _o_Trip = value; }
        }

        /// <summary>
        /// Flags from byte 33: 0x01, 0x02 and 0x04 respectively.
        /// </summary>
        public bool F_Uebertemperatur
        {
            get { return _f_Uebertemperatur; }
            set { _f_Uebertemperatur = value; }
        }

        public bool F_RM1
        {
            get { return _f_RM1; }
            set { _f_RM1 = value; }
        }

        public bool F_RM2
        {
            get { return _f_RM2; }
            set { _f_RM2 = value; }
        }


        /// <summary>
        /// The latch flags come from byte 33, with SW at 0x40 and HW at 0x20. They are declared
        /// here in the reverse of their field order.
        /// </summary>
        public bool F_RES_Latch_SW
        {
            get { return _f_RES_Latch_SW; }
            set { _f_RES_Latch_SW = value; }
        }

        public bool F_RES_Latch_HW
        {
            get { return _f_RES_Latch_HW; }
            set { _f_RES_Latch_HW = value; }
        }

        public bool F_FailImpZahnr
        {
            get { return _f_FailImpZahnr; }
            set { _f_FailImpZahnr = value; }
        }

        public bool F_FailDrehPolr
        {
            get { return _f_FailDrehPolr; }
            set { _f_FailDrehPolr = value; }
        }

        public bool F_FailImpPolr
        {
            get { return _f_FailImpPolr; }
            set { _f_FailImpPolr = value; }
        }

        public bool F_Free_1
        {
            get { return _f_Free_1; }
            set { _f_Free_1 = value; }
        }

        public bool F_Trip_Relais
        {
            get { return _f_Trip_Relais; }
            set { _f_Trip_Relais = value; }
        }

        public bool F_DrehrUmsch_3
        {
            get { return _f_DrehrUmsch_3; }
            set { _f_DrehrUmsch_3 = value; }
        }

        public bool F_TempVA55
        {
            get { return _f_TempVA55; }
            set { _f_TempVA55 = value; }
        }

        public bool F_TempVA65
        {
            get { return _f_TempVA65; }
            set { _f_TempVA65 = value; }
        }

        public bool F_ADCFehler
        {
            get { return _f_ADCFehler; }
            set { _f_ADCFehler = value; }
        }

        /// <summary>
        /// The only two flags taken from byte 35.
        /// </summary>
        public bool F_PowerOnMode
        {
            get { return _f_PowerOnMode; }
            set { _f_PowerOnMode = value; }
        }

        public bool F_Impuls_B
        {
            get { return _f_Impuls_B; }
            set { _f_Impuls_B = value; }
        }

        public byte ReadPara
        {
            get { return _readPara; }
            set { _readPara = value; }
        }

        /// <summary>
        /// Exposes the raw byte at offset 36 without interpreting its individual bits.
        /// </summary>
        public byte Sw_hw_Error
        {
            get { return _sw_hw_Error; }
            set{ _sw_hw_Error = value;}
        }

        public short Var_Zaehne
        {
            get { return _var_Zaehne; }
            set { _var_Zaehne = value; }
        }

        public byte Warm_start_counter
        {
            get { return _warm_start_counter; }
            set { _warm_start_counter = value; }
        }

        public byte Eh02_error_counter
        {
            get { return _eh02_error_counter; }
            set { _eh02_error_counter = value; }
        }


        /// <summary>
        /// Reads the 0x80 bit of byte 48.
        /// </summary>
        public bool L_Trip
        {
            get { return _l_Trip; }
            set { _l_Trip = value; }
        }

        /// <summary>
        /// Signed four-byte value at offset 4, unlike DrehzahlSpitzenwert, which is unsigned.
        /// </summary>
        public int Drehzahl_un
        {
            get { return _drehzahl_un; }
            set { _drehzahl_un = value; }
        }

        /// <summary>
        /// Unsigned, so a value above int.MaxValue survives a round trip. Converting it to int can
        /// overflow.
        /// </summary>
        public uint DrehzahlSpitzenwert
        {
            get { return _drehzahlSpitzenwert; }
            set { _drehzahlSpitzenwert = value; }
        }

        public ushort KaltstartSafe
        {
            get { return _kaltstartSafe; }
            set { _kaltstartSafe = value; }
        }

        public short StromSollwert1
        {
            get { return _stromSollwert1; }
            set { _stromSollwert1 = value; }
        }

        public short StromSollwert2
        {
            get { return _stromSollwert2; }
            set { _stromSollwert2 = value; }
        }
        

        public ushort KaltstartSub
        {
            get { return _kaltstartSub; }
            set { _kaltstartSub = value; }
        }

        public short MaxTemperatur
        {
            get { return _maxTemperatur; }
            set { _maxTemperatur = value; }
        }

        /// <summary>
        /// Raw byte at offset 60, the last field of the telegram.
        /// </summary>
        public byte AufsatzPltType
        {
            get { return _aufsatzPltType; }
            set { _aufsatzPltType = value; }
        }

        #region Part_1

        /// <summary>
        /// Flags from byte 49, bits 0x01 through 0x40. The property name capitalizes "Status" while
        /// the field does not.
        /// </summary>
        public bool F_PasswordStatus
        {
            get { return _f_Passwordstatus; }
            set { _f_Passwordstatus = value; }
        }

        public bool F_DefaultCfg
        {
            get { return _f_DefaultCfg; }
            set { _f_DefaultCfg = value; }
        }


        public bool F_Stromausgangsfehler
        {
            get { return _f_Stromausgangsfehler; }
            set { _f_Stromausgangsfehler = value; }
        }

        public bool F_ProfibusFehler
        {
            get { return _f_ProfibusFehler; }
            set { _f_ProfibusFehler = value; }
        }


        public bool F_GerätNichtGetestet
        {
            get { return _f_GerätNichtGetestet; }
            set { _f_GerätNichtGetestet = value; }
        }       
        

        public bool F_InternerKommunikationFehler
        {
            get { return _f_InternerKommunikationFehler; }
            set { _f_InternerKommunikationFehler = value; }
        }       
        

        public bool F_ProfibusHardwareVorhanden
        {
            get { return _f_ProfibusHardwareVorhanden; }
            set { _f_ProfibusHardwareVorhanden = value; }
        }
        
        
        #endregion

        #endregion

        #region public methods
        
        /// <summary>
        /// Copies the non-public instance fields of o onto this instance, starting at o's runtime
        /// type and walking up through each BaseType. The walk is needed because GetFields on a
        /// derived type does not return private fields declared in its base classes, such as those
        /// of Data_3_0. A null o throws a NullReferenceException at o.GetType().
        /// </summary>
        public void Update(MMS6370StatusData o)
        {
            // Named alias of this, used as the target of each copy.
            MMS6370StatusData destination = this;
            Type type = o.GetType();

            // Ends after System.Object, whose BaseType is null.
            while (type != null)
            {
                // Inherited protected or internal fields can appear at more than one level.
                // Copying them again writes the same value, so the result is unchanged.
                UpdateForType(type, o, destination);
                type = type.BaseType;
            }
        }

        #endregion

        #region private static methods

        /// <summary>
        /// Copies the fields declared at one level of the hierarchy. It relies on source and
        /// destination both being MMS6370StatusData so that every FieldInfo found applies to both
        /// objects.
        /// </summary>
        private static void UpdateForType(Type type, MMS6370StatusData source, MMS6370StatusData destination)
        {
            // The flags select instance fields that are not public, including private ones
            // declared on this type. Public and static fields are skipped.
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (FieldInfo fieldInfo in fields)
            {
                // Value-type fields, which include every field shown here, are copied by value. A
                // reference-type field in a base class would end up shared between the two
                // instances.
                fieldInfo.SetValue(destination, fieldInfo.GetValue(source));
            }
        }

        #endregion
    }
}
