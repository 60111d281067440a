/*
 * Writes a general configuration block to the module. The constructor prepares a group-3
 * N6_SAVE_CONFIG_GEN command for the key's address, and getResult sets Param3, hands the new
 * MMS6370ConfigData to the command and returns the module response.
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
    class CmdSetConfigGen
    {
        private CmdGroup3<MMS6370ConfigData> cmdSetConfig; //Commando to send
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        //Konstruktor, welcher das Kommando erzeugt
        public CmdSetConfigGen(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // 138 is passed as the third argument, where the read commands pass 0.
            cmdSetConfig = new CmdGroup3<MMS6370ConfigData>(com, maxTimeInMillis, 138, M6Comands.N6_SAVE_CONFIG_GEN, M6Modules.MMS6370_Modul);
            cmdSetConfig.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// setzt die gruppe im modul auf WRITE und schickt danach die daten
        /// </summary>
        /// <returns>ConfigData</returns>
        public MMS6370ModuleResponse getResult(MMS6370ConfigData newConfig)
        {
            Log.Debug(cmdSetConfig.CommandId.ToString() + " STARTED");
            // Param3 is set again on every call just before sending, so each write goes out with
            // 0xEF45 whatever the field held before.
            cmdSetConfig.ModuleCommand.Param3 = 0xEF45;
            MMS6370ModuleResponse retValue = cmdSetConfig.getResult(newConfig);

            Log.Debug(cmdSetConfig.CommandId.ToString() + " EXIT");

            return retValue;
        }
    }
}
