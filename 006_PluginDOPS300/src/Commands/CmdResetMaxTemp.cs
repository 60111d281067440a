/*
 * Sets up one M6_RST_MAX_TMP request for the module at a key's address in the constructor, then
 * runs it in getResult and returns the module's response. Debug lines are logged before and after
 * the exchange.
 */
using JalsaLia.Com;
using log4net;
using JalsaLia.Interfaces;
using JalsaLia;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.Commands
{
    /// <summary>
    /// Resets the highest temperature the module has recorded (status MaxTemperatur) and returns
    /// the module's response.
    /// </summary>
    class CmdResetMaxTemp
    {
        private CmdGroup2<MMS6370ModuleResponse> cmd; //Commando to send
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public CmdResetMaxTemp(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // The module type sent is the DOPS type value 0x16, because MMS6370_Modul shares that
            // value.
            cmd = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0, M6Comands.M6_RST_MAX_TMP, M6Modules.MMS6370_Modul);
            // The address is cast to a byte without a range check, so an address above 255 keeps
            // only its low eight bits; for example, 300 becomes 44.
            cmd.ModuleCommand.Addr = (byte)key.Address;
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
