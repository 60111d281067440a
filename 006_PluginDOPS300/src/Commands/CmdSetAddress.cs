/*
 * Sends new address data to the module currently reachable at the key's address and returns the
 * module's response. The command is built once in the constructor, and execute passes the payload
 * to it and logs start and exit with the command id.
 */
using System.Reflection;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.DataTypes;
using JalsaLia.Com;

namespace Plugin_DOPS_300.Commands
{
    public class CmdSetAddress
    {
        private static readonly log4net.ILog Log =
        log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Plugin_DOPS_300.CommandsBase.CmdGroup3<MMS6370AddrData> command;

        public CmdSetAddress(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new Plugin_DOPS_300.CommandsBase.CmdGroup3<MMS6370AddrData>(com, maxTimeInMillis, 2, JalsaLia.M6Comands.parameter_read, JalsaLia.M6Modules.dc);
            // The command targets the key's present address, cast to byte, so only its low eight
            // bits are kept in an unchecked context.
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Neue Daten Senden und vom Modul zurückgeliefert bekommen
        /// </summary>
        /// <param name="newAddr">neue Adresse</param>
        /// <returns>Antwort ModuleResponse (comState)</returns>
        public MMS6370ModuleResponse execute(MMS6370AddrData newAddr)
        {
            Log.Debug(command.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse ret = command.getResult(newAddr);
            Log.Debug(command.CommandId.ToString() + " EXIT");
            return ret;
        }

    }
}
