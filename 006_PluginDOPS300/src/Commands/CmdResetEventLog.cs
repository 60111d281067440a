/*
 * Sends the reset-event-log request to the application module and returns the module's reply. The
 * constructor prepares one CmdGroup2 for COMMAND_RESET_EVENTLOG, addressed from the key. getResult
 * runs it between a STARTED and an EXIT debug line tagged with the command id.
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
    class CmdResetEventLog
    {
        private Plugin_DOPS_300.CommandsBase.CmdGroup2<MMS6370ModuleResponse> cmdResetEventLog;

        public CmdResetEventLog(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdResetEventLog = new CommandsBase.CmdGroup2<MMS6370ModuleResponse>(
                com, maxTimeInMillis, 0, M6Comands.COMMAND_RESET_EVENTLOG, M6Modules.APPLICATION_MODULE);

            cmdResetEventLog.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Executes the command, sends data and receives the module response.
        /// </summary>
        /// <returns>module response data</returns>
        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdResetEventLog.CommandId.ToString() + " STARTED");
            // The instance keeps a single command object, so each getResult call reruns the same
            // configured command instead of building a new one.
            MMS6370ModuleResponse response = this.cmdResetEventLog.getResult();
            Log.Debug(cmdResetEventLog.CommandId.ToString() + " EXIT");
            return response;
        }

        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        private static readonly ILog Log =
           LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
