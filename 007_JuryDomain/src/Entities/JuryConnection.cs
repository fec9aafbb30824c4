namespace Jury.Domain.Entities
{
    /// <summary>
    /// One database (or WCF service) a program can work against, as listed in the connection file,
    /// plus the session state of the user logged on through it.
    /// </summary>
    public class JuryConnection
    {
        #region From the connection file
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
        public string ConnectionPassword { get; set; }
        public bool ConnectionIntegratedSecurity { get; set; }

        /// <summary>
        /// The password as the database login takes it. The file holds it as written.
        /// </summary>
        public string ConnectionPasswordDecrypted { get { return ConnectionPassword; } }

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
        #endregion
    }
}
