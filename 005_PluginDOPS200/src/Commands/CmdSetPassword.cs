/*
 * Writes a new user password to the MMS6370 module through a CmdGroup3 request bound to the module
 * address taken from the key. It has the same shape and arguments as the check-password command
 * and differs only in the command id; getResult sends the given password data and returns the
 * module's response, logging at start and exit.
 */
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.DataTypes;
using log4net;
using System.Reflection;

namespace Plugin_DOPS_200.Commands
{
    internal class CmdSetPassword
    {
        private CmdGroup3<MMS6370PasswordData> command;

        /// <summary>
        /// EMCMD_SET_MMS6370_USERPASSWORD definition
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CmdSetPassword(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CmdGroup3<MMS6370PasswordData>(com, maxTimeInMillis, 20, M6Comands.CMD_SET_MMS6370_USERPASSWORD, M6Modules.MODULE_MMS6370);
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult(MMS6370PasswordData newConfig)
        {
            Log.Debug(command.CommandId + " STARTED");
            var result = command.getResult(newConfig);
            Log.Debug(command.CommandId + " EXIT");
            return result;
        }
    }
}
