/*
 * Runs one request-and-response exchange with a module as a step machine, with run handling the
 * step chosen by CurrStep on each call. Step 1 sends the intro telegram as hex, step 2 takes the
 * module's response, and step 3 reads the data telegram, checks its CRC and parses it into a fresh
 * E. getResult creates that E, sets the module type to ask for and passes it to runCommand. Steps
 * 2 and 3 fall back to step 1 after too many polls, so the request is sent again.
 */
using System;
using System.IO.Ports;
using Plugin_DOPS_300.DataTypes;
using JalsaLia;
using JalsaLia.Com;
using log4net;
using JalsaLia.Interfaces;
using System.Reflection;

namespace Plugin_DOPS_300.CommandsBase
{
    public class CmdGroup4<E> : CmdBaseGeneric<E> where E : Data_3_0
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ILog LogTele = LogManager.GetLogger("DOPS-TEST");

        /// <summary>
        /// Module type written into the intro telegram; broadcast until getResult replaces it with
        /// the ModuleType passed to the constructor.
        /// </summary>
        private M6Modules askForModuleType = M6Modules._BROADCAST;

        public CmdGroup4(IComModule com, int maxTimeInMillis, int telegramLength, M6Comands cmdId, M6Modules moduleType) : base(com,maxTimeInMillis,telegramLength, cmdId, moduleType)
        {
	    }

        /// <summary>
        /// A macro statemachine
        /// </summary>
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
                default:
                    //sollte eig nicht vorkommen
                    runStep_Error();
                    break;
            }
        }


        private void runStep_1()
        {
            byte[] intro = createIntroCommand(askForModuleType);
            string s = ByteToHex(intro);
            // Parity is set before each write according to the protocol variant, Mark for the COM8
            // variant and None for the other; any other protocol type leaves the port's parity as
            // it is.
            switch (comPort.ProtokollType)
            {
                case ProtokollTypeEnum.MMS6370Plugin300:
                    comPort.Parity = Parity.None;
                    break;
                case ProtokollTypeEnum.MMS6370Plugin300_COM8:
                    comPort.Parity = Parity.Mark;
                    break;
            }
            comPort.WriteData(s);
            // This is the only place in this class that resets the poll counter used by steps 2
            // and 3.
            currStepCounter = 0;
            CurrStep++;
        }

        private void runStep_2()
        {
            receiveModuleResponse();
            currStepCounter = currStepCounter + 1;
            // Once the counter passes 50, the exchange restarts at step 1 and the intro telegram
            // is sent again.
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }
        }


        private void runStep_3()
        {
            //Ergebnis auslesen
            byte[] databuffer = comPort.ReadData(moduleData.GetLength());
            // A null buffer leaves the machine on this step, to be polled again.
            if (databuffer != null)
            {
                // A CRC mismatch ends the command with an exception and does not retry.
                if (! checkCrc(databuffer))
                {
                    throw new Exception("CRC Error in command: " + CommandId + "!");
                }
                moduleData.ParseBytes(databuffer);
                // Error codes from the earlier module response are copied in, so the caller sees
                // them together with the parsed data.
                moduleData.CmdResult = (int)ModuleTypeErrorEnum.NoError;
                if (moduleResponse != null && moduleResponse != null)
                {
                    moduleData.M6ErrorCode = moduleResponse.M6ErrorCode;
                    moduleData.M6ErrorSubCode = moduleResponse.M6ErrorSubCode;
                }
                CurrStep = StateMachine.STATE_Ready;
            }

            currStepCounter = currStepCounter + 1;
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }
        }

        public E getResult()
        {
            Log.Debug(this.CommandId + " STARTED");
            // A new E on every call, created with Activator, so E needs a public parameterless
            // constructor and starts without data from an earlier run.
            moduleData = (E)Activator.CreateInstance(typeof(E));
            askForModuleType = ModuleType;
            runCommand(moduleData);
            Log.Debug(this.CommandId + " EXIT");
            return moduleData;
        }

    }
}
