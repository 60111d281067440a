using System.Collections.Generic;
using JalsaLia.Com;

namespace JalsaLia.M6Port
{
    /// <summary>
    /// One port object per port name, so every user of a port shares its state.
    /// </summary>
    public class SerialPortManager
    {
        private static readonly Dictionary<string, SerialComModule> ports = new Dictionary<string, SerialComModule>();

        public static IComModule GetPort(IComSettings settings)
        {
            lock (ports)
            {
                SerialComModule port;
                if (ports.TryGetValue(settings.ComPortName, out port))
                    port.Settings = settings;
                else
                    ports.Add(settings.ComPortName, port = new SerialComModule(settings));
                return port;
            }
        }
    }
}
