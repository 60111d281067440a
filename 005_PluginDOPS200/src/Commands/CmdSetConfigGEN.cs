using System.Diagnostics;
using System.Reflection;

// Log Output
using log4net;

// CoreBase
using JalsaLia.Interfaces;
using JalsaLia.Com;

using Plugin_DOPS_300.CommandsBase;

using Plugin_DOPS_300.DataTypes;


namespace Plugin_DOPS_300.Commands
{
#if !PLUGIN_DOPS_300 // 006 holds CmdSetConfigGen
    class CmdSetConfigGen
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private CmdGroup3<MMS6370ConfigData> cmdSetConfig;

        #region Methoden

        public CmdSetConfigGen (IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // Builds the set command once per instance. The address is taken from the module key
            // when the command is built, not when it is sent.
            cmdSetConfig = new CmdGroup3<MMS6370ConfigData>(com, maxTimeInMillis, 0x82, JalsaLia.M6Comands.Set, JalsaLia.M6Modules.DOPS);
            cmdSetConfig.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Sends the new configuration to the module.
        /// </summary>
        public MMS6370ModuleResponse getResult(MMS6370ConfigData newConfig)
        {
            Log.Debug(cmdSetConfig.CommandId.ToString() + " STARTED");

            // Param3 is written before every send, so it holds this value even if the shared
            // command object was changed elsewhere.
            cmdSetConfig.ModuleCommand.Param3 = 0xEF45;
            var result = cmdSetConfig.getResult(newConfig);

            Log.Debug(cmdSetConfig.CommandId.ToString() + " EXIT");
            return result;
        }


        #endregion
    }
#endif

    /// <summary>
    /// Resets the module's restart counter. The response has no payload beyond the generic module
    /// response.
    /// </summary>
    class CmdResetKaltstartZaehler
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private CmdGroup2<MMS6370ModuleResponse> cmd;

        #region Methoden

        public CmdResetKaltstartZaehler(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmd = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0x0, JalsaLia.M6Comands.ResetRestartcounter, JalsaLia.M6Modules.DOPS);
            cmd.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// Setzt den Kaltstartzaehler zurueck.
        /// </summary>
        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmd.CommandId.ToString() + " STARTED");
            var result = cmd.getResult();

            Log.Debug(cmd.CommandId.ToString() + " EXIT");
            return result;
        }


        #endregion
    }

    /// <summary>
    /// Requests the device identification using the GetVersion command code with sub-code 0x26.
    /// Unlike the other commands, it writes no debug log.
    /// </summary>
    class CmdGetDeviceId
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private CmdGroup4<DeviceIdData> cmdGetDeviceId;

        #region Methoden

        public CmdGetDeviceId(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdGetDeviceId = new CmdGroup4<DeviceIdData>(com, maxTimeInMillis, 0x26, JalsaLia.M6Comands.GetVersion, JalsaLia.M6Modules.DOPS);
            cmdGetDeviceId.ModuleCommand.Addr = (byte)key.Address;
        }

        public DeviceIdData getResult()
        {
            var result = cmdGetDeviceId.getResult();

            return result;
        }
        #endregion
    }

#if !PLUGIN_DOPS_300 // 006 holds CmdAuthendGen
    /// <summary>
    /// Sends the authentication command with sub-code 0. No payload is passed to getResult.
    /// </summary>
    class CmdAuthendGen
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private CmdGroup2<MMS6370ModuleResponse> cmdAuthend;

        #region Methoden

        public CmdAuthendGen(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            cmdAuthend = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0x00, JalsaLia.M6Comands.Authend, JalsaLia.M6Modules.DOPS);
            cmdAuthend.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdAuthend.CommandId.ToString() + " STARTED");
            var result = cmdAuthend.getResult();

            Log.Debug(cmdAuthend.CommandId.ToString() + " EXIT");
            return result;
        }


        #endregion
    }
#endif
}
