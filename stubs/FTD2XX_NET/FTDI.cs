// Stand-in for FTD2XX_NET, the managed wrapper of the FTDI D2XX USB driver, with the members the
// program calls. It calls into the driver's native library (ftd2xx) like the wrapper does; where
// that library is not installed, as here, the call throws DllNotFoundException, and the program
// reports the driver as missing.
using System.Runtime.InteropServices;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS : uint
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_OTHER_ERROR = 18,
        }

        public class FT_DEVICE_INFO_NODE
        {
            public uint Flags;
            public uint Type;
            public uint ID;
            public uint LocId;
            public string SerialNumber;
            public string Description;
        }

        [DllImport("ftd2xx")]
        private static extern FT_STATUS FT_CreateDeviceInfoList(ref uint numDevices);

        [DllImport("ftd2xx")]
        private static extern FT_STATUS FT_GetDeviceInfoDetail(uint index, ref uint flags, ref uint type, ref uint id, ref uint locId,
            byte[] serialNumber, byte[] description, ref System.IntPtr handle);

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            return FT_CreateDeviceInfoList(ref devcount);
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            uint count = 0;
            FT_STATUS status = FT_CreateDeviceInfoList(ref count);
            for (uint i = 0; status == FT_STATUS.FT_OK && i < count && i < devicelist.Length; i++)
            {
                var node = new FT_DEVICE_INFO_NODE();
                byte[] serial = new byte[16], description = new byte[64];
                System.IntPtr handle = System.IntPtr.Zero;
                status = FT_GetDeviceInfoDetail(i, ref node.Flags, ref node.Type, ref node.ID, ref node.LocId, serial, description, ref handle);
                node.SerialNumber = System.Text.Encoding.ASCII.GetString(serial).TrimEnd('\0');
                node.Description = System.Text.Encoding.ASCII.GetString(description).TrimEnd('\0');
                devicelist[i] = node;
            }
            return status;
        }
    }
}
