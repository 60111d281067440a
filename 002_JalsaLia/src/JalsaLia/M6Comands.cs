namespace JalsaLia
{
    /// <summary>
    /// Command codes of the serial protocol (byte 1 of the intro telegram). The plug-ins use
    /// several names for one command: the name the user interface queues, the name the worker
    /// thread cases on and the name the command class sends. Names for the same command share its
    /// value, so a queued command reaches its case and each command has one code on the line.
    /// </summary>
    public enum M6Comands
    {
        /// <summary>
        /// Status block (speed, flags, counters).
        /// </summary>
        M6_GET_STATUS = 0x10,
        N6GET_GEN_STATUS_REQ = M6_GET_STATUS,
        RTU_ASKCOMM_DAQU_STATE = M6_GET_STATUS,
        Cmd_SafetyStatus = M6_GET_STATUS,
        GABTA_READ_REALTIME = M6_GET_STATUS,
        RealConfig = M6_GET_STATUS,
        COMMAND_READSTATUS = M6_GET_STATUS,
        COMMAND_READMEASDATA = M6_GET_STATUS,
        COMMAND_READGLOBALPUSH = M6_GET_STATUS,

        /// <summary>
        /// Device identification (type, serial number, firmware, communication version).
        /// </summary>
        M6_GET_DEVICE_ID = 0x11,
        GetVersion = M6_GET_DEVICE_ID,
        Cmd_ProcessData = M6_GET_DEVICE_ID,
        COMMAND_ALIVE = M6_GET_DEVICE_ID,

        /// <summary>
        /// Extended version (needs communication version 2).
        /// </summary>
        M6_GET_EXT_VERSION = 0x12,
        DOPS_EEPROM_Read_Extended_Version = M6_GET_EXT_VERSION,
        Cmd_M6Status = M6_GET_EXT_VERSION,
        COMMAND_VERSION = M6_GET_EXT_VERSION,

        M6_SET_EXT_VERSION = 0x13,
        M6_TEST_STATUS = 0x14,

        /// <summary>
        /// Read the configuration block.
        /// </summary>
        M6_GET_CONFIG = 0x20,
        Fct_SetConfigure_0_GEN = M6_GET_CONFIG,
        Fct_GetConfigure_0_GEN = M6_GET_CONFIG,
        READ_CONFIGURATION = M6_GET_CONFIG,
        COMMAND_READCONFIG = M6_GET_CONFIG,

        /// <summary>
        /// Write the configuration block in one step (unlock code in Param3, no password).
        /// </summary>
        M6_SET_CONFIG_GEN = 0x21,
        N6_SAVE_CONFIG_GEN = M6_SET_CONFIG_GEN,
        M6_SET_CONFIG = M6_SET_CONFIG_GEN,

        /// <summary>
        /// Write the configuration, stage 1: the module answers with the values it understood.
        /// </summary>
        M6_SET_CONFIG_1 = 0x22,
        AnOd2 = M6_SET_CONFIG_1,
        Fct_SendConfiguration11_GEN = M6_SET_CONFIG_1,
        ConfigStartFast = M6_SET_CONFIG_1,
        M6_SAVE_CONFIG_1 = M6_SET_CONFIG_1,
        COMMAND_WRITECONFIG = M6_SET_CONFIG_1,

        /// <summary>
        /// Write the configuration, stage 2: the confirmed block with the counter of stage 1 plus one.
        /// </summary>
        M6_SET_CONFIG_2 = 0x23,
        COMMAND_SET_CONFIG2 = M6_SET_CONFIG_2,
        RTU_ASKCOMM_SET_COMMN_C = M6_SET_CONFIG_2,
        Fct_SendConfiguration21_GEN = M6_SET_CONFIG_2,
        ConfigStop = M6_SET_CONFIG_2,
        M6_SAVE_CONFIG_2 = M6_SET_CONFIG_2,
        COMMAND_STARTALL = M6_SET_CONFIG_2,

        M6_TEST_CONFIG = 0x24,

        /// <summary>
        /// Read an info block (Param1 = block number).
        /// </summary>
        M6_GET_DATA = 0x28,
        READ_GENERAL_DATA = M6_GET_DATA,
        Fct_GetConfigure_1_GEN = M6_GET_DATA,
        Fct_SetConfigure_1_GEN = M6_GET_DATA,
        CMD_GET_DATA = M6_GET_DATA,
        COMMAND_READPUSHSETTINGS = M6_GET_DATA,

        /// <summary>
        /// Write an info block (Param1 = block number).
        /// </summary>
        M6_SET_DATA = 0x29,
        SetParameter = M6_SET_DATA,
        Fct_PresetM6Status_GEN = M6_SET_DATA,
        ConfigVerifyFast = M6_SET_DATA,
        CMD_SET_DATA = M6_SET_DATA,
        COMMAND_WRITEPUSHSETTINGS = M6_SET_DATA,

        /// <summary>
        /// Read the event log.
        /// </summary>
        M6_GET_EVENT_LOG = 0x30,
        Fct_EventLog = M6_GET_EVENT_LOG,

        /// <summary>
        /// Delete the event log.
        /// </summary>
        M6_DEL_EVENT_LOG = 0x31,
        COMMAND_RESET_EVENTLOG = M6_DEL_EVENT_LOG,
        M6_CLEAR_EVENT_LOG = M6_DEL_EVENT_LOG,

        M6_RST_DEVICE = 0x40,
        ResetDevice = M6_RST_DEVICE,
        CMD_RST = M6_RST_DEVICE,

        M6_RST_LATCH = 0x41,
        ResetLatch = M6_RST_LATCH,
        RESET_LATCH_RELAYS = M6_RST_LATCH,
        CMD_RST_LATCH = M6_RST_LATCH,

        M6_RST_KALTSTART_ZAEHLER = 0x42,
        ResetRestartcounter = M6_RST_KALTSTART_ZAEHLER,
        CMD_RST_COUNTER = M6_RST_KALTSTART_ZAEHLER,

        M6_RST_ROTATION_DIRECTION = 0x43,
        eeprom_manager = M6_RST_ROTATION_DIRECTION,
        CMD_RST_DIR = M6_RST_ROTATION_DIRECTION,

        M6_RST_MAX_RPM = 0x44,
        N6RW_MAX_RPM = M6_RST_MAX_RPM,
        CMD_RST_MAX_SPEED = M6_RST_MAX_RPM,

        M6_RST_MAX_TMP = 0x45,

        /// <summary>
        /// End the authorisation mode.
        /// </summary>
        M6_AUTHEND = 0x50,
        G_AUTHEND = M6_AUTHEND,
        Authend = M6_AUTHEND,
        CMD_UID = M6_AUTHEND,

        /// <summary>
        /// Connect request of the old command base (answered with a standard response).
        /// </summary>
        CMD_REQUEST_ACK = 0x51,
        Comm_Connect = CMD_REQUEST_ACK,

        /// <summary>
        /// Measure the trigger levels of the sensor signal.
        /// </summary>
        M6_GET_TRIGGERLEVEL = 0x52,
        CMD_GET_MMS6370_TRIGGERLEVEL = M6_GET_TRIGGERLEVEL,
        CMD_GET_AUTO = M6_GET_TRIGGERLEVEL,
        TriggerLevel = M6_GET_TRIGGERLEVEL,

        /// <summary>
        /// Switch a test value on or off (Param1).
        /// </summary>
        M6_SET_TEST_VALUE = 0x53,
        param3 = M6_SET_TEST_VALUE,

        /// <summary>
        /// Set the device password.
        /// </summary>
        M6_SET_PASSW = 0x60,
        COMMAND_WRITE_PASSWORD = M6_SET_PASSW,
        GABTA_SET_PASSWORD = M6_SET_PASSW,
        CMD_SET_MMS6370_USERPASSWORD = M6_SET_PASSW,

        /// <summary>
        /// Check the device password.
        /// </summary>
        M6_CHK_PASSW = 0x61,
        option_control = M6_CHK_PASSW,
        GABTA_GET_CHECKSUM = M6_CHK_PASSW,
        CMD_CHECK_MMS6370_USERPASSWORD = M6_CHK_PASSW,

        /// <summary>
        /// Read the code for a password reset.
        /// </summary>
        M6_GET_PASSWORD_RESET_ID = 0x62,
        N6PASSWORD_RESET_ID_REQ = M6_GET_PASSWORD_RESET_ID,
        GetPasswordReset = M6_GET_PASSWORD_RESET_ID,
        MMS6350_Password_Reset_Request = M6_GET_PASSWORD_RESET_ID,
        READ_PASSWORD_RESET_ID = M6_GET_PASSWORD_RESET_ID,

        M6_PROOFTEST = 0x6A,
        COMMAND_PROOF_TEST = M6_PROOFTEST,

        M6_GET_ADDR = 0x70,
        parameter_write = M6_GET_ADDR,
        COMMAND_INFO = M6_GET_ADDR,
        RestartAddressOff = M6_GET_ADDR,

        M6_SET_ADDR = 0x71,
        parameter_read = M6_SET_ADDR,
        COMMAND_RESET = M6_SET_ADDR,
        RestartAddressOn = M6_SET_ADDR,

        M6_GET_BAUD = 0x72,
        Get = M6_GET_BAUD,
        COMMAND_RESET_BAUDRATE = M6_GET_BAUD,
        RestartBaudOff = M6_GET_BAUD,

        M6_SET_BAUD = 0x73,
        SETBAUD = M6_SET_BAUD,
        COMMAND_SWITCH_BAUDRATE = M6_SET_BAUD,
        RestartBaudOn = M6_SET_BAUD,

        M6_SET_SER_NO = 0x74,
        Set = M6_SET_SER_NO,
        M6_SET_SERIAL = M6_SET_SER_NO,
        COMMAND_RESET_SERIALNO = M6_SET_SER_NO,
        WriteModuleValues = M6_SET_SER_NO,

        // Codes the command bases treat specially (short CRC, one-byte answer); no device job uses them.
        CMD_STOP = 0xF0,
        LoaderCommand = 0xF1,
        SetEurabisLcd = 0xF2,
        COMMAND_SEND_INTRO_CMD = 0xF3,
    }
}
