using System;
using System.Security.Cryptography;
using System.Text;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One database (or WCF service) a program can work against, as listed in the connection file,
    /// plus the session state of the user logged on through it.
    /// </summary>
    public class JuryConnection
    {
        private string _connectionPassword;
        private bool _connectionPasswordEncrypted;

        #region From the connection file
        /// <summary>
        /// The name the logon screen lists and remembers the connection by.
        /// </summary>
        public string FriendlyConnectionName { get; set; }

        /// <summary>
        /// The strip along the bottom of the main window that marks the connection (for example a
        /// test database): its colour (none hides it), its text colour, and its text (the friendly
        /// name when blank).
        /// </summary>
        public string BottomBarColor { get; set; }
        public string BottomBarTextColor { get; set; }
        public string BottomBarText { get; set; }

        /// <summary>
        /// Names the connection's registrations in the IoC container. With no ConnectionServer it
        /// is also the connection string handed to the DbContext.
        /// </summary>
        public string ConnectionKey { get; set; }

        /// <summary>
        /// SQL Server to build a connection string for; null when the key is the connection
        /// string itself.
        /// </summary>
        public string ConnectionServer { get; set; }
        public string ConnectionDatabase { get; set; }
        public string ConnectionUserID { get; set; }
        public string ConnectionPassword
        {
            get { return _connectionPassword; }
            set { _connectionPassword = value; _connectionPasswordEncrypted = false; }
        }
        public bool ConnectionIntegratedSecurity { get; set; }

        /// <summary>
        /// The password as the database login takes it: ConnectionPassword as written, or
        /// decrypted once EncryptPasswordIfNeeded has encrypted it.
        /// </summary>
        public string ConnectionPasswordDecrypted
        {
            get
            {
                if (!_connectionPasswordEncrypted) return _connectionPassword;
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(_connectionPassword), null, DataProtectionScope.CurrentUser));
            }
        }

        /// <summary>
        /// Replaces a plain ConnectionPassword by its encryption for the current Windows user, so
        /// the connection no longer carries the database password in clear (the logon hands the
        /// connection on, to the application server too). Does nothing when there is no password
        /// or it is encrypted already.
        /// </summary>
        public void EncryptPasswordIfNeeded()
        {
            if (_connectionPasswordEncrypted || string.IsNullOrEmpty(_connectionPassword)) return;
            _connectionPassword = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(_connectionPassword), null, DataProtectionScope.CurrentUser));
            _connectionPasswordEncrypted = true;
        }

        /// <summary>
        /// True to reach the services through the WCF endpoint instead of in-process.
        /// </summary>
        public bool WCFConnection { get; set; }
        public string WCF_EndPoint { get; set; }
        public string imageservice_endpoint_address { get; set; }

        /// <summary>
        /// The user the unattended programs (web site, phone line) act as until a real logon.
        /// </summary>
        public long DefaultLoginUserID { get; set; }
        public string DefaultUserName { get; set; }

        /// <summary>
        /// Table names whose changes are written to the Audit table, separated by commas.
        /// </summary>
        public string TablesToAuditCheck { get; set; }

        public bool HideWebLogin { get; set; }
        public bool KioskMode { get; set; }
        public bool UseWindowsAuthentication { get; set; }
        #endregion

        #region Session
        public long UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SecurityToken { get; set; }
        public bool LoginAttempResult { get; set; }
        public string WCF_ClientVersion { get; set; }
        public string MinWinVersion { get; set; }

        /// <summary>
        /// Why the client refused a logon the services accepted (for example a version below
        /// MinWinVersion).
        /// </summary>
        public string LoginFailureReason { get; set; }
        #endregion

        /// <summary>
        /// Shows which database (or application server) the connection reaches and who is logged
        /// on through it.
        /// </summary>
        public void ShowConnectionInfo()
        {
            var info = "Connection: " + FriendlyConnectionName + Environment.NewLine +
                       (WCFConnection ? "Application server: " + WCF_EndPoint
                                      : "Server: " + (ConnectionServer ?? ConnectionKey) + Environment.NewLine + "Database: " + ConnectionDatabase) + Environment.NewLine +
                       "User: " + UserName;
            System.Windows.Forms.MessageBox.Show(info, "Connection");
        }
    }
}
