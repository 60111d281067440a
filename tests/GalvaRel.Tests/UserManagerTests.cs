/*
 * Checks UserManager without dialogs: the View login on a fresh start, password and duplicate-name
 * rules, keeping users across Exit and Init, and rights granted under other names. Each test
 * resets the singleton with a new UserData in a random temp file. The class is in the xUnit
 * collection "UserManager", so it does not run in parallel with other classes of that collection.
 */
using System.IO;
using JalsaLia.UserAdmin;
using JalsaLia.UserAdmin.ConfigData;
using Xunit;

namespace GalvaRel.Tests
{
    [Collection("UserManager")]
    public class UserManagerTests
    {
        private readonly UserManager manager = UserManager.Instance;

        public UserManagerTests()
        {
            UserData.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "userdata.xml");
            manager.UserData = new UserData();
            manager.Init();
        }

        [Fact]
        public void FirstStartLogsInViewWithViewRightsOnly()
        {
            Assert.Equal("View", manager.GetCurrentUser().LoginName);
            Assert.True(manager.HasUserTheRightTo(USER_RIGHTS.VIEW));
            Assert.False(manager.HasUserTheRightTo(USER_RIGHTS.UserAdmin));
            // A View user gets an empty device keyword for a new ModuleKey.
            Assert.Equal("", manager.GetDeviceKeyWord(new JalsaLia.Modules.ModuleKey()));
        }

        [Fact]
        public void CreatedUserLogsInOnlyWithItsPasswordAndIsKeptAfterSave()
        {
            // "short" (5 characters) is refused, "secret1" (7) accepted, and the same name is
            // refused again even with another password.
            Assert.False(manager.CreateNewUser("Service", "short"));
            Assert.True(manager.CreateNewUser("Service", "secret1"));
            Assert.False(manager.CreateNewUser("Service", "secret2"));
            Assert.False(manager.LoginUser("Service", "wrong1"));
            // Exit, then a new UserData and Init, reload from the same file, so the login below
            // proves the user was saved.
            manager.Exit();

            manager.UserData = new UserData();
            manager.Init();
            Assert.True(manager.LoginUser("Service", "secret1"));
            Assert.Equal("Service", manager.GetCurrentUser().LoginName);
            manager.LogoutUser();
            Assert.Equal("View", manager.GetCurrentUser().LoginName);
        }

        [Fact]
        public void RightsUnderTheirOtherNamesReachTheRightTheyStandFor()
        {
            manager.CreateNewUser("Keeper", "secret1");
            // Both flags are OR-ed into one long; the test expects ADM_EDIT_USER to pass the
            // UserAdmin check and SET_DEVICE_PWD_CHANGE to allow setting a device keyword.
            manager.UserData.getUser("Keeper").Rights = (long)(USER_RIGHTS.ADM_EDIT_USER | USER_RIGHTS.SET_DEVICE_PWD_CHANGE);
            manager.LoginUser("Keeper", "secret1");
            var key = new JalsaLia.Modules.ModuleKey();
            Assert.True(manager.HasUserTheRightTo(USER_RIGHTS.UserAdmin));
            Assert.True(manager.SetDeviceKeyWord(key, "dev-pwd"));
            Assert.Equal("dev-pwd", manager.GetDeviceKeyWord(key));
        }
    }
}
