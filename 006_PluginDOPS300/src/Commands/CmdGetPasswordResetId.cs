/*
 * Wraps one module request for the password reset id: the constructor builds a group-4 command
 * addressed to the module given by the key, and execute sends it and returns the typed result,
 * with a debug line before and after. The command object is built once and reused on every execute
 * call.
 */
using JalsaLia.Com;
using log4net;
using JalsaLia.Interfaces;
using JalsaLia;
using System.Reflection;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.Commands
{
    public class CmdGetPasswordResetId
    {
        private CmdGroup4<DataTypes.MMS6370PasswordResetIdData> command; //Commando to send
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //Konstruktor, welcher das Kommando erzeugt
        public CmdGetPasswordResetId(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // The third argument is 0 here, as in the status request, while CmdSetConfigGen passes
            // 138 in the same position.
            command = new CmdGroup4<DataTypes.MMS6370PasswordResetIdData>(com, maxTimeInMillis, 0, M6Comands.N6PASSWORD_RESET_ID_REQ, M6Modules.MMS6370_Modul);
            // The address is narrowed to a byte, so only the low eight bits of key.Address reach
            // the command.
            command.ModuleCommand.Addr = (byte)key.Address;
        }
    
        /// <summary>
        /// Liest die Informationen vom Modul aus (mit dem obigen Kommando eingestellte Gruppe)
        /// </summary>
        /// <returns>ConfigData</returns>
        public DataTypes.MMS6370PasswordResetIdData execute()
        {
            Log.Debug(command.CommandId.ToString() + " STARTED");
            
            // If command.getResult throws, the exception passes straight out and the EXIT line is
            // not logged.
            DataTypes.MMS6370PasswordResetIdData retValue = command.getResult();

            Log.Debug(command.CommandId.ToString() + " EXIT");

            return retValue;
        }
    }
}
