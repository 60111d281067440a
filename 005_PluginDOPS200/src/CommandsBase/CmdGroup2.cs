/*
 * ResultBase holds a command result, a module error code and the time either was last set.
 * CmdGroup2 is a command driven by a step state machine. getResult creates a fresh data object of
 * type E, copies ModuleType into the module type to ask for, and calls runCommand. run dispatches
 * on CurrStep. Step 1 writes an intro command as hex and advances. Step 2 polls the module
 * response until it matches, or resends the intro after too many polls.
 */
using System;

using System.Reflection;
using System.IO.Ports;

using Plugin_DOPS_300.DataTypes;

using log4net;
using log4net.Repository.Hierarchy;


using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;


namespace Plugin_DOPS_300.CommandsBase
{
    public class ResultBase
    {
        private CmdResult cmdResult;        
        /// <summary>
        /// Starts as error_ok, so a result set only through setCmdResult(CmdResult) reports no
        /// module error.
        /// </summary>
        private M6ErrorCode m6Code = M6ErrorCode.error_ok;

        private DateTime resultTime;

        public void setM6Error(M6ErrorCode code) 
        {
            m6Code = code;
            resultTime = DateTime.Now;
        }

        public void setM6Error(ushort code)
        {
            // The number is turned into text and parsed; a numeric string with no named member
            // still parses, so 3 becomes (M6ErrorCode)3.
            m6Code = (M6ErrorCode)Enum.Parse(typeof(M6ErrorCode), code.ToString());
            resultTime = DateTime.Now;
        }

        public void setCmdResult(CmdResult res)
        {
            cmdResult = res;
            resultTime = DateTime.Now;
        }

        public void setCmdResult(CmdResult res, M6ErrorCode code)
        {
            cmdResult = res;
            m6Code = code;
            resultTime = DateTime.Now;
        }

        public void setCmdResult(CmdResult res, ushort code)
        {
            cmdResult = res;
            m6Code = (M6ErrorCode)Enum.Parse(typeof(M6ErrorCode), code.ToString());
            resultTime = DateTime.Now;
        }


        public CmdResult getCmdResult()
        {
            return cmdResult;
        }

        public M6ErrorCode getModuleResult()
        {
            return m6Code;
        }


    }

    public class CmdGroup2<E>: CmdBaseGeneric<E> where E: Data_3_0
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ILog LogTele = LogManager.GetLogger("DOPS-TEST");
        /// <summary>
        /// Module type placed in the intro command; getResult overwrites this default with
        /// ModuleType before each run.
        /// </summary>
        private M6Modules askForModuleType = M6Modules.GEN_TaryWaage;

        public CmdGroup2(IComModule com, int maxTimeInMillis, int telegramLength, M6Comands cmdId, M6Modules moduleType)
            : base(com, maxTimeInMillis, telegramLength, cmdId, moduleType)
        {
        }


         protected override void run()
        {
            // Init and Error use steps from the base class, and any unknown state falls into the
            // error step.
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
                case StateMachine.STATE_Error:
                default:
                    runStep_Error();
                    break;
            }
        }
        private void runStep_1()
        {
            byte[] command = createIntroCommand(askForModuleType);

            String str = ByteToHex(command);

                    // Parity is chosen per protocol before writing: None for M6_RDT and Mark for
                    // M6; other protocol types keep the port's current parity.
                    if (comPort.ProtokollType == JalsaLia.Com.ProtokollTypeEnum.M6_RDT)
                    {
                        comPort.Parity = Parity.None;
                    }
                    else if (comPort.ProtokollType == JalsaLia.Com.ProtokollTypeEnum.M6)
                    {
                        comPort.Parity = Parity.Mark;
                    }

                    comPort.WriteData(str);
                    // Resetting the poll counter gives step 2 a fresh budget for each intro it
                    // sends.
                    currStepCounter = 0;
                    CurrStep++;
        }

        private void runStep_2()
        {
            moduleResponse = receiveModuleResponse();
            currStepCounter++;

            // Only a cmd_ok result paired with module code 170 marks the command ready; any other
            // response keeps polling.
            if (moduleResponse.CmdResult == (ushort)CmdResult.cmd_ok && moduleResponse.M6ErrorCode == 170)
            {
                CurrStep = StateMachine.STATE_Ready;
            }

            // On the 51st poll and after, control returns to step 1 to resend; because this check
            // follows the ready test, a matching response on those polls is still sent back.
            if (currStepCounter > 50)
            {
                CurrStep = StateMachine.STATE_Step_1;
            }

        }


        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(CommandId.ToString() + " STARTED");
            
            // A new E is built with its parameterless constructor on every call, so data from an
            // earlier run is not reused.
            moduleData = System.Activator.CreateInstance(typeof(E)) as E;
            askForModuleType = ModuleType;

            runCommand(moduleData);
                        
            Log.Debug(CommandId.ToString() + " EXIT");
            // Returns the response stored by step 2 rather than moduleData.
            return moduleResponse;
        }
    }
}
