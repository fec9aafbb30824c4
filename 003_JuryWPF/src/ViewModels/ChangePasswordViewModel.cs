/*
 * Backs a change-password window. A caller sets Parms, which loads the target user's id, login and
 * admin flag, and the window binds the three password fields and the Submit and Cancel commands.
 * Submit passes the bound passwords to ChangeThePassword. That method checks the old password
 * through the logon service; in admin mode a failed check does not stop it. It then rejects a new
 * password that equals the old one, is blank, or differs from the confirmation, showing a message
 * box for each. Only when every check passes is the password changed on InputUser and saved, and
 * the window closed.
 */
using System;
using System.Linq;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using System.ComponentModel;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Raises its own PropertyChanged event with hard-coded property names, so a renamed property
    /// needs its string updated to keep bindings refreshing.
    /// </summary>
    public class ChangePasswordViewModel : ViewModelBase , INotifyPropertyChanged
    {
        private string _login = "";
        private string _newpassword = "";
        private string _oldpassword = "";
        private string _confirmpassword = "";
        /// <summary>
        /// Must not be null when assigned, because the setter reads AdminMode and UserId from it
        /// straight away.
        /// </summary>
        private ChangePasswordParms _parms;
        private bool _adminMode = false;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// User whose password will change; filled from Parms and then replaced in
        /// ChangeThePassword by the user the logon check returns.
        /// </summary>
        private User _inputUser;
        //---------------------------
        public ChangePasswordViewModel()
        { }
        //---------------------------
        public ChangePasswordParms Parms
        {
            get { return _parms; }
            // AdminMode, Id and Login are loaded from the parms whether or not anything is bound
            // to PropertyChanged yet.
            set
            {
                _parms = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                }

                // Going through the AdminMode setter also announces NonAdminMode, so views bound
                // to either one refresh.
                this.AdminMode = _parms.AdminMode;
                this.Id = _parms.UserId;

                // If no user has this id, Login keeps its previous value (empty at first) and
                // InputUser is left unchanged.
                User chuser = ServiceAgent.ServiceLocator.UserService.ById(Id);
                if (chuser != null)
                {
                    Login = chuser.UserName;
                    InputUser = chuser;
                }
            }
        }
        //--------------------
        public bool AdminMode
        {
            get { return _adminMode; }
            set
            {
                _adminMode = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("AdminMode"));
                    // NonAdminMode has no field of its own and is derived from AdminMode, so its
                    // change is announced here too.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NonAdminMode"));
                }
            }
        }
        //-------------------
        public bool NonAdminMode
        {
            // Inverse of AdminMode; setting it flips AdminMode.
            get { return !AdminMode; }
            set
            {
                AdminMode = !value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("AdminMode"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NonAdminMode"));
                }
            }
        }
        //------------------
        public long Id
        {
            // Plain auto-property with no change notification; set from Parms.UserId and used only
            // for user lookups.
            get;
            set;
        }
        //-------------------
        public String Login
        {
            get { return _login; }
            set
            {
                _login = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Login"));
            }
        }
        //--------------------
        public String NewPassword
        {
            get { return _newpassword; }
            set
            {
                _newpassword = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NewPassword"));
            }
        }
        //-----------------------------
        public String OldPassword
        {
            get { return _oldpassword; }
            set
            {
                _oldpassword = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("OldPassword"));
            }
        }
        //---------------------
        public String ConfirmPassword
        {
            get { return _confirmpassword; }
            set
            {
                _confirmpassword = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ConfirmPassword"));
            }
        }
        //------------------------
        public User InputUser
        {
            // Has no change notification, so views bound to it are not refreshed when it is
            // replaced.
            get { return _inputUser; }
            set { _inputUser = value; }
        }
        //------------------
        public bool ChangeThePassword(string oldpassword, string newpasword, string confirmpassword)
        {
            // Checks the current Login with the typed old password; the attempt object is disposed
            // when the using block ends.
            using (GetUserAttempt attempt = ServiceAgent.ServiceLocator.LogonService.GetUserByLoginAndPassword(this.Login, oldpassword))
            {
                // A failed check ends the change only for a non-admin; in admin mode the old
                // password need not match.
                if (!attempt.Success && !AdminMode)
                {
                    this._messageBoxService.Show(attempt.FailureReason, "Login Failed");
                    return false;
                }

                // Replaces the user loaded from Parms with the logon result, which can be null
                // when the check failed.
                this.InputUser = attempt.User;

                // In admin mode a failed logon leaves no user, so it is loaded again by Id.
                if (InputUser == null && AdminMode)
                {
                    InputUser = ServiceAgent.ServiceLocator.UserService.ById(Id);                                                          
                    
                }

            }

            // Checks run in this order and stop at the first failure: old "a", new "a", confirm
            // "b" shows only the same-as-old message.
            if (newpasword == oldpassword)
            {
                this._messageBoxService.Show("Password must be different from old password", "New Password Same as Old Passowrd");
                return false;
            }

            // Comes after the same-as-old check, so an empty new password with an empty old one
            // reports same-as-old instead of blank.
            if (newpasword.IsEmpty())
            {
                this._messageBoxService.Show("Password cannot be blank", "Password Blank");
                return false;
            }
            
            if (newpasword != confirmpassword)
            {
                this._messageBoxService.Show("New Password does not match Confirm Password", "Password Do Not Match");
                return false;
            }

            // Changes the password on the in-memory user first, then persists that user through
            // the user service.
            this.InputUser.ChangePassword(newpasword);
            ServiceAgent.ServiceLocator.UserService.ModifyAndUpdateDBCopy(this.InputUser);

            return true;
        }

        //----------------------- Command Pattern ---------------------------
        public ICommand SubmitCommand
        {

            get
            {

                // A new command object is built on every read of this property.
                return new DelegateCommand(this.Submit);

            }

        }

        private void Submit()
        {

            if (ChangeThePassword(OldPassword, NewPassword, ConfirmPassword))
            {
                // On any failed check the window stays open so the user can correct the fields.
                NavigationController.CloseChangePasswordWindow();
            }
        }
        //-------------------
        public ICommand CancelCommand
        {

            get
            {

                return new DelegateCommand(this.Cancel);

            }

        }

        private void Cancel()
        {

            // Closes without touching any user data.
            NavigationController.CloseChangePasswordWindow();

        }

    }
    /// <summary>
    /// Input from whoever opens the window: which user to change and whether the admin rules apply.
    /// </summary>
    public class ChangePasswordParms
    {
        public Int64 UserId
        {
            get;
            set;
        }
        //---------------------
        public bool AdminMode
        {
            get;
            set;
        }
    }
}
