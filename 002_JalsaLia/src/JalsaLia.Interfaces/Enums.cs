namespace JalsaLia.Interfaces
{
    /// <summary>
    /// Connection state of a module. Host and plug-ins name the same state differently; those
    /// names share its value (a module that answers is READY, which the views show as Online).
    /// </summary>
    public enum ModuleState
    {
        NotConnected = 0,
        Offline = NotConnected,
        STATE_OFFLINE = NotConnected,
        DETECTING = NotConnected,
        Initializing = 1,
        Connected = 2,
        READY = Connected,
        Online = Connected,
        ONLINE = Connected,
        STATE_ONLINE = Connected,
        Alarm = 3,
        STATE_ERROR = Alarm,
        NoData = 4,
        STATE_TIMEOUT = NoData,
    }

    /// <summary>
    /// Steps of a module's work flow. Plug-ins compare them with &lt; and &gt;=, so the order counts:
    /// the steps before RESPONSEFINISHED come before a module has answered. Uninitialized is the
    /// default, the state of a monitor that no port has found (an offline one); a module found on
    /// a port enters Init where it is reported (ComSettingsManager).
    /// </summary>
    public enum WorkFlowState
    {
        Uninitialized = 0,
        Init,
        SLEEP,
        SLPWork,
        Module_LookingForMonitor,
        Module_Check,
        Module_State_Check,
        Master_Data_Check,
        RESPONSEFINISHED,
        Module_Available,
        Module_DlgShown,
        Module_Reconnected,
        Module_Overwrite,
        Module_Remove,
        Project_Load,
        Project_DlgShown,
        OpenSaveConfig,
        OpenSaveConfigYes,
        OpenSaveConfigNo,
        OpenSendConfig,
        OpenSendConfigYes,
        OpenSendConfigNo,
        None,
        FATALERROR,

        /// <summary>
        /// A module opened from a service report: the configuration manager adds it to the current
        /// project, as it does a module to overwrite.
        /// </summary>
        ModuleBackuped = Module_Overwrite,
    }

    public enum ModuleTestCommand
    {
        IDLE,
        RUNALL,
        TEST_Commands,
    }
}
