/*
 * Runs commands against a connected monitor module over a serial port. A background loop
 * (threadRun) reads a shared command queue (commands) and sends each entry to a Cmd_ method. Each
 * Cmd_ method opens the port, builds one or two protocol command objects, checks the reply with
 * checkAndProvideCommand, and closes the port in a finally block. A successful reply is stored
 * through SetNewCmdResult and raised on TelegramEvent. A failed reply becomes an exception that
 * threadRunCommands shows to the user or, for timeouts, ignores. The config, password and serial
 * number values sent to the device come from the shared configData and password objects, which
 * callers must fill first.
 */
using System;
using System.Windows.Forms;

using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using JalsaLia.PluginInterfaces;

using PlugInCommon;

using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.Commands;
using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Exceptions;

using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Plugin_DOPS_200.Core
{
    /// <summary>
    /// Adds command execution on top of the connection handling in ModuleConnection, which supplies
    /// Port, port, moduleKey, configData, realData and the open and close helpers.
    /// </summary>
    public class ModuleCommands : ModuleConnection
    {
        // Password Storage
        public ModulePassword password = null;

        // Current executed commands
        public Commands commands;

        /// <summary>
        /// Timeout handed to most command objects. The device id, ext version, config gen and data
        /// commands use the inherited CMD_TIMEOUT instead.
        /// </summary>
        public int COMMAND_TIME_OUT = 2000;

        #region Properties

        /// <summary>
        /// RunTest is used to run commands for test purposes
        /// </summary>
        public ModuleTestCommand RunTest { get; set; }

        #endregion Properties

        #region Event Delegates
        /// <summary>
        /// Raised by OnTelegramEvent with the reply object of each command that
        /// checkAndProvideCommand accepts, and of each command that checkErrorsInCommand accepts.
        /// </summary>
        public event NewTelegramDelegate TelegramEvent;
        #endregion

        #region Member Methods

        /// <summary>
        /// Starts with an empty queue. The password field stays null until it is assigned from
        /// outside.
        /// </summary>
        public ModuleCommands(IModuleKey key, IPlugin plugin)
            : base(key, plugin)
        {
            // Created here so threadRun can read CmdList without a null check.
            commands = new Commands();
        }

        private void setThreadCulture()
        {
            // Applies the selected culture so that MultiLang strings used in messages from this
            // thread match the user's language.
            MultiLang.ml.ml_UseCulture(SelectedCulture);
        }

        /// <summary>
        /// Body of the worker thread. It loops until keepOnRunning returns false, and the argument
        /// 100 is handed to it on each check.
        /// </summary>
        protected void threadRun()
        {
            ModuleBase.Log.Debug("PlugInServiceProvider STARTED Thread");

            setThreadCulture();

            // threadRunning is set inside the loop and cleared only after it, so it reads true
            // while the loop is active.
            while (keepOnRunning(100))
            {
                threadRunning = true;

                try
                {
                    // Skips the pass while no port object exists, but keepOnRunning still paces
                    // the loop.
                    if (port == null) continue;

                    // Execute Commands for test purposes
                    threadRunTest();

                    // The queue is cleaned before and after dispatch, so entries marked done
                    // during threadRunCommands are gone before the next pass starts.
                    commands.runRemoveCommands();
                    threadRunCommands();
                    commands.runRemoveCommands();
                }
                catch (Exception ex)
                {
                    // Only the stack trace is logged, not the message. The loop keeps running
                    // after any exception.
                    ModuleBase.Log.Error("PlugInServiceProvider: Exception in Thread Run function: " + ex.StackTrace);
                }
            }
            threadRunning = false;
        }

        /// <summary>
        /// Test function, that can call specific commands for test purposes
        /// </summary>
        protected void threadRunTest()
        {
            // RunTest is not reset here, so TEST_Commands repeats the full sequence on every loop
            // pass until someone sets the property back to IDLE.
            switch (RunTest)
            {
                // Opens the port, runs the fixed sequence in runAllImplementedCommands, and closes
                // the port. runAllImplementedCommands ends with a 10 second sleep, so each pass
                // takes at least that long.
                case ModuleTestCommand.TEST_Commands:
                    // Idle communication module
                    InitAndOpenComPort();

                    // The list of all commands have only to be send once
                    runAllImplementedCommands(Port);

                    // Close Port after Execution
                    ClosePort();
                    break;

                case ModuleTestCommand.IDLE:
                default:
                    // do nothing
                    break;
            }
        }

        /// <summary>
        /// Sends each queued command to its Cmd_ method, using the command's CmdID and Param1 or
        /// Param3 as arguments. Exceptions are handled per command, so one failing command does not
        /// stop the rest.
        /// </summary>
        protected void threadRunCommands()
        {
            foreach (var command in commands.CmdList)
            {
                try
                {
                    // The return and continue here still run the finally block. CheckCommand is
                    // therefore called even for the command that ends the pass or that is skipped
                    // for its delay.
                    if (InterruptCommunication) return;
                    // Stops the whole pass when the port settings are disabled. The remaining
                    // commands wait for a later pass.
                    if (!Port.Settings.Enabled) return;
                    // A command whose delay has not yet passed is skipped this time and stays in
                    // the queue.
                    if (command.checkDelayTime()) continue;

                    switch (command.M6command)
                    {
                        case M6Comands.M6_GET_DEVICE_ID:
                            // true asks Cmd_GetDeviceId to compare the device's serial number with
                            // Key.SerialNo. A mismatch sets InterruptCommunication, which ends the
                            // pass at the next command.
                            Cmd_GetDeviceId(command.CmdID, true);
                            break;

                        case M6Comands.M6_GET_EXT_VERSION:
                            Cmd_GetExtVersion(command.CmdID);
                            break;

                        case M6Comands.M6_GET_DATA:
                            // M6_GET_DATA reads the general config. Param3 equal to 1 also copies
                            // that config into configData.ConfigGen.
                            Cmd_GetConfig(command.CmdID, command.Param3);
                            break;

                        case M6Comands.M6_GET_STATUS:
                            Cmd_GetStatus(command.CmdID);
                            break;

                        case M6Comands.M6_SET_CONFIG:
                            Cmd_SetConfigGen(command.CmdID);
                            break;

                        case M6Comands.M6_SAVE_CONFIG_1:
                            Cmd_SetConfig1(command.CmdID, false, false);
                            // Runs only if Cmd_SetConfig1 returned without throwing. The status
                            // commands then read back the device state after the first save stage.
                            commands.AddStatusCommands();
                            break;

                        case M6Comands.M6_SAVE_CONFIG_2:
                            Cmd_SetConfig2(command.CmdID, false, false);
                            // After the second save stage, the config commands are queued again
                            // with false so the stored values are read back.
                            commands.AddConfigCommands(false);
                            break;

                        case M6Comands.M6_SET_PASSW:
                            Cmd_SetPassword(command.CmdID);
                            break;

                        case M6Comands.M6_CHK_PASSW:
                            Cmd_CheckPassword(command.CmdID);
                            break;

                        case M6Comands.M6_RST_DEVICE:
                            Cmd_ResetDevice(command.CmdID);
                            break;

                        case M6Comands.M6_RST_LATCH:
                            Cmd_ResetLatch(command.CmdID);
                            break;

                        case M6Comands.M6_AUTHEND:
                            Cmd_Authend(command.CmdID);
                            break;

                        case M6Comands.M6_PROOFTEST:
                            Cmd_Prooftest(command.CmdID);
                            break;

                        case M6Comands.M6_SET_SERIAL:
                            Cmd_SetSerialNo(command.CmdID);
                            break;

                        case M6Comands.M6_GET_BAUD:
                            Cmd_GetBaudrate(command.CmdID);
                            break;

                        case M6Comands.M6_SET_BAUD:
                            Cmd_SetBaudrate(command.CmdID);
                            break;

                        case M6Comands.M6_GET_ADDR:
                            Cmd_GetAddress(command.CmdID);
                            break;


                        case M6Comands.M6_SET_ADDR:
                            Cmd_SetAddress(command.CmdID);
                            break;


                        case M6Comands.M6_SET_TEST_VALUE:
                            // Param1 is sent to the device as the test value.
                            Cmd_SetTestValue(command.CmdID, command.Param1);
                            break;

                        case M6Comands.M6_GET_TRIGGERLEVEL:
                            Cmd_GetTriggerlevel(command.CmdID);
                            break;

                        case M6Comands.M6_GET_PASSWORD_RESET_ID:
                            Cmd_GetPasswordResetId(command.CmdID);
                            break;
                        case M6Comands.CMD_GET_DATA:
                            // Param1 selects which data block CmdGetData reads.
                            Cmd_GetData(command.CmdID, command.Param1);
                            break;

                        case M6Comands.CMD_SET_DATA:
                            // Uses the overload that also stamps configData.Info with the current
                            // time and user.
                            Cmd_SetData(command.CmdID, command.Param1);
                            break;

                        case M6Comands.M6_RST_KALTSTART_ZAEHLER:
                            Cmd_ResetKaltstart(command.CmdID);
                            break;

                        case M6Comands.M6_RST_ROTATION_DIRECTION:
                            Cmd_ResetRotationDirection(command.CmdID);
                            break;

                        case M6Comands.M6_RST_MAX_RPM:
                            Cmd_ResetMaxRMP(command.CmdID);
                            break;

                        case M6Comands.M6_SET_EXT_VERSION:
                        case M6Comands.M6_RST_MAX_TMP:
                        case M6Comands.M6_GET_CONFIG:
                        case M6Comands.M6_TEST_STATUS:
                        case M6Comands.M6_TEST_CONFIG:
                        // The enum values listed above are accepted without any port access.
                        // CheckCommand in finally still runs for them.
                        default:

                            break;
                    }
                }
                catch (System.TimeoutException)
                {
                    // nothing to do..
                }
                catch (Exception ex)
                {
                    // Every other failure is written to the trace output, including
                    // CmdFailException from checkAndProvideCommand.
                    System.Diagnostics.Trace.WriteLine(MultiLang.ml.ml_string(342, "Fehler beim ausführen des Kommandos: ") + command.M6command + " - " + ex.Message + "!");
                    // Commands marked DontReportErrors fail without a message box. The trace line
                    // above is still written.
                    if (!command.DontReportErrors)
                    {
                        MessageBox.Show(MultiLang.ml.ml_string(342, "Fehler beim ausführen des Kommandos: ") + command.M6command + " - " + ex.Message + "!",
                                          MultiLang.ml.ml_string(404, "Fehler"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    // Runs after every command, whatever its outcome, so the queue can update or
                    // retire the entry.
                    commands.CheckCommand(command);
                }
            }
        }

        #region Command Methods


        // M6_SET_CONFIG_1
        // This Command saves the Config with saveType 1 in flash and in EE-Memory
        public void Cmd_SetConfig1(int commandId, bool CRCErrorInCMD = false, bool CRCErrorInData = false)
        {
            // The port is opened before the try block, so a failure to open it skips the finally
            // block and ClosePort.
            InitAndOpenComPort();
            try
            {
                #region CMD M6_CHK_PASSW
                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData data = new MMS6370PasswordData();
                // The device must accept the stored password before it will take a save. password
                // must not be null here.
                data.Password = password.Password;

                CmdCheckPassword cmdCP = new CmdCheckPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse cmdCpResult = cmdCP.getResult(data);

                // checkAndProvideCommand returns true or throws. A rejected password therefore
                // leaves the method through CmdFailException, and the save is not sent.
                if (checkAndProvideCommand(cmdCpResult, commandId))
                {
                    #endregion CMD M6_CHK_PASSW

                    OnNewConfigEvent("Comand : M6_SET_CONFIG_1");

                    CmdSetConfig1 cmdSC1 = new CmdSetConfig1(Port, moduleKey, COMMAND_TIME_OUT);
                    // Sends the config currently held in configData.ConfigGen. The two flags are
                    // passed on to the command object unchanged.
                    ConfigSaveData cmdSC1Result = cmdSC1.execute(configData.ConfigGen, CRCErrorInCMD, CRCErrorInData);
                    checkAndProvideCommand(cmdSC1Result, commandId);
                }
            }
            catch (Exception)
            {
                // Rethrowing keeps the original exception for threadRunCommands, and ClosePort in
                // finally still runs.
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        // M6_SET_CONFIG_2
        // Called after Cmd_SetConfig1. This Command saves the Config with saveType 2 in flash and in EE-Memory
        // Cmd_SetConfig1 must be called befor Cmd_SetConfig2
        public void Cmd_SetConfig2(int commandId, bool CRCErrorInCMD = false, bool CRCErrorInData = false)
        {
            // Second save stage, which expects the first stage to have left a SaveResult in
            // realData.
            InitAndOpenComPort();
            try
            {
                #region CMD M6_CHK_PASSW
                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData data = new MMS6370PasswordData();
                data.Password = password.Password;

                CmdCheckPassword cmdCP = new CmdCheckPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse cmdCpResult = cmdCP.getResult(data);

                // If realData.SaveResult is null, the whole save is skipped silently: no command
                // is sent and no result message is shown.
                if (checkAndProvideCommand(cmdCpResult, commandId) && realData.SaveResult != null)
                {
                    #endregion CMD M6_CHK_PASSW

                    OnNewConfigEvent("Comand : M6_SET_CONFIG_2");

                    // Sets the counter to the last save counter plus one, cast to ushort. For
                    // example, 41 becomes 42, and 65535 becomes 65536, which the cast wraps to 0.
                    configData.ConfigGen.Counter = (ushort)(realData.SaveResult.Counter + 1);

                    CmdSetConfig2 cmdSC2 = new CmdSetConfig2(Port, moduleKey, COMMAND_TIME_OUT);
                    MMS6370ModuleResponse cmdSC2Result = cmdSC2.getResult(configData.ConfigGen, CRCErrorInCMD, CRCErrorInData);

                    bool success = checkAndProvideCommand(cmdSC2Result, commandId);
                    // Shows the success or failure text through guiShowResult, using localized
                    // MultiLang strings.
                    guiShowResult(success, MultiLang.ml.ml_string(340, "Die Konfiguration wurde erfolgreich im Monitor gespeichert!"), MultiLang.ml.ml_string(572, "Die Konfiguration konnte nicht im Monitor gespeichert werden!"));
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        // GET_Status
        // This Command is called in the RUN-DataTransfer state of the plugin
        // The Result of the Command are some Information about the state of
        // the Monitor in the needed Time and the DisplayInfo for the Monitor
        public void Cmd_GetStatus(int commandId)
        {
            // Used for periodic status polling. The reply is stored through checkAndProvideCommand
            // like other results.
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : GET_STATUS");

                CmdGetStatus cmd = new CmdGetStatus(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370StatusData result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (ComPortException portEx)
            {
                // A disabled port is treated as "nothing to do" and the poll ends quietly. Every
                // other port error reaches threadRunCommands.
                if (portEx.ErrorCode != EnumPortException.CPE_DISABLED) throw portEx;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        // M6_RST_DEVICE 0x62
        // Resets the Device
        public void Cmd_ResetDevice(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_DEVICE");

                // Reset needs no parameters. Only the reply code is checked.
                CmdResetDevice cmd = new CmdResetDevice(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_SetBaudrate(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_SET_BAUD");

                CmdSetBaud cmd = new CmdSetBaud(Port, moduleKey, COMMAND_TIME_OUT);
                // Sends the baud rate stored in configData.Baud. The caller must set that value
                // before queuing M6_SET_BAUD.
                MMS6370ModuleResponse result = cmd.execute(configData.Baud);

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetBaudrate(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_GET_BAUD");

                CmdGetBaud cmd = new CmdGetBaud(Port, moduleKey, COMMAND_TIME_OUT);
                // The baud reply is stored through checkAndProvideCommand, which passes it to
                // SetNewCmdResult.
                MMS6370BaudData result = cmd.execute();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetAddress(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_GET_ADDR");

                CmdGetAddress cmd = new CmdGetAddress(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370AddrData result = cmd.execute();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_SetAddress(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_SET_ADDR");

                CmdSetAddress cmd = new CmdSetAddress(Port, moduleKey, COMMAND_TIME_OUT);
                // Sends configData.Address as the new module address.
                MMS6370ModuleResponse result = cmd.execute(configData.Address);

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_ResetKaltstart(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_KALTSTART_ZAEHLER");

                CmdResetKaltstartZaehler cmd = new CmdResetKaltstartZaehler(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }


        public void Cmd_ResetMaxRMP(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_MAX_RPM");

                CmdResetMaxRpm cmd = new CmdResetMaxRpm(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// threadRunCommands does not call this method, because M6_RST_MAX_TMP falls into its
        /// default case. Other callers must call it directly.
        /// </summary>
        public void Cmd_ResetMaxTemp(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_MAX_TMP");

                CmdResetMaxTemp cmd = new CmdResetMaxTemp(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }


        public void Cmd_ResetRotationDirection(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_ROTATION_DIRECTION");

                CmdResetRotationDirection cmd = new CmdResetRotationDirection(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_SetTestValue(int commandId, ushort value)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_SET_TEST_VALUE");

                // Unlike the other command objects, this one receives the value through its
                // constructor rather than through getResult.
                CmdSetTestValue cmd = new CmdSetTestValue(Port, moduleKey, COMMAND_TIME_OUT, value);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetTriggerlevel(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_GET_TRIGGERLEVEL");

                CmdGetTriggerlevel cmd = new CmdGetTriggerlevel(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370TriggerlevelData result = cmd.execute();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetPasswordResetId(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_GET_PASSWORD_RESET_ID");

                CmdGetPasswordResetId cmd = new CmdGetPasswordResetId(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370PasswordResetIdData result = cmd.execute();

                // The reset id and serial number are saved only after a reply that
                // checkAndProvideCommand accepts, so a failed read leaves the old values in
                // password.
                if (checkAndProvideCommand(result, commandId))
                {
                    password.PasswordResetId = result.Random;
                    password.PasswordResetSerNo = result.SerNo;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetDeviceId(int commandId, bool checkSerNo = true)
        {
            try
            {
                #region Get device id
                // The port is opened inside the try block. A disabled port raised while opening is
                // therefore swallowed below, and ClosePort still runs.
                InitAndOpenComPort();
                OnNewConfigEvent("Comand : GET_DEVICE_ID");

                CmdGetDeviceId cmd = new CmdGetDeviceId(Port, moduleKey, CMD_TIMEOUT);
                DeviceIdData result = cmd.getResult();

                // Checks the serial number only when a device id was stored before and this reply
                // succeeded. If the stored realData.DeviceId is set, the reply has CmdResult 0,
                // and its SerialNo differs from Key.SerialNo, a different device answered. The
                // result is not stored, and communication is interrupted.
                if (checkSerNo && realData.DeviceId != null && result.CmdResult == 0 && result.SerialNo != Key.SerialNo)
                {
                    InterruptCommunication = true;
                    // Returning here still runs the finally block, so the port is closed.
                    return;
                }

                checkAndProvideCommand(result, commandId);
                #endregion
            }
            catch (ComPortException ex)
            {
                // Same handling as Cmd_GetStatus: only the disabled-port case is swallowed.
                if (ex.ErrorCode != EnumPortException.CPE_DISABLED) throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetExtVersion(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                #region Get Ext Version
                // Relies on realData.DeviceId from an earlier M6_GET_DEVICE_ID.
                OnNewConfigEvent("Comand : GET_EXT_VERSION");

                // CommVersion 2 or higher needed
                if (realData.DeviceId.CommVersion < 2)
                    throw new Exception(MultiLang.ml.ml_string(666, "CommVersion 2 or higher needed!"));

                CmdGetExtVersion cmd = new CmdGetExtVersion(Port, moduleKey, CMD_TIMEOUT);
                ExtVersionData result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        // Get General Configuration
        public void Cmd_GetConfig(int commandId, ushort value)
        {
            InitAndOpenComPort();
            try
            {
                #region Get General Config
                OnNewConfigEvent("Comand : GET_CONFIG_GEN");

                CmdGetConfigGen cmd = new CmdGetConfigGen(Port, moduleKey, CMD_TIMEOUT);
                Plugin_DOPS_200.DataTypes.MMS6370ConfigData result = cmd.getResult();

                // The reply is always stored and raised as a telegram. Only value 1 also changes
                // the config that later set and save commands send.
                checkAndProvideCommand(result, commandId);

                if (value == 1)
                {
                    // Builds a new object filled through Update, instead of storing result itself,
                    // as the config to be written back.
                    Plugin_DOPS_200.DataTypes.MMS6370ConfigData configGen = new Plugin_DOPS_200.DataTypes.MMS6370ConfigData();
                    configGen.Update(result);
                    configData.ConfigGen = configGen;
                }
                #endregion Get General Config
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        // Set General Configuration
        // (Monitor resets into init State after execution)
        public void Cmd_SetConfigGen(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : SET_CONFIG_GEN");

                CmdSetConfigGen cmd = new CmdSetConfigGen(Port, moduleKey, CMD_TIMEOUT);
                // Sends configData.ConfigGen as it stands. Cmd_GetConfig with value 1 is one way
                // to fill it from the device.
                MMS6370ModuleResponse result = cmd.getResult(configData.ConfigGen);

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_ResetLatch(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_LATCH");

                CmdResetLatch cmd = new CmdResetLatch(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        // Set Serialno in Config
        // Call SET_CONFIG_1 and SET_CONFIG_2 after this command
        public void Cmd_SetSerialNo(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_RST_LATCH");

                CmdSetSerialNo cmd = new CmdSetSerialNo(Port, moduleKey, COMMAND_TIME_OUT);
                // Sends configData.SerialNo. The header comment above asks for both save stages to
                // follow, so that the serial number is stored.
                MMS6370ModuleResponse result = cmd.getResult(configData.SerialNo);

                checkAndProvideCommand(result, commandId);

                // Reached only when checkAndProvideCommand did not throw, so NewSerialNumber
                // changes only after the device accepted the number.
                NewSerialNumber = configData.SerialNo.SerialNo;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_Authend(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_AUTHEND");

                CmdAuthendGen cmd = new CmdAuthendGen(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends any command code with three raw parameters to the module address. It is built on
        /// CmdGroup2 directly instead of a dedicated command class. threadRunCommands never calls
        /// it.
        /// </summary>
        public void Cmd_InvalidCmd(int commandId, M6Comands cmdId,
                                   ushort param1,
                                   ushort param2,
                                   ushort param3)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_AUTHEND");

                CmdGroup2<MMS6370ModuleResponse> cmd = new CmdGroup2<MMS6370ModuleResponse>(Port, COMMAND_TIME_OUT, 0, cmdId, M6Modules.MM2_MODULE);
                // The module address is cast to byte, so only its low 8 bits are sent. For
                // example, 300 becomes 44.
                cmd.ModuleCommand.Addr = (byte)moduleKey.Address;
                cmd.ModuleCommand.Param1 = param1;
                cmd.ModuleCommand.Param2 = param2;
                cmd.ModuleCommand.Param3 = param3;

                // The reply still goes through checkAndProvideCommand. A code the device rejects
                // ends in CmdFailException.
                MMS6370ModuleResponse result = cmd.getResult();


                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_Prooftest(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_PROOFTEST");

                CmdProoftest cmd = new CmdProoftest(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_CheckPassword(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData data = new MMS6370PasswordData();
                // Checks the stored current password without changing anything.
                data.Password = password.Password;

                CmdCheckPassword cmd = new CmdCheckPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult(data);

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_SetPassword(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                // NewPassword must be set before the command is queued. No check of the old
                // password is sent first.
                String newPassword = password.NewPassword;

                OnNewConfigEvent("Comand : M6_SET_PASSW");

                MMS6370PasswordData data = new MMS6370PasswordData();
                data.Password = newPassword;

                CmdSetPassword cmd = new CmdSetPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult(data);

                if (checkAndProvideCommand(result, commandId))
                {
                    // The local password store changes only after the device accepted the new
                    // password, so both sides stay in step.
                    password.Password = password.NewPassword;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Variant that proves the current password before setting the new one. threadRunCommands
        /// does not call it.
        /// </summary>
        public void Cmd_SetPassword2(int commandId)
        {
            InitAndOpenComPort();
            try
            {
                String lastPassword = password.Password;
                String newPassword = password.NewPassword;

                #region CMD M6_CHK_PASSW
                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData data = new MMS6370PasswordData();
                data.Password = lastPassword;

                CmdCheckPassword cmdCP = new CmdCheckPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse cmdCpResult = cmdCP.getResult(data);

                if (checkAndProvideCommand(cmdCpResult, commandId))
                {
                    #endregion CMD M6_CHK_PASSW

                    OnNewConfigEvent("Comand : M6_SET_PASSW");

                    // Reuses the same data object for the second command, now holding the new
                    // password.
                    data.Password = newPassword;

                    CmdSetPassword cmd = new CmdSetPassword(Port, moduleKey, COMMAND_TIME_OUT);
                    MMS6370ModuleResponse result = cmd.getResult(data);

                    if (checkAndProvideCommand(result, commandId))
                    {
                        password.Password = password.NewPassword;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_GetData(int commandId, ushort value)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : CMD_GET_DATA ");

                // value selects the data block, as Param1 does when threadRunCommands calls this
                // method.
                CmdGetData cmd = new CmdGetData(Port, moduleKey, CMD_TIMEOUT, value);
                MMS6370InfoData result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        public void Cmd_SetData(int commandId, ushort value)
        {
            // Defaults to true, so each queued CMD_SET_DATA stamps the info block with the current
            // time and user.
            Cmd_SetData(commandId, value, true);
        }

        public void Cmd_SetData(int commandId, ushort value, bool modifyInfo)
        {
            InitAndOpenComPort();
            try
            {
                OnNewConfigEvent("Comand : CMD_SET_DATA ");

                CmdSetData cmd = new CmdSetData(Port, moduleKey, CMD_TIMEOUT, value);

                if (modifyInfo)
                {
                    // DateTime.Now is local time. It is written into the info block that is then
                    // sent.
                    configData.Info.LastSaveTime = DateTime.Now;
                    var user = UserAuthend.GetCurrentUser();
                    // Builds the user text from the login name, adding first and family names in
                    // parentheses when either is present. For example, login "op1", first name
                    // "A", family name "B" gives "op1 ( A B )". Login "op1" with only first name
                    // "A" gives "op1 ( A )".
                    configData.Info.User = user.LoginName;
                    if (!String.IsNullOrEmpty(user.FirstName) || !String.IsNullOrEmpty(user.FamilyName))
                    {
                        configData.Info.User += " ( ";
                        if (!String.IsNullOrEmpty(user.FirstName))
                            configData.Info.User += user.FirstName + " ";
                        if (!String.IsNullOrEmpty(user.FamilyName))
                            configData.Info.User += user.FamilyName + " ";
                        configData.Info.User += ")";
                    }
                }

                // Sends configData.Info whether or not it was just stamped. modifyInfo false sends
                // it unchanged.
                MMS6370ModuleResponse result = cmd.getResult(configData.Info);

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// All commands implemented in this plugin are called in a specific order
        /// for test purposes to see what happen within the module.
        /// 
        /// </summary>
        /// <param name="com"></param>
        private void runAllImplementedCommands(IComModule com)
        {
            // Runs a fixed sequence against the given port: read config, write it back, check
            // password, set the same password, check again, save stage 1, check again, save stage
            // 2. Results are checked with checkErrorsInCommand, which returns false instead of
            // throwing, so a failed step does not stop the sequence.
            ModuleBase.Log.Debug("PlugInServiceProvider : runAllImplementedCommands");

            try
            {
                if (com == null) return;
                // Does nothing on a closed port. The caller opens the port first.
                if (!com.IsOpen()) return;

                #region CMD GET_CONFIG_GEN

                OnNewConfigEvent("Comand : GET_CONFIG_GEN");

                CmdGetConfigGen cmdGC = new CmdGetConfigGen(com, moduleKey, CMD_TIMEOUT);
                MMS6370ConfigData resultGC = cmdGC.getResult();
                checkErrorsInCommand(resultGC, 0);
                // Only this first reply is stored through SetNewCmdResult. Later replies are only
                // raised as telegrams and config text events.
                SetNewCmdResult(resultGC);
                #endregion

                #region CMD SET_CONFIG_GEN

                OnNewConfigEvent("Comand : SET_CONFIG_GEN");

                CmdSetConfigGen cmdSCG = new CmdSetConfigGen(com, moduleKey, COMMAND_TIME_OUT);
                // Writes back exactly the config just read, so the device receives its own values.
                MMS6370ModuleResponse resultSCG = cmdSCG.getResult(resultGC);

                checkErrorsInCommand(resultSCG, 0);

                #endregion

                #region CMD M6_CHK_PASSW

                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData data = new MMS6370PasswordData();
                data.Password = password.Password;

                CmdCheckPassword cmdCP = new CmdCheckPassword(com, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse cmdCpResult = cmdCP.getResult(data);

                checkErrorsInCommand(cmdCpResult, 0);
                #endregion

                #region CMD_SET_PASSW

                OnNewConfigEvent("Comand : M6_SET_PASSW");

                CmdSetPassword cmdSP = new CmdSetPassword(com, moduleKey, COMMAND_TIME_OUT);
                // data still holds password.Password, so the password is set to its current value
                // and the following checks keep passing.
                MMS6370ModuleResponse cmdSPResult = cmdSP.getResult(data);

                checkErrorsInCommand(cmdSPResult, 0);

                #endregion

                #region CMD M6_CHK_PASSW

                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                cmdCP = new CmdCheckPassword(com, moduleKey, COMMAND_TIME_OUT);
                cmdCpResult = cmdCP.getResult(data);

                checkErrorsInCommand(cmdCpResult, 0);
                #endregion

                #region CMD M6_SET_CONFIG_1

                OnNewConfigEvent("Comand : M6_SET_CONFIG_1");

                CmdSetConfig1 cmdSC1 = new CmdSetConfig1(com, moduleKey, COMMAND_TIME_OUT);
                ConfigSaveData cmdSC1Result = cmdSC1.execute(resultGC);
                checkErrorsInCommand(cmdSC1Result, 0);
                // The save counter comes from the command object's SaveDataResponse rather than
                // from realData, because this sequence does not store the stage 1 result.
                ushort counter = cmdSC1.SaveDataResponse.Counter;

                #endregion

                #region CMD M6_CHK_PASSW

                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                cmdCP = new CmdCheckPassword(com, moduleKey, COMMAND_TIME_OUT);
                cmdCpResult = cmdCP.getResult(data);

                checkErrorsInCommand(cmdCpResult, 0);
                #endregion CMD M6_CHK_PASSW

                #region CMD M6_SET_CONFIG_2
                OnNewConfigEvent("Comand : M6_SET_CONFIG_2");

                CmdSetConfig2 cmdSC2 = new CmdSetConfig2(com, moduleKey, COMMAND_TIME_OUT);
                // Same counter rule as Cmd_SetConfig2. For example, a stage 1 counter of 7 makes
                // stage 2 send 8.
                resultGC.Counter = (ushort)(counter + 1);
                MMS6370ModuleResponse cmdSC2Result = cmdSC2.getResult(resultGC);
                checkErrorsInCommand(cmdSC2Result, 0);
                #endregion

                // Wait for 10 seconds after this request (cycle time of the monitor for max 10 sec)
                System.Threading.Thread.Sleep(10000);
            }
            catch (Exception ex)
            {
                // Every failure here is only logged, so the test loop in threadRunTest continues
                // on the next pass.
                ModuleBase.Log.Error("PlugInServiceProvider: Exception in Thread Run function: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// executes some function after a MMS6370 Command was executed
        /// </summary>
        public bool checkAndProvideCommand(Data_3_0 result, int cmdID)
        {
            // Stamps the queue id on the reply before it is stored or raised, so listeners can
            // match it to the command.
            result.CmdID = cmdID;

            // The code accepts a reply only when CmdResult is 0 and M6ErrorCode is 170. For
            // example, CmdResult 0 with M6ErrorCode 3 still ends in CmdFailException.
            if (result.CmdResult == 0 && result.M6ErrorCode == 170)
            {
                SetNewCmdResult(result);
                OnTelegramEvent(result);
                // Short pause of 5 ms after each accepted reply, before the next command goes out.
                System.Threading.Thread.Sleep(5);
                return true;   // Command returns no errors
            }

            // CmdResult 5 is turned into TimeoutException, which threadRunCommands ignores without
            // any message.
            if (result.CmdResult == 5)
            {
                throw new System.TimeoutException("Command timeout expired!");
            }
            
            // Every other reply ends here, carrying the device error and sub code. The method
            // therefore never returns false.
            throw new CmdFailException(result.M6ErrorCode, result.M6ErrorSubCode);
        }

        /// <summary>
        /// executes some function after a MMS6370 Command was executed
        /// </summary>
        public bool checkErrorsInCommand(Data_3_0 result, int cmdID)
        {
            // Same 5 ms pause as checkAndProvideCommand, but taken before the check.
            System.Threading.Thread.Sleep(5);

            result.CmdID = cmdID;

            // Looks only at CmdResult. Unlike checkAndProvideCommand, M6ErrorCode is not checked,
            // and nothing is stored through SetNewCmdResult.
            if (result.CmdResult != 0)
            {
                // Failures are reported only as config text, for example "3 - 12", and the caller
                // gets false.
                OnNewConfigEvent(result.CmdResult + " - " + result.M6ErrorCode);
                return false;       // Commands with errors
            }
            OnTelegramEvent(result);

            OnNewConfigEvent("Command result : " + result.CmdResult + Environment.NewLine);
            return true;            // CMD successful, save result to data
        }
        #endregion

        #region Delegations

        protected void OnTelegramEvent(Data_3_0 data)
        {
            // Listeners receive this object, an empty EventArgs, and the reply data. Nothing is
            // raised when no listener is attached.
            if (TelegramEvent != null)
                TelegramEvent(this, new EventArgs(), data);
        }

        #endregion Delegations
        #endregion Member Methods
    }
}
