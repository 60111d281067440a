/*
 * Wraps one module command sent to the module at the key's address. getResult takes no payload,
 * runs the command prepared in the constructor and returns the module's response, logging start
 * and exit with the command id.
 */
using System.Reflection;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.DataTypes;
using JalsaLia.Com;

namespace Plugin_DOPS_300.Commands
{
    class CmdResetRotationDirection
    {
        private static readonly log4net.ILog Log =
        log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Plugin_DOPS_300.CommandsBase.CmdGroup2<MMS6370ModuleResponse> cmd;

        public CmdResetRotationDirection(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmd = new Plugin_DOPS_300.CommandsBase.CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0, JalsaLia.M6Comands.eeprom_manager, JalsaLia.M6Modules.dc);
            // The byte cast keeps only the low eight bits of the key's address in an unchecked
            // context.
            cmd.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// sende RESET_DIRECTION
        /// </summary>
        /// <returns></returns>
        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmd.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse ret = cmd.getResult();
            Log.Debug(cmd.CommandId.ToString() + " EXIT");
            return ret;
        }

    }
}
