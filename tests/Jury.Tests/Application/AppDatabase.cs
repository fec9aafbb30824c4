using System;
using System.IO;
using Jury.Application.Custom;
using Jury.Infrastructure.Model;
using Jury.ServiceAgent;
using Jury.ServiceAgent.IOC;

namespace Jury.Tests.Application
{
    /// <summary>
    /// A fresh database with the program's registrations for it: the repositories and services of
    /// the default connection of JuryConnections.xml, resolved from the program's container with
    /// |DataDirectory| pointed at a new folder, the schema made by the logon service's database
    /// update. Tests using it run in the ServiceLocator collection.
    /// </summary>
    public sealed class AppDatabase : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "jury-app-" + Guid.NewGuid().ToString("N"));

        public string Key { get { return ServiceLocator.Connections.GetDefaultConnection().ConnectionKey; } }

        public AppDatabase()
        {
            Directory.CreateDirectory(_folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
            var logon = Resolve<ILogonService>();
            logon.Init(0, "");
            logon.PerformDBUpdates();
        }

        public T Resolve<T>()
        {
            return IoCFactory.Instance.CurrentContainer.Resolve<T>(Key);
        }

        /// <summary>A new context on the same database, for setting up and reading back rows.</summary>
        public LockingEntities Context()
        {
            return new LockingEntities(Key);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }
    }
}
