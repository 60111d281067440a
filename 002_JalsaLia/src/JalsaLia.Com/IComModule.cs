using JalsaLia.Interfaces;

namespace JalsaLia.Com
{
    /// <summary>
    /// One communication port, as host and plug-ins use it.
    /// </summary>
    public interface IComModule
    {
        string PortName { get; }
        bool wf_IsEnabledToUseThisPort { get; set; }
        IModuleKey wf_InUseWithSerialNumber { get; set; }
        void RemoveBinding();
    }
}
