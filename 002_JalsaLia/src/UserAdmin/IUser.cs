using System;

namespace JalsaLia.UserAdmin
{
    /// <summary>
    /// Every device that want to implement the user authentification
    /// should implement this interface
    /// </summary>
    public interface IUser
    {
        string LoginName { get; set; }
        string Password { get; set; }
        string FamilyName { get; set; }
        string FirstName { get; set; }
        /// <summary>
        /// Time in minuts for autologout
        /// </summary>
        Int64 AutoLogoutTime { get; set; }
        /// <summary>
        /// Bit-coded USER_RIGHTS set, Int64 like the enum's long base; VIEW with CONF_VIEW gives 1
        /// | 2048 = 2049.
        /// </summary>
        Int64 Rights { get; set; }
        string getDevicePassword(string serialNumber);
        bool setDevicePassword(string serialNumber, string password);
    }
}
