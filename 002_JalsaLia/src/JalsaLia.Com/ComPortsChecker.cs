using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using JalsaLia.M6Port;

namespace JalsaLia.Com
{
    /// <summary>
    /// Looks for modules on the enabled ports of the COM settings that no module uses yet, in a
    /// thread of its own, and reports each module it finds.
    /// </summary>
    public class ComPortsChecker
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ComPortsChecker));
        private static readonly ComPortsChecker instance = new ComPortsChecker();
        private readonly AutoResetEvent checkNow = new AutoResetEvent(false);
        private List<IComModule> ports = new List<IComModule>();
        private Thread thread;
        private volatile bool running;

        public static ComPortsChecker getInstance { get { return instance; } }

        /// <summary>
        /// True when the COM settings hold an enabled port to look on.
        /// </summary>
        public bool EnableCheck { get; private set; }

        /// <summary>
        /// Raised on the checker's thread for each module found: port, serial number, module type,
        /// communication version, bus address.
        /// </summary>
        public event Action<IComModule, string, M6Modules, long, int> ModuleFound;

        public void SetComSettings(IEnumerable<IComSettings> settings)
        {
            List<IComModule> list = settings.Where(s => s.Enabled).Select(SerialPortManager.GetPort).ToList();
            lock (this) ports = list;
            EnableCheck = list.Count > 0;
            checkNow.Set();
        }

        public void startChecking()
        {
            if (running) return;
            running = true;
            thread = new Thread(run) { IsBackground = true, Name = "ComPortsChecker" };
            thread.Start();
        }

        public void stopComPortsChecker()
        {
            running = false;
            checkNow.Set();
        }

        /// <summary>
        /// The port a module was last bound to is looked on first.
        /// </summary>
        public void SetPreferedComPort(IComModule port)
        {
            lock (this)
            {
                if (!ports.Remove(port)) return;
                ports.Insert(0, port);
            }
        }

        /// <summary>
        /// The user did not take the module found on the port: it is not looked on again until the
        /// COM settings are set again.
        /// </summary>
        public void IgnoreComPort(IComModule port)
        {
            lock (this) ports.Remove(port);
        }

        /// <summary>
        /// The port lost its module: look on it again at once.
        /// </summary>
        public void CheckComPortNow(IComModule port)
        {
            checkNow.Set();
        }

        private void run()
        {
            while (running)
            {
                List<IComModule> list;
                lock (this) list = ports.ToList();
                foreach (IComModule port in list)
                {
                    if (!running) break;
                    if (port.wf_InUseWithSerialNumber != null || !port.Settings.Enabled) continue;
                    try
                    {
                        probe(port);
                    }
                    catch (Exception ex)
                    {
                        Log.Debug(port.PortName + ": " + ex.Message);
                    }
                }
                checkNow.WaitOne(2000);
            }
        }

        /// <summary>
        /// Asks each bus address of the port's range (AddressMin..AddressMax) for its device id,
        /// the way the plug-in's CmdGetDeviceId does, and reports the first module that answers.
        /// The port is closed again before ModuleFound is raised, so whoever takes the module can
        /// open it for itself.
        /// </summary>
        private void probe(IComModule port)
        {
            IComSettings settings = port.Settings;
            byte[] deviceId = null;
            int found = -1;
            try
            {
                int last = Math.Min((int)settings.AddressMax, 255);
                for (int address = settings.AddressMin; address <= last && deviceId == null; address++)
                {
                    if (!running || !settings.Enabled || port.wf_InUseWithSerialNumber != null) return;
                    if (!port.InitAndOpenComPort(null)) return;
                    deviceId = askDeviceId(port, address);
                    found = address;
                }
            }
            finally
            {
                port.ClosePort();
            }
            if (deviceId == null) return;

            string serial = probeString(deviceId, 4, 22);
            M6Modules moduleType = (M6Modules)deviceId[0];
            long commVersion = BitConverter.ToInt16(deviceId, 34);
            Log.Info(port.PortName + ": module " + serial + " (type 0x" + deviceId[0].ToString("X2") + ", communication version "
                + commVersion + ") at address " + found);
            Action<IComModule, string, M6Modules, long, int> handler = ModuleFound;
            if (handler != null) handler(port, serial, moduleType, commVersion, found);
        }

        /// <summary>
        /// Bytes of the device id block: 36 data bytes and the CRC (the plug-in's DeviceIdData).
        /// </summary>
        private const int ProbeDeviceIdLength = 38;
        private const int ProbeAckLength = 10;
        private const int ProbeTimeoutMs = 300;

        /// <summary>
        /// One device-id exchange: the 14-byte intro (address, GetVersion, length 0x26, module type
        /// DOPS, CRC), then up to ProbeTimeoutMs for the 10-byte acknowledgement (0xAA) and the
        /// device id block. Null when no module answers, it refuses, or a CRC is wrong.
        /// </summary>
        private static byte[] askDeviceId(IComModule port, int address)
        {
            byte[] intro = new byte[14];
            intro[0] = (byte)address;
            intro[1] = (byte)M6Comands.GetVersion;
            intro[8] = ProbeDeviceIdLength;
            ushort moduleType = (ushort)M6Modules.DOPS;
            intro[10] = (byte)moduleType;
            intro[11] = (byte)(moduleType >> 8);
            ushort crc = probeCrc(intro, 12);
            intro[12] = (byte)crc;
            intro[13] = (byte)(crc >> 8);

            // the parity the plug-in's reads use for the intro on these protocols
            if (port.ProtokollType == ProtokollTypeEnum.MMS6370Plugin300) port.Parity = Parity.None;
            else if (port.ProtokollType == ProtokollTypeEnum.MMS6370Plugin300_COM8) port.Parity = Parity.Mark;

            port.CleanReceiveBuffer();
            StringBuilder hex = new StringBuilder(intro.Length * 3);
            foreach (byte b in intro) hex.Append(b.ToString("X2")).Append(' ');
            port.WriteData(hex.ToString());

            DateTime deadline = DateTime.Now.AddMilliseconds(ProbeTimeoutMs);
            byte[] ack = null;
            while (DateTime.Now < deadline)
            {
                if (ack == null)
                {
                    ack = port.ReadData(ProbeAckLength);
                    if (ack != null && (!probeCrcOk(ack) || ack[2] != (byte)M6ComModErr.ERR_NONE)) return null;
                }
                if (ack != null)
                {
                    byte[] data = port.ReadData(ProbeDeviceIdLength);
                    if (data != null) return probeCrcOk(data) ? data : null;
                }
                Thread.Sleep(5);
            }
            return null;
        }

        /// <summary>
        /// CRC-16/CCITT-FALSE (polynomial 0x1021, start 0xFFFF) of the first count bytes.
        /// </summary>
        private static ushort probeCrc(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// True when the last two bytes (low byte first) hold the CRC of the bytes before them.
        /// </summary>
        private static bool probeCrcOk(byte[] block)
        {
            int n = block.Length - 2;
            return (ushort)(block[n] | (block[n + 1] << 8)) == probeCrc(block, n);
        }

        /// <summary>
        /// A fixed-width ISO-8859-15 text field, up to its first NUL.
        /// </summary>
        private static string probeString(byte[] data, int offset, int length)
        {
            Encoding encoding;
            try { encoding = Encoding.GetEncoding("iso-8859-15"); }
            catch (ArgumentException) { encoding = Encoding.GetEncoding(28591); }
            string text = encoding.GetString(data, offset, length);
            int nul = text.IndexOf('\0');
            return nul < 0 ? text : text.Substring(0, nul);
        }
    }
}
