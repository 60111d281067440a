using System;
using System.IO.Ports;

using JalsaLia;
using JalsaLia.Com;

using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Exceptions;

using log4net;
using System.Reflection;

namespace Plugin_DOPS_300.CommandsBase
{
    /// <summary>
    /// Class for commands with arbitrary data instances and managed packet length
    /// </summary>
    /// <typeparam name="E">type of the data instance</typeparam>
    public class CmdGroup3<E> : CmdBaseGeneric<E>
        where E : Data_3_0
    {
        /// <summary>
        /// module type for the intro command
        /// </summary>
        JalsaLia.M6Modules askForModuleType = JalsaLia.M6Modules.NO_MODULE;


        /// <summary>
        /// Class constructor. Sets the attributes.
        /// </summary>
        /// <param name="com">communication interface</param>
        /// <param name="maxTimeInMillis">timeout for the command</param>
        /// <param name="telegramLength">length of the command</param>
        /// <param name="cmdId">command id</param>
        /// <param name="moduleType">module type</param>
        public CmdGroup3(JalsaLia.Com.IComModule com, int maxTimeInMillis,
            int telegramLength, JalsaLia.M6Comands cmdId, JalsaLia.M6Modules moduleType)
            : base(com, maxTimeInMillis, telegramLength, cmdId, moduleType)
        {
        }

        /// <summary>
        /// Inherited function, to execute the command.
        /// </summary>
        protected override void run()
        {
            // SWITCH: determines the course of the command
            switch (this.CurrStep)
            {
                // Any state not listed here, including Ready, goes to the error handler.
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

                case StateMachine.STATE_Error:
                default:
                    runStep_Error();
                    break;

            }         
        }

        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        private static readonly ILog Log =
           LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        private static readonly ILog LogTele =
           LogManager.GetLogger("DOPS-TEST");


        /// <summary>
        /// Function, which sends the intro command.
        /// </summary>
        private void runStep_1()
        {
            // The intro announces askForModuleType, which getResult sets before the run starts.
            byte[] mainCommandBaseIntro = createIntroCommand(askForModuleType);

            string cmdAsString = ByteToHex(mainCommandBaseIntro);

            switch (comPort.ProtokollType)
            {
                case (JalsaLia.Com.ProtokollTypeEnum.Profibus):
                    comPort.Parity = System.IO.Ports.Parity.None;
                    break;
                case (JalsaLia.Com.ProtokollTypeEnum.Modbus_RTU):
                    // For Modbus RTU the intro goes out with Mark parity and the data with Space
                    // parity, so the parity bit tells the two telegrams apart.
                    comPort.Parity = System.IO.Ports.Parity.Mark;
                    break;

            }
            comPort.WriteData(cmdAsString);
            currStepCounter = 0;
            // Steps advance by +1 on the enum value, so step numbers must stay consecutive.
            CurrStep = (StateMachine)(((short)CurrStep)+1);
        }

        /// <summary>
        /// Function, to wait/receive the intro response
        /// </summary>
        private void runStep_2()
        {
            this.receiveModuleResponse();
            currStepCounter++;

            // After 51 polls without progress the command starts over by resending the intro.
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }

        }

        /// <summary>
        /// Function, to send the data of the actual command
        /// </summary>
        private void runStep_3()
        {
            byte[] moduleDataAsPackage = new byte[this.moduleData.GetLength()];

            if (moduleDataAsPackage != null)
            {
                moduleDataAsPackage = ((Packet_2_0)this.moduleData).getBytes();

                // compute crc value

                UInt16 crc = CmdBase.calcCrc16(moduleDataAsPackage, (short)(moduleDataAsPackage.Length - 2));
                if (CommandId == M6Comands.COMMAND_SEND_INTRO_CMD)
                {
                    // The intro command keeps only the high byte. For example, 0x1234 becomes
                    // 0x0012, written as 0x12, 0x00.
                    crc = (UInt16)(crc >> 8);   // CRC nur High-Byte
                }

                if (CreateCheckSumErrorInDATA) // make the crc wrong on demand
                {
                    // Flipping bit 0 gives a CRC that is off by one bit, for CRC error tests.
                    crc ^= 0x01;
                }

                moduleDataAsPackage[moduleDataAsPackage.Length - 2] = (byte)(0xff & crc);
                moduleDataAsPackage[moduleDataAsPackage.Length - 1] = (byte)((0xff00 & crc) >> 8);

                string cmdAsString = CmdBase.ByteToHex(moduleDataAsPackage);

                switch (comPort.ProtokollType)
                {
                    case (JalsaLia.Com.ProtokollTypeEnum.Profibus):
                        comPort.Parity = System.IO.Ports.Parity.None;
                        break;
                    case (JalsaLia.Com.ProtokollTypeEnum.Modbus_RTU):
                        comPort.Parity = System.IO.Ports.Parity.Space;
                        break;

                }

                comPort.WriteData(cmdAsString);

                moduleResponse = new MMS6370ModuleResponse();
                CurrStep = (StateMachine)(((short)CurrStep) + 1);
            }
        }

        /// <summary>
        /// Function, to see if the actual command was really executed
        /// </summary>
        private void runStep_4()
        {
            // Empfang der Quittung von der Steuerung
            moduleResponse = this.receiveModuleResponse();
            currStepCounter++;

            // Success needs CmdResult 0 together with error code 0xaa.
            if ((moduleResponse.CmdResult == 0) && (moduleResponse.M6ErrorCode == 0xaa))
            {
                CurrStep = StateMachine.STATE_Ready;
            }

            // This check runs after the success check, so at count 51 a success in the same poll
            // is overridden and the intro is resent.
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }

        }

        /// <summary>
        /// Starts the command and returns the response.
        /// </summary>
        /// <param name="configToSend">data of the actual command</param>
        /// <returns>receiving data</returns>
        public MMS6370ModuleResponse getResult(E configToSend)
        {
            Log.Debug(this.CommandId.ToString() + " STARTED");
            this.moduleData = configToSend;
            // The intro must announce this command's module type, so it is set before runCommand.
            this.askForModuleType = this.ModuleType;
            this.runCommand(this.moduleData);
            Log.Debug(this.CommandId.ToString() + " EXIT");
            return moduleResponse;
        }


    }


}
