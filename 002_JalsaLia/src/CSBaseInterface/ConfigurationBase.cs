using System.Threading;
using System.Windows.Forms;
using JalsaLia.Com;
using JalsaLia.Events;
using JalsaLia.Interfaces;
using log4net;

namespace CSBaseInterface
{
    /// <summary>
    /// Base of a configuration manager: its events towards the UI and its working loop.
    /// </summary>
    public abstract class ConfigurationBase
    {
        protected readonly ILog Log;
        protected Thread workingThread;
        protected volatile bool threadRunning;
        private volatile bool stopRequested;

        public event ConfigEventHandler NewConfigEvent;
        public event MessageDialogEventHandler NewDialogEvent;
        public event ComPortEventHandler NewComPortEvent;

        protected ConfigurationBase()
        {
            Log = LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// Waits the given time; false once the loop is asked to stop.
        /// </summary>
        protected bool keepOnRunning(int ms)
        {
            Thread.Sleep(ms);
            return !stopRequested;
        }

        protected void stopRunning()
        {
            stopRequested = true;
        }

        protected void OnNewConfigEvent(ConfigEventArgs e)
        {
            NewConfigEvent?.Invoke(this, e);
        }

        protected void OnNewComPortEvent(ComPortEventArgs e)
        {
            NewComPortEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Shows the dialog through the UI's handler. A module that waits in Module_Check for the
        /// user's answer goes on with Module_Available on Yes and is removed on No; its port is then
        /// not searched again until the COM settings are set again.
        /// </summary>
        protected void OnNewDialogEvent(MessageDialogArgs e)
        {
            NewDialogEvent?.Invoke(this, e);
            IModule module = e.Key == null ? null : e.Key.Module;
            if (module != null && module.WorkFlow == WorkFlowState.Module_Check)
            {
                if (e.DlgResult == DialogResult.Yes)
                    module.WorkFlow = WorkFlowState.Module_Available;
                else if (e.DlgResult == DialogResult.No)
                {
                    ComPortsChecker.getInstance.IgnoreComPort(module.Port);
                    module.WorkFlow = WorkFlowState.Module_Remove;
                }
            }
        }

        public void displayData(MessageType type, string msg)
        {
            Log.Debug(type + ": " + msg);
        }
    }
}
