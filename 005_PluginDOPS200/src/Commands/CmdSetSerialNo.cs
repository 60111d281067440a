/*
 * Writes a new serial number to a module by running a CmdGroup3 Set command, with telegram length
 * 22 and the address taken from the module key. Before each run it loads a fixed value into Param3
 * of the module command. It then hands the serial number data to the command's state machine and
 * returns that machine's response.
 */
#region

using System.Reflection;
using JalsaLia;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.DataTypes;

#endregion

namespace Plugin_DOPS_300.Commands
{
    internal class CmdSetSerialNo
    {
        private readonly CmdGroup3<MMS6370SerialNoData> cmd;

        public CmdSetSerialNo(JalsaLia.Com.IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmd = new CmdGroup3<MMS6370SerialNoData>(com, maxTimeInMillis, 22, M6Comands.Set, M6Modules.KenngroesseDatei);
            cmd.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult(MMS6370SerialNoData newSerialNo)
        {
            Log.Debug(cmd.CommandId + " STARTED");
            
            //Freischaltung 
            cmd.ModuleCommand.Param3 = 61253;
            MMS6370ModuleResponse tmp = this.cmd.getResult(newSerialNo);
            
            Log.Debug(cmd.CommandId + " EXIT");
            return tmp;
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);
    }
}
