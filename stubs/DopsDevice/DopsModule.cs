// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the module's stored state (configuration, password, serial number, address, baud
// rate, info blocks, event log) and what each command does to it.
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaLia;

namespace DopsDevice
{
    public class Options
    {
        public string Path;
        public string Serial = "SIM6370-000001";
        public int Address = 1;
        public uint Baud = 38400;
        public string Password = "";
        public byte Backplane = 0x0E;
        public bool Profibus;
        public double Speed = 3000;
        public double Temperature = 35.0;
        public bool StrictLength;
        public bool Quiet;
        public bool Verbose;
        public bool Trace;
    }

    public partial class DopsModule
    {
        public const short FirmwareVersion = 403;      // shown as 4.03
        public const short CommVersion = 4;
        public const short SubVersion = 402;
        public const ushort ReleaseSafe = 17, ReleaseSub = 9;
        public const ushort Unlock = 0xEF45;            // Param3 of the unprotected writes
        public const int InfoBlocks = 16;
        public static readonly uint[] BaudRates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        private static readonly TimeSpan AuthorizationTime = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Every access to the state goes through this lock: the line, the simulation timer and the
        /// console all touch it.
        /// </summary>
        public readonly object Sync = new object();
        public readonly CommandTable Commands = new CommandTable();
        public readonly Action<string> Log;
        private readonly Options options;
        private readonly Random random = new Random();

        public byte Address { get; private set; }
        private uint baud;
        private string serial;
        private string password;
        private bool authorized;
        private DateTime authorizedAt;
        private ushort resetId;
        private bool resetIdIssued;
        private byte[] config;
        private byte[] pendingConfig;
        private bool defaultConfig = true;
        private readonly Dictionary<int, byte[]> info = new Dictionary<int, byte[]>();
        private readonly EventLog events = new EventLog();

        public DopsModule(Options options, Action<string> log)
        {
            this.options = options;
            Log = log;
            Address = (byte)options.Address;
            baud = options.Baud;
            serial = options.Serial;
            password = options.Password ?? "";
            config = Cfg.Default(options.Backplane);
            InitSimulation();
            BuildCommands();
        }

        private void BuildCommands()
        {
            Commands.Add(new Command { Name = nameof(M6Comands.N6GET_GEN_STATUS_REQ), Group = Group.G4, Read = i => StatusPayload() });
            Commands.Add(new Command { Name = nameof(M6Comands.GetVersion), Group = Group.G4, Read = i => DeviceIdPayload() });
            Commands.Add(new Command { Name = nameof(M6Comands.DOPS_EEPROM_Read_Extended_Version), Group = Group.G4, Read = i => ExtVersionPayload() });
            Commands.Add(new Command { Name = nameof(M6Comands.Fct_SetConfigure_0_GEN), Group = Group.G4, Read = i => config.Take(Cfg.DataLength).ToArray() });
            Commands.Add(new Command { Name = nameof(M6Comands.N6_SAVE_CONFIG_GEN), Group = Group.G3, DataLength = Cfg.DataLength, OnIntro = RequireUnlock, Write = WriteConfigDirect });
            Commands.Add(new Command { Name = nameof(M6Comands.AnOd2), Group = Group.G5, DataLength = Cfg.DataLength, Protected = true, Write = WriteConfigStage1 });
            Commands.Add(new Command { Name = nameof(M6Comands.COMMAND_SET_CONFIG2), Group = Group.G5, DataLength = Cfg.DataLength, Protected = true, OnIntro = RequireStage1, Write = WriteConfigStage2 });
            Commands.Add(new Command { Name = nameof(M6Comands.READ_GENERAL_DATA), Group = Group.G4, Read = ReadInfo });
            Commands.Add(new Command { Name = nameof(M6Comands.SetParameter), Group = Group.G3, DataLength = 250, OnIntro = i => InfoBlockId(i), Write = WriteInfo });
            Commands.Add(new Command { Name = nameof(M6Comands.Fct_EventLog), Group = Group.G4, Read = i => events.ToPayload() });
            Commands.Add(new Command { Name = nameof(M6Comands.COMMAND_RESET_EVENTLOG), Group = Group.G2, OnIntro = i => ClearEvents() });
            Commands.Add(new Command { Name = nameof(M6Comands.ResetDevice), Group = Group.G2, Protected = true, OnIntro = i => Restart() });
            Commands.Add(new Command { Name = nameof(M6Comands.ResetLatch), Group = Group.G2, OnIntro = i => ResetLatches() });
            Commands.Add(new Command { Name = nameof(M6Comands.ResetRestartcounter), Group = Group.G2, OnIntro = i => ResetStartCounters() });
            Commands.Add(new Command { Name = nameof(M6Comands.eeprom_manager), Group = Group.G2, OnIntro = i => ResetRotationDirection() });
            Commands.Add(new Command { Name = nameof(M6Comands.N6RW_MAX_RPM), Group = Group.G2, OnIntro = i => ResetMaxSpeed() });
            Commands.Add(new Command { Name = nameof(M6Comands.M6_RST_MAX_TMP), Group = Group.G2, OnIntro = i => ResetMaxTemperature() });
            Commands.Add(new Command { Name = nameof(M6Comands.G_AUTHEND), Group = Group.G2, OnIntro = i => EndAuthorization() });
            Commands.Add(new Command { Name = nameof(M6Comands.CMD_REQUEST_ACK), Group = Group.G2, OnIntro = i => { } });
            Commands.Add(new Command { Name = nameof(M6Comands.CMD_GET_MMS6370_TRIGGERLEVEL), Group = Group.G4, Read = i => TriggerLevelPayload() });
            Commands.Add(new Command { Name = nameof(M6Comands.M6_SET_TEST_VALUE), Group = Group.G2, OnIntro = SetTestValue });
            Commands.Add(new Command { Name = nameof(M6Comands.COMMAND_WRITE_PASSWORD), Group = Group.G3, DataLength = 20, Protected = true, Write = WritePassword });
            Commands.Add(new Command { Name = nameof(M6Comands.option_control), Group = Group.G3, DataLength = 20, Write = CheckPassword });
            Commands.Add(new Command { Name = nameof(M6Comands.N6PASSWORD_RESET_ID_REQ), Group = Group.G4, Read = i => PasswordResetPayload() });
            Commands.Add(new Command { Name = nameof(M6Comands.COMMAND_PROOF_TEST), Group = Group.G2, OnIntro = i => StartProofTest() });
            Commands.Add(new Command { Name = nameof(M6Comands.parameter_write), Group = Group.G4, Read = i => U16Payload(Address) });
            Commands.Add(new Command { Name = nameof(M6Comands.parameter_read), Group = Group.G3, DataLength = 2, Write = WriteAddress });
            Commands.Add(new Command { Name = nameof(M6Comands.Get), Group = Group.G4, ModuleTypes = new[] { (ushort)M6Modules.Baud }, Read = i => U32Payload(baud) });
            Commands.Add(new Command { Name = nameof(M6Comands.SETBAUD), Group = Group.G3, DataLength = 4, Write = WriteBaud });
            Commands.Add(new Command { Name = nameof(M6Comands.Set), Group = Group.G3, DataLength = 22, OnIntro = RequireUnlock, Write = WriteSerial });
            Commands.Add(new Command { Name = nameof(M6Comands.COMMAND_SEND_INTRO_CMD), Group = Group.G3, DataLength = -1, ShortDataCrc = true, Write = (i, d) => null });
        }

        // ----------------------------------------------------------------- password

        /// <summary>
        /// A protected command may run: the device has no password, or the last password check
        /// succeeded (within the last 5 minutes and with no Authend since).
        /// </summary>
        public bool Authorized
        {
            get { return password.Length == 0 || (authorized && DateTime.Now - authorizedAt < AuthorizationTime); }
        }

        public bool PasswordSet { get { return password.Length > 0; } }

        private byte[] CheckPassword(Intro intro, byte[] data)
        {
            string given = Bytes.Str(data, 0, 20);
            bool resetKey = resetIdIssued && given.Length == 5 && given == ResetKey(serial, resetId);
            if (password.Length == 0 || given == password || resetKey)
            {
                authorized = true;
                authorizedAt = DateTime.Now;
                if (resetKey)
                {
                    resetIdIssued = false;
                    Log("password check: reset key accepted, a new password may be set");
                }
                return null;
            }
            authorized = false;
            throw new DeviceError(Ack.ERR_PASSW, 0, "wrong password");
        }

        private byte[] WritePassword(Intro intro, byte[] data)
        {
            string pw = Bytes.Str(data, 0, 20);
            if (pw.Length != 0 && (pw.Length < 6 || pw.Any(ch => ch < ' ' || ch > '~')))
                throw new DeviceError(Ack.ERR_WRONG_DATA, 0, "a password has 6 to 20 printable characters");
            password = pw;
            Log(pw.Length == 0 ? "password removed" : "password set");
            return null;
        }

        private void EndAuthorization()
        {
            authorized = false;
        }

        private byte[] PasswordResetPayload()
        {
            resetId = (ushort)random.Next(1, 65536);
            resetIdIssued = true;
            Log("password reset code " + resetId + " for " + serial + ": the reset key is " + ResetKey(serial, resetId));
            byte[] p = new byte[24];
            Bytes.Put16(p, 0, resetId);
            Bytes.PutStr(p, 2, 22, serial);
            return p;
        }

        /// <summary>
        /// The 5-character reset key that belongs to a serial number and a reset code (the stand-in's
        /// own rule): the CRC-16 of "serial:code" as five decimal digits.
        /// </summary>
        public static string ResetKey(string serialNo, ushort code)
        {
            byte[] text = System.Text.Encoding.ASCII.GetBytes(serialNo + ":" + code);
            return Crc16.Compute(text, 0, text.Length).ToString("D5");
        }

        // ----------------------------------------------------------------- configuration

        private void RequireUnlock(Intro intro)
        {
            if (intro.Param3 != Unlock)
                throw new DeviceError(Ack.ERR_PARAMETER3, 0, "Param3 is not the unlock code");
        }

        private ushort StoredCounter { get { return Bytes.U16(config, Cfg.Counter); } }

        private byte[] WriteConfigDirect(Intro intro, byte[] data)
        {
            Accept(data);
            config = Crc16.Block(data);
            pendingConfig = null;
            ConfigStored("configuration written (unprotected write)");
            return null;
        }

        private byte[] WriteConfigStage1(Intro intro, byte[] data)
        {
            Accept(data);
            pendingConfig = data;
            Log("configuration stage 1: kept for confirmation, stored counter " + StoredCounter);
            return Cfg.SaveEcho(data, StoredCounter);
        }

        private void RequireStage1(Intro intro)
        {
            if (pendingConfig == null)
                throw new DeviceError(Ack.ERR_NO_CFG, 0, "no stage 1 before stage 2");
        }

        private byte[] WriteConfigStage2(Intro intro, byte[] data)
        {
            ushort expected = (ushort)(StoredCounter + 1);
            ushort counter = Bytes.U16(data, Cfg.Counter);
            if (counter != expected)
                throw new DeviceError(Ack.ERR_WRONG_DATA, 0, "counter " + counter + ", expected " + expected);
            if (!Cfg.SameSettings(pendingConfig, data))
                throw new DeviceError(Ack.ERR_CFG, 59, "stage 2 differs from stage 1");
            config = Crc16.Block(data);
            pendingConfig = null;
            ConfigStored("configuration stored, counter " + counter);
            byte[] r = new byte[4];
            Array.Copy(config, Cfg.Id, r, 0, 4);
            return r;
        }

        private void Accept(byte[] data)
        {
            Ack check = Cfg.Validate(data, options.Backplane);
            if (!check.IsOk)
                throw new DeviceError(check.Code, check.Sub, "configuration refused");
        }

        private void ConfigStored(string what)
        {
            defaultConfig = false;
            Log(what);
        }

        // ----------------------------------------------------------------- info blocks

        private int InfoBlockId(Intro intro)
        {
            if (intro.Param1 >= InfoBlocks)
                throw new DeviceError(Ack.ERR_PARAMETER1, 0, "no info block " + intro.Param1);
            return intro.Param1;
        }

        private byte[] ReadInfo(Intro intro)
        {
            int id = InfoBlockId(intro);
            byte[] block;
            if (info.TryGetValue(id, out block)) return block;
            block = new byte[250];
            block[0] = (byte)id;
            block[1] = 0xFF;               // never written
            return block;
        }

        private byte[] WriteInfo(Intro intro, byte[] data)
        {
            info[InfoBlockId(intro)] = data;
            Log("info block " + intro.Param1 + " written: \"" + Bytes.Str(data, 210, 40) + "\" by \"" + Bytes.Str(data, 16, 32) + "\"");
            return null;
        }

        // ----------------------------------------------------------------- identity, line settings

        private byte[] DeviceIdPayload()
        {
            byte[] p = new byte[36];
            p[0] = Cfg.ModuleTypeDops;
            p[2] = 0;                      // subtype
            Bytes.PutStr(p, 4, 22, serial);
            Bytes.Put32(p, 28, options.Profibus ? 1 : 0);
            Bytes.Put16(p, 32, FirmwareVersion);
            Bytes.Put16(p, 34, CommVersion);
            return p;
        }

        private static byte[] ExtVersionPayload()
        {
            byte[] p = new byte[10];
            Bytes.Put16(p, 0, FirmwareVersion);
            Bytes.Put16(p, 2, SubVersion);
            Bytes.Put16(p, 4, ReleaseSafe);
            Bytes.Put16(p, 6, ReleaseSub);
            return p;
        }

        private byte[] WriteSerial(Intro intro, byte[] data)
        {
            string s = Bytes.Str(data, 0, 22);
            if (s.Length < 3)
                throw new DeviceError(Ack.ERR_WRONG_DATA, 0, "a serial number has 3 to 22 characters");
            Log("serial number " + serial + " -> " + s);
            serial = s;
            return null;
        }

        private byte[] WriteAddress(Intro intro, byte[] data)
        {
            int a = Bytes.U16(data, 0);
            if (a < 1 || a > 254)
                throw new DeviceError(Ack.ERR_WRONG_DATA, 0, "bus address " + a + " is not 1..254");
            Log("bus address " + Address + " -> " + a + " (answers the new address from now on)");
            Address = (byte)a;
            return null;
        }

        private byte[] WriteBaud(Intro intro, byte[] data)
        {
            uint b = Bytes.U32(data, 0);
            if (Array.IndexOf(BaudRates, b) < 0)
                throw new DeviceError(Ack.ERR_WRONG_DATA, 0, "baud rate " + b + " is not supported");
            Log("baud rate " + baud + " -> " + b + " (a pseudo-terminal has no baud rate: the line goes on working)");
            baud = b;
            return null;
        }

        private static byte[] U16Payload(int v)
        {
            byte[] p = new byte[2];
            Bytes.Put16(p, 0, v);
            return p;
        }

        private static byte[] U32Payload(uint v)
        {
            byte[] p = new byte[4];
            Bytes.Put32(p, 0, v);
            return p;
        }

        // ----------------------------------------------------------------- event log

        private void ClearEvents()
        {
            events.Clear();
            Log("event log deleted");
        }

        public void AddEvent(byte module, byte code, string what)
        {
            events.Add(module, code);
            Log("event " + module.ToString("X2") + "/" + code.ToString("X2") + ": " + what);
        }

        // ----------------------------------------------------------------- stop (CMD_STOP)

        /// <summary>
        /// CMD_STOP ends what is running: test values, a proof test, a configuration waiting for
        /// stage 2.
        /// </summary>
        public void Stop()
        {
            testValue = 0;
            proofStart = null;
            pendingConfig = null;
        }

        public string Describe()
        {
            return string.Format("address {0}, baud {1}, serial {2}, password {3}, config counter {4}{5}, {6} events, info blocks [{7}]",
                Address, baud, serial, PasswordSet ? "set" : "none", StoredCounter, defaultConfig ? " (default)" : "",
                events.Count, string.Join(",", info.Keys.OrderBy(k => k)));
        }
    }
}
