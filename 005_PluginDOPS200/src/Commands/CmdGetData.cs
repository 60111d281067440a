using System.Reflection;
using log4net;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.CommandsBase;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Commands
{
    /// <summary>
    /// Get command - read General Data from module
    /// </summary>
    class CmdGetData
    {
        CmdGroup4<MMS6370InfoData> cmdGetConfig;

        /// <summary>
        /// value is sent as Param1 and picks which general data the module returns.
        /// </summary>
        public CmdGetData(IComModule com, IModuleKey key, int maxTimeInMillis, ushort value)
        {
            cmdGetConfig = new CmdGroup4<MMS6370InfoData>(com, maxTimeInMillis, 0, M6Comands.READ_GENERAL_DATA, M6Modules.MM6370);
            //Module commands
            cmdGetConfig.ModuleCommand.Param1 = value; 
            // Only the low eight bits of key.Address survive the cast to byte.
            cmdGetConfig.ModuleCommand.Addr = (byte)key.Address;
        }

        /// <summary>
        /// run the command to read General Data and returns the results
        /// </summary>
        /// <returns></returns>
        public MMS6370InfoData getResult()
        {
            Log.Debug(cmdGetConfig.CommandId.ToString() + " STARTED");

            MMS6370InfoData results = cmdGetConfig.getResult();
            // Runs after getResult, so bad data is caught here before it reaches the caller.
            results.CheckValidity();

            Log.Debug(cmdGetConfig.CommandId.ToString() + " EXIT");

            return results;
        }
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    }
}
