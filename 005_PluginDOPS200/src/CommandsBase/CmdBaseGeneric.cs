using System;
using System.Linq;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Events;
using System.Threading;
using MultiLang;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Exceptions;

using log4net;
using System.Reflection;


namespace Plugin_DOPS_300.CommandsBase
{
    /// <summary>
    /// Base for a command that runs a timed state machine over a serial port. Subclasses drive the
    /// steps through run(), and results are stored in moduleData.CmdResult and its error codes.
    /// </summary>
    public class CmdBaseGeneric<E> where E : Data_3_0
    {
        /// <summary>
        /// Used for logging
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Length of the crc field.
        /// </summary>
        public const byte CRC_LENGTH = 2;
        /// <summary>
        /// Specifies the maximum number of retires for a cmd.
        /// </summary>
        public const int MAX_RETRIES = 3;
        /// <summary>
        /// Specifies the maximum number of retires for a screen cmd.
        /// </summary>
        public const int MAX_STEP_RETRIES = 50;
        /// <summary>
        /// Occurs when a new Command comes over com.
        /// </summary>
        public event ConfigEventHandler NewComandEvent;

       
        /// <summary>
        /// Data of the module.
        /// </summary>
        protected E moduleData;
        /// <summary>
        /// Command which will be sent to module.
        /// </summary>
        protected Command_3_0 moduleCommand;
        /// <summary>
        /// Response from module.
        /// </summary>
        protected MMS6370ModuleResponse moduleResponse;
        /// <summary>
        /// Counts the introduction retries.
        /// </summary>
        protected int introRetryCount = 0;
        /// <summary>
        /// Counts the responses with an undefined error code.
        /// </summary>
        protected int gotUndefinedData = 0;
        /// <summary>
        /// Starttime.
        /// </summary>
        private DateTime startTime = new DateTime();
        /// <summary>
        /// TimeOut.
        /// </summary>
        private TimeSpan timeOut;
        /// <summary>
        /// Current Step of operation from StateMachine.
        /// </summary>
        private StateMachine currStep;
        /// <summary>
        /// Current step retry counter.
        /// </summary>
        protected int currStepCounter = 0;
        /// <summary>
        /// Length of the command telegram.
        /// </summary>
        protected int telegramLength;
        /// <summary>
        /// Gets and sets the current step in case the step is changed the retry counter will be reset.
        /// </summary>
        protected StateMachine CurrStep
        {
            get
            {
                return currStep;
            }
            set
            {
                // Only a real change of step resets the retry counter. Moving into STATE_Error
                // keeps the count, so the error handling can still see how many tries a step has
                // used.
                if (value != currStep)
                {
                    currStep = value;
                    if (currStep != StateMachine.STATE_Error)
                        currStepCounter = 0;
                } 
            }
        }

        /// <summary>
        /// Used communication port.
        /// </summary>
        protected IComModule comPort;
        /// <summary>
        /// Komandoidentifier.
        /// </summary>
        private M6Comands commandId;
        /// <summary>
        /// Gets and sets the command id.
        /// </summary>
        public M6Comands CommandId
        {
            get { return commandId; }
            set { commandId = value; }
        }
        /// <summary>
        /// Used module type.
        /// </summary>
        private M6Modules moduleType;
        /// <summary>
        /// Gets and sets the module type.
        /// </summary>
        public M6Modules ModuleType
        {
            get { return moduleType; }
            set { moduleType = value; }
        }
        /// <summary>
        /// Gets and sets the module command.
        /// </summary>
        public Command_3_0 ModuleCommand
        {
            get { return moduleCommand; }
            set { moduleCommand = value; }
        }
        /// <summary>
        /// Gets and sets the module response.
        /// </summary>
        public MMS6370ModuleResponse ModuleResponse
        {
            get { return moduleResponse; }
            set { moduleResponse = value; }
        }
        /// <summary>
        /// If true a CRC error will be injected in the data request command.
        /// </summary>
        private bool _createCheckSumErrorInCMD;
        /// <summary>
        /// If true a CRC error will be injected for SCS_SCREEN_REQUESTURING in the screen request command.
        /// </summary>
        private bool _createCheckSumErrorInDATA;
        /// <summary>
        /// Gets and sets _createCRCError property.
        /// </summary>
        public bool CreateCheckSumErrorInCMD
        {
            get { return _createCheckSumErrorInCMD; }
            set { _createCheckSumErrorInCMD = value; }
        }
        /// <summary>
        /// Gets and sets _createCheckSumErrorInDATA property.
        /// </summary>
        public bool CreateCheckSumErrorInDATA
        {
            get { return _createCheckSumErrorInDATA; }
            set { _createCheckSumErrorInDATA = value; }
        }


        /// <summary>
        /// Creates a new command on the given communication port.
        /// </summary>
        /// <param name="com">Communication port.</param>
        /// <param name="maxTimeInMillis">Maximum execution time in milliseconds.</param>
        /// <param name="telegramLength">Length of the command telegram.</param>
        /// <param name="cmdId">Command identifier.</param>
        /// <param name="modType">Module type.</param>
        public CmdBaseGeneric(IComModule com, int maxTimeInMillis, int telegramLength, M6Comands cmdId, M6Modules modType)
        {
            // maxTimeInMillis is the budget for the whole run of the state machine, not for a
            // single read. Zero or a negative value means the loop body never runs.
            timeOut = new TimeSpan(0, 0, 0, 0, maxTimeInMillis);
            comPort = com;
            // Bytes left over from an earlier command are dropped before this command starts, so
            // they cannot be parsed as its response.
            comPort.CleanReceiveBuffer();
            init();
            commandId = cmdId;
            moduleType = modType;
            this.telegramLength = telegramLength;           
        }
        /// <summary>
        /// Initializes the needed variables.
        /// </summary>
        private void init()
        {
            moduleCommand = new Command_3_0();
            moduleResponse = new MMS6370ModuleResponse();
            startTime = DateTime.Now;
            currStep = StateMachine.STATE_Init;
            currStepCounter = 0;
        }


        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="dataMember">Data of the module.</param>
        protected void runCommand(E dataMember)
        {
            runCommandOnce(dataMember);
            
        }

        /// <summary>
        /// Runs the state machine until it is ready or the time out is reached.
        /// </summary>
        /// <param name="dataMember">Data of the module.</param>
        private void runCommandOnce(E dataMember)
        {
            // create new Timestamp
            startTime = DateTime.Now;
            //create a new DateTime object with the current Time
            DateTime tt = DateTime.Now;
            //calc time difference between both timestamps
            TimeSpan diff = tt - startTime;

            moduleData = dataMember;

            //use a loop to call the method runStep...() as long as the maximum times are not reached.
            //also stop if current state is stateReady.
            while (diff < timeOut && CurrStep != StateMachine.STATE_Ready)
            {
                // An exception thrown by a step is only logged and does not end the loop. The same
                // step runs again after the sleep until the timeout expires or a step reaches
                // STATE_Ready.
                try
                {
                    //run the actually step of execution
                    this.run();
                }
                catch (Exception ex)
                {
                    Log.Error("CmdBase: Exception in Run function: " + ex.StackTrace);
                }
                finally
                {
                        // The 5 ms sleep keeps the loop from spinning at full speed while waiting
                        // on the port.
                        System.Threading.Thread.Sleep(5);
                        //create new Datime object with current time
                        tt = DateTime.Now;
                        //calculate time difference
                        diff = tt - startTime;
                        //if time difference is greater that the maximum time execution the command
                        //result is set to time out.
                        if (diff >= timeOut && CurrStep != StateMachine.STATE_Ready)
                        {
                            // A timeout overwrites whatever CmdResult a step set before, unless
                            // the machine already reached STATE_Ready.
                            moduleData.CmdResult = (int)M6CmdResult.CMD_TIME_OUT;                            
                        }
                    
                }

            }
            //create a new DateTime object with the current Time
            tt = DateTime.Now;
            //calc time difference between both timestamps
            diff = tt - startTime;
           
        }
        /// <summary>
        /// This method will do the assigned task in the StateMachine step by step.
        /// </summary>
        protected virtual void run()
        {
        }

        /// <summary>
        /// Early step after creation of the class. Checks port and data.
        /// </summary>
        protected virtual void runStep_Init()
        {
            // Throwing here lands in the catch block in runCommandOnce. Since CurrStep is now
            // STATE_Error, the next iteration runs the error step.
            if (comPort == null)
            {
                CurrStep = StateMachine.STATE_Error;
                throw new Exception(ml.ml_string(324, "Keine Schnittstelle verfügbar!"));
            }
            if (moduleData == null)
            {
                CurrStep = StateMachine.STATE_Error;
                throw new Exception(ml.ml_string(325, "Übergebene Daten sind nicht gültig!"));
            }
            CurrStep = StateMachine.STATE_Step_1;
        }



        /// <summary>
        /// This methods creats command which will be sent to module.
        /// </summary>
        /// <param name="moduleType">Type of module.</param>
        public byte[] createIntroCommand(M6Modules moduleType)
        {
            // This counts every intro built, including the first one. checkError compares the
            // count against MAX_RETRIES, so 1 send plus 3 resends are allowed.
            introRetryCount++;
            //fill cmd package with information
            moduleCommand.Cmd = (byte)this.commandId;
            moduleCommand.Lenght = (UInt16)this.telegramLength;
            moduleCommand.ModulType = (UInt16)moduleType;
            //convert it to bytearray
            byte[] cmdByteArray = moduleCommand.getBytes();
            //calc crc16 over bytearray starting with first byte and omitting the last 2 bytes (which is the crc)
            UInt16 crc16Val = CmdBase.calcCrc16(cmdByteArray, (short)(cmdByteArray.Length - 2));
            //for version request the stop command is sent and this is used for both inits (do, configure), but stop can't deal with full crc16
            if (this.commandId == M6Comands.CMD_STOP)
            {
                // For CMD_STOP only the high byte of the CRC is kept, in the low position. For
                // example, 0xABCD becomes 0x00AB, so byte 12 is 0xAB and byte 13 is 0x00.
                crc16Val >>= 8;
            }
            //create an error in crc if flag was set
            if (_createCheckSumErrorInCMD)
            {
               // Flipping bit 0 is enough to make the device reject the telegram, which is used
               // for testing checksum errors.
               crc16Val = (ushort)(crc16Val ^ 1);
            }
            //enter lo byte of crc to array
            cmdByteArray[12] = (byte)(crc16Val & 0xFF);
            //enter hi byte of crc to array
            cmdByteArray[13] = (byte)((crc16Val & 0xFF00) >> 8);
            //return bytearray which contains the full package
            return cmdByteArray;
        }

        /// <summary>
        /// This methods receives a response from connected module.
        /// </summary>
        public MMS6370ModuleResponse receiveModuleResponse()
        {
            int tmpIntroLength = this.moduleResponse.GetLength();
            if (this.commandId == M6Comands.CMD_STOP)
            {
                // The device answers CMD_STOP with a single error-code byte and no CRC, so only 1
                // byte is read.
                tmpIntroLength = 1;
            }
            byte[] rcvData = comPort.ReadData(tmpIntroLength);
            // A null read leaves the step and the response unchanged. The caller gets the previous
            // response object and the loop tries again.
            if (rcvData != null)
            {
                if (this.commandId == M6Comands.CMD_STOP)
                {
                    //stop cmd gets only the errorcode byte back, no crc, because only 1 byte is needed to stop a cmd
                    this.moduleResponse.ErrorCode = rcvData[0];
                }
                else
                {
                    if (!checkCrc(rcvData))
                    {
                        // The CRC check has already set CMD_CRC_FAILED and STATE_Error. The
                        // exception then ends the step in the catch block in runCommandOnce.
                        throw new CRCException();
                    }
                    this.moduleResponse.ParseBytes(rcvData);
                }

                // checkError can reset the step to Step_1 on an intro error. In that case the step
                // stays at Step_1 so the intro is resent; any other non-zero error code sets
                // STATE_Error right after, so the error step makes the final decision.
                bool introRetry = checkError(moduleResponse.ErrorCode);
                if (moduleResponse != null)
                {
                    moduleResponse.M6ErrorCode = moduleResponse.ErrorCode;
                    moduleResponse.M6ErrorSubCode = moduleResponse.ErrorSubCode;
                }
                if (introRetry)
                {
                    //step was reset to Step_1 by checkError, the intro will be resent
                }
                else if (this.moduleResponse.ErrorCode != (int)M6ComModErr.ERR_NONE)
                {
                    moduleData.CmdResult = (int)M6CmdResult.CMD_FAILED;
                    moduleData.M6ErrorCode = moduleResponse.ErrorCode;
                    moduleData.M6ErrorSubCode = moduleResponse.ErrorSubCode;
                    CurrStep = StateMachine.STATE_Error;
                }
                else
                {
                    moduleResponse.CmdResult = (int)M6CmdResult.CMD_SUCCESS;
                    // Success moves on to the next enum value, so the StateMachine steps must be
                    // declared in the order they run.
                    CurrStep = CurrStep + 1;
                }
            }
            return moduleResponse;
        }
        /// <summary>
        /// Checks the error code and calls the correct retry function.
        /// </summary>
        /// <param name="errorCode">Error code received from module.</param>
        /// <returns>true when the step was set back to resend the intro.</returns>
        private bool checkError(int errorCode)
        {
                // Error codes 6 and 7 are treated as intro errors that justify resending the
                // intro. Every other code, including 0, is counted as undefined data.
                if ((errorCode == 7) ||
                     (errorCode == 6))
                {


                    if (introRetryCount <= MAX_RETRIES)
                    {
                        //get back to beginn step and resend the intro
                        currStep = StateMachine.STATE_Step_1;
                        return true;

                    }
                }
                else
                {
                    //no intro error --> no retry
                    gotUndefinedData++;
                }            

                return false;
        }

        /// <summary>
        /// This method will be executed when the step machine running into error step.
        /// </summary>
        protected virtual void runStep_Error()
        {
            //check if incomplete value cmd was answered with no error, not all sreen where received 
            if (moduleData.M6ErrorCode == (int)M6ComModErr.ERR_NONE || moduleData.CmdResult == (int)M6CmdResult.CMD_FAILED)
            {
                CurrStep = StateMachine.STATE_Ready;
            }
            else
            {               
               //try to readout screens again while the retry count does not exceed MAX_RETRIES + 1
               if (gotUndefinedData > 0 && introRetryCount <= MAX_RETRIES + 1)
                {
                    // Leftover bytes from the failed exchange are flushed first so that the
                    // retried read starts clean.
                    comPort.CleanReceiveBuffer();
                    CurrStep = StateMachine.STATE_Step_1;
                }           
            }
           
        }

        /// <summary>
        /// This method will informs all registered objects that a new command is received.
        /// </summary>
        /// <param name="e">EventArgs from event.</param>
        protected virtual void OnNewCommandEvent(ConfigEventArgs e)
        {
            if (NewComandEvent != null)
                NewComandEvent(this, e);

        }
        /// <summary>
        /// Checks the crc16 at the end of the received data.
        /// </summary>
        /// <param name="rcvData">Received data including the crc.</param>
        /// <returns>True if the crc is valid.</returns>
        public bool checkCrc(byte[] rcvData)
        {
            int len = rcvData.Length;

            UInt16 expCrc16 = 0;
            UInt16 actCrc16 = 0;
            //for stop cmds the 2 crc bytes contains one single byte which has the left half set to 0 and the right half using the msb of the calculate crc result
            if (this.commandId == M6Comands.CMD_STOP)
            {
                // For CMD_STOP the expected value is the high CRC byte only, matching the way
                // createIntroCommand builds it.
                expCrc16 = calcCrc16(rcvData, (short)(len - 2));
                expCrc16 = (byte)(expCrc16 >> 8);
            }
            else
            {
                expCrc16 = calcCrc16(rcvData, (short)(len - 2));

            }
            // The received CRC is read from the last 2 bytes. Data shorter than 2 bytes would give
            // a negative length.
            actCrc16 = CmdBase.getUshort(rcvData, (short)(len - 2));
            if (expCrc16 != actCrc16)
            {
                moduleData.CmdResult = (int)M6CmdResult.CMD_CRC_FAILED;
                CurrStep = StateMachine.STATE_Error;
                return false;

            }
            return true;
        }
        /// <summary>
        /// this method calcs the crc16 according to CCITT Typ Poly 0x1021, Initial Value 0xFFFF  
        /// </summary>
        /// <param name="data">Bytes to put through calc process.</param>
        /// <param name="iSize">Length of data.</param>
        /// <returns>calculated crc 16.</returns>
        public static ushort calcCrc16(byte[] data, Int16 iSize)
        {
            ushort polynom = 0x1021; // CCITT
            ushort crc = 0xFFFF; // Inital value

            // This is MSB-first CRC-16 with polynomial 0x1021 and start value 0xFFFF, with no
            // final XOR. iSize must not exceed data.Length.
            for (int i = 0; i < iSize; i++)
            {
                crc = (ushort)(crc ^ (data[i] << 8));
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x8000) != 0)
                    {
                        crc = (ushort)((crc << 1) ^ polynom);
                    }
                    else
                    {
                        crc <<= 1;
                    }
                }
            }
            return crc;
        }

        // The telegram as the port sends it, for the command groups.
        protected static string ByteToHex(byte[] comByte) { return CmdBase.ByteToHex(comByte); }
    }
}
