/*
 * Builds one command group for module type M_MMS_6370 with command G_AUTHEND, using the caller's
 * communication module and time limit and the key's address. getResult then runs that command and
 * returns its typed response, with debug log lines written before and after the call.
 */
using log4net;
using System.Reflection;
using Plugin_DOPS_300.CommandsBase;
using JalsaLia;
using Plugin_DOPS_300.DataTypes;


namespace Plugin_DOPS_300.Commands
{
    class CmdAuthendGen
    {
        static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private CmdGroup2<MMS6370ModuleResponse> cmdAuthend;

        public CmdAuthendGen(JalsaLia.Com.IComModule com, JalsaLia.Interfaces.IModuleKey key, int maxTimeInMillis)
        {
            cmdAuthend = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0, M6Comands.G_AUTHEND, M6Modules.M_MMS_6370);

            cmdAuthend.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdAuthend.CommandId + " STARTED");
            MMS6370ModuleResponse result = cmdAuthend.getResult();
            Log.Debug(cmdAuthend.CommandId + " EXIT");
            return result;
        }
    }
}
