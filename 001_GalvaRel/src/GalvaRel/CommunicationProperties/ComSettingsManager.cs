using System;
using System.Linq;
using JalsaLia.Com;

namespace GalvaRel.CommunicationProperties
{
    /// <summary>
    /// Holds the COM settings (comsettings.xml) and hands their enabled ports to the port checker.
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
                if (instance == null)
                    lock (syncRoot)
                        if (instance == null)
                        {
                            instance = new ComSettingsManager();
                            instance.Data.load();
                            instance.EnableComPortChecker();
                        }
                return instance;
            }
        }

        public ComSettingsData Data { get; } = new ComSettingsData();

        public void EnableComPortChecker()
        {
            ComPortsChecker.getInstance.SetComSettings(Data.ComList.Cast<IComSettings>());
            ComSettingsDataInitialize?.Invoke(this, EventArgs.Empty);
        }
    }
}
