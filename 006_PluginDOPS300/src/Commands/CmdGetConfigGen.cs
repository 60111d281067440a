/*
 * Wraps a CmdGroup4 state machine that fetches an MMS6370ConfigData from one module. The
 * constructor binds it to the port, the timeout, command code Fct_SetConfigure_0_GEN with telegram
 * length 0, and the module address, and getResult runs it between start and exit log lines.
 */
using System.IO.Ports;
using log4net;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Commands;
using Plugin_DOPS_300.Core;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using System.Reflection;

namespace Plugin_DOPS_300.Commands
{
    internal class CmdGetConfigGen
    {

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private CommandsBase.CmdGroup4<MMS6370ConfigData> cmdGetConfig;

        public CmdGetConfigGen(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdGetConfig = new CommandsBase.CmdGroup4<MMS6370ConfigData>(com, maxTimeInMillis, 0, M6Comands.Fct_SetConfigure_0_GEN, M6Modules.MMS6370);
            // The cast keeps only the low 8 bits of the address.
            cmdGetConfig.ModuleCommand.Addr = (byte)key.Address;

        }

        public MMS6370ConfigData getResult()
        {
            Log.Debug(cmdGetConfig.CommandId + " STARTED");
            MMS6370ConfigData retVal = cmdGetConfig.getResult();
            Log.Debug(cmdGetConfig.CommandId + " EXIT");
            return retVal;
        }
    }
}
