/*
 * Reads the module's extended EEPROM version through one generic command object: the constructor
 * builds it and addresses it, and getResult hands back whatever that command returns as
 * ExtVersionData.
 */
using System.Reflection;
using System.IO.Ports;

using log4net;
using log4net.Repository.Hierarchy;

using Plugin_DOPS_300.CommandsBase;

using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;

using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Commands
{         
    class CmdGetExtVersion
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        CmdGroup4<ExtVersionData> cmdGetExtVersion; 

        public CmdGetExtVersion(IComModule com, IModuleKey key, int maxTimeInMillis) 
        {
            cmdGetExtVersion = new CmdGroup4<ExtVersionData>(com, maxTimeInMillis, 12, M6Comands.DOPS_EEPROM_Read_Extended_Version, M6Modules.GEN_Nothing);
            // The command goes to the module address taken from the key, so each instance targets
            // one module.
            cmdGetExtVersion.ModuleCommand.Addr = (byte)key.Address;
        }

        public ExtVersionData getResult()
        {
            ExtVersionData result = cmdGetExtVersion.getResult();
            return result;
        }
    }
}
