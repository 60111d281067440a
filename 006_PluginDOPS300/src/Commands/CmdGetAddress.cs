/*
 * Wraps one module command that queries the module at the key's address and returns its address
 * data. The command is built once in the constructor, and execute runs it between two debug log
 * entries that carry the command id.
 */
using System.Reflection;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.DataTypes;
using JalsaLia.Com;

namespace Plugin_DOPS_300.Commands
{
    public class CmdGetAddress
    {
        private static readonly log4net.ILog Log =
        log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Plugin_DOPS_300.CommandsBase.CmdGroup4<MMS6370AddrData> command;

        public CmdGetAddress(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new Plugin_DOPS_300.CommandsBase.CmdGroup4<MMS6370AddrData>(com, maxTimeInMillis, 0, JalsaLia.M6Comands.parameter_write, JalsaLia.M6Modules.dc);
            // Only the low eight bits of the key's address survive the byte cast in an unchecked
            // context.
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Adresse vom Modul abfragen
        /// </summary>
        /// <returns>Adressdaten des Moduls</returns>
        public MMS6370AddrData execute()
        {
            Log.Debug(command.CommandId.ToString() + " STARTED");
            MMS6370AddrData ret = command.getResult();
            Log.Debug(command.CommandId.ToString() + " EXIT");
            return ret;
        }

    }
}
