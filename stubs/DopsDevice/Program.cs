// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the command line, the simulation clock and the console that moves the machine.
using System;
using System.Globalization;
using System.Threading;

namespace DopsDevice
{
    public static class Program
    {
        private static readonly object ConsoleLock = new object();

        private const string Usage =
@"usage: mono DopsDevice.exe <tty-path> [options]
  <tty-path>          the device's end of the line, e.g. /tmp/dops-dev of
                      socat -d -d pty,raw,echo=0,link=/tmp/dops-host pty,raw,echo=0,link=/tmp/dops-dev
  --serial S          serial number (3..22 characters, default SIM6370-000001)
  --address A         bus address 1..254 (default 1)
  --password P        start with this device password (default: none set)
  --baud B            baud rate the device reports (default 38400)
  --backplane 12|14   plugged backplane: 14 not voted (default), 12 voted
  --profibus          the module has the Profibus option
  --speed RPM         speed of the machine at start (default 3000)
  --temp C            module temperature at start (default 35)
  --strict-length     refuse a write whose length field differs from its block (error 6)
  -v, --verbose       log every answer, the polled reads too
  -q, --quiet         log refusals and state changes only
  --trace             log every byte
Console (type a line and Enter): speed N | overspeed | stop | reverse | sensor | temp C |
  event MODULE CODE (hex) | status | help | quit";

        public static int Main(string[] args)
        {
            Options o = new Options();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    switch (a)
                    {
                        case "--serial": o.Serial = Value(args, ref i); break;
                        case "--address": o.Address = int.Parse(Value(args, ref i)); break;
                        case "--password": o.Password = Value(args, ref i); break;
                        case "--baud": o.Baud = uint.Parse(Value(args, ref i)); break;
                        case "--backplane": o.Backplane = byte.Parse(Value(args, ref i)); break;
                        case "--profibus": o.Profibus = true; break;
                        case "--speed": o.Speed = double.Parse(Value(args, ref i), CultureInfo.InvariantCulture); break;
                        case "--temp": o.Temperature = double.Parse(Value(args, ref i), CultureInfo.InvariantCulture); break;
                        case "--strict-length": o.StrictLength = true; break;
                        case "-v": case "--verbose": o.Verbose = true; break;
                        case "-q": case "--quiet": o.Quiet = true; break;
                        case "--trace": o.Trace = o.Verbose = true; break;
                        case "-h": case "--help": Console.WriteLine(Usage); return 0;
                        default:
                            if (a.StartsWith("-") || o.Path != null) throw new ArgumentException("unknown argument " + a);
                            o.Path = a;
                            break;
                    }
                }
                if (o.Path == null) throw new ArgumentException("no tty path");
                if (o.Address < 1 || o.Address > 254) throw new ArgumentException("the address is 1..254");
                if (o.Serial.Length < 3 || o.Serial.Length > 22) throw new ArgumentException("the serial number has 3..22 characters");
                if (o.Backplane != 12 && o.Backplane != 14) throw new ArgumentException("the backplane is 12 or 14");
                if (o.Password.Length != 0 && (o.Password.Length < 6 || o.Password.Length > 20)) throw new ArgumentException("the password has 6..20 characters");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            DopsModule module = new DopsModule(o, Log);
            foreach (string clash in module.Commands.Clashes)
                Log("WARNING: " + clash + " (JalsaLia.M6Comands): only the first is answered");

            Line line;
            try
            {
                line = Line.Open(o.Path, (int)o.Baud);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("cannot open " + o.Path + ": " + ex.Message);
                return 1;
            }

            Log(string.Format(CultureInfo.InvariantCulture, "MMS6370/DOPS stand-in: firmware {0:0.00}, communication version {1}, module type 0x{2:X2} (M6Modules.DOPS)",
                DopsModule.FirmwareVersion / 100.0, DopsModule.CommVersion, Cfg.ModuleTypeDops));
            Log("line " + o.Path + " opened as " + line.Kind);
            lock (module.Sync) Log(module.Describe());

            Thread clock = new Thread(() => RunClock(module)) { IsBackground = true, Name = "clock" };
            clock.Start();
            Thread console = new Thread(() => RunConsole(module)) { IsBackground = true, Name = "console" };
            console.Start();

            Link link = new Link(line, module, o);
            int exit = 0;
            try
            {
                link.Run();
                Log("the line was closed");
            }
            catch (Exception ex)
            {
                Log("line error: " + ex.Message);
                exit = 1;
            }
            line.Dispose();
            return exit;
        }

        private static string Value(string[] args, ref int i)
        {
            if (i + 1 >= args.Length) throw new ArgumentException(args[i] + " needs a value");
            return args[++i];
        }

        public static void Log(string s)
        {
            lock (ConsoleLock)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + "  " + s);
        }

        private static void RunClock(DopsModule module)
        {
            DateTime last = DateTime.Now;
            while (true)
            {
                Thread.Sleep(100);
                DateTime now = DateTime.Now;
                lock (module.Sync) module.Tick(Math.Max(0.01, (now - last).TotalSeconds));
                last = now;
            }
        }

        /// <summary>
        /// Lines typed on the console change the machine the module watches. Without a console
        /// (stdin at its end) the module just runs.
        /// </summary>
        private static void RunConsole(DopsModule module)
        {
            string input;
            while ((input = Console.ReadLine()) != null)
            {
                string[] w = input.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0) continue;
                try
                {
                    lock (module.Sync)
                    {
                        switch (w[0])
                        {
                            case "speed": module.SetSpeed(double.Parse(w[1], CultureInfo.InvariantCulture)); break;
                            case "overspeed": module.SetSpeed(module.TripSpeed * 1.05); break;
                            case "stop": module.SetSpeed(0); break;
                            case "reverse": module.Reverse(); break;
                            case "sensor": module.ToggleSensorFault(); break;
                            case "temp": module.SetTemperature(double.Parse(w[1], CultureInfo.InvariantCulture)); break;
                            case "event":
                                module.AddEvent(byte.Parse(w[1], NumberStyles.HexNumber), byte.Parse(w[2], NumberStyles.HexNumber), "from the console");
                                break;
                            case "status": break;
                            case "quit": Environment.Exit(0); break;
                            default: Console.WriteLine(Usage.Substring(Usage.IndexOf("Console"))); continue;
                        }
                        Log(module.Measurements());
                        Log(module.Describe());
                    }
                }
                catch (Exception ex)
                {
                    Log("? " + ex.Message);
                }
            }
        }
    }
}
