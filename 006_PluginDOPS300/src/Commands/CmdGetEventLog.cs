/*
 * Reads the MMS6370 event log from one module through a CmdGroup4 set up with command Fct_EventLog
 * and telegram length 252, then has the parsed log check its own validity before returning it.
 */
using System.IO.Ports;
using System.Reflection ;
using log4net;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Commands;
using Plugin_DOPS_300.Core;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;


namespace Plugin_DOPS_300.Commands
{
    internal class CmdGetEventLog
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CommandsBase.CmdGroup4<MMS6370EventLog> cmdGetEventLog;

        public CmdGetEventLog(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdGetEventLog = new CommandsBase.CmdGroup4<MMS6370EventLog>(com, maxTimeInMillis, 252, M6Comands.Fct_EventLog, M6Modules.MMS6370);
            // As with the configuration read, only the low 8 bits of the address are used.
            cmdGetEventLog.ModuleCommand.Addr = (byte) key.Address;
        }

        public MMS6370EventLog getResult()
        {
            Log.Debug(cmdGetEventLog.CommandId + " STARTED");
            MMS6370EventLog res = cmdGetEventLog.getResult();
            res.CheckValidity();
            Log.Debug(cmdGetEventLog.CommandId + " EXIT");
            return res;
        }
    }
}
