/*
 * Sends a configuration block to a module through a CmdGroup5 command and copies the exchange's
 * result codes into a ConfigSaveData object that the class keeps between calls. The same
 * saveDataResponse instance is handed to the command, updated and returned by every execute call,
 * so a caller holding an earlier result sees later changes. The three-argument execute sets the
 * checksum test flags and then takes the same path.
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
    /// <summary>
    ///     Set-Kommando: Konfigdaten an Sensor senden und im anod2-Speicher ablegen
    /// </summary>
    internal class CmdSetConfig1
    {
        private readonly CmdGroup5<MMS6370ConfigData, ConfigSaveData> cmdSetConfig;

        private ConfigSaveData saveDataResponse = new ConfigSaveData();

        public CmdSetConfig1(JalsaLia.Com.IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // 138 is passed as the telegram length and AnOd2 as the command id, and the module
            // address is set right after.
            cmdSetConfig = new CmdGroup5<MMS6370ConfigData, ConfigSaveData>(com, maxTimeInMillis, 138, M6Comands.AnOd2, M6Modules.KenngroesseDatei);
            cmdSetConfig.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        ///     This response allways contains the actual factory configdata
        /// </summary>
        public ConfigSaveData SaveDataResponse
        {
            get { return saveDataResponse; }
            set { saveDataResponse = value; }
        }

        public ConfigSaveData execute(MMS6370ConfigData newConfig)
        {
            Log.Debug(cmdSetConfig.CommandId + " STARTED");

            /* Errorhandling */
            MMS6370ModuleResponse res = cmdSetConfig.getResult(newConfig, saveDataResponse);
            // Only these three result codes are copied from the response. The rest of
            // saveDataResponse stays as getResult left it.
            saveDataResponse.CmdResult = res.CmdResult;
            saveDataResponse.M6ErrorCode = res.M6ErrorCode;
            saveDataResponse.M6ErrorSubCode = res.M6ErrorSubCode;
            Log.Debug(cmdSetConfig.CommandId + " EXIT");

            return saveDataResponse;
        }

        public ConfigSaveData execute(MMS6370ConfigData newConfig, bool CRCErrorInCMD, bool CRCErrorInData)
        {
            // These flags are assigned on the shared command object, and the one-argument overload
            // never resets them.
            cmdSetConfig.CreateCheckSumErrorInCMD = CRCErrorInCMD;
            cmdSetConfig.CreateCheckSumErrorInDATA = CRCErrorInData;
            return execute(newConfig);
        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);
    }
}
