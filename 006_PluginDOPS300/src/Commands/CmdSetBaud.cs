/*
 * Sends a set-baud-rate command to one addressed module: the constructor builds a command object
 * from the communication module, the time limit and the set-baud identifiers, and execute passes
 * the new baud data to it and returns the module's response, logging the start and the exit.
 */
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.Exceptions;
using log4net;
using System.Reflection;

namespace Plugin_DOPS_300.Commands
{
    public class CmdSetBaud
    {
        private CmdGroup3<MMS6370BaudData> command;

        public CmdSetBaud( IComModule com, IModuleKey key, int maxTimeInMillis )
        {
            this.command = new CmdGroup3<MMS6370BaudData>(com, maxTimeInMillis,
                                         4,
                                         M6Comands.SETBAUD, M6Modules.MMS6370);

            // The address is set only here, so every execute call on this instance reaches the
            // same module.
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        public Plugin_DOPS_300.DataTypes.MMS6370ModuleResponse execute(MMS6370BaudData newBaudrate)
        {
            Log.Debug(command.CommandId + " STARTED");

            MMS6370ModuleResponse resp = command.getResult(newBaudrate);

            Log.Debug(command.CommandId + " EXIT");

            return resp;
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
