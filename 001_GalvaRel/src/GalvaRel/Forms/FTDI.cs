/*
 * Reads the serial numbers of the connected FTDI USB adapters through the FTD2XX_NET wrapper into
 * a shared list. Any exception while probing the driver counts as no driver, so the list stays
 * empty when it is missing.
 */
using System;
using System.Collections.Generic;

namespace GalvaRel.Forms
{
    /// <summary>
    /// The USB serial adapters of the FTDI D2XX driver, seen through its wrapper FTD2XX_NET.
    /// </summary>
    public static class FTDI
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(FTDI));

        /// <summary>
        /// Filled only by RefreshListOfFtdiDevices, which replaces the whole contents.
        /// </summary>
        public static List<string> Devices { get; } = new List<string>();

        /// <summary>
        /// True when the driver's library can be loaded.
        /// </summary>
        public static bool IsDriverInstalled()
        {
            try
            {
                uint count = 0;
                // Success means the call returned FT_OK; a status other than FT_OK also counts as
                // not installed.
                return new FTD2XX_NET.FTDI().GetNumberOfDevices(ref count) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK;
            }
            catch (Exception ex)
            {
                Log.Info("FTDI driver not available: " + ex.Message);
                return false;
            }
        }

        public static void RefreshListOfFtdiDevices()
        {
            // Cleared first, so the list is empty when there is no driver or the device list
            // fails.
            Devices.Clear();
            if (!IsDriverInstalled()) return;
            FTD2XX_NET.FTDI ftdi = new FTD2XX_NET.FTDI();
            uint count = 0;
            ftdi.GetNumberOfDevices(ref count);
            // The array is sized from the count; with no devices, GetDeviceList is not called.
            var list = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[count];
            if (count > 0 && ftdi.GetDeviceList(list) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                foreach (var node in list) Devices.Add(node.SerialNumber);
        }
    }
}
