namespace JalsaLia.Interfaces
{
    public enum ModuleState
    {
        Initializing,
        NotConnected,
        Connected,
    }

    /// <summary>
    /// Steps of a module's work flow. Plug-ins compare them with &lt; and &gt;=, so the order counts:
    /// the steps before RESPONSEFINISHED come before a module has answered.
    /// </summary>
    public enum WorkFlowState
    {
        Init = 0,
        Module_LookingForMonitor,
        Module_Check,
        Module_State_Check,
        Master_Data_Check,
        Module_Available,
        Module_DlgShown,
        Module_Reconnected,
        Module_Overwrite,
        Module_Remove,
        Project_Load,
        Project_DlgShown,
        ModuleBackuped,
        OpenSaveConfig,
        OpenSaveConfigYes,
        OpenSaveConfigNo,
        OpenSendConfig,
        OpenSendConfigYes,
        OpenSendConfigNo,
        None,
    }

    public enum ModuleTestCommand
    {
        IDLE,
    }
}
