/*
 * Runs a worker loop for one serial-line module and turns queued commands into request/response
 * exchanges with it. On each pass the loop runs the full test sequence if RunTest asks for it,
 * then walks the shared command queue and dispatches each entry by its M6 code to one Cmd_ method.
 * Each Cmd_ method opens the port, builds one request object from Port, moduleKey and a timeout,
 * sends it, passes the reply to checkAndProvideCommand and closes the port in a finally block.
 * checkAndProvideCommand stamps the queue ID on the reply, stores it with SetNewCmdResult and
 * raises TelegramEvent, or throws for timeouts and module errors; the dispatcher catches these per
 * entry. The password holder, configData, realData, Key and NewSerialNumber are state shared with
 * the base class and the other callers of these methods.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Xml.XPath;

using RemoteControlInterface;

using log4net;
using log4net.Core;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

using MultiLang;
using JalsaLia.Interfaces;
using JalsaLia.PluginInterfaces;
using JalsaLia;
using JalsaLia.Com;
using Plugin_DOPS_300.Commands;
using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.DataTypes;
using JalsaLia.UserAdmin;
using Plugin_DOPS_300.Exceptions;

namespace Plugin_DOPS_300.Core
{
    public class ModuleCommands : ModuleConnection
    {
        /// <summary>
        /// Timeout handed to most request objects. The config read and write, device ID, extended
        /// version, event log and data commands use CMD_TIMEOUT instead.
        /// </summary>
        public int 
            COMMAND_TIME_OUT = 2000;

        /// <summary>
        /// Holds the current password, the pending NewPassword and the reset ID and serial number.
        /// The check and set commands read it, and it is updated when a password write or a reset
        /// ID read succeeds.
        /// </summary>
        public ModulePassword password;

        /// <summary>
        /// Queue walked by threadRunCommands. Dispatch itself also adds follow-up commands to it,
        /// for example after a configuration write.
        /// </summary>
        internal Commands commands;

        public Commands Commands
        {
            get { return commands; }
            set { commands = value; }
        }

        /// <summary>
        /// Read on every pass of threadRun; only RUNALL makes threadRunTest do anything.
        /// </summary>
        public ModuleTestCommand RunTest { get; set; }

        /// <summary>
        /// Backing field for the custom event accessors below. OnTelegramEvent invokes it for each
        /// reply that was accepted.
        /// </summary>
        NewTelegramDelegate
            TelegramDelegate = null;

        public event NewTelegramDelegate TelegramEvent
        {
            add { TelegramDelegate += value; }
            remove { TelegramDelegate -= value; }
        }

        /// <summary>
        /// The base class receives key and plugin; the command queue exists from construction on,
        /// so the Commands property and dispatch never see it null.
        /// </summary>
        public ModuleCommands(IModuleKey key, IPlugin plugin) : base(key, plugin)
        {
            commands = new Commands();
        }

        /// <summary>
        /// Applies SelectedCulture through MultiLang, so the ml_string texts built on this thread
        /// (trace lines, dialogs, exception messages) use the chosen language. threadRun calls it
        /// at its start so it applies to the worker thread itself.
        /// </summary>
        private void setThreadCulture()
        {
            MultiLang.ml.ml_UseCulture(SelectedCulture);
        }

        /// <summary>
        /// Worker loop: it runs for as long as keepOnRunning(100) returns true. Any exception from
        /// a pass is logged with its stack trace only, and the loop goes on to the next pass.
        /// threadRunning is set on every pass and cleared only after the loop ends.
        /// </summary>
        protected void threadRun()
        {
            Log.Debug("PlugInServiceProvider STARTED Thread");

            setThreadCulture();

            while ( keepOnRunning(100) )
            {
                this.threadRunning = true;

                try
                {

                    // With no port the pass is skipped. A continue inside while goes back to
                    // keepOnRunning(100), so the loop does not spin without waiting.
                    if (port == null) continue;

                    // Order per pass: the optional test sequence first, then the queue.
                    // runRemoveCommands runs both before the queue is walked and after
                    // CheckCommand has run on every entry.
                    threadRunTest();

                    commands.runRemoveCommands();

                    threadRunCommands();

                    commands.runRemoveCommands();

                }
                catch (Exception ex)
                {
                    Log.Error("PlugInServiceProvider: Exception in Thread Run function: " + ex.StackTrace);
                }

            }

            this.threadRunning = false;
        }


        /// <summary>
        /// Only RUNALL has an effect: the port is opened, the whole test sequence runs on it, and
        /// the port is closed again. runAllImplementedCommands catches its own exceptions, so
        /// ClosePort is reached once the port opened.
        /// </summary>
        protected void threadRunTest()
        {
            switch (RunTest)
            {
                case ModuleTestCommand.RUNALL:
                    InitAndOpenComPort();
                    runAllImplementedCommands(Port);
                    ClosePort();
                break;
                default: break;
            }

        }

        /// <summary>
        /// Walks the queue in order and sends each due entry. The early return and continue checks
        /// sit inside the try, so the finally still calls CheckCommand on that entry. A disabled
        /// port or an interrupted line stops the walk for this pass. An entry whose delay has not
        /// passed is skipped until a later pass.
        /// </summary>
        protected void threadRunCommands()
        {
            foreach (Command command in commands.CmdList)
            {
                try
                {

                    if (this.InterruptCommunication) return;

                    if (!Port.Settings.Enabled) return;

                    // checkDelayTime returning true means "not yet"; the entry stays queued and is
                    // looked at again on the next pass.
                    if (command.checkDelayTime()) continue;

                    // Param fields carry per-command arguments. Codes with no case fall to
                    // default, send nothing, and still go through CheckCommand.
                    switch ((M6Comands)command.M6command)
                    {
                        case M6Comands.M6_GET_DEVICE_ID:
                            // The serial number check is on here, so a different device answering
                            // on the line stops communication (see Cmd_GetDeviceId).
                            Cmd_GetDeviceId(command.CmdID, true);
                            break;

                        case M6Comands.M6_GET_EXT_VERSION:
                            Cmd_GetExtVersion(command.CmdID);
                            break;
                        case M6Comands.M6_GET_CONFIG:
                            // Param3 decides whether the configuration that was read replaces
                            // configData.ConfigGen: 1 copies it, and any other value only stores
                            // the reply.
                            Cmd_GetConfig(command.CmdID, command.Param3);
                            break;

                        case M6Comands.M6_GET_STATUS:
                            Cmd_GetStatus(command.CmdID);
                            break;

                        case M6Comands.M6_SET_CONFIG_GEN:
                            Cmd_SetConfigGen(command.CmdID);

                            // Once the general config has been written, config commands are queued
                            // again so the module's values are read back.
                            commands.AddConfigCommands(false);
                            break;

                        case M6Comands.M6_SET_CONFIG_1:
                            Cmd_SetConfig1(command.CmdID);

                            // After the first config step, status commands are queued, so a status
                            // read follows the write.
                            commands.AddStatusCommands();
                            break;

                        case M6Comands.M6_SET_CONFIG_2:
                            Cmd_SetConfig2(command.CmdID);

                            // After the second config step, config commands are queued again to
                            // reload what the module now holds.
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

                        case M6Comands.M6_DEL_EVENT_LOG:
                            Cmd_ResetEventLog(command.CmdID);
                            break;

                        case M6Comands.M6_AUTHEND:
                            Cmd_Authend(command.CmdID);
                            break;

                        case M6Comands.M6_PROOFTEST:
                            Cmd_Prooftest(command.CmdID);
                            break;

                        case M6Comands.M6_SET_SER_NO:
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
                            // Param1 is the test value; it goes to the request's constructor.
                            Cmd_SetTestValue(command.CmdID, command.Param1);
                            break;

                        case M6Comands.M6_GET_TRIGGERLEVEL:
                            Cmd_GetTriggerlevel(command.CmdID);
                            break;

                        case M6Comands.M6_GET_PASSWORD_RESET_ID:
                            Cmd_GetPasswordResetId(command.CmdID);
                            break;

                        case M6Comands.M6_GET_DATA:
                            // Param1 picks the data item to read; the write case below passes
                            // Param1 the same way.
                            Cmd_GetData(command.CmdID, command.Param1);
                            break;

                        case M6Comands.M6_SET_DATA:
                            Cmd_SetData(command.CmdID, command.Param1);
                            break;

                        case M6Comands.M6_RST_KALTSTART_ZAEHLER:
                            Cmd_ResetKaltstart(command.CmdID);
                            break;

                        case M6Comands.M6_RST_ROTATION_DIRECTION:
                            Cmd_ResetRotationDirection(command.CmdID);
                            break;

                        case M6Comands.M6_RST_MAX_RPM:
                            // One queue entry resets both maximum values, under the same CmdID. If
                            // the first reset throws, the second is never sent.
                            Cmd_ResetMaxRMP(command.CmdID);
                            Cmd_ResetMaxTemp(command.CmdID);
                            break;

                        case M6Comands.M6_GET_EVENT_LOG:
                            Cmd_GetEventLog(command.CmdID);
                            break;

                        default:
                            break;
                    }

                }
                catch (Exceptions.ConfigFailedException confEx)
                {
                    Thread t = null;

                    System.Diagnostics.Trace.WriteLine(ml.ml_string(342, "Fehler beim ausführen des Kommandos: ") + ((M6Comands)command.M6command).ToString() + " - " + confEx.Message + "!");

                    if (!command.DontReportErrors)
                    {
                        if (moduleKey.Module is IRemoteControlable &&
                            !((IRemoteControlable)moduleKey.Module).ShowDialogs)
                        {
                            throw new Exception(ml.ml_string(346, "An error has occurred during configuration!") + ((M6Comands)command.M6command).ToString() + " - " + confEx.Message + "!");
                        }

                        if (t == null)
                        {
                            // The dialog runs on its own thread so the modal MessageBox does not
                            // block the worker. Status commands are queued first so the module
                            // state is read again after the failure.
                            t = new Thread(() =>
                            {
                                commands.AddStatusCommands();
                                MessageBox.Show(ml.ml_string(346, "An error has occurred during configuration!") + "\n\n" + confEx.Message + "!", ml.ml_string(404, "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                        }

                        t.Start();
                    }
                }
                catch (TimeoutException toEx)
                {
                    // Timeouts are dropped without tracing; the entry still goes through
                    // CheckCommand in the finally.
                    string x = toEx.Message;
                } catch(Exception ex)
                {
                    // Other failures are traced. They are rethrown, ending the pass, only for a
                    // remote-controlled module that shows no dialogs and an entry that reports
                    // errors; otherwise they are swallowed and no dialog appears.
                    Thread t = null;

                    System.Diagnostics.Trace.WriteLine(ml.ml_string(342, "Fehler beim ausführen des Kommandos: ") + ((M6Comands)command.M6command).ToString() + " - " + ex.Message + "!");

                    if (!command.DontReportErrors && moduleKey.Module is IRemoteControlable &&
                        !((IRemoteControlable)moduleKey.Module).ShowDialogs)
                    {
                        throw new Exception(ml.ml_string(342, "Fehler beim ausführen des Kommandos: ") + ((M6Comands)command.M6command).ToString() + " - " + ex.Message + "!");
                    }
                }
                finally
                {
                    // Runs for every entry that entered the try: on success, on each catch (also
                    // when it rethrows), and on the early return or continue.
                    commands.CheckCommand(command);
                }

            }
        }



        //- Commands -------------------------------------------

        public void Cmd_SetConfig1(int commandId, bool CRCErrorInCMD = false, bool CRCErrorInData = false)
        {

            // Writes the first configuration step, but only after the stored password is accepted.
            // The CRC flags are passed straight to execute so that faulty telegrams can be
            // produced on purpose. checkAndProvideCommand either returns true or throws, so a
            // rejected password or a timeout reaches the catch. There every exception, timeouts
            // included, becomes a ConfigFailedException with just the message. That is what routes
            // it to the dispatcher's dialog path instead of its silent timeout path.
            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData passwordData = new MMS6370PasswordData();
                passwordData.Password = this.password.Password;

                CmdCheckPassword checkPasswCmd = new CmdCheckPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse resultCheckPassw = checkPasswCmd.getResult(passwordData);
            
                if( checkAndProvideCommand(resultCheckPassw, commandId) ) {

                    OnNewConfigEvent("Comand : M6_SET_CONFIG_1");
                    CmdSetConfig1 config1 = new CmdSetConfig1(Port, moduleKey, COMMAND_TIME_OUT);
                    // Sends configData.ConfigGen as it stands now; Cmd_GetConfig with value 1 or
                    // other callers must have filled it.
                    ConfigSaveData resultConfig1 = config1.execute(configData.ConfigGen, CRCErrorInCMD, CRCErrorInData);
                    checkAndProvideCommand(resultConfig1, commandId);
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConfigFailedException(ex.Message);
            }
            finally
            {
                ClosePort();
            }
        }
        
        /// <summary>
        /// Second configuration step: password check, then a write of configData.ConfigGen with a
        /// counter one above the last saved one. It runs only when realData.SaveResult exists.
        /// Otherwise only the password check is sent and nothing is reported. Failures are wrapped
        /// as in Cmd_SetConfig1.
        /// </summary>
        public void Cmd_SetConfig2(int commandId, bool CRCErrorInCMD = false, bool CRCErrorInData = false)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData passwordData = new MMS6370PasswordData();
                passwordData.Password = this.password.Password;

                CmdCheckPassword checkPasswCmd = new CmdCheckPassword(Port, moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse resultCheckPassw = checkPasswCmd.getResult(passwordData);

                if (checkAndProvideCommand(resultCheckPassw, commandId) && realData.SaveResult != null)
                {

                    OnNewConfigEvent("Comand : M6_SET_CONFIG_2");
                    // Worked number: a saved counter of 41 sends 42. The ushort cast keeps the low
                    // 16 bits, so 65535 sends 0. The value is written into the shared
                    // configData.ConfigGen itself.
                    configData.ConfigGen.Counter = (ushort)(realData.SaveResult.Counter + 1);
                    CmdSetConfig2 config2 = new CmdSetConfig2(Port, moduleKey, COMMAND_TIME_OUT);
                    MMS6370ModuleResponse resultConfig2 = config2.getResult(configData.ConfigGen, CRCErrorInCMD, CRCErrorInData);
                    Boolean good = checkAndProvideCommand(resultConfig2, commandId);

                    String success = ml.ml_string(340, "Die Konfiguration wurde erfolgreich im Monitor gespeichert!");
                    String error = ml.ml_string(572, "Die Konfiguration konnte nicht im Monitor gespeichert werden!");
                    // A result text is shown through guiShowResult; success and failure texts are
                    // picked here by the value checkAndProvideCommand returned.
                    guiShowResult(good, success, error);
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConfigFailedException(ex.Message);
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Reads the module status. A ComPortException that only says the port is disabled is
        /// swallowed, so a disabled port ends the command quietly; every other error goes to the
        /// caller.
        /// </summary>
        public void Cmd_GetStatus(int commandId)
        {

            InitAndOpenComPort();

            try
            {            

                OnNewConfigEvent("Comand : GET_STATUS");
                CmdGetStatus cmd = new CmdGetStatus(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370StatusData result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (ComPortException ex)
            {
                if (ex.ErrorCode != EnumPortException.CPE_DISABLED) throw ex;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends the device reset with no payload; a reply that is not accepted throws from
        /// checkAndProvideCommand.
        /// </summary>
        public void Cmd_ResetDevice(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_RST_DEVICE");
                CmdResetDevice cmd = new CmdResetDevice(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Writes configData.Baud to the module. The port closes in the finally whether or not the
        /// module accepted it.
        /// </summary>
        public void Cmd_SetBaudrate(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_SET_BAUD");
                CmdSetBaud cmd = new CmdSetBaud(this.Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.execute(configData.Baud);
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Reads the module's baud setting; the stored reply is what callers see through
        /// SetNewCmdResult and the telegram event.
        /// </summary>
        public void Cmd_GetBaudrate(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_GET_BAUD");
                CmdGetBaud cmd = new CmdGetBaud(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370BaudData result = cmd.execute();

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Reads the module's address setting in the same open, send, check, close pattern.
        /// </summary>
        public void Cmd_GetAddress(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_GET_ADDR");
                CmdGetAddress cmd = new CmdGetAddress(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370AddrData result = cmd.execute();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Writes configData.Address. Key.Address is changed only after checkAndProvideCommand
        /// returned, so a rejected write or a timeout leaves the key at the old address.
        /// </summary>
        public void Cmd_SetAddress(int commandId)
        {

            InitAndOpenComPort();
 
            try
            {
                OnNewConfigEvent("Comand : M6_SET_ADDR");
                CmdSetAddress cmd = new CmdSetAddress(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.execute(configData.Address);
                checkAndProvideCommand(result, commandId);
                Key.Address = configData.Address.Adresse; // the module answers at its new address at once
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends the reset of the cold start counter; no payload, same pattern as the other resets.
        /// </summary>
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
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Resets the stored maximum speed value; the dispatcher sends Cmd_ResetMaxTemp right after
        /// it.
        /// </summary>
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
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Resets the stored maximum temperature value; called from the dispatch case for the
        /// maximum speed reset.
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
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Resets the recorded rotation direction.
        /// </summary>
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
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// The test value goes into the request's constructor, not into getResult.
        /// </summary>
        public void Cmd_SetTestValue(int commandId, UInt16 value)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_SET_TEST_VALUE");
                CmdSetTestValue cmd = new CmdSetTestValue(Port, moduleKey, COMMAND_TIME_OUT, value);
                MMS6370ModuleResponse result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Reads the trigger level; no payload, reply stored on success.
        /// </summary>
        public void Cmd_GetTriggerlevel(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_GET_TRIGGERLEVEL");
                CmdGetTriggerlevel cmd = new CmdGetTriggerlevel(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370TriggerlevelData result = cmd.execute();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Reads the password reset data. Random and SerNo are copied into the password holder only
        /// when the reply was accepted; a failure keeps the earlier values.
        /// </summary>
        public void Cmd_GetPasswordResetId(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_GET_PASSWORD_RESET_ID");
                CmdGetPasswordResetId cmd = new CmdGetPasswordResetId(this.Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370PasswordResetIdData result = cmd.execute();
                if( checkAndProvideCommand(result, commandId) ) {
                    this.password.PasswordResetId = result.Random;
                    this.password.PasswordResetSerNo = result.SerNo;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Reads the device ID. Unlike the other commands the port is opened inside the try, so
        /// ClosePort also runs when opening fails. A disabled port is ignored as in Cmd_GetStatus.
        /// With checkSerNo false the device check is skipped and any valid reply is stored.
        /// </summary>
        public void Cmd_GetDeviceId(int commandId, bool checkSerNo = true)
        {

            try
            {

                InitAndOpenComPort();

                OnNewConfigEvent("Comand : GET_DEVICE_ID");
                CmdGetDeviceId cmd = new CmdGetDeviceId(Port, this.moduleKey, CMD_TIMEOUT);
                DeviceIdData deviceIdData = cmd.getResult();

                // If a device ID was read before and the module now reports a different serial
                // number than the key, and not the one just set on it (the UI timer copies that
                // into the key), another device is on the line. All communication is stopped and
                // the new ID is neither stored nor reported.
                if (checkSerNo && realData.DeviceId != null &&
                    deviceIdData.CmdResult == 0 &&
                    deviceIdData.SerialNo != Key.SerialNo && deviceIdData.SerialNo != NewSerialNumber)
                {
                    // threadRunCommands checks this flag at its next entry and returns, so no
                    // further queued command reaches the other device. The finally still closes
                    // the port.
                    InterruptCommunication = true;
                    return;
                }

                // On the first read realData.DeviceId is null, so the check above is skipped and
                // this call stores the ID that later reads compare with.
                checkAndProvideCommand(deviceIdData, commandId);
            }
            catch (ComPortException ex)
            {
                if (ex.ErrorCode != EnumPortException.CPE_DISABLED) throw;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Needs a stored device ID with communication version 2 or higher. For example,
        /// CommVersion 1 throws before anything is sent, and the dispatcher traces that message.
        /// </summary>
        public void Cmd_GetExtVersion(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : GET_EXT_VERSION");

                if (realData.DeviceId.CommVersion < 2)
                {
                    throw new Exception(ml.ml_string(666, "CommVersion 2 or higher needed!"));
                }

                CmdGetExtVersion cmd = new CmdGetExtVersion(Port, this.moduleKey, CMD_TIMEOUT);
                ExtVersionData extVersionData = cmd.getResult();
                checkAndProvideCommand(extVersionData, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }

        }

        /// <summary>
        /// Same gate as Cmd_GetExtVersion but needs communication version 3 or higher; version 2
        /// throws without sending.
        /// </summary>
        public void Cmd_GetEventLog(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : GET_EVENT_LOG");

                if (realData.DeviceId.CommVersion < 3)
                {
                    throw new Exception(ml.ml_string(666, "CommVersion 3 or higher needed!"));
                }

                CmdGetEventLog cmd = new CmdGetEventLog(Port, moduleKey, CMD_TIMEOUT);
                MMS6370EventLog result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }

        }

        /// <summary>
        /// Reads the general configuration. With value 1 the reply is also copied into a new
        /// MMS6370ConfigData through Update, and that copy becomes configData.ConfigGen. Later
        /// writes then send what the module reported, in an object separate from the stored reply.
        /// </summary>
        public void Cmd_GetConfig(int commandId, UInt16 value)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : GET_CONFIG_GEN");
                CmdGetConfigGen cmd = new CmdGetConfigGen(Port, this.moduleKey, this.CMD_TIMEOUT);
                MMS6370ConfigData result = cmd.getResult();
                checkAndProvideCommand(result, commandId);


                if (value == 1) {

                    MMS6370ConfigData config = new MMS6370ConfigData();
                    config.Update(result);

                    configData.ConfigGen = config;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Writes configData.ConfigGen as one block; the dispatcher then queues config reads to
        /// reload it.
        /// </summary>
        public void Cmd_SetConfigGen(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : SET_CONFIG_GEN");

                CmdSetConfigGen cmd = new CmdSetConfigGen(Port, this.moduleKey, this.CMD_TIMEOUT);
                MMS6370ModuleResponse result = cmd.getResult(configData.ConfigGen);

                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends the latch reset; no payload.
        /// </summary>
        public void Cmd_ResetLatch(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_RST_LATCH");
                CmdResetLatch cmd = new CmdResetLatch(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Clears the module's event log; no payload.
        /// </summary>
        public void Cmd_ResetEventLog(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_DEL_EVENT_LOG");
                CmdResetEventLog cmd = new CmdResetEventLog(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Writes configData.SerialNo. Only after the module accepted it is the value kept in
        /// NewSerialNumber, which lets the device ID check treat the new number as expected.
        /// </summary>
        public void Cmd_SetSerialNo(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_RST_LATCH");
                CmdSetSerialNo cmd = new CmdSetSerialNo(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult(configData.SerialNo);
                checkAndProvideCommand(result, commandId);
                NewSerialNumber = configData.SerialNo.SerialNo;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends the M6_AUTHEND request; no payload.
        /// </summary>
        public void Cmd_Authend(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_AUTHEND");

                CmdAuthendGen cmd = new CmdAuthendGen(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends any command code with three raw parameters for module type M6_MODUL_DMS_300. The
        /// request is built directly instead of through a dedicated class. The address is cast to
        /// byte, so only the low 8 bits are sent: address 258 goes out as 2. A rejected code
        /// surfaces as CmdFailException from checkAndProvideCommand.
        /// </summary>
        public void Cmd_InvalidCmd(int commandId, M6Comands cmdId, UInt16 param1, UInt16 param2, UInt16 param3)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_AUTHEND");

                CmdGroup2<MMS6370ModuleResponse> cmd = new CmdGroup2<MMS6370ModuleResponse>(Port, COMMAND_TIME_OUT, 0, cmdId, M6Modules.M6_MODUL_DMS_300);
                cmd.ModuleCommand.Addr = (byte)moduleKey.Address;
                cmd.ModuleCommand.Param1 = param1;
                cmd.ModuleCommand.Param2 = param2;
                cmd.ModuleCommand.Param3 = param3;

                MMS6370ModuleResponse result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Starts the proof test on the module; no payload.
        /// </summary>
        public void Cmd_Prooftest(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : M6_PROOFTEST");
                CmdProoftest cmd = new CmdProoftest(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult();
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Sends the stored password for checking; a rejected password surfaces as
        /// CmdFailException.
        /// </summary>
        public void Cmd_CheckPassword(int commandId)
        {

            InitAndOpenComPort();

            try
            {
                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData passwordData = new MMS6370PasswordData();
                passwordData.Password = this.password.Password;

                CmdCheckPassword cmd = new CmdCheckPassword(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult(passwordData);
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Writes password.NewPassword without checking the current password first. Only when the
        /// module accepts it does NewPassword become the stored Password, so a failed write keeps
        /// the old one.
        /// </summary>
        public void Cmd_SetPassword(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                string oldPassword = password.Password;
                string newPassword = password.NewPassword;

                OnNewConfigEvent("Comand : M6_SET_PASSW");

                MMS6370PasswordData passwordData = new MMS6370PasswordData();
                passwordData.Password = newPassword;

                CmdSetPassword cmd = new CmdSetPassword(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse result = cmd.getResult(passwordData);

                if (checkAndProvideCommand(result, commandId))
                    password.Password = password.NewPassword;

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Like Cmd_SetPassword, but it first checks the current password and sends the new one
        /// only if that was accepted. The same passwordData object is reused, so its Password field
        /// is switched to the new value between the two requests.
        /// </summary>
        public void Cmd_SetPassword2(int commandId)
        {

            InitAndOpenComPort();

            try
            {

                string oldPassword = password.Password;
                string newPassword = password.NewPassword;

                OnNewConfigEvent("Comand : M6_CHK_PASSW");

                MMS6370PasswordData passwordData = new MMS6370PasswordData();
                passwordData.Password = oldPassword;

                CmdCheckPassword checkPasswCmd = new CmdCheckPassword(Port, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse resultCheckPassw = checkPasswCmd.getResult(passwordData);

                if (checkAndProvideCommand(resultCheckPassw, commandId))
                {

                    OnNewConfigEvent("Comand : M6_SET_PASSW");

                    passwordData.Password = newPassword;

                    CmdSetPassword cmd = new CmdSetPassword(Port, moduleKey, COMMAND_TIME_OUT);
                    MMS6370ModuleResponse result = cmd.getResult(passwordData);

                    if (checkAndProvideCommand(result, commandId))
                        password.Password = password.NewPassword;
                }

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// The value selects which data item the request reads; it goes into the constructor.
        /// </summary>
        public void Cmd_GetData(int commandId, UInt16 value)
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : CMD_GET_DATA ");

                CmdGetData cmd = new CmdGetData(Port, this.moduleKey, CMD_TIMEOUT, value);
                MMS6370InfoData result = cmd.getResult();
                checkAndProvideCommand(result, commandId);

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }

        /// <summary>
        /// Default overload: save time and user are stamped into the data before it is written.
        /// </summary>
        public void Cmd_SetData(int commandId, UInt16 value)
        {
            Cmd_SetData(commandId,value,true);
        }

        /// <summary>
        /// Writes configData.Info to the module. With modifyInfo, LastSaveTime is set to local time
        /// and User is built from the logged-in user first. Worked example: login L with first name
        /// F and no family name gives "L (F )"; both names give "L (F G)"; neither gives "L". These
        /// changes stay in configData even if the write fails.
        /// </summary>
        public void Cmd_SetData(int commandId, UInt16 value, bool modifyInfo )
        {

            InitAndOpenComPort();

            try
            {

                OnNewConfigEvent("Comand : CMD_SET_DATA ");

                CmdSetData cmd = new CmdSetData(Port, this.moduleKey, CMD_TIMEOUT, value);

                if (modifyInfo) {
                    configData.Info.LastSaveTime = DateTime.Now;
                    IUser user = UserAuthend.GetCurrentUser();
                    configData.Info.User = user.LoginName;
                    if (!string.IsNullOrEmpty(user.FirstName) ||
                        !string.IsNullOrEmpty(user.FamilyName))
                    {
                        configData.Info.User += " (";
                        if (!string.IsNullOrEmpty(user.FirstName))
                            configData.Info.User += user.FirstName + " ";
                        if (!string.IsNullOrEmpty(user.FamilyName))
                            configData.Info.User += user.FamilyName;
                        configData.Info.User += ")";
                    }
                }

                MMS6370ModuleResponse result = cmd.getResult(configData.Info);
                checkAndProvideCommand(result, commandId);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                ClosePort();
            }
        }


        /// <summary>
        /// Test sequence sent on the given open port. Read the config, write it back, check the
        /// password, set it to the same value (passwordData still holds the current one), check
        /// again, run config step 1, check again, then run config step 2 with the counter one above
        /// step 1's. checkErrorsInCommand never throws and its results are ignored, so the sequence
        /// goes on after a failed step. Thrown exceptions are only logged.
        /// </summary>
        private void runAllImplementedCommands(JalsaLia.Com.IComModule com)
        {
            Log.Debug("PlugInServiceProvider : runAllImplementedCommands");

            try
            {
                if (com == null) return;

                if (com.IsOpen() == false) return;

                OnNewConfigEvent("Comand : GET_CONFIG_GEN");
                CmdGetConfigGen cmdGetCfg = new CmdGetConfigGen(com, this.moduleKey, CMD_TIMEOUT);
                MMS6370ConfigData result = cmdGetCfg.getResult();
                checkErrorsInCommand(result, 0);
                // checkErrorsInCommand does not store results, so the read configuration is stored
                // here explicitly.
                SetNewCmdResult(result);


                OnNewConfigEvent("Comand : SET_CONFIG_GEN");
                CmdSetConfigGen cmdSetConfigGen = new CmdSetConfigGen(com, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse resSetConfigGen = cmdSetConfigGen.getResult(result);
                checkErrorsInCommand(resSetConfigGen, 0);


                OnNewConfigEvent("Comand : M6_CHK_PASSW");
                MMS6370PasswordData passwordData = new MMS6370PasswordData();
                passwordData.Password = this.password.Password;
                CmdCheckPassword checkPasswCmd = new CmdCheckPassword(com, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse resultCheckPassw = checkPasswCmd.getResult(passwordData);
                checkErrorsInCommand(resultCheckPassw, 0);

                OnNewConfigEvent("Comand : M6_SET_PASSW");
                CmdSetPassword cmd = new CmdSetPassword(com, this.moduleKey, COMMAND_TIME_OUT);
                MMS6370ModuleResponse resultSetPassw = cmd.getResult(passwordData);
                checkErrorsInCommand(resultSetPassw, 0);

                OnNewConfigEvent("Comand : M6_CHK_PASSW");
                checkPasswCmd = new CmdCheckPassword(com, this.moduleKey, COMMAND_TIME_OUT);
                resultCheckPassw = checkPasswCmd.getResult(passwordData);
                checkErrorsInCommand(resultCheckPassw, 0);

                OnNewConfigEvent("Comand : M6_SET_CONFIG_1");
                CmdSetConfig1 config1 = new CmdSetConfig1(com, moduleKey, COMMAND_TIME_OUT);
                ConfigSaveData resultConfig1 = config1.execute(result);
                checkErrorsInCommand(resultConfig1, 0);
                // The counter comes from step 1's save response, not from realData; for example 7
                // here makes step 2 send 8.
                UInt16 cnt = config1.SaveDataResponse.Counter;


                OnNewConfigEvent("Comand : M6_CHK_PASSW");
                checkPasswCmd = new CmdCheckPassword(com, this.moduleKey, COMMAND_TIME_OUT);
                resultCheckPassw = checkPasswCmd.getResult(passwordData);
                checkErrorsInCommand(resultCheckPassw, 0);

                OnNewConfigEvent("Comand : M6_SET_CONFIG_2");
                CmdSetConfig2 config2 = new CmdSetConfig2(com, moduleKey, COMMAND_TIME_OUT);
                result.Counter = (ushort)(cnt + 1);
                MMS6370ModuleResponse resultConfig2 = config2.getResult(result);
                checkErrorsInCommand(resultConfig2, 0);

                // Blocks the worker thread for 10000 ms, so each RUNALL pass also pauses the
                // command queue for ten seconds.
                Thread.Sleep(10000);

            }
            catch (Exception ex)
            {
                Log.Error("PlugInServiceProvider: Exception in Thread Run function: " + ex.StackTrace);
            }

        }


        /// <summary>
        /// Gatekeeper for every queued command: it tags the reply with the queue ID and accepts it
        /// only if both the transport result and the module's error code report success. An
        /// accepted reply is stored, published through TelegramEvent, and followed by a 5 ms pause.
        /// A transport timeout becomes TimeoutException. Every other outcome becomes
        /// CmdFailException with the module's code and subcode. It therefore returns true or
        /// throws, never false.
        /// </summary>
        public bool checkAndProvideCommand(Data_3_0 result, int cmdID)
        {

            result.CmdID = cmdID;

            if (result.CmdResult == (int)enumCommunicationResult.CR_OK &&
                result.M6ErrorCode == (int)M6ErrorCodes.MERR_COMMAND_OK)
            {

                SetNewCmdResult(result);
                OnTelegramEvent(result);
                Thread.Sleep(5);
                return true;
            }
            else if (result.CmdResult == (int)enumCommunicationResult.CR_COMMAND_TIMEOUT)
            {

                Int16 req = (Int16)(result.M6ErrorSubCode << 8);
                req += (Int16)result.M6ErrorCode;
                throw new TimeoutException("Command timeout expired!");
            }

            throw new CmdFailException(result.M6ErrorCode, result.M6ErrorSubCode);
        }

        /// <summary>
        /// Lenient check used by the test sequence. It pauses 5 ms before looking at the reply. A
        /// transport failure is only reported as text and returns false. Any reply that arrived is
        /// published, even with a nonzero module error code, because only CmdResult is checked. The
        /// reply is never stored with SetNewCmdResult.
        /// </summary>
        public bool checkErrorsInCommand(Data_3_0 result, int cmdID)
        {

            Thread.Sleep(5);

            result.CmdID = cmdID;

            if (result.CmdResult != (int)enumCommunicationResult.CR_OK)
            {
                OnNewConfigEvent(result.CmdResult + " - " + result.M6ErrorCode);
                return false;
            }

            OnTelegramEvent(result);

            OnNewConfigEvent("Command result : " + result.CmdResult + Environment.NewLine);

            return result.CmdResult == 0;
        }

        /// <summary>
        /// Calls the subscribers synchronously on the calling thread, usually the worker, with this
        /// object as sender and a new EventArgs; with no subscribers nothing happens.
        /// </summary>
        protected void OnTelegramEvent(Data_3_0 data)
        {

            if (TelegramDelegate != null)
                TelegramDelegate(this, new EventArgs(), data);
        }


    }
}
