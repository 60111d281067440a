// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the 140-byte configuration block (layout of the plug-in's MMS6370ConfigData), its
// default, the checks the device makes before it stores one, and the stage-1 echo.
using System;
using JalsaLia;

namespace DopsDevice
{
    /// <summary>
    /// Offsets of the configuration block: 138 data bytes, then the CRC at 138.
    /// </summary>
    public static class Cfg
    {
        public const int DataLength = 138;
        public const int BlockLength = 140;

        public const int Modultype = 0, Subtype = 1, CfgVersion = 2, TripMode = 4, MessMode = 5, Messart = 6,
            Symmetry = 7, Zaehne = 8, MaxDrehzahl = 10, MinDrehzahl = 12, SensorSpgGrenze = 14,
            SensorSpgGrenzeMin = 16, SensorType = 18, SensorCheck = 19, AnzahlSensErrors = 20,
            ObTrSchw = 22, UnTrSchw = 24, GapMax = 26, GapMin = 28, BeschBeruhigung = 30, Stillstand = 32,
            StillstandGW = 34, Pruefwert1 = 36, Pruefwert2 = 38, CcFunktion = 40, SGwu = 41, GwTrip = 42,
            Outputs = 44, OffsNachf = 92, VorzDrehrichtung = 93, DrehAktiv = 94, SensorUmschAktiv = 95,
            ImpulseFunktion = 96, BackplaneCode = 97, Current1 = 98, Current2 = 116, Id = 134, Counter = 136;

        /// <summary>
        /// Digital output n (0..5): 8 bytes {u8 mode, u8 invert, u16 limit, u16 limit b, u16 hysteresis}.
        /// </summary>
        public static int Output(int n) { return Outputs + 8 * n; }

        /// <summary>
        /// Current output n (0..1): {u8 input, suppression, range, slowdown, sharp bend, reserved;
        /// i16 offset; u16 factor, min, max, sharp-bend value, sharp-bend current}.
        /// </summary>
        public static int Current(int n) { return n == 0 ? Current1 : Current2; }

        public const byte ModuleTypeDops = (byte)M6Modules.DOPS;

        /// <summary>
        /// A configuration that passes the device's checks and the plug-in's CheckValidity: speed
        /// trip at 3300 1/min on a 60-tooth wheel (maximum 3600 1/min), eddy-current sensor, six
        /// outputs with different functions, current output 1 showing the speed as 4..20 mA.
        /// </summary>
        public static byte[] Default(byte backplane)
        {
            byte[] c = new byte[BlockLength];
            c[Modultype] = ModuleTypeDops;
            c[Subtype] = 0;
            Bytes.Put16(c, CfgVersion, 2);
            c[TripMode] = 0;                 // speed
            c[MessMode] = 1;                 // automatic
            c[Messart] = 1;                  // toothed wheel
            c[Symmetry] = 50;
            Bytes.Put16(c, Zaehne, 60);
            Bytes.Put16(c, MaxDrehzahl, 3600);
            Bytes.Put16(c, MinDrehzahl, 0);
            Bytes.Put16(c, SensorSpgGrenze, -1500);
            Bytes.Put16(c, SensorSpgGrenzeMin, -26000);
            c[SensorType] = 0;               // eddy current
            c[SensorCheck] = 1;
            Bytes.Put16(c, AnzahlSensErrors, 6);
            Bytes.Put16(c, ObTrSchw, -9500);
            Bytes.Put16(c, UnTrSchw, -10500);
            Bytes.Put16(c, GapMax, -4000);
            Bytes.Put16(c, GapMin, -18000);
            Bytes.Put16(c, BeschBeruhigung, 10);
            Bytes.Put16(c, Stillstand, 5);
            Bytes.Put16(c, StillstandGW, 5);
            Bytes.Put16(c, Pruefwert1, 3000);
            Bytes.Put16(c, Pruefwert2, 3400);
            c[CcFunktion] = 0;
            c[SGwu] = 0;
            Bytes.Put16(c, GwTrip, 3300);
            SetOutput(c, 0, 1, 3100, 0, 50);  // >= 3100 1/min
            SetOutput(c, 1, 2, 300, 0, 20);   // <= 300 1/min
            SetOutput(c, 2, 5, 0, 0, 0);      // standstill
            SetOutput(c, 3, 7, 0, 0, 0);      // sensor fault
            SetOutput(c, 4, 15, 0, 0, 0);     // trip
            SetOutput(c, 5, 13, 0, 0, 0);     // temperature warning 55 °C
            c[OffsNachf] = 0;
            c[VorzDrehrichtung] = 0;
            c[DrehAktiv] = 0;
            c[SensorUmschAktiv] = 0;
            c[ImpulseFunktion] = 0;
            c[BackplaneCode] = backplane;
            int k = Current(0);
            c[k] = 1;                        // speed
            c[k + 2] = 1;                    // 4..20 mA
            Bytes.Put16(c, k + 8, 10000);
            Bytes.Put16(c, k + 12, 3600);
            k = Current(1);
            c[k] = 0;                        // off
            c[k + 2] = 1;
            Bytes.Put16(c, k + 8, 10000);
            Bytes.Put16(c, k + 12, 3600);
            Bytes.Put16(c, Id, 1);
            Bytes.Put16(c, Counter, 1);
            return Crc16.Seal(c);
        }

        private static void SetOutput(byte[] c, int n, byte mode, int limit, int limitB, int hyst)
        {
            int o = Output(n);
            c[o] = mode;
            c[o + 1] = 0;
            Bytes.Put16(c, o + 2, limit);
            Bytes.Put16(c, o + 4, limitB);
            Bytes.Put16(c, o + 6, hyst);
        }

        /// <summary>
        /// The device's checks before it takes a configuration. The answer names the field in the
        /// sub-code of ERR_CFG (32), numbered as the plug-in's error table (CmdFailException) names
        /// them: e.g. sub 58 frequency too high, 60 trip speed below 0.67 * maximum, 66 maximum 0.
        /// </summary>
        public static Ack Validate(byte[] c, byte backplanePlugged)
        {
            int zaehne = Bytes.U16(c, Zaehne), max = Bytes.U16(c, MaxDrehzahl), min = Bytes.U16(c, MinDrehzahl);
            int trip = Bytes.U16(c, GwTrip);
            byte tripMode = c[TripMode], messart = c[Messart], sensor = c[SensorType];
            if (c[Modultype] != ModuleTypeDops || Bytes.U16(c, CfgVersion) != 2) return Fail(0);
            if (tripMode > 2) return Fail(1);
            if (c[MessMode] > 1) return Fail(2);
            if (messart > 1) return Fail(3);
            if (c[Symmetry] < 1 || c[Symmetry] > 50) return Fail(4);
            if (zaehne < 1 || zaehne > 1000) return Fail(5);
            if (Bytes.I16(c, ObTrSchw) <= Bytes.I16(c, UnTrSchw)) return Fail(6);
            if (c[SensorType] == 0 && Bytes.I16(c, GapMax) <= Bytes.I16(c, GapMin)) return Fail(8);
            if (Bytes.U16(c, BeschBeruhigung) > 50) return Fail(10);
            if (Bytes.U16(c, Stillstand) > 400) return Fail(11);
            if (Bytes.U16(c, StillstandGW) > 400) return Fail(12);
            if (c[CcFunktion] > 1) return Fail(15);
            if (c[SGwu] > 1) return Fail(16);
            if (c[OffsNachf] > 1) return Fail(17);
            if (c[VorzDrehrichtung] > 1) return Fail(18);
            if (c[DrehAktiv] > 1) return Fail(19);
            if (c[SensorUmschAktiv] > 1) return Fail(20);
            if (c[ImpulseFunktion] > 1) return Fail(21);
            for (int n = 0; n < 6; n++)
            {
                int o = Output(n);
                if (c[o] > 20) return Fail((byte)(22 + n));
                if (c[o + 1] > 1) return Fail((byte)(28 + n));
            }
            if (max == 0) return Fail(66);
            if ((long)zaehne * max / 60 > 20000) return Fail(58);
            if (trip < 0.67 * max) return Fail(60);
            if (tripMode >= 1 && messart != 0) return Fail(61);
            if (messart == 0 && c[Symmetry] != 50) return Fail(62);
            if (Bytes.I16(c, SensorSpgGrenze) > 0 || Bytes.I16(c, SensorSpgGrenze) < -26000) return Fail(63);
            if (c[BackplaneCode] != 0x0C && c[BackplaneCode] != 0x0E) return Fail(64);
            if (backplanePlugged != 0xFF && c[BackplaneCode] != backplanePlugged) return Fail(64);
            if (tripMode >= 1 && c[OffsNachf] == 1) return Fail(65);
            if (sensor == 2 && min > 0.3 * max) return Fail(67);
            if (Bytes.I16(c, SensorSpgGrenzeMin) >= Bytes.I16(c, SensorSpgGrenze) && (sensor == 0 || c[SensorCheck] == 1)) return Fail(68);
            if (sensor > 2) return Fail(69);
            if (Bytes.U16(c, AnzahlSensErrors) > 100) return Fail(71);
            for (int n = 0; n < 2; n++)
            {
                int k = Current(n);
                if (c[k] > 2) return Fail(201);
                if (c[k + 1] > 1) return Fail(202);
                if (c[k + 2] > 3) return Fail(203);
                if (c[k + 4] > 1) return Fail(204);
                short offset = Bytes.I16(c, k + 6);
                if (offset < -10000 || offset > 10000) return Fail(206);
                int factor = Bytes.U16(c, k + 8);
                if (factor < 9000 || factor > 11000) return Fail(207);
                if (c[k] == 1 && Bytes.U16(c, k + 10) >= Bytes.U16(c, k + 12)) return Fail(208);
            }
            return Ack.Accepted;
        }

        private static Ack Fail(byte field)
        {
            return new Ack(Ack.ERR_CFG, field);
        }

        /// <summary>
        /// True when two blocks hold the same configuration apart from Id and Counter (and CRC).
        /// </summary>
        public static bool SameSettings(byte[] a, byte[] b)
        {
            for (int i = 0; i < Id; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        /// <summary>
        /// The stage-1 answer (the plug-in's ConfigSaveData, 24 data bytes): the counter of the
        /// configuration the device holds, and the safety values of the block it was sent, as it
        /// understood them, for the user to confirm.
        /// </summary>
        public static byte[] SaveEcho(byte[] c, ushort storedCounter)
        {
            byte[] e = new byte[24];
            Bytes.Put16(e, 0, storedCounter);
            e[2] = c[TripMode];
            e[3] = c[MessMode];
            e[4] = c[Messart];
            e[5] = c[Symmetry];
            Array.Copy(c, Zaehne, e, 6, 2);
            Array.Copy(c, MaxDrehzahl, e, 8, 2);
            Array.Copy(c, MinDrehzahl, e, 10, 2);
            Array.Copy(c, SensorSpgGrenze, e, 12, 2);
            Array.Copy(c, ObTrSchw, e, 14, 2);
            Array.Copy(c, UnTrSchw, e, 16, 2);
            e[18] = c[SensorType];
            e[19] = c[OffsNachf];
            e[20] = c[VorzDrehrichtung];
            Array.Copy(c, GwTrip, e, 22, 2);
            return e;
        }
    }
}
