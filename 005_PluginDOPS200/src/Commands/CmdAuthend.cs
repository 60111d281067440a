/*
 * Sends a connect request to the master module over the com port and reads the 10-byte reply into
 * a StandardResponse, driven as a step machine by the base class. getResult hands the shared
 * response object to runCommand, which calls run over and over until the step reaches Ready or the
 * timeout passes. run dispatches on currStep: Init moves to Step_1, Step_1 writes the request
 * frame and advances, and Step_2 polls for the reply, checks its CRC, fills the response and sets
 * Ready. A CRC failure or an unknown step leads to runStep_Error, which ends the loop.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Plugin_DOPS_200.CommandsBase;

namespace Plugin_DOPS_200.Commands
{
    public class CmdAuthend : CommandsBase.CmdBase
    {
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One result object per command: runStep_2 fills it, getResult returns it, and the base
        /// class writes CRC or timeout results into it once runCommand has taken it.
        /// </summary>
        private Plugin_DOPS_200.CommandsBase.StandardResponse data = new Plugin_DOPS_200.CommandsBase.StandardResponse();

        public CmdAuthend(JalsaLia.Com.IComModule com, int maxTimeInMillis) : base(com, maxTimeInMillis) { }

        /// <summary>
        /// Called by the base loop once per pass, about every 5 ms, so each step must return
        /// quickly and leave currStep pointing at the next step to run.
        /// </summary>
        protected override void run()
        {
            switch (currStep)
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
                // Both the error state and any unexpected step value end in runStep_Error, which
                // sets Ready so the loop stops instead of spinning until timeout.
                default:
                    runStep_Error();
                    break;
            }
        }

        /**************************************************************************/
        /* run_Step_1                                                              */
        /**************************************************************************/
        private void runStep_1()
        {
            // createIntroCommand also stores the command id in the base class, and checkCrc later
            // uses it to choose the CRC variant for the reply.
            byte[] dataTransfer = createIntroCommand(JalsaLia.M6Comands.Comm_Connect, 0, JalsaLia.M6Modules.M6_t_MASTER);
            string frame = ByteToHex(dataTransfer);
            comPort.WriteData(frame);
            // Relies on STATE_Step_2 directly following STATE_Step_1 in StateMachine.
            currStep++;
        }

        /**************************************************************************/
        /* run_Step_2                                                              */
        /**************************************************************************/
        private void runStep_2()
        {
            // A null buffer leaves the step unchanged, so the next loop pass reads again until a
            // reply arrives or the timeout is hit.
            byte[] buffer = comPort.ReadData(10);
            if (buffer != null)
            {
                // On mismatch checkCrc has already stored CRC_ERROR and set STATE_Error, so the
                // next pass runs runStep_Error.
                if (!checkCrc(buffer))
                    return;

                // Reply layout: address byte, command byte, then little-endian 16-bit fields for
                // error code, length, module type and CRC at offsets 2, 4, 6 and 8; bytes
                // 0xAA,0x00 at offset 2 give 0x00AA.
                data.ucAddress = getByte(buffer, 0);
                data.ucCommand = getByte(buffer, 1);
                data.uiErrorCode = getUshort(buffer, 2);
                data.uiLength = getUshort(buffer, 4);
                data.uiModuleType = getUshort(buffer, 6);
                data.uiCRC = getUshort(buffer, 8);

                // The error code is stored but not checked here; the result is OK whenever the CRC
                // matches.
                data.setCmdResult(CmdResult.OK);

                currStep = StateMachine.STATE_Ready;
            }
        }
        /// <summary>
        /// Blocks the caller until the reply is parsed, an error occurs or the timeout set in the
        /// constructor runs out.
        /// </summary>
        public CommandsBase.StandardResponse getResult()
        {
            Log.Debug(@"CmdAuthend STARTED");
            runCommand(data);
            Log.Debug(@"CmdAuthend EXIT");
            return data;
        }
    }
}
