using System;
using System.Data.Entity;
using System.IO;
using System.Reflection;
using Jury.Application.Custom;
using Jury.Infrastructure.DBContext;
using Jury.Infrastructure.Model;
using Jury.ServiceAgent.IOC;
using Microsoft.Practices.Unity;

namespace Jury.Tests.Application
{
    /// <summary>
    /// A fresh database file with the program's registrations for it: the context and every
    /// repository and service registered as ConfigureContainer does for one connection, the schema
    /// made by the logon service's database update.
    /// </summary>
    public sealed class AppDatabase : IDisposable
    {
        static AppDatabase()
        {
            DbConfiguration.SetConfiguration(new SqlServerOnSqlite.SqlServerOnSqliteConfiguration());
        }

        private readonly string _file = Path.Combine(Path.GetTempPath(), "jury-app-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly UnityIOCContainer _ioc = new UnityIOCContainer();

        public string Key { get { return "Data Source=" + _file; } }

        public AppDatabase()
        {
            // The body of ConfigureContainer.Configure for one connection whose key is the
            // connection string (the connection file itself is shared by every test).
            _ioc.Register<IDBContext, LockingEntities>(Key, new InjectionConstructor(Key));
            typeof(ConfigureContainer).GetMethod("ConfigureItems", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { _ioc, Key });
            var logon = Resolve<ILogonService>();
            logon.Init(0, "");
            logon.PerformDBUpdates();
        }

        public T Resolve<T>()
        {
            return _ioc.Resolve<T>(Key);
        }

        /// <summary>A new context on the same file, for setting up and reading back rows.</summary>
        public LockingEntities Context()
        {
            return new LockingEntities(Key);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (File.Exists(_file)) File.Delete(_file);
        }
    }
}
