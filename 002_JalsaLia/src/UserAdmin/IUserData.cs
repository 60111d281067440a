/*
 * Declares a name-keyed user store: create, delete, fetch, password check, and load or save of the
 * whole set.
 */
namespace JalsaLia.UserAdmin
{
    public interface IUserData
    {
        bool createNewUser(string userName, string pwd);
        bool deleteUser(string userName);
        User getUser(string name);
        bool isPasswordOk(string userName, string password);
        bool isUserAvailable(string name);
        void load();
        void save();
    }
}
