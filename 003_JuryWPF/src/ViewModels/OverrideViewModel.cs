/*
 * Drives the override dialog, where a user authorises an action that needs a permission. The
 * caller supplies an OverrideParams object through Parms, which fills the prompt and prefills the
 * login with the current connection's user. Succeed requires a reason, verifies the credentials
 * against the domain or the stored user record, confirms the permission, logs the override and
 * sets OverrideSucceeded before closing the window. Fail sets it false and closes, so the outcome
 * travels back on the same OverrideParams object.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.ServiceAgent;
using Jury.WPF.Views;
using Jury.Infrastructure.CrossCutting.Utilities.Password;

namespace Jury.WPF.ViewModels
{
    public class OverrideViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private OverrideParams _parms;

        public OverrideParams Parms
        {
            get { return _parms; }
            set 
            { 
                _parms = value;
                FriendlyText = _parms.Prompt;
                // The active connection's UserID must match a user in the full list, because the
                // login is read from the first match without a null check.
                Login = ServiceLocator.UserService.GetAll().Where(t => t.Id == ConnectionSingleton.Instance.ActiveConnection.UserID).FirstOrDefault().UserName;
                PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        private string _freindlyText = "Override";
        private string _login = "";
        private string _password = "";
        private string _reason = "";

        /// <summary>
        /// Selects domain credential validation instead of the stored-password check in Succeed.
        /// </summary>
        private bool _windowsAuthentication = false;

        public bool WindowsAuthentication
        {
            get
            {
                return _windowsAuthentication;
            }
            set
            {
                _windowsAuthentication = value;
                PropertyChanged(this, new PropertyChangedEventArgs("WindowsAuthentication"));
            }
        }

        public ICommand SucceedCommand
        {
            get { return new SimpleDelegateCommand(Succeed); }
        }
        private void Succeed()
        {
            // A reason is required because it becomes the logged override text. Without one,
            // nothing else is checked.
            if (Reason.IsEmpty())
            {
                _messageBoxService.Show("Please enter a reason.", "Missing Reason", MessageboxService.GenericMessageBoxButton.Ok, OverrideView.GetInstance() );
                return;
            }

            // The user record is found by a trimmed, case-insensitive name match. Both branches
            // need it for the permission lookup, and the local branch also needs it for the
            // password.
            var u = ServiceLocator.UserService.GetAll().FirstOrDefault(t => t.UserName.NullSafeTrimToLower() == Login.NullSafeTrimToLower());

            bool approved = false;
            if (WindowsAuthentication)
            {
                using (var context = new PrincipalContext(ContextType.Domain))
                {
                    // Domain mode refuses an empty password before asking the domain, and the
                    // domain must accept the credentials. The name must also belong to an active
                    // user here; a null Active counts as inactive.
                    approved = !string.IsNullOrEmpty(Password) && context.ValidateCredentials(Login, Password, ContextOptions.Negotiate);
                    if (u == null || !(u.Active ?? false)) approved = false;
                }
            }
            else
            {
                if (u != null && (u.UserName ?? "").ToLower() == Login.NullSafeTrim().ToLower())
                {
                    if (u.Active.GetValueOrDefault(false))
                    {
                        // Local mode depends on AgentId. With 0, the stored PasswordHash text is
                        // compared directly with the typed password after trimming. With 1, the
                        // typed password is validated against it as a hash. Any other AgentId is
                        // never approved, and a null AgentId counts as 0.
                        if ((u.AgentId.GetValueOrDefault() == 0 && (u.PasswordHash ?? "").Trim() == Password.NullSafeTrim()) // decrypted password check
                            ||
                            (u.AgentId.GetValueOrDefault() == 1 && PasswordHash.ValidatePassword(Password.NullSafeTrim(), u.PasswordHash.NullSafeTrim())) // or encrypted password check
                            )
                        {
                            approved = true;
                        }
                    }
                }
            }

            if (approved)
            {
                // In both branches, approval implies the user was found, so u.Id is available
                // here. Valid credentials still fail without the permissions named in Parms.
                if (ServiceLocator.PermissionService.DoesHavePermission(_parms.Permissions, u.Id))
                {
                    // A successful override is recorded twice: once as a LogInfo entry with type
                    // Override, the approving login as source and the permissions string in
                    // LogStack, and once as a trace line.
                    var logInfo = LogInfo.CreateNew(Reason);
                    logInfo.LogType = "Override";
                    logInfo.LogSource = Login;
                    logInfo.LogStack = _parms.Permissions;
                    ServiceLocator.LogInfoService.Add(logInfo);
                    TraceLogging.LogInfo("Override: " + _parms.Permissions + " Reason: " + Reason);
                    // OverrideSucceeded is set before the window closes, so anything reading Parms
                    // after the close sees the outcome.
                    Parms.OverrideSucceeded = true;
                    NavigationController.CloseOverrideWindow();
                }
                else
                {
                    _messageBoxService.Show("Login does not have permission.", "Access Denied", MessageboxService.GenericMessageBoxButton.Ok, OverrideView.GetInstance() );
                }
            }
            else
            {
                _messageBoxService.Show("User/Password incorrect", "Access Denied", MessageboxService.GenericMessageBoxButton.Ok, OverrideView.GetInstance() );
            }
        }

        public ICommand FailCommand
        {
            get { return new SimpleDelegateCommand(Fail); }
        }
        private void Fail()
        {
            // Reports failure regardless of anything typed in the dialog.
            Parms.OverrideSucceeded = false;
            NavigationController.CloseOverrideWindow();
        }

        public string FriendlyText
        {
            get
            {
                return _freindlyText;
            }
            set
            {
                _freindlyText = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FriendlyText"));
            }
        }

        public string Login
        {
            get
            {
                return _login;
            }
            set
            {
                _login = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Login"));
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Password"));
            }
        }

        public string Reason
        {
            get
            {
                return _reason;
            }
            set
            {
                _reason = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Reason"));
            }
        }
    }

    /// <summary>
    /// Carries the prompt text and the permissions to check into the dialog, and the
    /// OverrideSucceeded outcome back out to the caller.
    /// </summary>
    public class OverrideParams
    {
        public bool OverrideSucceeded{get;set;}
        public string  Prompt { get; set; }
        public string  Permissions { get; set; }
        public bool     ForceOverride{get;set;}

    }
}
