/*
 * Keeps one process-wide record of the loaded connection list and of the connection in use. The
 * list loads lazily on its first read. The active connection is either taken as the default from
 * that list on first read or set by callers, and each change copies its audit-table setting into
 * LockingEntities.TablesToAudit.
 */
using System;
using System.Linq;
using Jury.Infrastructure.Model;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent
{
    public class ConnectionSingleton
    {
        /// <summary>
        /// Created during type initialization, so Instance returns this same object on every read.
        /// </summary>
        private static readonly ConnectionSingleton instance = new ConnectionSingleton();
        private JuryConnections _juryConnections = null;
        private JuryConnection _activeConnection = null;


        public static ConnectionSingleton Instance
        {
            get
            {
                return instance;
            }
        }

        public JuryConnections Connections
        {
            get
            {
                if (_juryConnections == null)
                {
                    _juryConnections = new JuryConnections();
                    // Loaded only on this first read; later reads reuse the same list.
                    _juryConnections.ReLoadConnections();
                }

                return _juryConnections;
            }
        }

        public JuryConnection ActiveConnection
        {
            get
            {
                // Reading Connections first fills _juryConnections, which the next line uses
                // directly. With an empty list the getter returns null and tries again on later
                // reads.
                if ((_activeConnection == null) && (Connections != null && Connections.Connections.Count() > 0))
                {
                    _activeConnection = _juryConnections.GetDefaultConnection();

                    //these are special temp things for this project. Actual login info comes when login to a particular environment.
                    _activeConnection.UserID = _activeConnection.DefaultLoginUserID;
                    _activeConnection.UserName = _activeConnection.DefaultUserName;
                    _activeConnection.Password = ""; 

                    UpdateAuditTracking();
                }    
                return _activeConnection;
            }

            set
            {
                _activeConnection = value;
                UpdateAuditTracking();
            }
        }

        public void UpdateAuditTracking()
        {
            // Needs a non-null active connection; audit settings follow whichever connection was
            // set last.
            LockingEntities.TablesToAudit = _activeConnection.TablesToAuditCheck;
        }
    }
}
