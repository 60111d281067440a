/*
 * Turns the numeric code of a failed device command into an exception whose message is readable
 * text. Both constructors pass their code to getErrorMsg and hand the result to the base Exception
 * constructor. The short constructor passes its code as it is. The byte-pair constructor first
 * packs the sub code into the high byte and the error code into the low byte, for example sub 0x03
 * and code 0x20 giving 0x320. getErrorMsg looks that 16-bit value up in a fixed table and falls
 * back to a generic text, so every code yields some message.
 */
using System;
using System.Collections.Generic;

namespace Plugin_DOPS_200.Exceptions
{
    /// <summary>
    /// Custom exception when a Command fails on the DOP device.
    /// </summary>
    public class CmdFailException : Exception
    {
        /// <summary>
        /// Error message for command fail reason.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        private static String getErrorMsg(short errorCode)
        {
            // The table is built again on every call and is local to the call, so no state is
            // shared between exceptions or threads. Keys are short because both constructors end
            // with a short code.
            Dictionary<short, String> dict = new Dictionary<short, String>();
            // Codes from 0x0001 up to 0x002A are plain error codes with no sub code. Through the
            // byte-pair constructor they arrive with a sub code of 0, since 0x100 * 0 + code
            // leaves the code unchanged.
            dict[0x0001] = "ERR_MODULTYPE: Invalid modultype";
            dict[0x0002] = "ERR_CMD : Unknown command";
            dict[0x0003] = "ERR_PARAMETER1 : Error in parameter 1";
            dict[0x0004] = "ERR_PARAMETER2 : Error in parameter 2";
            dict[0x0005] = "ERR_PARAMETER3 : Error in parameter 3";
            dict[0x0006] = "ERR_LEN: Invalid length";
            dict[0x0007] = "ERR_CRC: Checksum error";
            dict[0x0013] = "ERR_STORE : Error while saving calibration";
            // This 0x20 entry is the generic configuration error. It is the one used when the
            // byte-pair constructor gets code 0x20 with sub code 0. A non-zero sub code selects
            // one of the more specific 0x..20 entries further down.
            dict[0x0020] = "ERR_CFG : Wrong CFG-Type or Subtype";
            dict[0x0022] = "ERR_NO_CFG : No CFG found";
            dict[0x0025] = "ERR_SYSTEM_STOPPED : System was stopped";
            dict[0x0026] = "ERR_NO_DATA : No measurement data available";
            dict[0x0027] = "ERR_WRONG_DATA : Fehler in den Daten";
            dict[0x0028] = "ERR_INTERNAL : Interner Fehler, z.B. int. Kommunikationsfehler ";
            dict[0x0029] = "ERR_NO_FREEZE_DATA : Keine eingeforeren Daten vorhanden ";
            dict[0x002A] = "ERR_NO_CALIBRATION : Keine Kalibrierdaten vorhanden bzw. Gerät nicht getestet";
            dict[0x0055] = "ERR_ERR : unbekannter Fehler";
            // These three keys also fit in the low byte alone. They therefore match only when the
            // sub code is 0, for example code 0xCC with sub 0 giving 0x00CC.
            dict[0xA0] = "ERR_PASSW : Password error";
            dict[0xCC] = "ERR_INPROGRESS : Befehl zur Zeit nicht möglich";
            dict[0xFF] = "ERR_TIMEOUT :\tTimeout expired";
            // From here each key is sub * 0x100 + 0x20. The low byte 0x20 marks a configuration
            // error and the high byte names the rejected setting. For example, code 0x20 with sub
            // 0x07 gives 0x720, the lower trigger threshold entry.
            dict[0x120] = "ERR_CFG : Trip-Mode (u8TripMode)";
            dict[0x220] = "ERR_CFG : Messmode (u8MessMode)";
            dict[0x320] = "ERR_CFG : Messart (u8Messart)";
            dict[0x420] = "ERR_CFG : Symmetry (u8Symmetry)";
            dict[0x520] = "ERR_CFG : Zähnezahl (u16Zaehne)";
            dict[0x620] = "ERR_CFG : Obere Triggerschwelle (s16Ob_Tr_Schw)";
            dict[0x720] = "ERR_CFG : Untere Triggerschwelle (s16Un_Tr_Schw)";
            dict[0x820] = "ERR_CFG : Maximale Gap-Schwelle (s16Gap_Schw_Max)";
            dict[0x920] = "ERR_CFG : Minimale Gap-Schwelle (s16Gap_Schw_Min)";
            dict[0xA20] = "ERR_CFG : Beschleunigungsberuhigungszeit (u16BeschBeruhigung)";
            dict[0xB20] = "ERR_CFG : Stillstandszeit Allgemein (u16Stillstand)";
            dict[0xC20] = "ERR_CFG : Stillstandszeit Grenzwerte (u16StillstandGW)";
            dict[0xD20] = "ERR_CFG : Prüfwert 1 (u16Pruefwert_1)";
            dict[0xE20] = "ERR_CFG : Prüfwert 2 (u16Pruefwert_2)";
            dict[0xF20] = "ERR_CFG : Channel Ok Funktion (u8CC_Funktion)";
            dict[0x1020] = "ERR_CFG : Grenzwertunterdrückung (u8S_GWU)";
            dict[0x1120] = "ERR_CFG : Offsetnachführung (u8OffsNachf)";
            dict[0x1220] = "ERR_CFG : Vorzugsdrehrichtung (u8VorzDrehrichtung)";
            dict[0x1320] = "ERR_CFG : Reset Drehrichung aktiv (u8DrehAktiv)";
            dict[0x1420] = "ERR_CFG : Sensorumschaltung aktiv (u8SensorUmschAktiv)";
            dict[0x1520] = "ERR_CFG : Impulsfunktion aktiv (u8ImpulseFunktion)";
            // Entries here come in groups of six consecutive sub codes, one per output Out1 to
            // Out6. Sub 0x16 to 0x1B give the limit function, and sub 0x1C to 0x21 give the limit
            // inversion of the same outputs.
            dict[0x1620] = "ERR_CFG : Grenzwertfunktion (Out1: stParaGW->u8GW_Mode_Out)";
            dict[0x1720] = "ERR_CFG : Grenzwertfunktion (Out2: stParaGW->u8GW_Mode_Out)";
            dict[0x1820] = "ERR_CFG : Grenzwertfunktion (Out3: stParaGW->u8GW_Mode_Out)";
            dict[0x1920] = "ERR_CFG : Grenzwertfunktion (Out4: stParaGW->u8GW_Mode_Out)";
            dict[0x1A20] = "ERR_CFG : Grenzwertfunktion (Out5: stParaGW->u8GW_Mode_Out)";
            dict[0x1B20] = "ERR_CFG : Grenzwertfunktion (Out6: stParaGW->u8GW_Mode_Out)";
            dict[0x1C20] = "ERR_CFG : Grenzwertinvertierung (Out1: stParaGW->u8GW_Mode_Out)";
            dict[0x1D20] = "ERR_CFG : Grenzwertinvertierung (Out2: stParaGW->u8GW_Mode_Out)";
            dict[0x1E20] = "ERR_CFG : Grenzwertinvertierung (Out3: stParaGW->u8GW_Mode_Out)";
            dict[0x1F20] = "ERR_CFG : Grenzwertinvertierung (Out4: stParaGW->u8GW_Mode_Out)";
            dict[0x2020] = "ERR_CFG : Grenzwertinvertierung (Out5: stParaGW->u8GW_Mode_Out)";
            dict[0x2120] = "ERR_CFG : Grenzwertinvertierung (Out6: stParaGW->u8GW_Mode_Out)";
            // Two groups of six for the first and second acceleration limit per output follow. The
            // -20000 to +20000 range is part of the message text only and is not checked here.
            dict[0x2220] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out1: -20000 - +20000)";
            dict[0x2320] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out2: -20000 - +20000)";
            dict[0x2420] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out3: -20000 - +20000)";
            dict[0x2520] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out4: -20000 - +20000)";
            dict[0x2620] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out5: -20000 - +20000)";
            dict[0x2720] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out6: -20000 - +20000)";
            dict[0x2820] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out1: -20000 - +20000)";
            dict[0x2920] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out2: -20000 - +20000)";
            dict[0x2A20] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out3: -20000 - +20000)";
            dict[0x2B20] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out4: -20000 - +20000)";
            dict[0x2C20] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out5: -20000 - +20000)";
            dict[0x2D20] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out6: -20000 - +20000)";
            // The window-range, limit/hysteresis and later single entries continue the same sub *
            // 0x100 + 0x20 scheme, up to sub 0x42 on the last positive key.
            dict[0x2E20] = "ERR_CFG : Grenzwertbereich (Out1) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            dict[0x2F20] = "ERR_CFG : Grenzwertbereich (Out2) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            dict[0x3020] = "ERR_CFG : Grenzwertbereich (Out3) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            dict[0x3120] = "ERR_CFG : Grenzwertbereich (Out4) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            dict[0x3220] = "ERR_CFG : Grenzwertbereich (Out5) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            dict[0x3320] = "ERR_CFG : Grenzwertbereich (Out6) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            dict[0x3420] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out1)";
            dict[0x3520] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out2)";
            dict[0x3620] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out3)";
            dict[0x3720] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out4)";
            dict[0x3820] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out5)";
            dict[0x3920] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out6)";
            dict[0x3A20] = "ERR_CFG : Frequenz zu hoch (u16Zaehne * u16MaxDrehzahl/60 > 20000)";
            dict[0x3B20] = "ERR_CFG : Fehler beim Speichervergleich (nur CMD_SET_CFG2)";
            dict[0x3C20] = "ERR_CFG : Tripdrehzahl < 0,67 * maximal Drehzahl";
            dict[0x3D20] = "ERR_CFG : Messart fehlerhaft, muss Polrad sein wenn Trip-Mode Drehrichtung enthält";
            dict[0x3E20] = "ERR_CFG : Symmetrie fehlerhaft, bei Messart Polrad muss Symmetrie 50% sein";
            dict[0x3F20] = "ERR_CFG : Sensorspeisungsgrenzwert ungültig";
            dict[0x4020] = "ERR_CFG : Falscher Backplanecode";
            dict[0x4120] = "ERR_CFG : Offsetnachführung bei Messmode Drehrichtung aktiviert";
            dict[0x4220] = "ERR_CFG : Max. Drehzahl ungültig (darf nicht 0 sein)";
            // The byte-pair constructor computes an int from 0 to 65535 and casts it to short. In
            // the default unchecked context, any value with a high byte of 0x80 or more wraps to a
            // negative number. Keys in that range must therefore be written as negatives to be
            // found. All the keys below are in that range and still end in the 0x20 low byte.
            dict[-14048] = "ERR_CFG : Datenquelle Stromausgang (1 oder 2; stCurOut->u8Input)";
            dict[-13792] = "ERR_CFG : Stromunterdrückung Stromausgang (1 oder 2; stCurOut->u8Suppression)";
            dict[-13536] = "ERR_CFG : Strombereich Stromausgang (1 oder 2; stCurOut->u8Range)";
            dict[-13280] = "ERR_CFG : Strombereich Stromausgang (1 oder 2; u8SharpBend)";
            dict[-12768] = "ERR_CFG : Offset Stromausgang (1 oder 2; s16Offset -10000 - +10000)";
            dict[-12512] = "ERR_CFG : Faktor Stromausgang (1 oder 2; u16Faktor (9000 - 11000)";
            // Like the entries above, these last two texts describe conditions the device itself
            // reports; nothing in this class checks minimum, maximum or bend point values.
            dict[-12256] = "ERR_CFG : Minwert >= Maxwert (nur bei Einstellung \"Drehzahl am Stromausgang\")";
            dict[-12000] = "ERR_CFG : Knickpunktwert außerhalb Min und Max (nur bei Einstellung \"Drehzahl am Stromausgang\")";

            // ContainsKey is checked before the indexer, because the indexer of Dictionary throws
            // KeyNotFoundException for a missing key.
            if (dict.ContainsKey(errorCode)) return dict[errorCode];
            // The code is appended as a signed decimal number, not in hex. Code 0x0030 gives
            // "Unknown Error(48)", and code 0xFF with sub 0xFF wraps to -1 and gives "Unknown
            // Error(-1)".
            return "Unknown Error(" + errorCode + ")";
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errorCode">Error code for command fail reason.  Returned by error message, u16ErrCode.</param>
        public CmdFailException(short errorCode)
            : base(getErrorMsg(errorCode))
        {
            // Nothing here, just calls base class
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="m6ErrorCode">M6 Error code responsible for command fail reason.</param>
        /// <param name="m6ErrorSubCode">M6 Sub Error Code responsible for command fail reason.</param>
        public CmdFailException(byte m6ErrorCode, byte m6ErrorSubCode)
            : this((short)(0x100 * m6ErrorSubCode + m6ErrorCode))
        {
            // Just call the real constructor with a 16 bit value
        }


    }
}
