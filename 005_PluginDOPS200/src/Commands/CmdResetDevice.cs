/*
 * Wraps a CmdGroup2 device-reset command for one module and runs it on request. The constructor
 * sets the module address once on the wrapped command. getResult only logs around the wrapped
 * command's own getResult and passes its response through.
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
    ///     Reset Kommando
    /// </summary>
    internal class CmdResetDevice
    {
        private readonly CmdGroup2<MMS6370ModuleResponse> cmdResetDevice;

        public CmdResetDevice(JalsaLia.Com.IComModule com, IModuleKey key, int maxTimeInMillis)
        {
            // Passes 0 as the telegram length, while the other commands here pass the size of
            // their data block.
            cmdResetDevice = new CmdGroup2<MMS6370ModuleResponse>(com, maxTimeInMillis, 0,
                                                                  M6Comands.ResetDevice, M6Modules.KenngroesseDatei);
            // Only the low 8 bits of the key's address survive the byte cast and reach the
            // command.
            cmdResetDevice.ModuleCommand.Addr = (byte)key.Address;
        }

        public MMS6370ModuleResponse getResult()
        {
            Log.Debug(cmdResetDevice.CommandId + " STARTED");
            
            MMS6370ModuleResponse tmp =cmdResetDevice.getResult();

            Log.Debug(cmdResetDevice.CommandId + " EXIT");

            return tmp;

        }

        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);
    }
}
