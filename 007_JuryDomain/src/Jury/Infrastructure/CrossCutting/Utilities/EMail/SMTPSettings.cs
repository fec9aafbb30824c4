namespace Jury.Infrastructure.CrossCutting.Utilities.EMail
{
    /// <summary>
    /// Mail server and sender the program sends with (Setting.GetSMTPSettings fills it from the
    /// settings). No Server means mail is not set up, and callers send nothing.
    /// </summary>
    public class SMTPSettings
    {
        public string Server { get; set; }
        /// <summary>0 takes the SMTP default port, 25.</summary>
        public int Port { get; set; }
        public bool EnableSSL { get; set; }
        /// <summary>Empty for a server that takes mail without signing in.</summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>Sender used when a send names none.</summary>
        public string FromEmailAddress { get; set; }
        public string FromEmailName { get; set; }
    }
}
