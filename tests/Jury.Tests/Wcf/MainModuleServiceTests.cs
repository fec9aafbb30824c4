using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Jury.Domain.Entities;
using Jury.Infrastructure.Model;
using Jury.Infrastructure.Repositories;
using Jury.ServiceAgent;
using Xunit;

namespace Jury.Tests.Wcf
{
    /// <summary>
    /// The application server (MainModuleService) hosted in this process on 127.0.0.1 and reached
    /// through ServiceLocator with a WCF connection, on a database prepared here (in its own
    /// |DataDirectory|) for the default connection of JuryConnections.xml.
    /// </summary>
    [Collection("ServiceLocator")]
    public class MainModuleServiceTests : IClassFixture<MainModuleServiceTests.Server>, IDisposable
    {
        public class Server : IDisposable
        {
            public readonly string EndPoint;
            public readonly long UserId;
            private readonly string _folder = Path.Combine(Path.GetTempPath(), "jury-wcf-" + Guid.NewGuid().ToString("N"));
            private readonly ServiceHost _host;

            public Server()
            {
                Directory.CreateDirectory(_folder);
                AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
                var key = ServiceLocator.Connections.GetDefaultConnection().ConnectionKey;
                Assert.True(new DBChangesRepository(new LockingEntities(key)).MakeDBChanges(DomainDBVersion.DomainEntitiesVersion()));
                var context = new LockingEntities(key);
                var user = new User { UserName = "admin", PasswordHash = "secret", FullName = "Ada Admin", Active = true, CreateDate = DateTime.Now };
                context.Users.Add(user);
                context.Pools.Add(new Pool { Description = "March", StartDate = new DateTime(2026, 3, 2), CreateDate = DateTime.Now });
                context.Pools.Add(new Pool { Description = "April", StartDate = new DateTime(2026, 4, 6), CreateDate = DateTime.Now });
                context.Pools.Add(new Pool { Description = "June", StartDate = new DateTime(2026, 6, 1), CreateDate = DateTime.Now });
                context.Save();
                UserId = user.Id;

                var port = new TcpListener(IPAddress.Loopback, 0);
                port.Start();
                EndPoint = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/MainModuleService.svc";
                port.Stop();
                _host = Jury.MainModuleService.Program.CreateHost(EndPoint);
                _host.Open();
            }

            public void Dispose()
            {
                _host.Close();
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(_folder, true); } catch (IOException) { }
            }
        }

        private readonly Server _server;

        /// <summary>Each test starts, and leaves the next one, on the default connection (a logon makes its own active).</summary>
        public MainModuleServiceTests(Server server)
        {
            _server = server;
            ConnectionSingleton.Instance.ActiveConnection = ServiceLocator.Connections.GetDefaultConnection();
        }

        public void Dispose()
        {
            ConnectionSingleton.Instance.ActiveConnection = ServiceLocator.Connections.GetDefaultConnection();
        }

        private JuryConnection Logon(bool wcf, string password = "secret")
        {
            return ServiceLocator.Logon(new JuryConnection { ConnectionKey = ServiceLocator.Connections.GetDefaultConnection().ConnectionKey, WCFConnection = wcf, WCF_EndPoint = _server.EndPoint, UserName = "admin", Password = password });
        }

        [Fact]
        public void CourtRoomService_AddsAndListsThroughTheServer()
        {
            var session = Logon(true);
            Assert.True(session.LoginAttempResult);
            Assert.NotNull(session.SecurityToken);
            Assert.Equal(typeof(Jury.MainModuleService.Program).Assembly.GetName().Version.ToString(), ServiceLocator.WCFVersion());

            var added = ServiceLocator.CourtRoomService.Add(new CourtRoom { Code = "101", Description = "North", Active = true });
            Assert.NotEqual(0, added.Id);

            var room = Assert.Single(ServiceLocator.CourtRoomService.GetAll(), t => t.Code == "101");
            Assert.Equal("North", room.Description);
            // The server ran the service as the user who logged on.
            Assert.Equal(_server.UserId, room.CreateByUserId);
        }

        [Fact]
        public void CustomServices_ReturnWhatTheDirectConnectionReturns()
        {
            var filter = new PoolSearchFilter { StartDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 4, 30), SearchStartDateInsteadofCreateDate = true };

            var direct = Logon(false);
            var directPools = ServiceLocator.VenireService.SearchPools(filter);

            var wcfFailed = Logon(true, "wrong");
            var wcf = Logon(true);
            var wcfPools = ServiceLocator.VenireService.SearchPools(filter);

            Assert.False(wcfFailed.LoginAttempResult);
            Assert.Null(wcfFailed.SecurityToken);
            Assert.True(wcf.LoginAttempResult);
            Assert.Equal(new object[] { direct.UserID, direct.UserName, direct.MinWinVersion }, new object[] { wcf.UserID, wcf.UserName, wcf.MinWinVersion });
            Assert.Equal(new[] { "March", "April" }, directPools.Select(t => t.Description).ToArray());
            Assert.Equal(directPools.Select(t => t.Id + " " + t.Description + " " + t.StartDate).ToArray(), wcfPools.Select(t => t.Id + " " + t.Description + " " + t.StartDate).ToArray());
        }

        [Fact]
        public void ServerFaults_ReachTheClient()
        {
            Assert.True(Logon(true).LoginAttempResult);
            ServiceLocator.LogOff();

            // The ended session's token is refused: the server's fault comes through the call...
            Assert.ThrowsAny<FaultException>(() => ServiceLocator.CourtRoomService.GetAll());
            // ...and the version check wraps it after its retries.
            var wrapped = Assert.Throws<Exception>(() => ServiceLocator.WCFVersion());
            Assert.IsAssignableFrom<FaultException>(wrapped.InnerException);
        }
    }
}
