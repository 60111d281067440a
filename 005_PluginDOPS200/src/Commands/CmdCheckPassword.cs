/*
 * Sends the check-user-password command to the MMS6370 module through a CmdGroup3 request bound to
 * the module address taken from the key, and hands back the module's response. Build it once per
 * module, then call getResult with the password data to check; each call logs a start line and an
 * exit line around the one request.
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
    internal class CmdCheckPassword
    {
        private CmdGroup3<MMS6370PasswordData> command;

        /// <summary>
        /// EMCMD_CHECK_MMS6370_USERPASSWORD definition
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CmdCheckPassword(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CmdGroup3<MMS6370PasswordData>(com, maxTimeInMillis, 20, M6Comands.CMD_CHECK_MMS6370_USERPASSWORD, M6Modules.MODULE_MMS6370);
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
