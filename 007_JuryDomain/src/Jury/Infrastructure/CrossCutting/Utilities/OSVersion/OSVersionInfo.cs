using System;

namespace Jury.Infrastructure.CrossCutting.Utilities.OSVersion
{
    /// <summary>
    /// Names of the machine and of the signed-in account, for log rows, workstation preferences
    /// and Windows-authentication logons.
    /// </summary>
    public static class OSVersionInfo
    {
        public static string ComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// The account name the program runs under, without a domain; it is matched against
        /// User.UserName.
        /// </summary>
        public static string NetworkLogin()
        {
            return Environment.UserName;
        }
    }
}
