/*
 * Sends the N6RW_MAX_RPM command to the module as a group-2 command and returns the module's
 * response object. The constructor fixes the target address, and getResult runs the command
 * without a payload, logging around it.
 */
using JalsaLia.Com;
using log4net;
using JalsaLia.Interfaces;
using JalsaLia;
using Plugin_DOPS_300.DataTypes;
using System.Reflection;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.Commands
{
    class CmdResetMaxRpm
    {
        private CmdGroup2<MMS6370ModuleResponse> cmd; //Commando to send
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //Konstruktor, welcher das Kommando erzeugt
        public CmdResetMaxRpm(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // CmdGroup2 is typed with MMS6370ModuleResponse rather than a data block, so the
            // caller gets only the module's answer.
            cmd = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0,M6Comands.N6RW_MAX_RPM, M6Modules.MMS6370_Modul);
            cmd.ModuleCommand.Addr = (byte)key.Address;
        }
    
        /// <summary>
        /// Liest die Informationen vom Modul aus (mit dem obigen Kommando eingestellte Gruppe)
        /// </summary>
        /// <returns>ConfigData</returns>
        public DataTypes.MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmd.CommandId.ToString() + " STARTED");
            
            // An exception here leaves out the EXIT log line.
            DataTypes.MMS6370ModuleResponse retValue = cmd.getResult();

            Log.Debug(cmd.CommandId.ToString() + " EXIT");

            return retValue;
        }
    }
}
