/*
 * Sends one ResetLatch command to the 6370 control module at the key's address; the constructor
 * builds the command once, and getResult sends it and logs the command id before and after.
 */
using Plugin_DOPS_300.DataTypes;
using System.Reflection;
namespace Plugin_DOPS_300.Commands
{
    class CmdResetLatch
    {

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Plugin_DOPS_300.CommandsBase.CmdGroup2<MMS6370ModuleResponse> cmdResetLatch;

        public CmdResetLatch(JalsaLia.Com.IComModule com, JalsaLia.Interfaces.IModuleKey key, int maxTimeInMillis)
        {
            cmdResetLatch = new Plugin_DOPS_300.CommandsBase.CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0, JalsaLia.M6Comands.ResetLatch, JalsaLia.M6Modules.CtrlModule6370);
            // The key's address is cast to a byte before it is set on the module command.
            cmdResetLatch.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdResetLatch.CommandId.ToString() + " STARTED");
            // If this call throws, the EXIT line is never logged.
            MMS6370ModuleResponse ret = cmdResetLatch.getResult();
            Log.Debug(cmdResetLatch.CommandId.ToString() + " EXIT");
            return ret;
        }
    }
}
