/*
 * Sends an acknowledge request to the spider module and reads its fixed 10-byte reply into a
 * StandardResponse, one step per call of run. run dispatches on currStep, which comes from
 * CmdBase. Step 1 writes the request and advances. Step 2 stays in place until a CRC-valid frame
 * arrives, then fills data and moves to STATE_Ready. getResult is the entry point: it passes the
 * shared data object to the inherited runCommand and returns that same object.
 */
using System;
using System.Reflection;

using log4net;
using log4net.Config;

using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.Exceptions;

using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;

namespace Plugin_DOPS_300.Commands
{
    public class CmdAuthend : CmdBase
    {
        /// <summary>
        /// The single response object that runStep_2 fills and getResult returns. It is created
        /// once per instance, so repeated getResult calls hand back the same object.
        /// </summary>
        private StandardResponse data = new StandardResponse();
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        public CmdAuthend(IComModule com, Int32 maxTimeInMillis) : 
               base(com, maxTimeInMillis) { }

        protected override void run()
        {
            // Any state without its own case, STATE_Ready included, ends in runStep_Error.
            switch (currStep)
            {
                case StateMachine.STATE_Init:
                    {
                        runStep_Init();
                        break;
                    }
                case StateMachine.STATE_Step_1:
                    {
                        runStep_1();
                        break;
                    }
                case StateMachine.STATE_Step_2:
                    {
                        runStep_2();
                        break;
                    }
                case StateMachine.STATE_Error:
                default:
                    {
                        runStep_Error();
                        break;
                    }
            }
        }

        private void runStep_1()
        {
            // Builds an acknowledge request with parameter 0 for the spider module. The bytes are
            // sent as a hex string because WriteData takes a string.
            var sendData = createIntroCommand(M6Comands.CMD_REQUEST_ACK, 0, M6Modules.MODUL_SPIDER);
            String cmdString = ByteToHex(sendData);
            comPort.WriteData(cmdString);
            // Moves to the next state value, which must be STATE_Step_2 for the reply to be read
            // on the next call.
            currStep++;
        }

        private void runStep_2()
        {
            // A null result leaves currStep unchanged, so the next run call tries the read again.
            var sendData = comPort.ReadData(10);
            if (sendData != null) 
            {        
                // A frame with a bad CRC is dropped without touching data or currStep, so the
                // following call reads a new frame.
                if(!checkCrc(sendData))
                {
                    return;
                }
                // Reply layout: byte 0 is the address and byte 1 the command, then 16-bit values
                // at offsets 2, 4, 6 and 8, which fills exactly the 10 bytes read.
                data.ucAddress = getByte(sendData, 0); 
                data.ucCommand = getByte(sendData, 1);
                data.uiErrorCode = getUshort(sendData, 2);
                data.uiLength = getUshort(sendData, 4);
                data.uiModuleType = getUshort(sendData, 6);
                data.uiCRC = getUshort(sendData, 8);                    
                
                // The command counts as successful once a CRC-valid frame is parsed; uiErrorCode
                // is stored but not checked here.
                data.setCmdResult(CmdResult.Success);    
                currStep = StateMachine.STATE_Ready;            
                return;
            }
        }

        public StandardResponse getResult() 
        {
            Log.Debug("CmdAuthend STARTED");        
            runCommand(data);   
            Log.Debug("CmdAuthend EXIT");      
            return data;
        }


    }
}
