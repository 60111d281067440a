/*
 * Declares the login contract: checking a name and password, reporting the current user, answering
 * right checks, and reading or storing a device keyword per module key.
 */
using System;
using JalsaLia.Interfaces;

namespace JalsaLia.UserAdmin
{
    public interface IUserAuthentification
    {
        event EventHandler UserChanged;

        event EventHandler UserDataLoaded;

        void Init();

        void Exit();

        bool IsUserAvailable(string userName);

        bool LoginUser(string userName, string password);

        bool LogoutUser();

        bool IsUserLoggedIn();

        IUser GetCurrentUser();

        /// <summary>
        /// USER_RIGHTS is bit-coded and its aliases share values, so asking by an alias tests the
        /// same bit as its base name.
        /// </summary>
        bool HasUserTheRightTo(USER_RIGHTS action);

        bool UI_HasUserTheRightTo(USER_RIGHTS action);

        bool UI_LoginUser();

        bool UI_LogoutUser();

        bool SetDeviceKeyWord(IModuleKey key, string deviceKeyWord);

        string GetDeviceKeyWord(IModuleKey key);
    }
}
