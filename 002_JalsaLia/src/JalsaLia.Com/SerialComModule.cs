using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using JalsaLia.Interfaces;

namespace JalsaLia.Com
{
    /// <summary>
    /// A serial port (System.IO.Ports) as IComModule. Telegrams come as hex text and go out as raw
    /// bytes; received bytes are kept until a ReadData call takes as many as it asks for.
    /// </summary>
    public class SerialComModule : IComModule, INotifyPropertyChanged
    {
        private readonly SerialPort port = new SerialPort();
        private readonly List<byte> received = new List<byte>();
        private IComSettings settings;
        private IComModuleUser user;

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
            this.user = user;
            try
            {
                if (!port.IsOpen)
                {
                    port.PortName = PortName;
                    port.BaudRate = settings.BaudRate;
                    port.DataBits = 8;
                    port.StopBits = StopBits.One;
                    port.Handshake = Handshake.None;
                    port.Open();
                    lock (received) received.Clear();
                }
                return port.IsOpen;
            }
            catch (Exception ex)
            {
                user?.displayData(MessageType.Error, PortName + ": " + ex.Message);
                return false;
            }
        }

        public void ClosePort()
        {
            if (port.IsOpen) port.Close();
        }

        public bool IsOpen()
        {
            return port.IsOpen;
        }

        public void CleanReceiveBuffer()
        {
            lock (received)
            {
                received.Clear();
                if (port.IsOpen) port.DiscardInBuffer();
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
                port.Write(data, 0, data.Length);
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
                    int read = port.Read(buffer, 0, available);
                    received.AddRange(buffer.Take(read));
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
