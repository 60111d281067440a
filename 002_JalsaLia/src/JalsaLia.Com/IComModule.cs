using System.ComponentModel;
using System.IO.Ports;
using JalsaLia.Interfaces;

namespace JalsaLia.Com
{
    /// <summary>
    /// One communication port, as host and plug-ins use it. Telegrams are handed over as hex text
    /// ("01 60 00 ") and read back as raw bytes.
    /// </summary>
    public interface IComModule
    {
        string PortName { get; }
        IComSettings Settings { get; }
        ProtokollTypeEnum ProtokollType { get; }
        Parity Parity { set; }
        bool wf_IsEnabledToUseThisPort { get; set; }
        IModuleKey wf_InUseWithSerialNumber { get; set; }
        bool InitAndOpenComPort(IComModuleUser user);
        void ClosePort();
        bool IsOpen();
        void CleanReceiveBuffer();
        void WriteData(string hexText);
        /// <summary>
        /// The next count bytes received, or null while fewer have arrived.
        /// </summary>
        byte[] ReadData(int count);
        void RemoveBinding();
    }

    /// <summary>
    /// The settings of one port.
    /// </summary>
    public interface IComSettings : INotifyPropertyChanged
    {
        string Name { get; set; }
        string ComPortName { get; set; }
        ProtokollTypeEnum ProtokollEnum { get; set; }
        ushort AddressMin { get; set; }
        ushort AddressMax { get; set; }
        bool Enabled { get; set; }
        int BaudRate { get; set; }
    }

    /// <summary>
    /// Who uses a port: it is told of each exchange.
    /// </summary>
    public interface IComModuleUser
    {
        void displayData(MessageType type, string msg);
        void dataReceived(bool bSuccess);
        void dataSend(bool bSuccess);
    }

    public enum MessageType
    {
        Incoming,
        Outgoing,
        Normal,
        Warning,
        Error,
        Request,
    }

    /// <summary>
    /// Protocols a port speaks; the value is stored in the COM settings.
    /// </summary>
    public enum ProtokollTypeEnum
    {
        MMS6370Plugin300 = 0,
        MMS6370Plugin300_COM8,
        Profibus,
        Modbus_RTU,
        DOPS,
        M6,
        M6_RDT,
        JALSALIA,
        HHD_ADAPTER,
        MMS_V11,
        MMS_V12,
        CSPOWER,
    }
}
