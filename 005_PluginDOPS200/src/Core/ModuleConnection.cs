/*
 * Tracks whether a module answers over a COM port and passes that state on to the module key and
 * the GUI. The port calls dataReceived after each exchange, which updates a debounced connection
 * state. run_CON_Updates reads that state, publishes it to Key.Online and OnlineForGui, and drops
 * the port and plugin bindings when a READY module has its interrupt flag raised.
 * InterruptCommunication is raised by closeConnection and by a change of the port's "Protokoll"
 * setting. Opening the port retries with short sleeps and reports failure through
 * ComPortException.
 */
using System;
using System.ComponentModel;
using System.Threading;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using JalsaLia.Modules;
using JalsaLia.PluginInterfaces;
using Plugin_DOPS_300.Exceptions;

namespace Plugin_DOPS_300.Core
{
    public class ModuleConnection : ModuleDataPool, IComModuleUser
    {
        public const int MAX_RETRIES = 10;

        protected ModuleState _online;

        public ModuleState OnlineForGui
        {
            get
            {
                return _online;
            }
            set
            {
                if (_online != value)
                {
                    _online = value;
                    NotifyPropertyChanged("Online");
                }
            }
        }

        /// <summary>
        /// Raw value behind ConState; read it through ConState so that the 3-second timeout
        /// applies.
        /// </summary>
        protected ModuleState _connectionState = ModuleState.DETECTING;

        /// <summary>
        /// READY is accepted at once and stamps _lastConnectionTime, while any other value is
        /// ignored within 1000 ms of the last READY. Reading falls back to DETECTING once 3000 ms
        /// pass without a READY. Example: with READY at 0 ms, a failed read at 500 ms is ignored
        /// and one at 1200 ms sets DETECTING. With no reads at all, the getter reports DETECTING
        /// from 3001 ms.
        /// </summary>
        private ModuleState ConState
        {
            get
            {
                DateTime now = DateTime.Now;
                if ((now - _lastConnectionTime).TotalMilliseconds > 3000)
                    _connectionState = ModuleState.DETECTING;

                return _connectionState;
            }
            set
            {
                if (value == ModuleState.READY)
                    _lastConnectionTime = DateTime.Now;

                if (_connectionState != value)
                    if (value == ModuleState.READY)
                        _connectionState = value;
                    else
                    {
                        DateTime now = DateTime.Now;
                        if ((now - _lastConnectionTime).TotalMilliseconds > 1000)
                            _connectionState = value;
                    }
            }
        }

        protected DateTime _lastConnectionTime = DateTime.Now;

        protected IComModule port = null;

        public IComModule Port
        {
            get { return port; }
            set
            {
                // Null is ignored, so the port can be swapped but not cleared.
                if (port != value && value != null)
                {
                    // On a swap, the old port is opened briefly so its settings can be disabled,
                    // and the new one so its settings can be enabled; each is closed again right
                    // after.
                    IComModule oldPort = port;
                    if (oldPort != null)
                    {
                        oldPort.InitAndOpenComPort(this);
                        oldPort.Settings.Enabled = false;
                        oldPort.ClosePort();

                        port = value;

                        port.InitAndOpenComPort(this);
                        port.Settings.Enabled = true;
                        port.ClosePort();
                    }
                    else
                        port = value;

                    // The new port's settings are watched so that a protocol change raises the
                    // interrupt flag.
                    if (port != null && port.Settings != null)
                        port.Settings.PropertyChanged += new PropertyChangedEventHandler(Settings_PropertyChanged);
                }
            }
        }

        public ModuleConnection(IModuleKey key, IPlugin plugin)
            : base(key, plugin)
        { }

        internal override void closeConnection()
        {
            InterruptCommunication = true;
            ClosePort();

            if (Port != null)
                Port.RemoveBinding();
        }

        void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Protokoll")
                InterruptCommunication = true;
        }

        internal override void run_CON_Updates()
        {
            // Online is true only while the debounced state is READY.
            Key.Online = ConState == ModuleState.READY;
            if (Key is ModuleKey && Port != null)
                ((ModuleKey)Key).ComPortName = Port.PortName;

            OnlineForGui = ConState;

            try
            {
                // Unbinding happens only for a READY key with the flag raised. The key is reset to
                // DETECTING first, and any exception is logged, not thrown.
                if (Key.State == ModuleState.READY && InterruptCommunication)
                {
                    Key.State = ModuleState.DETECTING;
                    Port.RemoveBinding();
                    Plugin.RemoveBinding(Port, Key);
                }
            }
            catch (Exception e)
            {
                ModuleBase.Log.Error("run_CON_Updates: " + e.Message);
            }
        }

        #region Com Port Methods

        /// <summary>
        /// Makes up to MAX_RETRIES + 1 attempts (11), 100 ms apart, then throws CPE_CANT_OPEN. An
        /// exception from the port ends the loop early, and the method then returns false.
        /// </summary>
        public bool InitAndOpenComPort()
        {
            if (port == null)
                throw new ComPortException(EnumPortException.CPE_OFFLINE);

            if (port.Settings != null && !port.Settings.Enabled)
                throw new ComPortException(EnumPortException.CPE_DISABLED);

            bool bOpened = false;

            int nRetries = 0;
            try
            {
                do
                {
                    bOpened = port.InitAndOpenComPort(this);
                    if (bOpened)
                        break;

                    Thread.Sleep(100);
                    nRetries++;
                } while (nRetries <= MAX_RETRIES);
            }
            catch (Exception e)
            {
                string errMsgAdd = e.Message;
            }

            if (nRetries > MAX_RETRIES)
                throw new ComPortException(EnumPortException.CPE_CANT_OPEN);

            return bOpened;
        }

        /// <summary>
        /// Exceptions from the port are caught and discarded, including the one raised when no port
        /// is assigned.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                port.ClosePort();
            }
            catch (Exception e)
            {
                string errMsgAdd = e.Message;
            }
        }

        #endregion

        #region IComModuleUser Members

        public void displayData(MessageType type, string msg)
        {
        }

        /// <summary>
        /// Success stamps READY; failure asks for DETECTING, which ConState ignores within its
        /// 1-second grace period.
        /// </summary>
        public void dataReceived(bool bSuccess)
        {
            ConState = bSuccess ? ModuleState.READY : ModuleState.DETECTING;
        }

        public void dataSend(bool bSuccess)
        {
        }

        #endregion
    }
}
