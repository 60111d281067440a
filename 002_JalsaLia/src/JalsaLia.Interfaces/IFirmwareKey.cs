using JalsaLia;

namespace JalsaLia.Interfaces
{
    /// <summary>
    /// A software state of a module type, without a serial number.
    /// </summary>
    public interface IFirmwareKey
    {
        long FwVersion { get; set; }
        M6Modules ModuleType { get; set; }
        int GetFWHashCode();
    }
}
