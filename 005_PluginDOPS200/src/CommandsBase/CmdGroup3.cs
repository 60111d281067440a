/*
 * Runs a two-phase exchange with a module as a polled state machine: first a header telegram
 * naming the module type, then a data telegram carrying the caller's data with a checksum in its
 * last two bytes. run dispatches on CurrStep. Step 1 sends the header, step 2 polls for a reply,
 * step 3 sends the data, and step 4 polls until the module reports OK with Ram_SETZERO, which sets
 * STATE_Ready. Either polling step goes back to step 1 after more than 50 polls. getResult stores
 * the data and module type that steps 1 and 3 read, then starts the machine through runCommand.
 */
#region

using System;
using System.Reflection;
using JalsaLia;
using Plugin_DOPS_200.DataTypes;

#endregion

namespace Plugin_DOPS_200.CommandsBase
{
    public class CmdGroup3<E> : CmdBaseGeneric<E> where E : Data_3_0
    {
        /// <summary>
        /// Module type written into the step 1 header. It stays Sensor until getResult replaces it
        /// with the constructor's moduleType.
        /// </summary>
        private M6Modules askForModuleType = M6Modules.Sensor;

        public CmdGroup3(JalsaLia.Com.IComModule com, int maxTimeInMillis, int telegramLength, M6Comands cmdId,
                         M6Modules moduleType)
            : base(com, maxTimeInMillis, telegramLength, cmdId, moduleType)
        {
        }

        protected override void run()
        {
            switch (CurrStep)
            {
                case StateMachine.STATE_Init:
                    runStep_Init();
                    break;

                case StateMachine.STATE_Step_1:
                    runStep_1();
                    break;

                case StateMachine.STATE_Step_2:
                    runStep_2();
                    break;

                case StateMachine.STATE_Step_3:
                    runStep_3();
                    break;

                case StateMachine.STATE_Step_4:
                    runStep_4();
                    break;

                // STATE_Ready has no case of its own, so it also lands in runStep_Error if run is
                // called in that state.
                default:
                {
                    runStep_Error();
                    break;
                }
            }
        }


        private void runStep_1()
        {
            // Anforderung Sender:      Sync Kopf
            byte[] header = createIntroCommand(askForModuleType);
            // The header goes out as a hex string, the same form step 3 uses for the data
            // telegram.
            string tmp = ByteToHex(header);

            // switch serial port: M6-Adapter comes with MARK PARITY
            switch (comPort.ProtokollType)
            {
                // For the HHD adapter the header is sent with Mark parity, while step 3 sends data
                // with Space parity; JALSALIA uses no parity for both. Any other protocol type
                // leaves the port's parity as it was.
                case Com.ProtokollTypeEnum.JALSALIA:
                    comPort.Parity = System.IO.Ports.Parity.None;
                    break;
                case Com.ProtokollTypeEnum.HHD_ADAPTER:
                    comPort.Parity = System.IO.Ports.Parity.Mark;
                    break;
            }

            comPort.WriteData(tmp);
            // Resets the poll counter that step 2 uses for its timeout. The step then advances by
            // incrementing CurrStep, which relies on Step_1 and Step_2 being consecutive values.
            currStepCounter = 0;
            CurrStep += 1;
        }

        private void runStep_2()
        {
            receiveModuleResponse();

            // Only the timeout is handled here: on the 51st poll the machine returns to step 1 and
            // resends the header. This method itself never moves on to step 3.
            ++currStepCounter;
            if (currStepCounter > 50)
                CurrStep = StateMachine.STATE_Step_1;
        }

        private void runStep_3()
        {
            // 1. If active: inject Value in DATA-Telegram of Checksum in the Telegramm
            var tmp = new Byte[moduleData.GetLength()];

            if (tmp != null)
            {
                // The serialized bytes replace the freshly allocated array, and their last two
                // bytes are used as the checksum slot.
                tmp = ((Data_3_0)(moduleData)).getBytes();
                // The CRC covers every byte except the last two. For a Get command only its high
                // byte is kept, so 0x1234 becomes 0x0012.
                UInt16 checksum = calcCrc16(tmp, (Int16)(tmp.Length - 2));
                if (CommandId == M6Comands.Get)
                    checksum >>= 8;                      // 16Bit --> 8Bit
                if (CreateCheckSumErrorInDATA == true)
                    checksum ^= 0x01;
                
                // The checksum is stored low byte first. For example, 0x1234 gives 0x34 then 0x12,
                // and the shifted Get value 0x0012 gives 0x12 then 0x00.
                tmp[tmp.Length - 2] = (byte)(0xFF & checksum);
                tmp[tmp.Length - 1] = (byte)((0xFF00 & checksum) >> 8);   // number of bits to shift
                var datatelegram = ByteToHex(tmp);

                // switch serial port: M6-Adapter comes with MARK PARITY
                switch (comPort.ProtokollType)
                {
                    case Com.ProtokollTypeEnum.JALSALIA:
                        comPort.Parity = System.IO.Ports.Parity.None;
                        break;

                    case Com.ProtokollTypeEnum.HHD_ADAPTER:
                        comPort.Parity = System.IO.Ports.Parity.Space;
                        break;
                }

                comPort.WriteData(datatelegram);                 
                moduleResponse = new MMS6370ModuleResponse();
                CurrStep += 1;
            }
        }


        private void runStep_4()
        {
            moduleResponse = receiveModuleResponse();

            ++currStepCounter;
            // Success needs both CmdResult OK and Ram_SETZERO in M6ErrorCode. An OK with any other
            // code keeps polling.
            if (moduleResponse.CmdResult == (byte) M6AnswerCodeEnum.OK  &&  moduleResponse.M6ErrorCode == (byte) M6AnswerState.Ram_SETZERO)
            {
                CurrStep = StateMachine.STATE_Ready;
            }

            // As in step 2, more than 50 polls restart the whole exchange from the header.
            if (currStepCounter > 50)
                CurrStep = StateMachine.STATE_Step_1;
        }



        /// <summary>
        ///     This responses will only contain the CmdResult and the M6ErrorCode
        /// </summary>
        /// <returns></returns>
        public MMS6370ModuleResponse getResult(E configToSend)
        {
            Log.Debug(CommandId + " STARTED");
            this.moduleData = configToSend;
            // The module type given to the constructor becomes the header target for step 1.
            askForModuleType = this.ModuleType;
            // moduleData must be set before this call because step 3 serializes it.
            runCommand(this.moduleData);
            Log.Debug(CommandId + " EXIT");
            // Returns whatever moduleResponse holds after the run; step 4 assigns it from the
            // module's reply.
            return moduleResponse;
        }


        #region Debugging

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly log4net.ILog LogTele = log4net.LogManager.GetLogger("DOPS-TEST");

        #endregion
    }
}
