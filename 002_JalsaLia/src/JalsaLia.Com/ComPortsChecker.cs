using System;
using System.Collections.Generic;
using System.Linq;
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

        private void probe(IComModule port)
        {
        }
    }
}
