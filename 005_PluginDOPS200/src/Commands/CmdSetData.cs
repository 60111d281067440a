/*
 * Sends a SetParameter command to all modules. The constructor fixes the parameter value and
 * target address once; getResult then runs the shared group-3 command with the caller's info data
 * and logs when it starts and exits.
 */
using System.Reflection;
using log4net;
using JalsaLia;
using JalsaLia.Com;
using JalsaLia.Interfaces;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.Commands
{
  class CmdSetData
  {
    CmdGroup3<MMS6370InfoData> cmdSetData;

    public CmdSetData(IComModule com, IModuleKey key, int maxTimeInMillis, ushort value)
    {
      cmdSetData = new CmdGroup3<MMS6370InfoData>(com, maxTimeInMillis, 250, M6Comands.SetParameter, M6Modules.ALL);
      cmdSetData.ModuleCommand.Param1 = value;
      // The cast keeps only the low byte of the key's address, so an address of 256 is sent as 0.
      cmdSetData.ModuleCommand.Addr = (byte)key.Address;
    }

    public MMS6370ModuleResponse getResult(MMS6370InfoData infoData)
    {
      Log.Debug(cmdSetData.CommandId.ToString() + " STARTED");
      MMS6370ModuleResponse moduleResponse = cmdSetData.getResult(infoData);
      Log.Debug(cmdSetData.CommandId.ToString() + " EXIT");

      return moduleResponse;
    }

    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
  }
}
