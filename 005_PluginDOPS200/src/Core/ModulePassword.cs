/*
 * Keeps one module's device password, checks that its format is valid, and confirms it with the
 * device by queuing commands and then polling for the matching reply telegram. The constructor
 * subscribes to the module's telegram event. NewTelegramEvent writes _checkOk when a telegram
 * arrives whose command id matches _checkId. setNewPasswordOnModule and checkPasswordOnModule
 * reset that pair, queue a command and wait on it. The Password getter loads the keyword from the
 * module's user authorization on first use and clears it again when the user changes.
 * askForPasswordIfNecessary chains these checks with dialogs and repeats until the password
 * matches or the user cancels.
 */
using System;
using System.Linq;
using Plugin_DOPS_300.DataTypes;
using System.Threading;
using System.Windows.Forms;
using Plugin_DOPS_300.Forms;
using System.ComponentModel;
using JalsaLia;
using MultiLang;


namespace Plugin_DOPS_300.Core
{
	public class ModulePassword : INotifyPropertyChanged
    {
        string password = "";
        string newPassword = "";
        ushort passwordResetId = 0;
        string passwordResetSerNo = "";
        private Module _module = null;
		/// <summary>
		/// Reply state shared between the two polling methods and the telegram handler: -1 means no
		/// reply yet, 1 means the matching reply carried error code 170, and 0 means it carried any
		/// other code.
		/// </summary>
		int _checkOk = -1;
		/// <summary>
		/// Command id the handler waits for; 1031 is also the value checkPasswordOnModule sets
		/// before it sends its request.
		/// </summary>
		int _checkId = 1031;

        //constructor
        public ModulePassword(Module module)
        {
            _module = module;
            _module.TelegramEvent += this.NewTelegramEvent;
        }

        void UserAuthend_UserChanged(object sender, EventArgs e)
        {
            // Clearing the cached value makes the next Password read load the keyword for the new
            // user.
            password = "";
        }

        private void NewTelegramEvent(object sender, EventArgs e, Data_3_0 data)
		{
			if (_checkId == data.CmdID)
			{
				// Only the reply whose CmdID equals the pending _checkId changes the result, so
				// replies to other commands leave a waiting poll untouched.
				_checkOk = (data.M6ErrorCode == 170) ? 1 : 0;
			}
		}

        /// <summary>
        /// get and set the device password from the user string
        /// </summary>
        public string Password
        {
            get 
            {
                // An empty cache triggers a lookup keyed by the module Key. Removing the handler
                // before adding it keeps one subscription however often the value is reloaded.
                if (password.Length == 0 && _module.UserAuthend!=null)
                {
                    password = _module.UserAuthend.GetDeviceKeyWord(_module.Key);
                    _module.UserAuthend.UserChanged -= UserAuthend_UserChanged;
                    _module.UserAuthend.UserChanged += UserAuthend_UserChanged;
                }
                return password; 
            }
            set 
            {
                // The value is cached locally and, when user authorization exists, also stored
                // under the module Key.
                password = value;
                if (_module.UserAuthend != null)
                {
                    _module.UserAuthend.SetDeviceKeyWord(_module.Key, password);
                }
            }
        }

        public string NewPassword
        {
            get
            {
                return newPassword;
            }
            set
            {
                newPassword = value;
            }
        }

        public ushort PasswordResetId
        {
            get
            {
                return passwordResetId;
            }
            set
            {
                passwordResetId = value;
                NotifyPropertyChanged("PasswordResetId");
            }
        }

        public string PasswordResetSerNo
        {
            get
            {
                return passwordResetSerNo;
            }
            set
            {
                passwordResetSerNo = value;
                NotifyPropertyChanged("PasswordResetSerNo");
            }
        }

        #region public methods

        public bool checkPassword(string pwd, bool bIncludeResetPassword = false)
        {
            // The character class runs from space to tilde, so only printable ASCII passes; an
            // empty string also matches, and the length checks reject it.
            string regex = "^([ -~]*)$";
            // With the reset flag, exactly five characters are accepted; otherwise 6 to 20 are
            // required. For example, "abcde" passes only with the flag, and "abc" never passes.
            if (bIncludeResetPassword && pwd.Length == 5 && System.Text.RegularExpressions.Regex.IsMatch(pwd, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return true;
            }
            if (pwd.Length >= 6 && pwd.Length <= 20 && System.Text.RegularExpressions.Regex.IsMatch(pwd, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return true;
            }
            return false;
        }

        public bool setNewPasswordOnModule()
        {
			_checkOk = -1;
			// The command id doubles as the check id, so the handler recognises the reply to this
			// request.
			_checkId = (int)M6Comands.GABTA_SET_PASSWORD; //z.B. 96

			_module.commands.AddCommand(M6Comands.GABTA_SET_PASSWORD, 1, _checkId, 0, 0, 0);

			// Waits up to 200 × 20 ms, about 4 seconds, and returns false on timeout. The calling
			// thread is blocked, so _checkOk can change only if the telegram event is raised on
			// another thread.
			for (int i = 0; i < 200; i++)
			{
				if (_checkOk != -1)
				{
					return Convert.ToBoolean(_checkOk);
				}

				Thread.Sleep(20);
			}

			return false;
        }

        public bool checkPasswordIsSetOnModule()
        {
			// No reply is matched here; the code waits a fixed second and then reads whatever
			// realData.Status holds.
			_module.commands.AddCommand(M6Comands.GABTA_READ_REALTIME, 1, 0, 0, 0, 0);

			Thread.Sleep(1000);

            if (_module.realData.Status != null)
            {

                // When the device reports no password, the user may set one: OK returns the
                // dialog's result and Cancel returns false. A null Status also returns false.
                if (!_module.realData.Status.F_PasswordStatus)
                {
                    DialogResult dr = MessageBox.Show(_module.getParentWindow(), ml.ml_string(345, "Im Monitor ist noch kein Geräte Kennwort vergeben!\n Möchten sie ein Kennwort setzen?"), ml.ml_string(189, "Geräte Kennwort"), MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        return showNewPasswordDialog();
                    }
                    return false;
                }
                else
                {
                    return true;
                }
                
            }
            else
            {
                return false;
            }
        }

        public bool showNewPasswordDialog()
        {
			// Without status data, the dialog is told that no password is set.
			bool passwStatus = false;

			//Status vorhanden?
			if (_module.realData.Status != null)
			{
				passwStatus = _module.realData.Status.F_PasswordStatus;
			}

			//create new passwordform
            FormNewPassword newPasswordForm = new FormNewPassword(_module ,passwStatus);
            newPasswordForm.StartPosition = FormStartPosition.CenterParent;
            System.Windows.Forms.IWin32Window parentWindow = _module.getParentWindow();
            DialogResult result = newPasswordForm.ShowDialog(parentWindow);

            //check result
            if (result == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks the password on module
        /// </summary>
        /// <param name="bIncludeResetPassword">also accept a reset password</param>
        /// <returns>true if it is ok</returns>
        public bool checkPasswordOnModule(bool bIncludeResetPassword = false)
        {
            // Returns true without any check when the device reports no password or the user
            // declines to set one. Without status the password is verified on the module.
            if (!checkPasswordIsSetOnModule() && _module.realData.Status != null)
            {
                return true;
            }

            // Format is checked before anything is sent, so an invalid cached password returns
            // false without any device traffic.
            if (!checkPassword(Password, bIncludeResetPassword))
            {
                return false;
            }

			_checkOk = -1;
			// Both values are reset before the request is queued, so a reply that arrived earlier
			// cannot be taken as this answer.
			_checkId = 1031;

			// The error code in the checksum reply decides whether the password is accepted.
			_module.commands.AddCommand(M6Comands.GABTA_GET_CHECKSUM, 1, true, _checkId, 0, 0, 0);
			
			for (int i = 0; i < 200; i++)
			{
				if (_checkOk != -1)
				{
					return Convert.ToBoolean(_checkOk);
				}

				Thread.Sleep(20);
			}

			return false;
        }

        public bool askForPasswordIfNecessary()
        {
            //no password for module set
            if (checkPasswordOnModule())
                return true;

            FormPassword formPassword = new FormPassword(_module);
            formPassword.StartPosition = FormStartPosition.CenterParent;
            System.Windows.Forms.IWin32Window parentWindow = _module.getParentWindow();
            DialogResult result = formPassword.ShowDialog(parentWindow);
            if (result == DialogResult.OK)
            {

                // After the dialog closes with OK, the whole check runs again against the device.
                if (checkPasswordOnModule()) return true;

                //Nachricht an Benutzer senden
                string sMessage = ml.ml_string(676, "Das Kennwort ist nicht korrekt!");
                string sCaption = ml.ml_string(677, "Kennworteingabe");
                MessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK);

                // Recursion shows the dialog again for each wrong entry; only a correct password
                // or Cancel ends the loop.
                return askForPasswordIfNecessary();
            }
            return false;
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only by the PasswordResetId and PasswordResetSerNo setters.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

    }
}
