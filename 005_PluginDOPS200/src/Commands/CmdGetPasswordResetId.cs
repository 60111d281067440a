/*
 * Sends READ_PASSWORD_RESET_ID to the MM6370 module at the key's address and returns the reply as
 * MMS6370PasswordResetIdData. It follows the pattern of the other command wrappers: the
 * constructor builds the CmdGroup4 and sets the address, and execute runs it between two debug log
 * lines that carry the command id, with no check on the reply.
 */
using System.Reflection;
using log4net;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Helper;
using JalsaLia.Interfaces;
using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Exceptions;

namespace Plugin_DOPS_200.Commands
{

    public class CmdGetPasswordResetId
    {
        CmdGroup4<MMS6370PasswordResetIdData> command;

        public CmdGetPasswordResetId(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CmdGroup4<MMS6370PasswordResetIdData>(com, maxTimeInMillis, 0, M6Comands.READ_PASSWORD_RESET_ID, M6Modules.MM6370);
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370PasswordResetIdData execute()
        {
            Log.Debug(command.CommandId.ToString() + " STARTED");
            MMS6370PasswordResetIdData results = command.getResult();
            Log.Debug(command.CommandId.ToString() + " EXIT");
            return results;
        }


        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
