/*
 * Wraps two device commands for an MMS6370 module at one bus address: CmdSetConfig2 sends a new
 * configuration and returns the module's response, and CmdGetStatus reads the current status. Each
 * wrapper builds its generic command object once in the constructor and stamps the module address
 * into it. Every getResult call is then handed to that object, with debug logging around it.
 */
using System.Reflection;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using log4net;

namespace Plugin_DOPS_200.Commands
{
    using DataTypes;

    using Plugin_DOPS_200.CommandsBase;

    internal class CmdSetConfig2
    {
        #region Static Fields

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Fields

        /// <summary>
        /// Built once per instance and reused by every getResult call, so settings made on it, such
        /// as the checksum flags, carry over from one call to the next.
        /// </summary>
        private readonly CmdGroup5<MMS6370ConfigData, ConfigSaveResponse> cmdSetConfig;

        /// <summary>
        /// Passed into each send; it starts as a fresh default response and can be replaced through
        /// SaveDataResponse before a call.
        /// </summary>
        private ConfigSaveResponse saveDataResponse = new ConfigSaveResponse();

        #endregion

        #region Constructors and Destructors

        public CmdSetConfig2(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdSetConfig = new CmdGroup5<MMS6370ConfigData, ConfigSaveResponse>(com, maxTimeInMillis, 130, M6Comands.RTU_ASKCOMM_SET_COMMN_C, M6Modules.MMS6370);
            // The cast keeps only the low 8 bits of the key's address, so an address of 256 would
            // be sent as 0.
            cmdSetConfig.ModuleCommand.Addr = (byte)key.Address;
        }

        #endregion

        #region Properties

        internal ConfigSaveResponse SaveDataResponse
        {
            get { return saveDataResponse; }
            set { saveDataResponse = value; }
        }

        #endregion

        #region Public Methods and Operators

        public MMS6370ModuleResponse getResult(MMS6370ConfigData newConfig)
        {
            Log.Debug(cmdSetConfig.CommandId + " STARTED");

            var res = cmdSetConfig.getResult(newConfig, saveDataResponse);

            Log.Debug(cmdSetConfig.CommandId + " EXIT");
            return res;
        }

        /// <summary>
        /// Sets the two checksum-error flags on the shared command and then sends. The flags stay
        /// set afterwards, so a later call to the one-argument overload sends with the same
        /// settings until they are changed.
        /// </summary>
        public MMS6370ModuleResponse getResult(MMS6370ConfigData newConfig, bool CRCErrorInCMD, bool CRCErrorInData)
        {
            cmdSetConfig.CreateCheckSumErrorInCMD = CRCErrorInCMD;
            cmdSetConfig.CreateCheckSumErrorInDATA = CRCErrorInData;

            return this.getResult(newConfig);

        }

        #endregion
    }
}

namespace Plugin_DOPS_200.Commands
{
    using System.Reflection;

    using JalsaLia;
    using JalsaLia.Com;
    using JalsaLia.Interfaces;

    using log4net;

    using Plugin_DOPS_200.CommandsBase;
    using Plugin_DOPS_200.DataTypes;

    internal class CmdGetStatus
    {
        #region Static Fields

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Fields

        private readonly CmdGroup4<MMS6370StatusData> command;

        #endregion

        #region Constructors and Destructors

        public CmdGetStatus(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // Same pattern as the configuration command: the single-frame command is created once,
            // addressed here, and reused for every status read.
            this.command = new CmdGroup4<MMS6370StatusData>(com, maxTimeInMillis, 0, M6Comands.RTU_ASKCOMM_DAQU_STATE, M6Modules.MMS6370);
            this.command.ModuleCommand.Addr = (byte)key.Address;
        }

        #endregion

        #region Public Methods and Operators

        public MMS6370StatusData getResult()
        {
            Log.Debug(this.command.CommandId + " STARTED");
            // Each call yields a newly created status object from CmdGroup4 rather than reusing an
            // earlier one.
            var res = this.command.getResult();
            Log.Debug(this.command.CommandId + " EXIT");
            return res;
        }

        #endregion
    }
}
