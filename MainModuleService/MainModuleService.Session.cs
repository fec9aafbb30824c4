using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.ServiceAgent.IOC;

namespace Jury.MainModuleService
{
    /// <summary>
    /// The session part of the application server. A successful Logon issues the security token that
    /// the client's active connection carries from then on; every other call must bring a token this
    /// server issued together with the user name it was issued to. Init/InitWithEndpoint, which the
    /// client sends before each call, set the user (and image service endpoint) the following calls
    /// run as. Faults carry the server's exception message to the client.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public partial class MainModuleService
    {
        private class Session
        {
            public string UserName;
            public long UserID;
            public string ServiceEndPoint;
        }

        private static readonly ConcurrentDictionary<string, Session> Sessions = new ConcurrentDictionary<string, Session>();

        /// <summary>
        /// The client initialises with this literal in place of a token before it has logged on.
        /// </summary>
        private const string LogonToken = "logon";

        /// <summary>
        /// The server's database: the active connection of its connection file.
        /// </summary>
        private static string ConnectionKey { get { return ConnectionSingleton.Instance.ActiveConnection.ConnectionKey; } }

        private Session CheckSession(string securityToken, string userName)
        {
            Session session;
            if (securityToken == null || !Sessions.TryGetValue(securityToken, out session) || session.UserName != userName)
                throw new InvalidOperationException("The security token is not valid for user " + userName + ".");
            return session;
        }

        /// <summary>
        /// The service T on the server's database for the session of the token, initialised by init
        /// with the session's user (and image service endpoint).
        /// </summary>
        private T Service<T>(string securityToken, string userName, Action<T, Session> init)
        {
            Session session = this.CheckSession(securityToken, userName);
            T service = IoCFactory.Instance.CurrentContainer.Resolve<T>(ConnectionKey);
            init(service, session);
            return service;
        }

        public JuryConnection Logon(string securityToken, string userName, JuryConnection connection)
        {
            ILogonService service = IoCFactory.Instance.CurrentContainer.Resolve<ILogonService>(ConnectionKey);
            service.Init(connection.UserID, connection.imageservice_endpoint_address);
            connection = service.Logon(connection);
            if (connection.LoginAttempResult)
            {
                connection.SecurityToken = Guid.NewGuid().ToString("N");
                Sessions[connection.SecurityToken] = new Session { UserName = connection.UserName, UserID = connection.UserID, ServiceEndPoint = connection.imageservice_endpoint_address };
            }
            return connection;
        }

        public void LogOff(string securityToken, string userName)
        {
            this.LogonService(securityToken, userName).LogOff();
            Session session;
            Sessions.TryRemove(securityToken, out session);
        }

        public void Init(string securityToken, string userName, long loggedinUserId)
        {
            if (securityToken == LogonToken)
                return;
            this.CheckSession(securityToken, userName).UserID = loggedinUserId;
        }

        public void InitWithEndpoint(string securityToken, string userName, long loggedinUserId, string serviceEndPoint)
        {
            Session session = this.CheckSession(securityToken, userName);
            session.UserID = loggedinUserId;
            session.ServiceEndPoint = serviceEndPoint;
        }

        public string GetWCFSiteVersion(string securityToken, string userName)
        {
            this.CheckSession(securityToken, userName);
            return typeof(MainModuleService).Assembly.GetName().Version.ToString();
        }
    }
}
