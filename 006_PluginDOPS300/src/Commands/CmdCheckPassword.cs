/*
 * Wraps one module command that sends password data to the module at the key's address and returns
 * the module's response. The constructor configures the command once, and getResult runs it
 * between two debug log entries that carry the command id.
 */
using System.Reflection;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.DataTypes;
using JalsaLia.Com;

namespace Plugin_DOPS_300.Commands
{
    class CmdCheckPassword
    {
        private static readonly log4net.ILog Log =
        log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Plugin_DOPS_300.CommandsBase.CmdGroup3<MMS6370PasswordData> command;

        public CmdCheckPassword(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new Plugin_DOPS_300.CommandsBase.CmdGroup3<MMS6370PasswordData>(com, maxTimeInMillis, 20, JalsaLia.M6Comands.option_control, JalsaLia.M6Modules.dc);
            // The address is cast to byte, so in C#'s default unchecked context only its low eight
            // bits reach the command.
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Passwort mit Modul prüfen
        /// </summary>
        /// <param name="newConfig"></param>
        /// <returns></returns>
        public MMS6370ModuleResponse getResult(MMS6370PasswordData newConfig)
        {
            Log.Debug(command.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse ret = command.getResult(newConfig);
            Log.Debug(command.CommandId.ToString() + " EXIT");
            return ret;
        }
    }
}
