/*
 * Builds one fixed module command from the command-group base, aims it at the module address held
 * by the key, and runs it once on each getResult call. The call is logged before and after with
 * the command id.
 */
using JalsaLia.Com;
using Plugin_DOPS_200.DataTypes;


using log4net;
using System.Reflection;


using JalsaLia;
using JalsaLia.Interfaces;

namespace Plugin_DOPS_200.Commands
{
    class CmdProoftest
    {
        private Plugin_DOPS_200.CommandsBase.CmdGroup2<MMS6370ModuleResponse> cmdAuthend;

        public CmdProoftest(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // The command and module codes are fixed for this class, and the byte argument is
            // passed as zero. maxTimeInMillis is handed to the base unchanged.
            cmdAuthend = new Plugin_DOPS_200.CommandsBase.CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, (byte)0, (M6Comands)0x6A, (M6Modules)0x16);
            cmdAuthend.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdAuthend.CommandId.ToString() + " STARTED");
            // The response comes from the base's getResult alone. This class adds only the log
            // lines.
            MMS6370ModuleResponse prooftest = cmdAuthend.getResult();
            Log.Debug(cmdAuthend.CommandId.ToString() + " EXIT");
            return prooftest;
        }
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
