/*
 * Checks user credentials against the user repository and records logons and logoffs on the
 * current workstation record. Init passes the logged-in user id to every dependency and routes
 * report files saved by the DB changes repository to the image service. GetUserByLoginAndPassword
 * returns either a failure reason or the matching user. Logon first brings the database up to the
 * domain entities version, then matches the connection's name, or the Windows network login, and
 * stamps the workstation. LogOff marks that same workstation record as logged off.
 */
namespace Jury.Application.Custom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Jury.Infrastructure.CrossCutting.Utilities.OSVersion;
    using Jury.Domain.Entities;
    using Application.CRUD;
    using Jury.Infrastructure.CrossCutting.Utilities.Logging;
    using Jury.Domain;
    using System.Data;
    using Jury.Infrastructure.CrossCutting.Utilities.Password;
    using Jury.Domain.Repositories;

    /// <summary>
    /// Logon managment
    /// </summary>
    public class LogonService : ILogonService
    {
        IUserRepository _userRepository;
        IWorkStationService _workStationService;
        IDBChangesRepository _dBChangesRepository;
        private IImageManagementService _imageManagementService;

        public LogonService(IUserRepository userRepository, IWorkStationService workStationService, IDBChangesRepository dBChangesRepository, IImageManagementService imageManagementService)
        {
            _userRepository = userRepository;
            _workStationService = workStationService;
            _dBChangesRepository = dBChangesRepository;
            _imageManagementService = imageManagementService;
        }

        long _loggedinUserId;
        /// <summary>
        /// Only the image service also receives the endpoint. Each call adds another handler to
        /// ReportFileSaved, so calling Init twice would forward every saved report file twice.
        /// </summary>
        public void Init(long loggedinUserId, string serviceEndPoint)
        {
            _loggedinUserId = loggedinUserId;

            _userRepository.Init(loggedinUserId);
            _workStationService.Init(loggedinUserId);
            _dBChangesRepository.Init(loggedinUserId);
            _imageManagementService.Init(loggedinUserId, serviceEndPoint);

            _dBChangesRepository.ReportFileSaved += new SaveReportFileEventHandler(SaveFile);
        }
        private void SaveFile(string share, string file, byte[] ba)
        {
            _imageManagementService.SaveFile(share, file, ba);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure returns with User left null: blank
        /// login, blank password, unknown name, wrong password, then inactive account.
        /// </summary>
        public GetUserAttempt GetUserByLoginAndPassword(string login, string passWord)
        {
            GetUserAttempt userAttempt = new GetUserAttempt();

            // Null and whitespace-only values both count as blank, since "  " trims to "".
            if ((login ?? "").Trim() == "")
            { userAttempt.FailureReason = "UserName cannot be blank"; return userAttempt; }

            if ((passWord ?? "").Trim() == "")
            { userAttempt.FailureReason = "Password cannot be blank"; return userAttempt; }

            // GetAll returns the full list, so matching happens in memory. It ignores case and
            // surrounding spaces, so " Admin " finds stored "admin", and the first such user wins.
            User user = _userRepository.GetAll().Where(t => (t.UserName ?? "").Trim().ToLower() == login.ToLower().Trim()).FirstOrDefault();
            // The name test repeats the filter's own condition, so this branch fails only when no
            // user was found.
            if (user == null || (user.UserName ?? "").Trim().ToLower() != login.ToLower().Trim())
            { userAttempt.FailureReason = "Invalid UserName/Password"; return userAttempt; }

            // A null or zero AgentId selects a plain text comparison; any other value selects a
            // salted hash check.
            if (user.AgentId.GetValueOrDefault() == 0)
            {
                // jury user = unsalted password in the database
                if ((user.PasswordHash ?? "").Trim() != passWord.Trim())
                {
                    userAttempt.FailureReason = "Invalid UserName / Password";
                    return userAttempt;
                }
            }
            else
            { 
                // mobile user = salted password in the database
                if (PasswordHash.ValidatePassword(passWord.NullSafeTrim(), user.PasswordHash.NullSafeTrim()) == false)
                {
                    userAttempt.FailureReason = "Invalid UserName / Password";
                    return userAttempt;
                }
            }

            // A null Active counts as inactive, so a correct password still fails here.
            if (!user.Active.HasValue || user.Active.Value == false)
            { userAttempt.FailureReason = "User Account is not Active"; return userAttempt; }

            userAttempt.User = user;

            return userAttempt;
        }

        public void PerformDBUpdates()
        {
            Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("DBUpdates - Begin");
            _dBChangesRepository.MakeDBChanges(DomainDBVersion.DomainEntitiesVersion());
            Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("DBUpdates - End");
        }

        /// <summary>
        /// Returns the same connection object after changing it. On success it sets
        /// LoginAttempResult, UserName (replaced by the full name), UserID and MinWinVersion.
        /// </summary>
        public JuryConnection Logon(JuryConnection connection)
        {
            Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("DBUpdates - Begin");
            // Every logon runs the same schema update as PerformDBUpdates before any users are
            // read.
            _dBChangesRepository.MakeDBChanges(DomainDBVersion.DomainEntitiesVersion());
            Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("DBUpdates - End");

            List<User> users = this._userRepository.GetAll();

            string UserName = connection.UserName.ToLower();

            if (connection.UseWindowsAuthentication)
            {
                // With Windows authentication the typed name is ignored and the network login is
                // matched instead.
                UserName = OSVersionInfo.NetworkLogin().ToLower();
            }

            // A wrong password or an inactive account moves on to the next user, so among users
            // sharing a name the first one that passes both checks is logged on.
            foreach (User user in users)
            {
                if ((user.UserName ?? "").ToLower() == UserName)
                {
                    // Kiosk mode and Windows authentication both skip the password check, leaving
                    // only the name and Active status to decide.
                    if ((connection.KioskMode == false) && (!connection.UseWindowsAuthentication))
                    {
                        // jury user = unsalted password, mobile user = salted password in the database
                        if (user.AgentId.GetValueOrDefault() == 0)
                        {
                            // Only the stored value is trimmed here, so a typed "abc " does not
                            // match a stored "abc", unlike in GetUserByLoginAndPassword.
                            if ((user.PasswordHash ?? "").Trim() != connection.Password)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (PasswordHash.ValidatePassword(connection.Password.NullSafeTrim(), user.PasswordHash.NullSafeTrim()) == false)
                            {
                                continue;
                            }
                        }

                    }

                    if ((user.Active ?? false)) // Note: ?? false ensures value is cast to a Boolean
                    {
                        connection.LoginAttempResult = true;

                        // Note: loggin on using username is no longer valid. Use Connection.UserName as a 'bridge' for putting the full name of the user in the connection.
                        connection.UserName = user.FullName;
                        connection.UserID = user.Id;
                        
                        // Update workstation usage
                        WorkStation workstation = WorkStation.GetCurrentUpdatedWorkStation(this._workStationService.GetAll());
                        workstation.ApplicationLoginID = user.Id;
                        workstation.ApplicationLoginUser = user.UserName;
                        workstation.ApplicationLoginFullName = user.FullName;

                        // The Entry Assembly will be null if this code is being called by the WCF service
                        System.Reflection.Assembly clientApplication = System.Reflection.Assembly.GetEntryAssembly();
                        if (clientApplication == null)
                        {
                            workstation.ApplicationVersion = connection.WCF_ClientVersion; // This was loaded by the Sender
                        }
                        else
                        {
                            workstation.ApplicationVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                        }

                        // The timestamp comes from the user repository rather than the local
                        // clock.
                        workstation.LastLogon = _userRepository.GetCurrentDateTime();
                        workstation.LoggedOn = true;

                        // On a workstation's first logon, FirstLogon and LastLogoff both take the
                        // logon time, so neither stays null.
                        if (workstation.FirstLogon == null)
                            workstation.FirstLogon = workstation.LastLogon;
                        if (workstation.LastLogoff == null)
                            workstation.LastLogoff = workstation.LastLogon;

                        this._workStationService.Modify(workstation);
                        Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("Logged On: " + workstation.ApplicationLoginUser + " (" + workstation.ApplicationLoginID.ToString() + ") PC=" + workstation.WorkstationName);

                        // The minimum Windows version stored in the database is passed back to the
                        // client, trimmed.
                        connection.MinWinVersion = _dBChangesRepository.GetstringWindowsVersion().NullSafeTrim();

                        return connection;
                    }
                }
            }

            // Reached when no user matches the name and also passes the password and active
            // checks.
            connection.LoginAttempResult = false;
            return connection;
        }

        public void LogOff()
        {
            try
            {
                WorkStation workstation = WorkStation.GetCurrentUpdatedWorkStation(this._workStationService.GetAll());
                // An Id of 0 means the workstation has no stored record, so nothing is written.
                if (workstation.Id == 0)
                {
                    return;
                }

                // Any exception here is swallowed by the catch, so LogOff never fails for its
                // caller.
                workstation.LastLogoff = _userRepository.GetCurrentDateTime();
                workstation.LoggedOn = false;

                this._workStationService.Modify(workstation);
            }
            catch (Exception)
            {
                // do not raise an exception if there isn't a record to log off
            }
        }
    }
}
