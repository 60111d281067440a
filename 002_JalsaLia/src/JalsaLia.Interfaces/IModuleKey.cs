using JalsaLia.Inventory;
using JalsaLia.PluginInterfaces;

namespace JalsaLia.Interfaces
{
    /// <summary>
    /// A module with its serial number: the key under which host and plug-ins keep it.
    /// </summary>
    public interface IModuleKey : IFirmwareKey
    {
        string SerialNo { get; set; }
        string Name { get; set; }
        int Address { get; set; }
        bool Changed { get; set; }
        bool Online { get; set; }
        ModuleState State { get; set; }
        string ComPortName { get; set; }
        string KKS_RDS_Name { get; set; }
        byte SubType { get; set; }
        bool Profibus { get; set; }
        ProductType Product { get; set; }
        bool CanConnect { get; set; }
        bool CanDisconnect { get; set; }
        bool CanReceive { get; set; }
        bool CanSend { get; set; }
        IModule Module { get; set; }
        IPlugin Plugin { get; set; }
    }
}
