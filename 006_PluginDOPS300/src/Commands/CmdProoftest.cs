/*
 * Wraps one parameterless proof-test request to the application module. The constructor builds a
 * CmdGroup2 for COMMAND_PROOF_TEST and stamps the module address from the key onto it. getResult
 * runs that command and hands back its MMS6370ModuleResponse, with a debug line before and after.
 */
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using System.Diagnostics;

using Plugin_DOPS_300.DataTypes;

using log4net;
using System.Reflection;

namespace Plugin_DOPS_300.Commands
{
    class CmdProoftest
    {

        private Plugin_DOPS_300.CommandsBase.CmdGroup2<MMS6370ModuleResponse> cmdAuthend;

        public CmdProoftest(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdAuthend = new CommandsBase.CmdGroup2<MMS6370ModuleResponse>(
                com, maxTimeInMillis, 0, M6Comands.COMMAND_PROOF_TEST, M6Modules.APPLICATION_MODULE);

            // If Address is wider than a byte, the unchecked cast keeps only the low 8 bits, so
            // 300 would go out as 44.
            cmdAuthend.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Executes the command, sends data and receives the module response.
        /// </summary>
        /// <returns>module response data</returns>
        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdAuthend.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse response = this.cmdAuthend.getResult();
            Log.Debug(cmdAuthend.CommandId.ToString() + " EXIT");
            return response;
        }

        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        private static readonly ILog Log =
           LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
