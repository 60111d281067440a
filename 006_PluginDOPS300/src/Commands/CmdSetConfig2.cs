/*
 * Writes a full MMS6370ConfigData block to the application module with COMMAND_SET_CONFIG2. A
 * CmdGroup5 built once in the constructor carries the module address. Every send also passes the
 * ConfigSaveResponse held in this object. The three-argument getResult sets the two checksum-error
 * flags on the command and then goes through the plain getResult.
 */
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using System.Diagnostics;

using Plugin_DOPS_300.DataTypes;

using log4net;
using System.Reflection;

namespace Plugin_DOPS_300.Commands
{
    internal class CmdSetConfig2
    {
        private CommandsBase.CmdGroup5<MMS6370ConfigData, ConfigSaveResponse> cmdSetConfig;

        /// <summary>
        /// Created up front, so getResult never hands a null ConfigSaveResponse to the command
        /// unless a caller assigns null through SaveDataResponse.
        /// </summary>
        ConfigSaveResponse saveDataResponse = new ConfigSaveResponse();

        internal ConfigSaveResponse SaveDataResponse
        {
            get { return saveDataResponse; }
            set { saveDataResponse = value; }
        }

        public CmdSetConfig2(IComModule com, IModuleKey key, int maxTimeInMillis)
        {

            cmdSetConfig = new CommandsBase.CmdGroup5<MMS6370ConfigData, ConfigSaveResponse>(
                com, maxTimeInMillis, 138, JalsaLia.M6Comands.COMMAND_SET_CONFIG2, JalsaLia.M6Modules.APPLICATION_MODULE);


            cmdSetConfig.ModuleCommand.Addr = (byte)key.Address;
        }


        /// <summary>
        /// Executes the command, sends data and receives the module response.
        /// </summary>
        /// <param name="newConfig">data to be sent</param>
        /// <returns>module response data</returns>
        public MMS6370ModuleResponse getResult(MMS6370ConfigData newConfig)
        {
            Log.Debug(cmdSetConfig.CommandId.ToString() + " STARTED");
            MMS6370ModuleResponse response = this.cmdSetConfig.getResult(newConfig, saveDataResponse);
            Log.Debug(cmdSetConfig.CommandId.ToString() + " EXIT");
            return response;
        }

        public MMS6370ModuleResponse getResult(MMS6370ConfigData newConfig, bool CRCErrorInCMD, bool CRCErrorInData)
        {
            // The flags stay set on cmdSetConfig after this call. Later calls to the one-argument
            // getResult carry the same values until they are set again.
            cmdSetConfig.CreateCheckSumErrorInCMD = CRCErrorInCMD;
            cmdSetConfig.CreateCheckSumErrorInDATA = CRCErrorInData;
            return this.getResult(newConfig);
        }

        /// <summary>
        /// Creation of a instance of the logger class
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }
}
