using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;

using log4net;
using System.Reflection;

using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Commands
{
    /// <summary>
    /// Class to inject an command SID_MMS6370_PASSWORD = 0x60
    /// </summary>
    class CmdSetPassword
    {
        /// <summary>
        /// Password write with a 20-byte telegram. The key address is cut to one byte, so only
        /// 0..255 are kept.
        /// </summary>
        public CmdSetPassword(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CommandsBase.CmdGroup3<MMS6370PasswordData>(com, maxTimeInMillis, 20, M6Comands.COMMAND_WRITE_PASSWORD, M6Modules.APPLICATION_MODULE);
            command.ModuleCommand.Addr = (byte)key.Address;
        }


        /// <summary>
        /// Executes the command, sends data and receives the module response.
        /// </summary>
        /// <param name="newConfig">data to be sent</param>
        /// <returns>module response data</returns>
        public MMS6370ModuleResponse getResult(MMS6370PasswordData newConfig)
        {
            // The same STARTED and EXIT lines are logged again inside CmdGroup3.getResult.
            Log.Debug(command.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse response = this.command.getResult(newConfig);
            Log.Debug(command.CommandId.ToString() + " EXIT");
            return response;
        }

        private CommandsBase.CmdGroup3<MMS6370PasswordData> command;
        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        private static readonly ILog Log =
           LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
   
    }
}
