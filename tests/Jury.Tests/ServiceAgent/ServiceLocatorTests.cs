/*
 * Runs in the "ServiceLocator" collection, so these tests take turns with the others that use the
 * process-wide ServiceLocator and ConnectionSingleton. Each test creates its own temp folder and
 * points |DataDirectory| at it, so the shared connection strings open new database files. The
 * constructor and Dispose both make connection 0 active, so every test starts and ends with it.
 * PerformDBUpdates builds the schema for whichever connection is active, and Activate switches the
 * database that later service calls use.
 */
using System;
using System.Collections;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Infrastructure.Model;
using Jury.ServiceAgent;
using Xunit;

namespace Jury.Tests.ServiceAgent
{
    /// <summary>
    /// ServiceLocator over the direct connection, with the connections of the shared
    /// JuryConnections.xml; each test gets fresh database files through |DataDirectory|.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ServiceLocatorTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "jury-locator-" + Guid.NewGuid().ToString("N"));

        public ServiceLocatorTests()
        {
            Directory.CreateDirectory(_folder);
            // ADO.NET and Entity Framework substitute |DataDirectory| in connection strings from
            // this AppDomain value.
            AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
            Activate(0);
        }

        public void Dispose()
        {
            Activate(0);
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // An IOException is ignored, so a file that is still locked does not fail an otherwise
            // passing test.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static JuryConnection Activate(int index)
        {
            // The assignment is also the return value, so callers get the connection that was just
            // made active.
            return ConnectionSingleton.Instance.ActiveConnection = ServiceLocator.Connections.Connections[index];
        }

        [Fact]
        public void PerformDBUpdates_CreatesTheSchemaOfANewDatabase()
        {
            ServiceLocator.LogonService.PerformDBUpdates();

            Assert.True(File.Exists(Path.Combine(_folder, "jury.db")));
            // Every mapped column of every table can be read; only the version is filled in.
            var context = new LockingEntities(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
            // Reflection finds every DbSet on the context, and counting each set runs a query
            // against its table, so any unmapped or missing column throws.
            foreach (var set in typeof(LockingEntities).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
            {
                // Only VersionInfoes holds a row, the one written by the schema update.
                Assert.Equal(set.Name == "VersionInfoes" ? 1 : 0, ((IEnumerable)set.GetValue(context)).Cast<object>().Count());
            }
            var version = Assert.Single(ServiceLocator.VersionInfoService.GetAll());
            Assert.Equal(DomainDBVersion.DomainEntitiesVersion().ToString(), version.DBVersion);
        }

        [Fact]
        public void CourtRoomService_AddsAndListsInTheActiveConnectionsDatabase()
        {
            ServiceLocator.LogonService.PerformDBUpdates();
            ServiceLocator.CourtRoomService.Add(new CourtRoom { Code = "101", Description = "North", CreateDate = DateTime.Now });

            // Connection 1 resolves to a different file in the same folder, so its freshly updated
            // database has no rooms.
            Activate(1);
            ServiceLocator.LogonService.PerformDBUpdates();
            Assert.Empty(ServiceLocator.CourtRoomService.GetAll());
            ServiceLocator.CourtRoomService.Add(new CourtRoom { Code = "202", Description = "South", CreateDate = DateTime.Now });

            Activate(0);
            // Switching back to connection 0 shows only the room added there.
            Assert.Equal("101 North", ServiceLocator.CourtRoomService.GetAll().Select(t => t.Code + " " + t.Description).Single());
        }

        [Fact]
        public void Logon_AcceptsTheRightPasswordAndRefusesAWrongOne()
        {
            var second = Activate(1);
            ServiceLocator.LogonService.PerformDBUpdates();
            var user = ServiceLocator.UserService.Add(new User { UserName = "Clerk", PasswordHash = "secret", FullName = "Cleo Clerk", Active = true, CreateDate = DateTime.Now });
            Activate(0);

            // The user was stored as "Clerk" but logs on as "clerk", so a successful logon shows
            // the name match ignores case. The refused logon leaves connection 0 active.
            var refused = ServiceLocator.Logon(new JuryConnection { ConnectionKey = second.ConnectionKey, UserName = "clerk", Password = "wrong" });
            Assert.False(refused.LoginAttempResult);
            Assert.NotEqual(second.ConnectionKey, ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);

            var accepted = ServiceLocator.Logon(new JuryConnection { ConnectionKey = second.ConnectionKey, UserName = "clerk", Password = "secret" });
            Assert.True(accepted.LoginAttempResult);
            Assert.Equal(user.Id, accepted.UserID);
            // The logon made its connection the active one.
            Assert.Equal(second.ConnectionKey, ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
        }
    }
}
