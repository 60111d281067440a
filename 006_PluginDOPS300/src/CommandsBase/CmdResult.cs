using System.ComponentModel;

namespace Plugin_DOPS_300.CommandsBase
{
    /// <summary>
    /// Enum-type for the differnt type of fault messages
    /// </summary>
    public enum CmdResult : short
    {
        #region CmdResults
        [Description("OK")]
        CMD_OK = 0,
        [Description("ERROR_INTERFACE")]
        CMD_ERROR_INTERFACE = 1,
        [Description("ERROR_DEVICE")]
        CMD_ERROR_DEVICE = 2,
        [Description("ERROR_DATA")]
        CMD_ERROR_DATA = 3,
        [Description("ERROR_CRC")]
        CMD_ERROR_CRC = 4,
        [Description("CMD_ERROR_TIME_OUT")]
        CMD_ERROR_TIME_OUT = 5,

        // Names under which the command classes set the same results
        OK = CMD_OK,
        cmd_ok = CMD_OK,
        Success = CMD_OK,
        COM_NOT_INIT = CMD_ERROR_INTERFACE,
        DOPS_ERROR = CMD_ERROR_DEVICE,
        CRC_ERROR = CMD_ERROR_CRC,
        TIMEOUT = CMD_ERROR_TIME_OUT,
        #endregion
    }


    /// <summary>
    /// Enum-type defines the states of the defines states of the internal state machine
    /// </summary>
    public enum StateMachine : short
    {
        #region StateMachines
        /// <summary>
        /// Negative values are end states and 0 and up are work steps, so +1 stepping never reaches
        /// an end state.
        /// </summary>
        STATE_Error = -2,       // Eine Fehler ist aufgetreten
        STATE_Ready = -1,       // Zustand, wenn der Aufttag bearbeitet wurde
        STATE_Init = 0,         // Zustand, vor dem Abarbeitung des letztes Auftrages
        STATE_Step_1 = 1,
        STATE_Step_2 = 2,
        STATE_Step_3 = 3,
        STATE_Step_4 = 4,
        STATE_Step_5 = 5,
        STATE_Step_6 = 6,
        STATE_Step_7 = 7,
        STATE_Step_8 = 8,
        STATE_Step_9 = 9,
        #endregion
    }
}
