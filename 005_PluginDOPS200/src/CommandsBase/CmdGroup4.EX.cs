/*
 * Runs a request that is answered by a single data frame, as a step machine that the base class
 * drives through run. Step 1 sends an intro command for the module type and sets serial parity for
 * the protocol. Step 2 waits for the module's response. Step 3 reads the data frame, checks it and
 * parses it into moduleData, after which the state becomes Ready. getResult must be the entry
 * point: it creates the fresh result object and sets the module type that step 1 asks for before
 * the run starts.
 */
using System;
using System.IO.Ports;

using JalsaLia;
using JalsaLia.Com;
using log4net;

using Plugin_DOPS_200.DataTypes;

namespace Plugin_DOPS_200.CommandsBase
{
    using System.Reflection;

    /* Command with 1 frame Response */
    public class CmdGroup4<E> : CmdBaseGeneric<E> where E : Data_3_0
    {
        #region Static Fields

        private static readonly ILog LogTele = LogManager.GetLogger("DOPS-TEST");
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Fields

        /// <summary>
        /// Only a starting value; getResult overwrites it with the command's module type before any
        /// step runs.
        /// </summary>
        private M6Modules askForModuleType = M6Modules.MMS6211;

        #endregion

        #region Constructors and Destructors

        public CmdGroup4(IComModule com, int maxTimeInMillis, int telegramLength, M6Comands cmdId, M6Modules moduleType) : base(com, maxTimeInMillis, telegramLength, cmdId, moduleType)
        {
        }

        #endregion

        #region Methods

        protected override void run()
        {
            // Any state not listed here, as well as Error, goes to the error step.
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
                case StateMachine.STATE_Error:
                default:
                    runStep_Error();
                    break;
            }
        }

        private void runStep_1()
        {
            byte[] buffer = createIntroCommand(askForModuleType);
            string strBuffer = ByteToHex(buffer);

            // Protocols other than DOPS and M6 leave the port's parity as it was.
            switch (comPort.ProtokollType)
            {
                case ProtokollTypeEnum.DOPS:
                    comPort.Parity = Parity.None;
                    break;
                case ProtokollTypeEnum.M6:
                    comPort.Parity = Parity.Mark;
                    break;
            }

            comPort.WriteData(strBuffer);
            // The counter is reset only here, so it keeps counting across steps 2 and 3 together.
            currStepCounter = 0; // Error counter
            CurrStep++;
        }

        private void runStep_2()
        {
            receiveModuleResponse();

            // This step does not change state itself; once the shared counter exceeds 50, it
            // returns to step 1 to resend the intro command.
            currStepCounter++;
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }
        }

        private void runStep_3()
        {
            // A null buffer means no full frame has arrived yet, and the step is retried on the
            // next run. Example: if step 2 used 30 polls, step 3 gets 21 more before the counter
            // passes 50 and forces a resend.
            var buffer = comPort.ReadData(moduleData.GetLength());
            if (buffer != null)
            {
                // A frame with a bad checksum aborts the whole command with an exception instead
                // of a retry.
                if (!checkCrc(buffer))
                {
                    throw new Exception("CRC Error in command: " + CommandId + "!");
                }

                moduleData.ParseBytes(buffer);
                moduleData.CmdResult = 0;

                if (moduleResponse != null && moduleResponse != null)
                {
                    // The error codes come from the module response received in step 2, not from
                    // the data frame.
                    moduleData.M6ErrorCode = moduleResponse.M6ErrorCode;
                    moduleData.M6ErrorSubCode = moduleResponse.M6ErrorSubCode;
                }

                CurrStep = StateMachine.STATE_Ready;
            }

            currStepCounter++;
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }
        }

        public E getResult()
        {
            Log.Debug(CommandId + " STARTED");

            // E must have a public parameterless constructor. Each call starts from a new object,
            // so no values from an earlier run remain.
            moduleData = (E)Activator.CreateInstance(typeof(E));
            askForModuleType = ModuleType;

            runCommand(moduleData);

            Log.Debug(CommandId + " EXIT");

            return moduleData;
        }


        #endregion

    }
}
