/*
 * Sends RESET_LATCH_RELAYS to the MM6370 module at the key's address and returns the module's
 * reply. Unlike the read commands it is built on CmdGroup2 and yields a plain
 * MMS6370ModuleResponse rather than a data record. getResult writes a debug line with the command
 * id before and after the call.
 */
using System.Reflection;
using log4net;
using JalsaLia;
using JalsaLia.Di_DO_Typen;
using JalsaLia.Measurement;
using JalsaLia.Interfaces;
using JalsaLia.Com;
using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.DataTypes;

namespace Plugin_DOPS_200.Commands
{
    internal class CmdResetLatch
    {
        CmdGroup2<MMS6370ModuleResponse> cmdResetLatch;

        public CmdResetLatch(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdResetLatch = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis , 0, M6Comands.RESET_LATCH_RELAYS, M6Modules.MM6370);

            cmdResetLatch.ModuleCommand.Addr = (byte)key.Address;
        }
       
        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdResetLatch.CommandId.ToString() + " STARTED");

            MMS6370ModuleResponse results = cmdResetLatch.getResult();

            Log.Debug(cmdResetLatch.CommandId.ToString() + " EXIT");
            return results;
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
