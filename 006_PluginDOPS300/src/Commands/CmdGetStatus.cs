/*
 * Requests the module's general status as MMS6370StatusData. The constructor prepares one group-4
 * command for the key's address, and getResult runs it and returns the result between two debug
 * log lines. Unlike the password reset class, this type is internal and its method is named
 * getResult.
 */
using JalsaLia.Com;
using log4net;
using JalsaLia.Interfaces;
using JalsaLia;
using System.Reflection;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.Commands
{
    class CmdGetStatus
    {
        private CmdGroup4<DataTypes.MMS6370StatusData> command; //Commando to send
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //Konstruktor, welcher das Kommando erzeugt
        public CmdGetStatus(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            command = new CmdGroup4<DataTypes.MMS6370StatusData>(com, maxTimeInMillis, 0, M6Comands.N6GET_GEN_STATUS_REQ, M6Modules.MMS6370_Modul);
            // The cast keeps only the low eight bits of the key's address.
            command.ModuleCommand.Addr = (byte)key.Address;
        }
    
        /// <summary>
        /// Liest die Informationen vom Modul aus (mit dem obigen Kommando eingestellte Gruppe)
        /// </summary>
        /// <returns>ConfigData</returns>
        public DataTypes.MMS6370StatusData getResult()
        {
            Log.Debug(command.CommandId.ToString() + " STARTED");
            
            // An exception from the command skips the EXIT log line and reaches the caller.
            DataTypes.MMS6370StatusData retValue = command.getResult();

            Log.Debug(command.CommandId.ToString() + " EXIT");

            return retValue;
        }
    }
}
