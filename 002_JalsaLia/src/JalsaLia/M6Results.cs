namespace JalsaLia
{
    /// <summary>
    /// Outcome of one exchange with a module, as the command classes record it.
    /// </summary>
    public enum M6CmdResult
    {
        CMD_SUCCESS = 0,
        CMD_FAILED = 1,
        CMD_CRC_FAILED = 2,
        CMD_TIME_OUT = 5,
    }

    /// <summary>
    /// The same outcome as the worker thread of a module judges it.
    /// </summary>
    public enum enumCommunicationResult
    {
        CR_OK = M6CmdResult.CMD_SUCCESS,
        CR_COMMAND_TIMEOUT = M6CmdResult.CMD_TIME_OUT,
    }

    /// <summary>
    /// Outcome of a data block read.
    /// </summary>
    public enum ModuleTypeErrorEnum
    {
        NoError = M6CmdResult.CMD_SUCCESS,
    }

    /// <summary>
    /// Error code (byte 2) of a module's acknowledgement; 0xAA means the command was accepted.
    /// </summary>
    public enum M6ComModErr
    {
        ERR_NONE = 0xAA,
    }

    public enum M6ErrorCode
    {
        error_ok = M6ComModErr.ERR_NONE,
    }

    public enum M6ErrorCodes
    {
        MERR_COMMAND_OK = M6ComModErr.ERR_NONE,
    }

    /// <summary>
    /// Result and error code of an acknowledgement as the write commands test them.
    /// </summary>
    public enum M6AnswerCodeEnum
    {
        OK = M6CmdResult.CMD_SUCCESS,
    }

    public enum M6AnswerState
    {
        Ram_SETZERO = M6ComModErr.ERR_NONE,
    }
}
