/*
 * Keeps one process-wide user session for the application: it loads the user list, logs in a user
 * by name and password, and answers rights queries by testing bit masks against the current user's
 * rights. Init must run first; it loads the data and logs in the built-in user "View", whose name
 * is also the fallback after every logout. The shared state is the user data object, which every
 * lock uses; the current user; and the time of their last recorded activity. A five-second
 * WinForms timer and each rights check both pass through checkUserTimeout, which logs the user out
 * when they have been inactive too long. The UI_ methods wrap these checks in message boxes and
 * login, create and password forms.
 */
using JalsaLia.Application;
using JalsaLia.Interfaces;
using JalsaLia.UserAdmin.ConfigData;
using JalsaLia.UserAdmin.Forms;
using log4net;
using MultiLang;
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace JalsaLia.UserAdmin
{
  public class UserManager : IUserAuthentification
  {
    protected static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Holds the user list and is also the lock object for login, rights checks and availability
    /// queries.
    /// </summary>
    UserData data = new UserData();

    /// <summary>
    /// volatile makes the unlocked first read in Instance see a fully constructed object once
    /// another thread has assigned it.
    /// </summary>
    static volatile UserManager instance;
    static object syncRoot = new Object();

    User logedInUser = null;
    /// <summary>
    /// Despite its name, this holds the last recorded activity: checkUserTimeout moves it forward
    /// on each rights check.
    /// </summary>
    DateTime logedInTime = DateTime.MinValue;

    public static string PASSWORD_SIGNS = "0-9; a-z; A-Z; !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~\"";
    public static string PASSWORD_LENGTH = ml.ml_string(104, "Für das Passowrt sind mindestens 6, maximal 20 Zeichen erforderlich!");

    /// <summary>
    /// Used as a tooltip text: the allowed characters on one line and the length rule on the next.
    /// </summary>
    public static string PASSWORD_TOOLTIP = PASSWORD_SIGNS + "\n" + PASSWORD_LENGTH;

    public event EventHandler UserChanged;
    public event EventHandler UserDataLoaded;
    public event EventHandler UserDataUpdated;

    private Timer logoutTimer = null;

    /// <summary>
    /// The WinForms timer raises Tick through the message loop of the thread that creates the
    /// singleton, so the timeout check runs there every 5 s.
    /// </summary>
    private UserManager() {
      logoutTimer = new Timer();
      logoutTimer.Tick += logoutTimer_Tick;
      logoutTimer.Interval = 5000;
      logoutTimer.Start();
    }

    void logoutTimer_Tick(object sender, EventArgs e) {
      // Passes false so that background polling is never counted as user activity and cannot
      // postpone the timeout.
      checkUserTimeout(false);
    }

    // Datenzugriff
    public UserData UserData {
      get {
        return this.data;
      }
      set {
        data = value;
      }
    }

    // Quelle: https://msdn.microsoft.com/en-us/library/ff650316.aspx
    // thread safety singleton
    public static UserManager Instance {
      get {
        // Double-checked locking: the lock is taken only while no instance exists, and the second
        // test stops two threads that both passed the first from each creating one.
        if (instance == null) {
          lock (syncRoot) {
            if (instance == null) {
              instance = new UserManager();
            }
          }
        }

        return instance;
      }
    }

    // Init-Methode für Benutzereverwaltung
    public void Init() {
      lock (data) {
        data.load();
        OnUserDataLoaded();

        // Logs in "View" with an empty password, so "View" must exist and accept that password;
        // otherwise the session starts with no user.
        if (data.isUserAvailable("View")) {
          // User View automatisch anmelden
          this.LoginUser("View", "");
        } else {
          throw new Exception("Benutzerverwaltung: User 'View' ist nicht vorhanden!");
        }
      }
    }

    public void Exit() {
      // In the designer no user data was loaded, so nothing is saved.
      if (GuiTools.DesignMode) return;

      data.save();
    }

    // Hilfsmethode zur Prüfung der Verfügbarkeit
    public bool IsUserAvailable(string userName) {
      bool ret;

      lock (data) {
        ret = data.isUserAvailable(userName);
      }

      return ret;
    }

    // User einloggen
    public bool LoginUser(string userName, string password)
    {
      // A two-argument call picks this overload over the optional-parameter one, so the logout
      // timer keeps running.
      return LoginUser(userName, password, true);
    }
    public bool LoginUser(string userName, string password, bool runLogoutTimer = true)
    {
      lock (data) {
        // A missing user and a wrong password both give false, so callers cannot tell the two
        // apart.
        if (!data.isUserAvailable(userName)) return false;
        if (!data.isPasswordOk(userName, password)) return false;

        logedInUser = data.getUser(userName);
        logedInTime = DateTime.Now;

        OnUserLogedIn();
        
        // auf schon eingeloggten Benutzer müssen wir hier nicht das Logout des time-Thread stellen
        if (!runLogoutTimer)
            logoutTimer.Stop();

        return true;
      }
    }
    public bool LogoutUser() {
      // Replaces the current user with "View" and makes no separate "logged out" state, so
      // IsUserLoggedIn stays true afterwards.
      if (data.isUserAvailable("View")) {
        // User View automatisch anmelden
        this.LoginUser("View", "");
      } else {
        throw new Exception("Benutzerverwaltung: User 'View' ist nicht vorhanden!");
      }
      
      OnUserLogedIn();

      return true;
    }

    #region Event-Generatoren

    // Userliste wurde geladen
    public void OnUserDataLoaded() {
      if (UserDataLoaded != null) {
        UserDataLoaded(this, new EventArgs());
      }
    }

    // Userliste wurde geupdated
    public void OnUserDataUpdated() {
      if (UserDataUpdated != null) {
        UserDataUpdated(this, new EventArgs());
      }
    }

    // Aktueller User wurde geändert
    public void OnUserLogedIn() {
      if (UserChanged != null) {
        UserChanged(this, new EventArgs());
      }
    }

    #endregion

    #region IUserAuthentification

    public bool IsUserLoggedIn() {
      return logedInUser != null;
    }

    public IUser GetCurrentUser() {
      if (logedInUser == null && JalsaLia.Application.GuiTools.DesignMode) return null;

      return logedInUser;
    }

    public bool HasUserTheRightTo(USER_RIGHTS action) {
      // prüfen ob user timeout abgelaufen ist, wenn ja wird wieder view reinlogged
      if (!checkUserTimeout()) return false;

      bool ret = false;
      lock (data) {
        if (logedInUser == null) {
          if (JalsaLia.Application.GuiTools.DesignMode) return false;
          return false;
        }

        // The action is a bit mask, and any shared bit grants the right. Example: Rights 5 (binary
        // 101) with action 4 gives 4, so true; with action 2 it gives 0, so false.
        long retBits = (logedInUser.Rights) & ((long)action);
        ret = (retBits > 0);
      }

      return ret;
    }

    #endregion

    #region IUserAdmin_Functions

    // Creates a new user  returns true if created false if a user with the same name already exists
    public bool CreateNewUser(string userName, string pwd) {
      if (!CheckPassword(pwd)) return false;
      
      // Benutzer verfügbar?
      if (IsUserAvailable(userName)) return false;

      // neuen Benutzer anlegen
      return this.UserData.createNewUser(userName, pwd);
    }

    public bool CheckPassword(string pwd) {
      // Accepts only printable ASCII from space (0x20) to tilde (0x7E). Example: "abc12" fails on
      // length 5; "Pass wort!" passes with 10 characters.
      string pattern = "^([ -~]*)$";

      // pwd.Length is read first, so pwd must not be null.
      if (pwd.Length >= 6 && pwd.Length <= 20 && Regex.IsMatch(pwd, pattern, RegexOptions.IgnoreCase)) {
        return true;
      }

      return false;
    }

    public string GetDeviceKeyWord(IModuleKey key) {
      // HasUserTheRightTo also runs the timeout check, so this call can log the user out and show
      // a message before it returns an empty string.
      if (IsUserLoggedIn() && HasUserTheRightTo(USER_RIGHTS.View_Spezial)) {
        string pwd = this.logedInUser.getDevicePassword(key.SerialNo);

        return pwd;
      }
      return "";
    }

    public bool SetDeviceKeyWord(IModuleKey key, string deviceKeyWord) {
      if (IsUserLoggedIn() && HasUserTheRightTo(USER_RIGHTS.View_Spezial)) {
        this.logedInUser.setDevicePassword(key.SerialNo, deviceKeyWord);
        return true;
      }

      return false;
    }
    #endregion

    #region Funktionen mit Dialogoberfläche

    public bool UI_CheckPassword(string pwd) {
      // Length is tested here first so that the user gets a specific message; CheckPassword then
      // only fails on characters.
      if (pwd.Length < 6) {
        MessageBox.Show(ml.ml_string(90, "Das Passwort hat zuwenig Zeichen!\nEs sind 6-20 Zeichen erforderlich."), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      if (pwd.Length > 20) {
        MessageBox.Show(ml.ml_string(91, "Das Passwort hat zuviele Zeichen!\nEs sind 6-20 Zeichen erforderlich."), ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      if (!CheckPassword(pwd)) {
        string msg = string.Format(ml.ml_string(105, "Das Passwort enthält ungültige Zeichen!\nGültige Zeichen sind {0}"), PASSWORD_SIGNS);
        MessageBox.Show(msg, ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
      return true;
    }

    public bool UI_HasUserTheRightTo(USER_RIGHTS action) {
      if (!HasUserTheRightTo(action)) {
        DialogResult ret = MessageBox.Show(ml.ml_string(93, "Sie haben nicht die notwendigen Rechte!\nBitte loggen sie sich ein!"), ml.ml_string(96, "Benutzer Rechte"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

        // OK opens the login dialog and then checks the right again against whoever is logged in
        // afterwards; Cancel returns false with no further message.
        if (ret == DialogResult.OK) {
          UI_LoginUser();

          // noch eimnal prüfen ob man die Rechte dann tatsächlich hat 
          if (HasUserTheRightTo(action)) {
            return true;
          } else {
            MessageBox.Show(ml.ml_string(92, "Rechte nicht ausreichend, Aktion wird nicht durchgeführt!"), ml.ml_string(96, "Benutzer Rechte"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
        return false;
      }
      return true;
    }

    // User anlegen mit Oberfläche
    public bool UI_CreateNewUser() {
      if (!UI_HasUserTheRightTo(USER_RIGHTS.UserAdmin)) return false;

      // Neue Form anzeigen
      NewUserForm frm = new NewUserForm();
      frm.ShowDialog();

      // Returns true and raises UserDataUpdated whether or not the dialog created a user.
      this.OnUserDataUpdated();
      return true;
    }

    // Benutzer löschen
    public void UI_DeleteUser(string userName) {
      if (!UI_HasUserTheRightTo(USER_RIGHTS.UserAdmin)) return;

      if (!data.isUserAvailable(userName)) {
        string error_msg = string.Format(ml.ml_string(94, "Benutzer: {0} kann nicht gelöscht werden!"), userName);
        MessageBox.Show(error_msg, ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      string msg = string.Format(ml.ml_string(95, "Soll der Benutzer: {0} wirklich gelöscht werden?"), userName);
      DialogResult ret = MessageBox.Show(msg, ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

      if (ret == DialogResult.OK) {
        data.deleteUser(userName);
        this.OnUserDataUpdated();
      }
    }

    // User einloggen mit Oberfläche
    public bool UI_LoginUser() {
      // Neue Form anzeigen
      UserLoginForm frm = new UserLoginForm();
      frm.ShowDialog();

      // Always true once "View" has been logged in by Init, even if the dialog was cancelled.
      return this.IsUserLoggedIn();
    }

    // Password ändern
    public bool UI_ChangePassword() {
      UserChangePasswordForm frm = new UserChangePasswordForm();
      frm.ShowDialog();
      return true;
    }

    // User ausloggen mit Msg
    public bool UI_LogoutUser() {
      // The name is read before LogoutUser, which replaces logedInUser with "View"; logedInUser
      // must not be null here.
      string msg = string.Format(ml.ml_string(98, "Benutzer: {0} ausgeloggt!"), logedInUser.LoginName);

      this.LogoutUser();

      // A TopMost owner keeps the message above other windows, since a timer tick can trigger it
      // while the application is in the background.
      Form frm = new Form();
      frm.TopMost = true;
      MessageBox.Show(frm, msg, ml.ml_string(78, "Benutzer Manager"), MessageBoxButtons.OK, MessageBoxIcon.Information);
      return true;
    }
    #endregion

    #region timeout prüfung

    // prüft ob der user seit zuletzt eingeloggt wurde 
    // false -> zeit schon abgelaufen (auto user logout erfolgt dann in der Funktion)
    // true -> zeit noch nicht abgelaufen
    public bool checkUserTimeout(bool resetTimer = true) {
      if(!IsUserLoggedIn()) return false;

      DateTime now = DateTime.Now;
      TimeSpan inactiveTime = now - logedInTime;

      // automatischen benutzer logout durchführen wenn die zeit 
      // bis zum timeout abgelaufen war
      if (logedInUser.AutoLogoutTime > 0 && inactiveTime.TotalMinutes >= logedInUser.AutoLogoutTime) {
        this.UI_LogoutUser();
        return false;
      }
      // sonst zeite wieder reinsetzen wenn die Funktion wirklich für eine aktion verwendet wird
      else if (resetTimer) {
        // Only real rights checks pass true, so each one restarts the inactivity period.
        logedInTime = now;
      }

      // Benutzer noch eingeloggt lassen, keine autom. meldung notwendig
      return true;
    }

    #endregion
  }
}
