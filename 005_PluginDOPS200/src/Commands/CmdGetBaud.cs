/*
 * Builds a Get request for the Baud module once in the constructor, addressed to the module key's
 * address, then runs it in execute and returns the typed baud data. Calls to execute reuse that
 * same command object.
 */
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using log4net;
using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.DataTypes;
using System.Reflection;

namespace Plugin_DOPS_300.Commands
{
    public class CmdGetBaud
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private CmdGroup4<MMS6370BaudData> command;

        public CmdGetBaud(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CmdGroup4<MMS6370BaudData>(com, maxTimeInMillis, 0, M6Comands.Get, M6Modules.Baud);
            // The key's address is narrowed to a byte, which the module command stores as its
            // target.
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370BaudData execute()
        {
            Log.Debug(command.CommandId + " STARTED");

            // The result comes from the command's getResult.
            MMS6370BaudData data = command.getResult();

            Log.Debug(command.CommandId + " EXIT");

            return data;
        }
    }
}
