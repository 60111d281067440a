/*
 * Keeps the user list in memory and reads or writes it as a whole to one XML file through
 * XmlSerializer. Until load runs, Users is empty and every lookup fails. Lookups match login names
 * exactly and take the first match. Creation refuses a name already in use, and deletion removes
 * every user with that name. Changes stay in memory until save runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace JalsaLia.UserAdmin.ConfigData
{
    /// <summary>
    /// The users, saved as XML in the program's data folder. A first start gets the user "View"
    /// with an empty password and the right to view, and the user "Admin" (password "Admin1") with
    /// every right, who sets up the other users.
    /// </summary>
    public class UserData : IUserData
    {
        /// <summary>
        /// The field is static, so every instance reads and writes the same file.
        /// </summary>
        public static string FileName = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EXAMPLE_VENDOR_DATA", "userdata.xml");

        public List<User> Users { get; set; } = new List<User>();

        public void load()
        {
            if (!File.Exists(FileName))
            {
                const long fixedUser = (long)USER_RIGHTS.FLAG_USER_IS_NOT_CHANGABLE;
                // ORs every USER_RIGHTS value except the force-password-change flag. This includes
                // FLAG_USER_IS_NOT_CHANGABLE, so UserManagerControl shows Admin's rights
                // read-only. Cast<long> unboxes the values directly, which works only while the
                // enum is based on long.
                long allRights = Enum.GetValues(typeof(USER_RIGHTS)).Cast<long>().Where(r => r != (long)USER_RIGHTS.FLAG_CHANGE_PWD_NEXT_TIME).Aggregate((a, b) => a | b);
                Users = new List<User>
                {
                    new User { LoginName = "View", Rights = (long)(USER_RIGHTS.VIEW | USER_RIGHTS.CONF_VIEW) | fixedUser },
                    new User { LoginName = "Admin", Password = "Admin1", Rights = allRights },
                };
                // The defaults are not written to disk here; the file first appears when save
                // runs.
                return;
            }
            using (FileStream stream = File.OpenRead(FileName))
                Users = (List<User>)new XmlSerializer(typeof(List<User>)).Deserialize(stream);
        }

        public void save()
        {
            // Creates the data folder on the first save; File.Create then replaces any earlier
            // file completely.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (FileStream stream = File.Create(FileName))
                new XmlSerializer(typeof(List<User>)).Serialize(stream, Users);
        }

        public bool isUserAvailable(string name)
        {
            return getUser(name) != null;
        }

        public User getUser(string name)
        {
            // Uses an exact, case-sensitive match and returns null when no user has the name.
            return Users.FirstOrDefault(u => u.LoginName == name);
        }

        public bool isPasswordOk(string userName, string password)
        {
            User user = getUser(userName);
            // An unknown user fails the same way as a wrong password.
            return user != null && user.Password == password;
        }

        public bool createNewUser(string userName, string pwd)
        {
            if (isUserAvailable(userName)) return false;
            // New users start with only the right to view.
            Users.Add(new User { LoginName = userName, Password = pwd, Rights = (long)USER_RIGHTS.VIEW });
            return true;
        }

        public bool deleteUser(string userName)
        {
            // Returns true if at least one user was removed.
            return Users.RemoveAll(u => u.LoginName == userName) > 0;
        }
    }
}
