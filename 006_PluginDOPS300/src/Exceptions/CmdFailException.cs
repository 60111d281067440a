/*
 * Turns a device error code into an exception whose message comes from a fixed table, or "Unknown
 * Error(n)" when the code is not listed. Codes arrive either as one signed 16-bit value or as two
 * bytes, a main code and a sub-code. The byte constructor packs these as 256 * sub-code + code and
 * passes the result to the Int16 constructor. The lookup runs in the static getErrorMsg while the
 * base constructor argument is evaluated, because no instance exists yet. Configuration errors
 * share main code 32 and differ only in sub-code, which is why most keys below have 0x20 as their
 * low byte.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Plugin_DOPS_300.Exceptions
{
    public class CmdFailException : Exception
    {
        /// <summary>
        /// Builds the table anew on each call and keeps nothing between calls. Lookups use the
        /// exact signed value.
        /// </summary>
        private static string getErrorMsg(short errorCode)
        {
            var errors = new Dictionary<short, string>();
            // Leading zeros such as 01 are plain decimal literals in C#, so these keys are 1 to 7.
            // Codes with sub-code 0 carry their whole meaning in the low byte.
            errors[01] = "ERR_MODULTYPE: Invalid modultype";
            errors[02] = "ERR_CMD : Unknown command";
            errors[03] = "ERR_PARAMETER1 : Error in parameter 1";
            errors[04] = "ERR_PARAMETER2 : Error in parameter 2";
            errors[05] = "ERR_PARAMETER3 : Error in parameter 3";
            errors[06] = "ERR_LEN: Invalid length";
            errors[07] = "ERR_CRC: Checksum error";
            errors[19] = "ERR_STORE : Error while saving calibration";
            // 32 with sub-code 0 is the general configuration error; the keys from 288 onward are
            // the same main code with a sub-code naming the faulty setting.
            errors[32] = "ERR_CFG : Wrong CFG-Type or Subtype";
            errors[34] = "ERR_NO_CFG : No CFG found";
            errors[37] = "ERR_SYSTEM_STOPPED : System was stopped";
            errors[38] = "ERR_NO_DATA : No measurement data available";
            errors[39] = "ERR_WRONG_DATA : Fehler in den Daten";
            errors[40] = "ERR_INTERNAL : Interner Fehler, z.B. int. Kommunikationsfehler";
            errors[41] = "ERR_NO_FREEZE_DATA : Keine eingeforeren Daten vorhanden";
            errors[42] = "ERR_NO_CALIBRATION : Keine Kalibrierdaten vorhanden bzw. Gerät nicht getestet";
            errors[85] = "ERR_ERR : unbekannter Fehler";
            errors[160] = "ERR_PASSW : Password error";
            errors[204] = "ERR_INPROGRESS : Befehl zur Zeit nicht möglich";
            errors[255] = "ERR_TIMEOUT :\tTimeout expired";
            // Keys step by 256 per sub-code: 288 = 256 * 1 + 32, 544 = 256 * 2 + 32, up to 18208 =
            // 256 * 71 + 32. Per-output settings take six consecutive sub-codes for Out1 to Out6;
            // for example, 5664 to 6944 are sub-codes 22 to 27.
            errors[288] = "ERR_CFG : Trip-Mode (u8TripMode)";
            errors[544] = "ERR_CFG : Messmode (u8MessMode)";
            errors[800] = "ERR_CFG : Messart (u8Messart)";
            errors[1056] = "ERR_CFG : Symmetry (u8Symmetry)";
            errors[1312] = "ERR_CFG : Zähnezahl (u16Zaehne)";
            errors[1568] = "ERR_CFG : Obere Triggerschwelle (s16Ob_Tr_Schw)";
            errors[1824] = "ERR_CFG : Untere Triggerschwelle (s16Un_Tr_Schw)";
            errors[2080] = "ERR_CFG : Maximale Gap-Schwelle (s16Gap_Schw_Max)";
            errors[2336] = "ERR_CFG : Minimale Gap-Schwelle (s16Gap_Schw_Min)";
            errors[2592] = "ERR_CFG : Beschleunigungsberuhigungszeit (u16BeschBeruhigung)";
            errors[2848] = "ERR_CFG : Stillstandszeit Allgemein (u16Stillstand)";
            errors[3104] = "ERR_CFG : Stillstandszeit Grenzwerte (u16StillstandGW)";
            errors[3360] = "ERR_CFG : Prüfwert 1 (u16Pruefwert_1)";
            errors[3616] = "ERR_CFG : Prüfwert 2 (u16Pruefwert_2)";
            errors[3872] = "ERR_CFG : Channel Ok Funktion (u8CC_Funktion)";
            errors[4128] = "ERR_CFG : Grenzwertunterdrückung (u8S_GWU)";
            errors[4384] = "ERR_CFG : Offsetnachführung (u8OffsNachf)";
            errors[4640] = "ERR_CFG : Vorzugsdrehrichtung (u8VorzDrehrichtung)";
            errors[4896] = "ERR_CFG : Reset Drehrichung aktiv (u8DrehAktiv)";
            errors[5152] = "ERR_CFG : Sensorumschaltung aktiv (u8SensorUmschAktiv)";
            errors[5408] = "ERR_CFG : Impulsfunktion aktiv (u8ImpulseFunktion)";
            errors[5664] = "ERR_CFG : Grenzwertfunktion (Out1: stParaGW->u8GW_Mode_Out)";
            errors[5920] = "ERR_CFG : Grenzwertfunktion (Out2: stParaGW->u8GW_Mode_Out)";
            errors[6176] = "ERR_CFG : Grenzwertfunktion (Out3: stParaGW->u8GW_Mode_Out)";
            errors[6432] = "ERR_CFG : Grenzwertfunktion (Out4: stParaGW->u8GW_Mode_Out)";
            errors[6688] = "ERR_CFG : Grenzwertfunktion (Out5: stParaGW->u8GW_Mode_Out)";
            errors[6944] = "ERR_CFG : Grenzwertfunktion (Out6: stParaGW->u8GW_Mode_Out)";
            errors[7200] = "ERR_CFG : Grenzwertinvertierung (Out1: stParaGW->u8GW_Mode_Out)";
            errors[7456] = "ERR_CFG : Grenzwertinvertierung (Out2: stParaGW->u8GW_Mode_Out)";
            errors[7712] = "ERR_CFG : Grenzwertinvertierung (Out3: stParaGW->u8GW_Mode_Out)";
            errors[7968] = "ERR_CFG : Grenzwertinvertierung (Out4: stParaGW->u8GW_Mode_Out)";
            errors[8224] = "ERR_CFG : Grenzwertinvertierung (Out5: stParaGW->u8GW_Mode_Out)";
            errors[8480] = "ERR_CFG : Grenzwertinvertierung (Out6: stParaGW->u8GW_Mode_Out)";
            errors[8736] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out1: -20000 - +20000)";
            errors[8992] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out2: -20000 - +20000)";
            errors[9248] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out3: -20000 - +20000)";
            errors[9504] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out4: -20000 - +20000)";
            errors[9760] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out5: -20000 - +20000)";
            errors[10016] = "ERR_CFG : Beschleunigungsgrenzwert 1 (Out6: -20000 - +20000)";
            errors[10272] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out1: -20000 - +20000)";
            errors[10528] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out2: -20000 - +20000)";
            errors[10784] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out3: -20000 - +20000)";
            errors[11040] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out4: -20000 - +20000)";
            errors[11296] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out5: -20000 - +20000)";
            errors[11552] = "ERR_CFG : Beschleunigungsgrenzwert 2 (Out6: -20000 - +20000)";
            errors[11808] = "ERR_CFG : Grenzwertbereich (Out1) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            errors[12064] = "ERR_CFG : Grenzwertbereich (Out2) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            errors[12320] = "ERR_CFG : Grenzwertbereich (Out3) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            errors[12576] = "ERR_CFG : Grenzwertbereich (Out4) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            errors[12832] = "ERR_CFG : Grenzwertbereich (Out5) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            errors[13088] = "ERR_CFG : Grenzwertbereich (Out6) Nur bei Drehzahl- oder Beschleunigungsfenster. Grenzwert u16GW_Out >= Grenzwert u16GW_Outb)";
            errors[13344] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out1)";
            errors[13600] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out2)";
            errors[13856] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out3)";
            errors[14112] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out4)";
            errors[14368] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out5)";
            errors[14624] = "ERR_CFG : Grenzwert und/oder Hysterse außerhalb Bereich (Out6)";
            errors[14880] = "ERR_CFG : Frequenz zu hoch (u16Zaehne * u16MaxDrehzahl/60 > 20000)";
            errors[15136] = "ERR_CFG : Fehler beim Speichervergleich (nur CMD_SET_CFG2)";
            errors[15392] = "ERR_CFG : Tripdrehzahl < 0,67 * maximal Drehzahl";
            errors[15648] = "ERR_CFG : Messart fehlerhaft, muss Polrad sein wenn Trip-Mode Drehrichtung enthält";
            errors[15904] = "ERR_CFG : Symmetrie fehlerhaft, bei Messart Polrad muss Symmetrie 50% sein";
            errors[16160] = "ERR_CFG : Sensorspeisungsgrenzwert ungültig";
            errors[16416] = "ERR_CFG : Falscher Backplanecode";
            errors[16672] = "ERR_CFG : Offsetnachführung bei Messmode Drehrichtung aktiviert";
            errors[16928] = "ERR_CFG : Max. Drehzahl ungültig (darf nicht 0 sein)";
            errors[17184] = "ERR_CFG : Min. Drehzahl ungültig";
            errors[17440] = "ERR_CFG : Sensor-Spannungs-Grenzwert-Min Parameter zu klein oder zu groß";
            errors[17696] = "ERR_CFG : Sensortyp ungültig";
            errors[17952] = "ERR_CFG : Hall/VR-Sensorspannungsüberwachung zu groß";
            errors[18208] = "ERR_CFG : Anzahl-Sensor-Erros zu groß";
            // Sub-codes of 128 and above give 256 * sub + 32 of 32768 or more, which wraps
            // negative in Int16. For sub-code 201: 256 * 201 + 32 = 51488, and 51488 - 65536 =
            // -14048. The following keys are sub-codes 202, 203, 204, 206, 207, 208 and 209.
            errors[-14048] = "ERR_CFG : Datenquelle Stromausgang (1 oder 2; stCurOut->u8Input)";
            errors[-13792] = "ERR_CFG : Stromunterdrückung Stromausgang (1 oder 2; stCurOut->u8Suppression)";
            errors[-13536] = "ERR_CFG : Strombereich Stromausgang (1 oder 2; stCurOut->u8Range)";
            errors[-13280] = "ERR_CFG : Strombereich Stromausgang (1 oder 2; u8SharpBend)";
            errors[-12768] = "ERR_CFG : Offset Stromausgang (1 oder 2; s16Offset -10000 - +10000)";
            errors[-12512] = "ERR_CFG : Faktor Stromausgang (1 oder 2; u16Faktor (9000 - 11000)";
            errors[-12256] = "ERR_CFG : Minwert >= Maxwert (nur bei Einstellung \"Drehzahl am Stromausgang\")";
            errors[-12000] = "ERR_CFG : Knickpunktwert außerhalb Min und Max (nur bei Einstellung \"Drehzahl am Stromausgang\")";
            
            // An unlisted code does not throw here; it falls through to the generic text.
            if (errors.ContainsKey(errorCode))
            {
                return errors[errorCode];
            }
            else
            {
                // The code prints as signed decimal, so code 32 with sub-code 200 (51232, wrapped)
                // shows as "Unknown Error(-14304)".
                return "Unknown Error(" + errorCode + ")";
            }
        }

        /// <summary>
        /// The message comes from getErrorMsg; the code itself is not kept on the exception.
        /// </summary>
        public CmdFailException(Int16 errorCode) : base(getErrorMsg(errorCode)) { }
        /// <summary>
        /// The product is computed as int, and the explicit cast keeps the low 16 bits in the
        /// default unchecked context. For example, code 7 with sub-code 0 gives 7 (ERR_CRC), and
        /// code 32 with sub-code 3 gives 800.
        /// </summary>
        public CmdFailException(Byte m6ErrorCode, Byte m6ErrorSubCode) : this((Int16) (256 * m6ErrorSubCode + m6ErrorCode)) {}
    }
}
