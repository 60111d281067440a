using System;
using System.Runtime.InteropServices;

namespace GalvaRel.USBHelper
{
    /// <summary>
    /// Asks Windows to send WM_DEVICECHANGE to a window when a USB device arrives or leaves.
    /// Elsewhere there is no such notification, and the window keeps its device list from the start.
    /// </summary>
    public static class UsbNotification
    {
        private const int DbtDevtypDeviceinterface = 5;
        private static readonly Guid GuidDevinterfaceUSBDevice = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        [StructLayout(LayoutKind.Sequential)]
        private struct DevBroadcastDeviceinterface
        {
            internal int Size;
            internal int DeviceType;
            internal int Reserved;
            internal Guid ClassGuid;
            internal short Name;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, IntPtr notificationFilter, int flags);

        public static void RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            DevBroadcastDeviceinterface dbi = new DevBroadcastDeviceinterface
            {
                DeviceType = DbtDevtypDeviceinterface,
                ClassGuid = GuidDevinterfaceUSBDevice,
            };
            dbi.Size = Marshal.SizeOf(dbi);
            IntPtr buffer = Marshal.AllocHGlobal(dbi.Size);
            Marshal.StructureToPtr(dbi, buffer, true);
            RegisterDeviceNotification(windowHandle, buffer, 0);
        }
    }
}
