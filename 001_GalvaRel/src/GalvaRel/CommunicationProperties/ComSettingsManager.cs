/*
 * Keeps one shared set of COM settings and connects it to the port checker. The first read of
 * Instance creates the manager inside the lock. It then subscribes the static found-module
 * handler, loads the settings, and passes the enabled ports to the checker. Each module the
 * checker reports becomes a new found module tied to the port it was found on.
 */
using System;
using System.Linq;
using GalvaRel.Configuration;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Modules;

namespace GalvaRel.CommunicationProperties
{
    /// <summary>
    /// Holds the COM settings (comsettings.xml) and hands their enabled ports to the port checker;
    /// a module the checker finds becomes a new found module bound to its port.
    /// </summary>
    public class ComSettingsManager
    {
        private static volatile ComSettingsManager instance;
        private static readonly object syncRoot = new object();

        public event EventHandler ComSettingsDataInitialize;

        public static ComSettingsManager Instance
        {
            get
            {
                // Double-checked creation: the static handler is subscribed and the settings are
                // loaded once, by whichever thread creates the instance.
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new ComSettingsManager();
                            ComPortsChecker.getInstance.ModuleFound += moduleFound;
                            instance.Data.load();
                            instance.EnableComPortChecker();
                        }
                return instance;
            }
        }

        public ComSettingsData Data { get; } = new ComSettingsData();

        private static void moduleFound(IComModule port, string serialNumber, M6Modules type, long fwVersion, int address)
        {
            // A null key leaves the port untouched, so the checker's found module is not tied to
            // any key.
            ModuleKey key = ModuleManager.CreateNewFoundModule(serialNumber, type, fwVersion, address);
            if (key == null) return;
            // The new module starts its work flow at Init; then the module and the port each point
            // at the other.
            key.Module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Init;
            key.Module.Port = port;
            port.wf_InUseWithSerialNumber = key;
        }

        public void EnableComPortChecker()
        {
            // Hands the checker the current settings list as IComSettings, then tells listeners
            // that the settings are in place.
            ComPortsChecker.getInstance.SetComSettings(Data.ComList.Cast<IComSettings>());
            ComSettingsDataInitialize?.Invoke(this, EventArgs.Empty);
        }
    }
}
