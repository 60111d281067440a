/*
 * Drives module discovery and setup for the configuration program through one shared instance.
 * startConfigurationManager starts a 200 ms Windows Forms timer and the COM port checker. On each
 * tick the manager raises a debug heartbeat and walks the module manager's list of newly found
 * modules. For each module it advances a workflow state machine in threadRunDialogHandling, which
 * raises dialog, COM port and main-view updates, and then calls the module's Check. Code outside
 * this class moves modules out of the wait states, which the switch leaves as they are.
 * SelectedCulture follows the UI language through the MLRuntime LanguageChanged event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Windows.Forms;

using CSBaseInterface;
using JalsaLia.Modules;
using JalsaLia.Com;
using MLRuntime;
using MultiLang; // For ML' mlstring.cs
using System.Diagnostics;

using JalsaLia;

namespace GalvaRel.Configuration
{
    public class ObvenorConfigurationManager:ConfigurationBase, IComModuleUser
    {
        /// <summary>
        /// Lock object used only for the first creation of the singleton in Instance.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Volatile so that the unlocked null check in Instance sees an instance fully published by
        /// another thread.
        /// </summary>
        private static volatile ObvenorConfigurationManager instance;

        /// <summary>
        /// Created and started in startConfigurationManager, and stopConfigurationManager calls
        /// Stop on it, so start must run first or stop hits a null field. Because this is a Windows
        /// Forms timer, its Tick runs on the thread that pumps the message loop. Module processing
        /// and the events it raises therefore happen on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer configTimer;

        /// <summary>
        /// Its UpdateMainViewForKey is called from the Init and Module_Available workflow steps
        /// without a null check. It must be set before any module reaches those steps.
        /// </summary>
        private JalsaLia.PluginInterfaces.IPluginContainer parentWindow;

        public JalsaLia.PluginInterfaces.IPluginContainer ParentWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        /// <summary>
        /// Shared COM port checker. It starts with the manager, is told the preferred port when a
        /// module is taken into use, and stops with the manager.
        /// </summary>
        private ComPortsChecker comCheck = ComPortsChecker.getInstance;

        private ModuleKey selectedModule;

        /// <summary>
        /// Set to the key of the last module taken into use in the Module_Available step.
        /// </summary>
        public ModuleKey SelectedModule
        {
            get { return selectedModule; }
            set { selectedModule = value; }
        }

        private CultureInfo selectedCulture;

        /// <summary>
        /// Filled from the current thread's UI culture on construction and on each language change.
        /// setThreadCulture applies it to the calling thread.
        /// </summary>
        public CultureInfo SelectedCulture
        {
            get { return selectedCulture; }
            set { selectedCulture = value; }
        }

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists. The second
        /// check inside the lock keeps two racing callers from building two managers.
        /// </summary>
        public static ObvenorConfigurationManager Instance {
            get {
                if(instance == null) {
                    lock (syncRoot) {
                        if(instance == null) {
                            instance = new ObvenorConfigurationManager();
                        }
                    }
                }
                return instance;
            }
        }

        private ObvenorConfigurationManager()
        {
            // The handler is subscribed first so SelectedCulture follows later language switches.
            // The direct call then sets it once for the language already active.
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(MLRuntime_LanguageChanged);

            this.MLRuntime_LanguageChanged();
        }

        void MLRuntime_LanguageChanged()
        {
            // Takes the culture of whichever thread runs the handler; on the first call that is
            // the thread constructing the singleton.
            this.SelectedCulture = Thread.CurrentThread.CurrentUICulture;
            // As we've set the UI Culture in the Config "thread" we've to change this culture too
            if (this.workingThread != null)
            {
                this.workingThread.CurrentUICulture = SelectedCulture;
            }
        }

        /// <summary>
        /// Called first in threadRun, before any localized message is built on that thread.
        /// </summary>
        private void setThreadCulture()
        {
            // Sets the Culture of the current Thread to the one of the Main window
            // done propagate the user changed culture settings to the newly generated thread

            ml.ml_UseCulture(this.SelectedCulture);
        }

        public void startConfigurationManager()
        {
            // we will use a timer for the configuration hand-shake thread
            configTimer = new System.Windows.Forms.Timer();
            // 200 ms between ticks. Each tick handles the whole new-found list, and the switch
            // advances a module by at most one workflow step per tick.
            configTimer.Interval = 200;
            configTimer.Tick += new EventHandler(timerRun);
            configTimer.Start();

            comCheck.startChecking();
        }

        public void stopConfigurationManager()
        {
            // The ticks stop first, so no module is processed while the module manager stops all
            // modules and the port checker shuts down.
            configTimer.Stop();
            ModuleManager manager = ModuleManager.Instance;
            manager.stopAllModules();

            comCheck.stopComPortsChecker();
        }

        /// <summary>
        /// Creates an AMS5400 module with the given communication version and adds its key to the
        /// current project. A null key from the module manager leaves the project unchanged.
        /// </summary>
        public void createNewModule(int communicationVersion = 2)
        {
            ProjectManager pm = ProjectManager.Instance;

            ModuleKey key = ModuleManager.CreateNewModule(JalsaLia.M6Modules.AMS5400, communicationVersion, 0);
            if (key != null)
            {
                pm.addKeyToCurrentProject(key);
            }
        }

        public void createNewModule(JalsaLia.Com.ComTypes.CommunicationProtocol protocol)
        {
            // Uses the LatestCommunicationVersion application setting as the communication
            // version.
            createNewModule(GalvaRel.Properties.Settings.Default.LatestCommunicationVersion);
        }

        #region Thread and Timer methods

        /// <summary>
        /// Worker-thread loop doing the same heartbeat and processing as timerRun. It first applies
        /// SelectedCulture to the thread and starts the port checker. It then repeats while
        /// keepOnRunning(200) returns true, keeping threadRunning set inside the loop and clearing
        /// it on exit.
        /// </summary>
        private void threadRun()
        {
            Log.Debug("ConfigurationManager STARTED Thread");
            setThreadCulture();

            comCheck.startChecking();

            while (keepOnRunning(200))
            {
                threadRunning = true;

                OnNewConfigEvent(new JalsaLia.Events.ConfigEventArgs(JalsaLia.C6Events.Debug, "Hart Beat from Configuration Manager" + System.Environment.NewLine));

                processModules();
            }

            threadRunning = false;
        }


        // this will replace the timer thread
        private void timerRun(object sender, EventArgs e)
        {
            // The heartbeat is sent as a debug config event on every tick, even when no module is
            // waiting.
            OnNewConfigEvent(new JalsaLia.Events.ConfigEventArgs(JalsaLia.C6Events.Debug, "Hart Beat from Configuration Manager" + System.Environment.NewLine));

            processModules();
        }
        #endregion
        /// <summary>
        /// Errors are caught per module, so one failing module does not stop the others in the same
        /// tick from being processed.
        /// </summary>
        private void processModules()
        {
            ModuleManager manager = ModuleManager.Instance;

            List<JalsaLia.Interfaces.IModuleKey> list = manager.NewFoundModulesList;

            // No list means nothing was found, and the tick ends without work.
            if (list == null)
            {
                return;
            }

                foreach (JalsaLia.Interfaces.IModuleKey key in list)
                 {
                JalsaLia.Interfaces.IModule module = key.Module;

                try
                {

                    // Keys without a module object are skipped here and are not removed from the
                    // list.
                    if (module == null)
                    {
                        continue;
                    }

                    // The workflow step runs before Check, so Check sees the state set in this
                    // tick.
                    threadRunDialogHandling(module);


                    module.Check();

                }
                catch (PluginException)
                {
                    // A missing plugin is reported once per key. The first failure records the key
                    // in NoPluginModulesList and raises an OK dialog. Later failures for the same
                    // key only release the module's port binding, without a new dialog.
                    if (!manager.NoPluginModulesList.Contains(key))
                    {
                        manager.NoPluginModulesList.Add(key);

                    string message = String.Format(ml.ml_string(37, "Kein Plugin für das Modul: {0} vorhanden!\nKommunikations-Version: {1} wird nicht unterstützt\nModul S/N: {2}"), key.Name, key.FwVersion, key.SerialNo);
                    string caption = ml.ml_string(40, "Kein Plugin für den Monitor!");

                    OnNewDialogEvent(new JalsaLia.Events.MessageDialogArgs(message, caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Question, 
                                key));
                    }
                    else
                    {
                        JalsaLia.Com.IComModule port = key.Module.Port;

                        if (port != null)
                        {
                            port.RemoveBinding();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged, not the message, and the loop continues with
                    // the next key.
                    Log.Error("ConfigurationManager: Exception in Thread Run function: " + ex.StackTrace);
                }
            }
        }

        private void threadRunDialogHandling(JalsaLia.Interfaces.IModule module)
        {
            ModuleManager manager = ModuleManager.Instance;

            // Each case handles one workflow state. States without a case, such as None, leave the
            // module untouched. A wait state keeps its value until code outside this switch sets a
            // new one.
            switch (module.WorkFlow)
            {
                #region every state

                #region Step WF_State_New
                case JalsaLia.Interfaces.WorkFlowState.Init:
                    // we found a module

                    ModuleKey mod = null;
                    // The key is removed from the new-found list first, so the Init step runs once
                    // for this key even when the code below returns early.
                    manager.removeNewFoundModule(module.Key);
                    // Example: a module unplugged earlier is known and NotConnected. It is
                    // reconnected in place with the new port and returns here, skipping the
                    // monitor question. A known module that is still Connected takes the shared
                    // path below with its stored key.
                    if (manager.isModuleAvailable((ModuleKey)module.Key))
                    {
                        // module was available before
                        mod = (ModuleKey)ModuleManager.Instance.getModule((ModuleKey)module.Key).Key;
                        if (mod.State == JalsaLia.Interfaces.ModuleState.NotConnected)
                        {
                            // The module passes through Module_Available and ends in the
                            // Module_DlgShown wait state.
                            mod.Module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_Available;
                            mod.Module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_DlgShown;

                            mod.State = JalsaLia.Interfaces.ModuleState.Connected;

                            mod.Module.Port = module.Port;

                            IComModule modulePort = module.Port;
                            // Marks the port as enabled and bound to this key, as the
                            // Module_Available step does for a newly taken module.
                            modulePort.wf_IsEnabledToUseThisPort = true;
                            modulePort.wf_InUseWithSerialNumber = mod;


                            parentWindow.UpdateMainViewForKey(mod);

                            return;
                        }
                    }
                    else
                    {
                        // For an unknown key, the module manager builds a new module.
                        mod = ModuleManager.CreateNewModule((ModuleKey)module.Key);
                    }
                    // A key without a module object keeps its state. Otherwise the key is marked
                    // connected and given the found port, and the module asks the monitor question
                    // on the next tick.
                    if (mod.Module != null)
                    {
                        mod.State = JalsaLia.Interfaces.ModuleState.Connected;
                        mod.Module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_LookingForMonitor;
                        mod.Module.Port = module.Port;
                    }

                    break;

                #endregion

                #region Step WF_State_Reconnecting
                case JalsaLia.Interfaces.WorkFlowState.Module_LookingForMonitor:
                    // we connected to a module again

                    if (isBehaviourWithoutRack())
                    {
                        // With the OBVENOR behaviour the question is skipped, and a later tick
                        // handles the module in Module_Available.
                        module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_Available;
                        break;
                    }

                    IComModule portNumber = module.Port;
                    ModuleKey moduleKey = (ModuleKey)module.Key;
                    string message = String.Format(ml.ml_string(35, "Monitor mit S/N : \"{0:G}\"\nan COM Port : {1:G} gefunden.\nSoll diese Schnittstelle verwendet werden?"), moduleKey.SerialNo, portNumber.PortName);
                    string caption = ml.ml_string(36, "Neuer Monitor gefunden!");

                    // The state moves to the Module_Check wait state before the YesNo dialog is
                    // raised, so later ticks do not ask the same question again.
                    module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_Check;

                    OnNewDialogEvent(new JalsaLia.Events.MessageDialogArgs(message, caption,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                module.Key));

                    displayData(MessageType.Request, "Test");

                    break;
                #endregion
                #region Step WF_State_Found_Module_New_Port_DialogDone
                case JalsaLia.Interfaces.WorkFlowState.Module_Available:
                    // monitor with a new port
                    IComModule port = module.Port;
                    ModuleKey key = (ModuleKey)module.Key;

                    if (key.State != JalsaLia.Interfaces.ModuleState.Connected)
                    {
                        key.State = JalsaLia.Interfaces.ModuleState.Connected;
                    }

                    // Without a port the module stays in Module_Available and is tried again on
                    // the next tick.
                    if (port == null)
                    {
                        break;
                    }
                    port.wf_IsEnabledToUseThisPort = true;
                    port.wf_InUseWithSerialNumber = key;
                    key.ComPortName = port.PortName;

                    // Special case make we know we're using this 
                    // Com Port so let the COM Port Checker
                    // make isn't changed by the Com Port checker.

                    if (!manager.IsPluginAvailable(key))
                    {
                        // @message tell the user we dont' have a pluggin for this monitor type.
                        string message2 = String.Format(ml.ml_string(37, "Kein Plugin für das Modul: {0} vorhanden!\nKommunikations-Version: {1} wird nicht unterstützt\nModul S/N: {2}"), module.Key.Name, module.Key.FwVersion, module.Key.SerialNo);
                        string caption2 = ml.ml_string(40, "Kein Plugin für den Monitor!");

                        OnNewDialogEvent(new JalsaLia.Events.MessageDialogArgs(message2, caption2,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Question, 
                                   key));

                        // None has no case in the switch, so the module is left alone after the
                        // no-plugin message.
                        module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.None;


                        break;
                    }

                    // Reports the port as used by the program for this key. The key is then
                    // recorded as selected, and the port becomes the checker's preferred one.
                    OnNewComPortEvent(new JalsaLia.Events.ComPortEventArgs(JalsaLia.Events.ComPortEvents.ProgramUsed, port.PortName, key));

                    SelectedModule = key;


                    comCheck.SetPreferedComPort(port);

                    //
                    //  GET PROJECT AND OPEN WINDOW
                    //
                    ProjectManager pm = ProjectManager.Instance;
                    // if we are new to the project manager
                    // we may need to update the project
                    Project project = null;

                    // A module found in another project raises a YesNo dialog to load that project
                    // and waits in Project_DlgShown. Otherwise the key joins the current project
                    // and the module waits in Module_DlgShown.
                    if (project != null && project != pm.CurrentProject)
                    {
                        string message2 = String.Format(ml.ml_string(38, "Monitor mit S/N : \"{0:D}\nim Projekt : {1:D} gefunden.\nSoll das Projekt geladen werden?"), key.SerialNo, project.ProjectName);
                        string caption2 = ml.ml_string(39, "Monitor im Projekt gefunden!");

                        module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Project_DlgShown;

                        OnNewDialogEvent(new JalsaLia.Events.MessageDialogArgs(message2, caption2,
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question,
                                   key));

                        // now work with this project
                        module.ProjectName = project.ProjectName;
                    }
                    else
                    {
                        // if defaultproject is already open
                        pm.addKeyToCurrentProject(key);

                        module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_DlgShown;
                    }

                    // The main view shows the module, as it does for a reconnected one; it decides
                    // by the project behaviour whether to.
                    parentWindow.UpdateMainViewForKey(key);

                    break;
                #endregion

                #region Step WF_Module_Remove
                case JalsaLia.Interfaces.WorkFlowState.Module_Remove:
                    // this module needs to be removed from the suite
                    ModuleKey key2 = (ModuleKey)module.Key;
                    // Deletes the module and then parks it in the Module_DlgShown wait state.
                    ModuleManager.DeleteModule(key2);

                    module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_DlgShown;

                    break;
                #endregion

                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Module_Overwrite:
                    ProjectManager pm2 = ProjectManager.Instance;
                    // Adds the key to whichever project is current and then parks the module.
                    pm2.addKeyToCurrentProject((ModuleKey)module.Key);

                    module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_DlgShown;
                    break;
                #endregion

                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Module_Check:
                    // do nothing just wait here for a change
                    break;
                #endregion
                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Module_State_Check:
                    // do nothing just wait here for a change
                    break;
                #endregion
                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Master_Data_Check:
                    // do nothing just wait here for a change
                    break;
                #endregion

                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Project_Load:
                    ProjectManager pm3 = ProjectManager.Instance;
                    // The project is loaded before the key is added, so the key goes into the
                    // project that is current after the load.
                    pm3.LoadProject();
                    pm3.addKeyToCurrentProject((ModuleKey)module.Key);
                    module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Module_DlgShown;
                    break;
                #endregion

                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Module_Reconnected:
                    // do nothing just wait here for a change
                    break;
                #endregion
                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Project_DlgShown:
                    // do nothing just wait here for a change
                    break;
                #endregion
                #region Step WF_State_Add_Module
                case JalsaLia.Interfaces.WorkFlowState.Module_DlgShown:
                    // do nothing just wait here for a change
                    break;
                #endregion

                #endregion
            }
        }
        /// <summary>
        /// True only when the appSetting "ProjectBehaveiour" (spelled like that) is exactly
        /// "OBVENOR", compared case-sensitively; a missing key gives false.
        /// </summary>
        public bool isBehaviourWithoutRack()
        {
            String projectBehaviour = ".";
            if (System.Configuration.ConfigurationManager.AppSettings["ProjectBehaveiour"] != null)
            {
                projectBehaviour = System.Configuration.ConfigurationManager.AppSettings["ProjectBehaveiour"];
            }
            if ("OBVENOR" == projectBehaviour)
            {
                return true;
            }
            return false;
        }
        public void dataReceived(bool bSuccess)
        {
            
        }
        public void dataSend(bool bSuccess)
        {
            
        }
    }
}
