using JalsaLia.Com;
using log4net;
using JalsaLia.Interfaces;
using JalsaLia;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.Commands
{
    /// <summary>
    /// Switches a test value of the module. Param1 carries the selection: test value index - 1,
    /// plus 2 to switch it on (0/1 = test value 1/2 off, 2/3 = test value 1/2 on).
    /// </summary>
    class CmdSetTestValue
    {
        private CmdGroup2<MMS6370ModuleResponse> cmd; //Commando to send
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public CmdSetTestValue(IComModule com, IModuleKey key, int maxTimeInMillis, ushort value)
        {
            cmd = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0, M6Comands.M6_SET_TEST_VALUE, M6Modules.MMS6370_Modul);
            cmd.ModuleCommand.Addr = (byte)key.Address;
            cmd.ModuleCommand.Param1 = value;
        }

        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmd.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse retValue = cmd.getResult();
            Log.Debug(cmd.CommandId.ToString() + " EXIT");
            return retValue;
        }
    }
}
