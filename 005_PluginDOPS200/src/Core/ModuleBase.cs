using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

using log4net;

using JalsaLia.Interfaces;
using JalsaLia.PluginInterfaces;
using JalsaLia.UserAdmin;
using System.Globalization;

namespace Plugin_DOPS_300.Core
{
    /// <summary>
    /// Base for device modules: holds key, plugin link, work state and culture, stops the worker
    /// thread, and raises PropertyChanged for the screen.
    /// </summary>
    public class ModuleBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The static logger is named after ModuleBase, and derived modules share it, so their
        /// entries appear under this name.
        /// </summary>
        static protected readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// sleeping time to releive CPU workload
        /// </summary>
        public const int SLEEP_TIME = 10;

        /// <summary>
        /// sleeping time to releive CPU workload between several signal net commands
        /// </summary>
        public const int SLEEP_TIME_BETWEEN_COMMANDS = 5;


        /// <summary>
        /// Timeout for any available answer in ms
        /// </summary>
        public readonly int CMD_TIMEOUT = 5000;

        /// <summary>
        /// Short timeout for any available answer in ms
        /// </summary>
        public const int CMD_TIMEOUT_SHORT = 2000;

        /// <summary>
        /// contains the modulkey to identify the message receiver
        /// </summary>
        protected IModuleKey moduleKey;

        /// <summary>
        /// holds the interface to main gui class for event threading
        /// </summary>
        protected IPlugin plugin;

        /// <summary>
        /// contains the actual work flow state of this module instance
        /// </summary>
        protected WorkFlowState _workFlow;

        /// <summary>
        /// if set to true a communication or a running command until ready or timeout will be stopped immediately
        /// </summary>
        protected bool _interruptCommunication;

        /// <summary>
        /// configuring thread, started with the module
        /// </summary>
        protected Thread configThread;

        /// <summary>
        /// set this flag to stop and finish the program including end of thread
        /// </summary>
        protected volatile bool threadStop;

        /// <summary>
        /// flag is true when the thread is acitive
        /// </summary>
        protected volatile bool threadRunning;

        /// <summary>
        /// store the actual selected language
        /// </summary>
        private CultureInfo selectedCulture;
  
        /// <summary>
        /// contains the actual process state of this module instance
        /// </summary>
        public WorkFlowState WorkFlow 
        { 
            get { return _workFlow; }
            
            set 
            {
                // Only a change into SLEEP clears InterruptCommunication. The assignment below has
                // no braces around it and runs for every value.
                if (value != _workFlow)
                    if (value == WorkFlowState.SLEEP)
                        InterruptCommunication = false;

                _workFlow = value;
            }
        }

        /// <summary>
        /// if set to true a communication or a running command until ready or timeout will be stopped immediately
        /// </summary>
        public virtual bool InterruptCommunication { get; set; }

        /// <summary>
        /// returns true when the thread is running
        /// </summary>
        public bool IsThreadRunning { get { return threadRunning; } }

        /// <summary>
        /// set this flag to stop and finish the program including end of thread
        /// </summary>
        public bool StopThreadRunning
        {
            get { return threadStop; }
            set
            {
                // Any change of value, including a reset to false, runs the whole sequence. Timers
                // and connection are closed before the flag is set, and configThread must already
                // exist or Join throws after those have been closed.
                if (threadStop != value)
                {
                    closeAllTimer();
                    closeConnection();
                    threadStop = value;
                    // Join blocks the caller until configThread ends, so this must not be set from
                    // configThread itself, which would wait on its own end.
                    configThread.Join();
                }
            }
        }

        /// <summary>
        /// holds the selected culture
        /// </summary>
        public CultureInfo SelectedCulture
        {
            set
            {
                selectedCulture = value;
            }

            get
            {
                return selectedCulture;
            }
        }

        /// <summary>
        /// contains the modulkey to identify the message receiver
        /// </summary>
        public IModuleKey Key
        {
            set { moduleKey = value; }
            get { return moduleKey; }
        }

        /// <summary>
        /// property for plugin
        /// </summary>
        public IPlugin Plugin
        {
            get { return plugin; }
        }

        /// <summary>
        /// user handling in main gui class
        /// </summary>
        public IUserAuthentification UserAuthend
        {   
            // The plugin is not checked in the constructor, so this throws when the module was
            // built with a null plugin.
            get { return plugin.UserAuthend; }
        }

        /// <summary>
	    /// Constructor for module base
	    /// </summary>
        /// <param name="key">module key</param>
        /// <param name="plugin">link to the main gui class</param>
        protected ModuleBase(IModuleKey key, IPlugin plugin)
	    {
            this.moduleKey = key;
            this.plugin = plugin;
	    }

        /// <summary>
        /// Sleep function to perform permanent gui updates while other process are currently running
        /// </summary>
        /// <param name="sleepTime">overall sleeping time in ms</param>
        /// <returns>if true the thread shall be kept alive, otherwise it shall be stopped</returns>
        protected bool keepOnRunning(int sleepTime)
        {
            int time = 0;

            // The loop runs while time <= sleepTime, so it always sleeps at least once and
            // overshoots by one step: sleepTime 25 sleeps at 10, 20, 30 and returns after about 30
            // ms, and 0 still sleeps 10 ms. A negative value skips the loop and returns true at
            // once.
            while (time <= sleepTime)
            {
                Thread.Sleep(SLEEP_TIME);

                time += SLEEP_TIME;

                // The stop flag is checked after every SLEEP_TIME step, so a stop request ends the
                // wait within about 10 ms instead of after the full sleepTime.
                if (threadStop)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Config module inform manager
        /// </summary>
        /// <param name="e">event name</param>
        protected void OnNewConfigEvent(string e)
        {
        }

        /// <summary>
        /// default function of inherited module to set the comport settings
        /// </summary>
        internal virtual void guiSetComParameter()
        {
        }

        /// <summary>
        /// default function of inherited module to set the serial number for sensor and service computer
        /// </summary>
        internal virtual void guiSetSerialNumber()
        {
        }

        /// <summary>
        /// default function of inherited module to set the trigger level
        /// </summary>
        internal virtual void guiSetTriggerLevel()
        {
        }

        /// <summary>
        /// default function of inherited module to activate/deactivate the test value controls in the gui
        /// </summary>
        internal virtual void guiActivateTestValues()
        {
        }

        /// <summary>
        /// default function of inherited module to create the service report
        /// </summary>
        internal virtual void guiCreateServiceReport()
        {
        }


        /// <summary>
        /// default function of inherited module to load and display service reports
        /// </summary>
        internal virtual void guiLoadServiceReport()
        {
        }

        /// <summary>
        /// default function of inherited module to support reset password function
        /// </summary>
        internal virtual void guiResetPasswordDialog()
        {
        }

        /// <summary>
        /// default function of inherited module to support the start of proof test without adjusting the sensor
        /// </summary>
        internal virtual void guiProofTest()
        {
        }

        /// <summary>
        /// default function of inherited module to display positive or negative results in boxes
        /// </summary>
        /// <param name="bResult">true = positive message box, false = negative message box</param>
        /// <param name="positiveText">text to be shown on success</param>
        /// <param name="negativeText">text to be shown on fail</param>
        internal virtual void guiShowResult(bool bResult, string positiveText, string negativeText)
        {
        }

        /// <summary>
        /// default function of inherited module to finish editing
        /// </summary>
        internal virtual bool guiFinishEditing()
        {
            // The base returns false. Only modules that override this report editing as finished.
            return false;
        }
    
        /// <summary>
        /// the inherited modules own update function
        /// </summary>
        internal virtual void run_UI_Updates()
        {
        }

        /// <summary>
        /// the inherited modules own run function
        /// </summary>
        internal virtual void run_CON_Updates()
        {
        }

        /// <summary>
        /// the inherited modules own close connection function
        /// </summary>
        internal virtual void closeConnection()
        { 
        }

        /// <summary>
        /// the inherited modules own close all timer function
        /// </summary>
        internal virtual void closeAllTimer()
        {
        }

        /// <summary>
        /// event handler entry for widget updates
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;
        /// <summary>
        /// interface member implementation for widget update event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = this.propertyChangedHandler;
                // Lock-free add: the combined delegate is stored only if the field still holds the
                // delegate read before. Otherwise the loop retries with the newer value, so a
                // handler added at the same time from another thread is not lost.
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
                          ref this.propertyChangedHandler, (PropertyChangedEventHandler)Delegate.Combine(previous, value),
                          previous);
                } while (current != previous);
            }

            remove
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = this.propertyChangedHandler;
                // Same retry loop for remove. Removing a handler that was never added leaves the
                // list unchanged.
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
                          ref this.propertyChangedHandler, (PropertyChangedEventHandler)Delegate.Remove(previous, value),
                          previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Event handler for Gui Updates 
        /// </summary>
        /// <param name="info">identifer for update gui item name</param>
        public void NotifyPropertyChanged(string info)
        {
            if (propertyChangedHandler != null)
            {
                // Handlers run one after another on the calling thread before this returns.
                propertyChangedHandler(this, new PropertyChangedEventArgs(info));
            }
        }
   
    }
}
