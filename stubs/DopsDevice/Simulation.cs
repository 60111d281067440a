// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the measured values and flags that move over time (speed, sensor, temperature,
// trip, outputs, latches, proof test), the 63-byte status block built from them, and the resets.
using System;

namespace DopsDevice
{
    public partial class DopsModule
    {
        private DateTime start;
        private DateTime powerOn;
        private long ticks;

        // the machine
        private double baseSpeed;          // 1/min, set on the console
        private double shaft;              // the shaft's speed, follows baseSpeed
        private double accel;              // 1/min per s
        private int direction = 1;         // +1 preferred direction of rotation when VorzDrehrichtung = 0
        private bool sensorFault;
        private double baseTemp;

        // what the module measures
        private double speed;              // the speed the module works with (a test value replaces it)
        private bool pulses;
        private double uSens;              // mV
        private double temp;               // °C
        private short uSensMin = short.MaxValue, uSensMax = short.MinValue;
        private double standstillFor;

        // module state
        private int testValue;             // 0 none, 1 or 2
        private DateTime? proofStart;
        private bool tripLatched, dirError, ccFault;
        private readonly bool[] outOn = new bool[6];
        private readonly bool[] outLatched = new bool[6];
        private DateTime resLatchUntil;
        private ushort coldSafe = 1, coldSub = 1;
        private byte warmStarts, tripEvents;
        private uint peak;                 // 1/1000 1/min
        private short maxTemp;             // 0.1 °C
        private bool tempEventOn, freqEventOn, trigEventOn;

        private void InitSimulation()
        {
            start = powerOn = DateTime.Now;
            baseSpeed = shaft = options.Speed;
            baseTemp = temp = options.Temperature;
            maxTemp = (short)Math.Round(temp * 10);
            if (serial.Length == 0) AddEvent(0x00, 0x03, "serial number missing");
        }

        private double Seconds { get { return (DateTime.Now - start).TotalSeconds; } }
        private bool PowerOnMode { get { return (DateTime.Now - powerOn).TotalSeconds < 3; } }
        private int ProofPhase
        {
            get
            {
                if (proofStart == null) return 0;
                double s = (DateTime.Now - proofStart.Value).TotalSeconds;
                return s < 2 ? 1 : s < 4 ? 2 : 0;
            }
        }

        private int C16(int o) { return Bytes.U16(config, o); }
        private int S16(int o) { return Bytes.I16(config, o); }

        /// <summary>
        /// One step of the simulation (about every 100 ms).
        /// </summary>
        public void Tick(double dt)
        {
            ticks++;
            double t = Seconds;

            // the shaft: a slow sine of 1 % around the set speed, at most 400 1/min per second
            double target = baseSpeed <= 0 ? 0 : baseSpeed * (1 + 0.01 * Math.Sin(2 * Math.PI * t / 30));
            double step = Math.Max(-400 * dt, Math.Min(400 * dt, target - shaft));
            shaft += step;
            accel = step / dt;
            temp = baseTemp + 1.5 * Math.Sin(2 * Math.PI * t / 600);

            // the sensor: gap voltage (mV), the pulse signal swings 1 V around it
            uSens = sensorFault ? -800 : -10000 + 60 * Math.Sin(2 * Math.PI * t / 45);
            short us = (short)uSens;
            uSensMin = Math.Min(uSensMin, us);
            uSensMax = Math.Max(uSensMax, us);
            bool thresholdsOk = config[Cfg.OffsNachf] == 1
                || (uSens + 1000 > S16(Cfg.ObTrSchw) && uSens - 1000 < S16(Cfg.UnTrSchw));
            pulses = !sensorFault && thresholdsOk && shaft >= 1;
            double measured = pulses ? shaft : 0;
            speed = testValue == 1 ? C16(Cfg.Pruefwert1) : testValue == 2 ? C16(Cfg.Pruefwert2) : measured;

            standstillFor = speed < 1 ? standstillFor + dt : 0;

            // events: pulses lost while the shaft turns, input frequency, temperature
            bool trigLost = shaft >= 1 && !pulses;
            if (trigLost && !trigEventOn) AddEvent(0x02, 0x80, "no pulses at the trigger thresholds");
            trigEventOn = trigLost;
            double freq = measured * (config[Cfg.Messart] == 1 ? C16(Cfg.Zaehne) : 1) / 60;
            if (freq > 20000 && !freqEventOn) AddEvent(0x02, 0x83, "input frequency above 20 kHz");
            freqEventOn = freq > 20000;
            bool hot = temp >= 70, cold = temp <= -25;
            if ((hot || cold) && !tempEventOn) AddEvent(0x02, (byte)(hot ? 0x85 : 0x84), hot ? "temperature high" : "temperature low");
            tempEventOn = hot || cold;

            // direction of rotation (latched until reset) and trip (latched until latch reset)
            if (WrongDirection) dirError = true;
            if (TripCondition && !tripLatched)
            {
                tripLatched = true;
                tripEvents++;
                Log(string.Format("TRIP at {0:0} 1/min (trip speed {1})", speed, C16(Cfg.GwTrip)));
            }
            if (!ChannelOk && config[Cfg.CcFunktion] == 1) ccFault = true;

            for (int n = 0; n < 6; n++) UpdateOutput(n);

            peak = Math.Max(peak, (uint)(Math.Abs(speed) * 1000));
            maxTemp = Math.Max(maxTemp, (short)Math.Round(temp * 10));
            if (proofStart != null && ProofPhase == 0)
            {
                proofStart = null;
                Log("proof test done");
            }
        }

        private bool WrongDirection
        {
            get { return pulses && shaft >= 1 && (direction < 0) != (config[Cfg.VorzDrehrichtung] == 1); }
        }

        private bool SpeedTrip { get { return config[Cfg.TripMode] != 1 && speed >= C16(Cfg.GwTrip); } }

        private bool TripCondition { get { return SpeedTrip || (config[Cfg.TripMode] >= 1 && WrongDirection); } }

        private bool SensorError
        {
            get
            {
                bool check = config[Cfg.SensorType] == 0 || config[Cfg.SensorCheck] == 1;
                return check && (uSens > S16(Cfg.SensorSpgGrenze) || uSens < S16(Cfg.SensorSpgGrenzeMin));
            }
        }

        private bool GapWarning
        {
            get { return config[Cfg.SensorType] == 0 && (uSens > S16(Cfg.GapMax) || uSens < S16(Cfg.GapMin)); }
        }

        private bool ChannelOk { get { return !SensorError && !PowerOnMode; } }

        private bool TripOutput { get { return tripLatched || ProofPhase != 0; } }

        /// <summary>
        /// Digital output n after its function (the plug-in's DoFunctionDataSet, 0..20) and its
        /// inversion; the latching functions keep their state until a latch reset.
        /// </summary>
        private void UpdateOutput(int n)
        {
            int o = Cfg.Output(n);
            int mode = config[o];
            bool accelMode = mode >= 16;
            double v = accelMode ? accel : speed;
            double lim = accelMode ? (short)C16(o + 2) : C16(o + 2);
            double limB = accelMode ? (short)C16(o + 4) : C16(o + 4);
            double hys = C16(o + 6);
            bool on = outOn[n];
            switch (mode)
            {
                case 1: case 16: on = v >= lim || (on && v >= lim - hys); break;
                case 2: case 17: on = v <= lim || (on && v <= lim + hys); break;
                case 3: case 18: if (v >= lim) outLatched[n] = true; on = outLatched[n]; break;
                case 4: case 19: if (v <= lim) outLatched[n] = true; on = outLatched[n]; break;
                case 5: on = standstillFor >= C16(Cfg.Stillstand); break;
                case 6: on = dirError; break;
                case 7: on = SensorError; break;
                case 8: on = GapWarning; break;
                case 9: on = testValue == 1; break;
                case 10: on = testValue == 2; break;
                case 11: case 20: on = v < lim || v > limB || (on && (v < lim + hys || v > limB - hys)); break;
                case 12: on = (v >= lim && v <= limB) || (on && v >= lim - hys && v <= limB + hys); break;
                case 13: on = temp >= 55; break;
                case 14: on = temp >= 65; break;
                case 15: on = TripOutput; break;
                default: on = false; break;
            }
            outOn[n] = on;
        }

        private bool Output(int n)
        {
            return outOn[n] ^ (config[Cfg.Output(n) + 1] == 1);
        }

        /// <summary>
        /// Current output n in µA from its source (speed or acceleration), range, factor and offset.
        /// </summary>
        private short Current(int n)
        {
            int k = Cfg.Current(n);
            int source = config[k];
            double lo = config[k + 2] % 2 == 1 ? 4000 : 0, hi = 20000;
            if (source == 0) return 0;
            double v = source == 1 ? speed : accel;
            double min = C16(k + 10), max = C16(k + 12);
            if (config[k + 1] == 1 && standstillFor > 0) return (short)lo;
            double frac = max > min ? (v - min) / (max - min) : 0;
            double i = lo + (hi - lo) * Math.Max(0, Math.Min(1, frac));
            if (config[k + 4] == 1)
            {
                double bv = C16(k + 14), bi = C16(k + 16);
                i = v <= bv
                    ? lo + (bi - lo) * Math.Max(0, (v - min) / Math.Max(1, bv - min))
                    : bi + (hi - bi) * Math.Min(1, (v - bv) / Math.Max(1, max - bv));
            }
            i = i * C16(k + 8) / 10000.0 + S16(k + 6);
            return (short)Math.Max(0, Math.Min(22000, i));
        }

        /// <summary>
        /// The status block (the plug-in's MMS6370StatusData, 61 data bytes).
        /// </summary>
        private byte[] StatusPayload()
        {
            byte[] s = new byte[61];
            int rpm = (int)Math.Round(speed * 1000);
            Bytes.Put32(s, 0, rpm * (shaft >= 1 && direction < 0 && testValue == 0 ? -1 : 1));
            Bytes.Put32(s, 4, (int)Math.Round((pulses ? shaft + 0.2 * Math.Sin(ticks) : 0) * 1000));
            Bytes.Put32(s, 8, (int)Math.Round(accel * 1000));
            Bytes.Put16(s, 12, (short)uSens);
            Bytes.Put16(s, 14, uSensMin);
            Bytes.Put16(s, 16, uSensMax);
            Bytes.Put16(s, 18, (short)(uSens - (pulses ? 1000 : 0)));
            Bytes.Put16(s, 20, (short)(uSens + (pulses ? 1000 : 0)));
            Bytes.Put16(s, 22, (short)Math.Round(temp * 10));
            Bytes.Put16(s, 24, 2500);
            Bytes.Put16(s, 26, 1250);
            Bytes.Put16(s, 28, 1000);
            bool rotating = speed >= 1;
            s[30] = Bits(pulses && ticks % 2 == 0, false, false, standstillFor >= C16(Cfg.Stillstand), SensorError,
                GapWarning, standstillFor >= C16(Cfg.StillstandGW), dirError);
            bool ok = ChannelOk && !ccFault;
            s[31] = Bits(config[Cfg.OffsNachf] == 1, testValue == 1, testValue == 2, TripOutput, ok, ok, ok, Output(0));
            s[32] = Bits(Output(1), Output(2), Output(3), Output(4), Output(5), false, false, false);
            int phase = ProofPhase;
            s[33] = Bits(temp >= 70, TripOutput, TripOutput, phase == 1, phase == 2, false, DateTime.Now < resLatchUntil, false);
            s[34] = Bits(false, false, false, false, false, temp >= 55, temp >= 65, false);
            s[35] = Bits(PowerOnMode, shaft >= 1 && !pulses, false, false, false, false, false, false);
            Bytes.Put16(s, 38, pulses ? (config[Cfg.Messart] == 1 ? C16(Cfg.Zaehne) : 1) : 0);
            s[40] = warmStarts;
            s[42] = tripEvents;
            Bytes.Put16(s, 44, Current(0));
            Bytes.Put16(s, 46, Current(1));
            s[48] = Bits(outLatched[0], outLatched[1], outLatched[2], outLatched[3], outLatched[4], outLatched[5], ok, tripLatched);
            s[49] = Bits(PasswordSet, defaultConfig, false, false, false, false, options.Profibus, false);
            Bytes.Put32(s, 50, peak);
            Bytes.Put16(s, 54, coldSafe);
            Bytes.Put16(s, 56, coldSub);
            Bytes.Put16(s, 58, maxTemp);
            s[60] = options.Backplane;
            return s;
        }

        private static byte Bits(params bool[] b)
        {
            int v = 0;
            for (int i = 0; i < b.Length; i++) if (b[i]) v |= 1 << i;
            return (byte)v;
        }

        /// <summary>
        /// The trigger levels the module proposes (the plug-in's MMS6370TriggerlevelData): lower and
        /// upper threshold in mV, halfway between the pulse signal's middle and its lowest and
        /// highest level, so that the pulses still cross them. Without pulses there is nothing to
        /// measure.
        /// </summary>
        private byte[] TriggerLevelPayload()
        {
            if (shaft < 1 || sensorFault)
                throw new DeviceError(Ack.ERR_NO_DATA, 0, "no pulse signal to measure");
            byte[] p = new byte[4];
            Bytes.Put16(p, 0, (short)(uSens - 500));
            Bytes.Put16(p, 2, (short)(uSens + 500));
            return p;
        }

        // ----------------------------------------------------------------- commands on the state

        /// <summary>
        /// Param1 as the plug-in's SetTestParameter sends it: (active ? 2 : 0) + (test value - 1).
        /// </summary>
        private void SetTestValue(Intro intro)
        {
            int p = intro.Param1;
            if (p > 3) throw new DeviceError(Ack.ERR_PARAMETER1, 0, "test value code " + p);
            int which = p % 2 + 1;
            if (p >= 2) testValue = which;
            else if (testValue == which) testValue = 0;
            Log(testValue == 0 ? "test values off" : "test value " + testValue + " active: " + C16(testValue == 1 ? Cfg.Pruefwert1 : Cfg.Pruefwert2) + " 1/min");
        }

        private void StartProofTest()
        {
            if (proofStart != null) throw new DeviceError(Ack.ERR_INPROGRESS, 0, "proof test running");
            proofStart = DateTime.Now;
            Log("proof test started (4 s: trip output and relays switched, phase flags 1 and 2)");
        }

        private void ResetLatches()
        {
            if (!TripCondition) tripLatched = false;
            for (int n = 0; n < 6; n++)
            {
                int mode = config[Cfg.Output(n)];
                double v = mode >= 16 ? accel : speed;
                double lim = mode >= 16 ? (short)C16(Cfg.Output(n) + 2) : C16(Cfg.Output(n) + 2);
                bool still = (mode == 3 || mode == 18) ? v >= lim : (mode == 4 || mode == 19) && v <= lim;
                if (!still) outLatched[n] = false;
            }
            if (ChannelOk) ccFault = false;
            resLatchUntil = DateTime.Now.AddSeconds(1);
            Log("latch reset" + (tripLatched ? " (trip stays: the speed is still at or above the trip speed)" : ""));
        }

        private void ResetRotationDirection()
        {
            dirError = WrongDirection;
            Log("direction of rotation reset" + (dirError ? " (still wrong)" : ""));
        }

        private void ResetMaxSpeed()
        {
            peak = (uint)(Math.Abs(speed) * 1000);
            Log("maximum speed reset");
        }

        private void ResetMaxTemperature()
        {
            maxTemp = (short)Math.Round(temp * 10);
            Log("maximum temperature reset");
        }

        private void ResetStartCounters()
        {
            coldSafe = coldSub = 0;
            warmStarts = 0;
            Log("start counters reset");
        }

        /// <summary>
        /// A restart: counted as a start of both processors, power-on mode for 3 s, latches and
        /// running functions cleared, the password check has to be made again.
        /// </summary>
        private void Restart()
        {
            powerOn = DateTime.Now;
            coldSafe++;
            coldSub++;
            warmStarts++;
            Stop();
            tripLatched = TripCondition;
            dirError = false;
            ccFault = false;
            Array.Clear(outLatched, 0, 6);
            uSensMin = short.MaxValue;
            uSensMax = short.MinValue;
            authorized = false;
            Log("device restarted");
        }

        // ----------------------------------------------------------------- console

        public void SetSpeed(double rpm) { baseSpeed = Math.Max(0, rpm); }
        public void SetTemperature(double c) { baseTemp = c; }
        public void Reverse() { direction = -direction; }
        public void ToggleSensorFault() { sensorFault = !sensorFault; }
        public int TripSpeed { get { return C16(Cfg.GwTrip); } }

        public string Measurements()
        {
            return string.Format("speed {0:0.0} 1/min (shaft {1:0.0}, {2}), {3:0.0} °C, sensor {4:0} mV{5}{6}{7}{8}",
                speed, shaft, direction > 0 ? "forward" : "reverse", temp, uSens,
                tripLatched ? ", TRIP latched" : "", dirError ? ", direction error" : "",
                testValue != 0 ? ", test value " + testValue : "", proofStart != null ? ", proof test" : "");
        }
    }
}
