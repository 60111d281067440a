/*
 * Wraps a CmdGroup4 command that sends READ_CONFIGURATION to the MM6370 module and returns the
 * reply as MMS6370ConfigData. The constructor builds the command once and sets its module address
 * from the key. getResult runs the command and writes a debug line tagged with the command id
 * before and after the call.
 */
using System.Reflection;
using log4net;
using JalsaLia;
using JalsaLia.Di_DO_Typen;
using JalsaLia.Measurement;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.DataTypes;

namespace Plugin_DOPS_200.Commands
{
    /// <summary>
    /// Get command - read configuration from module
    /// </summary>
    class CmdGetConfigGen
    {
        CmdGroup4<MMS6370ConfigData> cmdGetConfig;

        public CmdGetConfigGen(IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // Passes 0 as the third argument. The address on ModuleCommand has to be set before
            // getResult runs. Unlike the general-data command, no Param1 is set here.
            cmdGetConfig = new CmdGroup4<MMS6370ConfigData>(com, maxTimeInMillis, 0, M6Comands.READ_CONFIGURATION, M6Modules.MM6370);
            //Module commands
            cmdGetConfig.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// run the command to read configuration and returns the results
        /// </summary>
        /// <returns></returns>
        public MMS6370ConfigData getResult()
        {
            Log.Debug(cmdGetConfig.CommandId.ToString() + " STARTED");

            MMS6370ConfigData results = cmdGetConfig.getResult();
            Log.Debug(cmdGetConfig.CommandId.ToString() + " EXIT");

            return results;
        }
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    }
}
