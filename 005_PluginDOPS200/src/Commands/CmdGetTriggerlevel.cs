/*
 * Reads the MMS6370 trigger level through a CmdGroup4 request bound to the module address taken
 * from the key. Unlike the password commands it sends no payload: execute asks the module for the
 * value and returns the trigger level data, logging a start line and an exit line around the
 * single request.
 */
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.DataTypes;
using System.Reflection;
using log4net;

namespace Plugin_DOPS_300.Commands
{
    public class CmdGetTriggerlevel
    {
        private CmdGroup4<MMS6370TriggerlevelData> command;

        /// <summary>
        /// EMCMD_GET_MMS6370_TRIGGERLEVEL definition
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CmdGetTriggerlevel(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CmdGroup4<MMS6370TriggerlevelData>(com, maxTimeInMillis, 0, M6Comands.CMD_GET_MMS6370_TRIGGERLEVEL, M6Modules.MODULE_MMS6370);
            command.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370TriggerlevelData execute()
        {
            Log.Debug(command.CommandId + " STARTED");
            var result = command.getResult();
            Log.Debug(command.CommandId + " EXIT");
            return result;
        }
    }
}
