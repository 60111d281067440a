using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using JalsaLia.Interfaces;

namespace JalsaLia.Com
{
    /// <summary>
    /// A serial port (System.IO.Ports) as IComModule. Telegrams come as hex text and go out as raw
    /// bytes; received bytes are kept until a ReadData call takes as many as it asks for.
    /// A pseudo-terminal, which Mono's SerialPort cannot open (it has no modem lines), is opened
    /// as a plain non-blocking file instead; its line settings are those of whoever made it.
    /// Like a COM port, it is open for one user at a time: while one thread has it open for a
    /// command, another thread's InitAndOpenComPort returns false and that caller tries again.
    /// </summary>
    public class SerialComModule : IComModule, INotifyPropertyChanged
    {
        private readonly SerialPort port = new SerialPort();
        private readonly List<byte> received = new List<byte>();
        private IComSettings settings;
        private IComModuleUser user;
        private int fd = -1;
        private Thread owner;

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)]
        private static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)]
        private static extern int write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        private static extern int close(int fd);
        private const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;

        public SerialComModule(IComSettings settings)
        {
            Settings = settings;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IComSettings Settings
        {
            get { return settings; }
            set
            {
                settings = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Settings"));
            }
        }

        public string PortName { get { return settings.ComPortName; } }

        public ProtokollTypeEnum ProtokollType { get { return settings.ProtokollEnum; } }

        public Parity Parity
        {
            set { port.Parity = value; }
        }

        public bool wf_IsEnabledToUseThisPort { get; set; }

        public IModuleKey wf_InUseWithSerialNumber { get; set; }

        public bool InitAndOpenComPort(IComModuleUser user)
        {
            try
            {
                lock (received)
                {
                    if (IsOpen()) return owner == Thread.CurrentThread;
                    this.user = user;
                    port.PortName = PortName;
                    port.BaudRate = settings.BaudRate;
                    port.DataBits = 8;
                    port.StopBits = StopBits.One;
                    port.Handshake = Handshake.None;
                    try
                    {
                        port.Open();
                    }
                    catch (IOException)
                    {
                        fd = open(PortName, O_RDWR | O_NOCTTY | O_NONBLOCK);
                        if (fd < 0) throw;
                    }
                    received.Clear();
                    owner = Thread.CurrentThread;
                    return true;
                }
            }
            catch (Exception ex)
            {
                user?.displayData(MessageType.Error, PortName + ": " + ex.Message);
                return false;
            }
        }

        public void ClosePort()
        {
            lock (received)
            {
                if (port.IsOpen) port.Close();
                if (fd >= 0) close(fd);
                fd = -1;
                owner = null;
            }
        }

        public bool IsOpen()
        {
            return port.IsOpen || fd >= 0;
        }

        public void CleanReceiveBuffer()
        {
            lock (received)
            {
                received.Clear();
                if (port.IsOpen) port.DiscardInBuffer();
                if (fd >= 0) while (read(fd, new byte[256], (IntPtr)256) > 0) { }
            }
        }

        /// <summary>
        /// Sends the bytes written as hex text, e.g. "01 60 0A ".
        /// </summary>
        public void WriteData(string hexText)
        {
            byte[] data = hexText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(h => byte.Parse(h, NumberStyles.HexNumber)).ToArray();
            try
            {
                lock (received)
                {
                    if (fd >= 0)
                    {
                        if (write(fd, data, (IntPtr)data.Length) != data.Length) throw new IOException(PortName + ": write failed");
                    }
                    else
                        port.Write(data, 0, data.Length);
                }
                user?.dataSend(true);
            }
            catch (Exception)
            {
                user?.dataSend(false);
                throw;
            }
        }

        public byte[] ReadData(int count)
        {
            lock (received)
            {
                int available = port.IsOpen ? port.BytesToRead : 0;
                if (available > 0)
                {
                    byte[] buffer = new byte[available];
                    int count2 = port.Read(buffer, 0, available);
                    received.AddRange(buffer.Take(count2));
                }
                if (fd >= 0)
                {
                    byte[] buffer = new byte[512];
                    int count2;
                    while ((count2 = read(fd, buffer, (IntPtr)buffer.Length)) > 0) received.AddRange(buffer.Take(count2));
                }
                if (received.Count < count) return null;
                byte[] data = received.Take(count).ToArray();
                received.RemoveRange(0, count);
                user?.dataReceived(true);
                return data;
            }
        }

        /// <summary>
        /// The port is no longer bound to a module; the port checker may look for one on it again.
        /// </summary>
        public void RemoveBinding()
        {
            wf_InUseWithSerialNumber = null;
            wf_IsEnabledToUseThisPort = false;
            ClosePort();
        }
    }
}
