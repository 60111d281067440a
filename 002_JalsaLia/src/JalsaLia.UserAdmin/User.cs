/*
 * A user's login, names, logout time and rights mask, plus device passwords kept per serial
 * number. setDevicePassword replaces any entry for that serial, so each device holds one password.
 * getDevicePassword returns an empty string for an unknown serial.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalsaLia.UserAdmin
{
    /// <summary>
    /// One user of the program, with the device passwords it keeps per serial number.
    /// </summary>
    public class User : IUser
    {
        public string LoginName { get; set; } = "";
        public string Password { get; set; } = "";
        public string FamilyName { get; set; } = "";
        public string FirstName { get; set; } = "";
        /// <summary>
        /// Measured in minutes, as UserManagerControl labels it and shows it.
        /// </summary>
        public Int64 AutoLogoutTime { get; set; }
        /// <summary>
        /// Bit mask of USER_RIGHTS values, OR-ed together.
        /// </summary>
        public Int64 Rights { get; set; }
        public List<DevicePassword> DevicePasswords { get; set; } = new List<DevicePassword>();

        public string getDevicePassword(string serialNumber)
        {
            DevicePassword entry = DevicePasswords.FirstOrDefault(d => d.SerialNo == serialNumber);
            return entry == null ? "" : entry.Password;
        }

        public bool setDevicePassword(string serialNumber, string password)
        {
            // Drops any earlier entry first, so the lookup above finds only the new password.
            DevicePasswords.RemoveAll(d => d.SerialNo == serialNumber);
            DevicePasswords.Add(new DevicePassword { SerialNo = serialNumber, Password = password });
            return true;
        }
    }

    public class DevicePassword
    {
        public string SerialNo { get; set; }
        public string Password { get; set; }
    }
}
