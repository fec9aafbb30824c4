// Stand-in for SQL Server: the Entity Framework 6 configuration that puts the data code on
// SQLite (System.Data.SQLite.EF6). A program's config file names it:
//   <entityFramework codeConfigurationType="SqlServerOnSqlite.SqlServerOnSqliteConfiguration, SqlServerOnSqlite" />
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.SQLite;

namespace SqlServerOnSqlite
{
    public class SqlServerOnSqliteConfiguration : DbConfiguration
    {
        public SqlServerOnSqliteConfiguration()
        {
            TSqlFunctions.Register();
            SetProviderFactory(SqliteProviderFactory.InvariantName, SqliteProviderFactory.Instance);
            SetProviderServices(SqliteProviderFactory.InvariantName, SqliteProviderServices.Instance);
            SetProviderFactoryResolver(new FactoryResolver());
            SetManifestTokenResolver(new TokenResolver());
            // A context built from a plain connection string opens a SQLite file.
            SetDefaultConnectionFactory(new SqliteConnectionFactory());
            // The schema is applied by the program's own DDL: no database initializer runs.
            AddDependencyResolver(new NoInitializerResolver());
        }

        private class FactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection is SqliteConnection) return SqliteProviderFactory.Instance;
                if (connection is SQLiteConnection) return SQLiteFactory.Instance;
                if (connection is EntityConnection) return EntityProviderFactory.Instance;
                throw new NotSupportedException("No provider for " + connection.GetType());
            }
        }

        /// <summary>The token comes from the connection string; no server is asked.</summary>
        private class TokenResolver : IManifestTokenResolver
        {
            public string ResolveManifestToken(DbConnection connection)
            {
                var builder = new SQLiteConnectionStringBuilder(connection.ConnectionString);
                return builder.DateTimeFormat.ToString();
            }
        }

        private class SqliteConnectionFactory : IDbConnectionFactory
        {
            public DbConnection CreateConnection(string nameOrConnectionString)
            {
                return new SqliteConnection(new SQLiteConnection(nameOrConnectionString));
            }
        }

        private class NoInitializerResolver : IDbDependencyResolver
        {
            public object GetService(Type type, object key)
            {
                // Entity Framework's default, CreateDatabaseIfNotExists, would build the schema
                // from the model; asked for any IDatabaseInitializer<TContext>, this answers
                // NullDatabaseInitializer<TContext> for the same context type.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDatabaseInitializer<>))
                {
                    return Activator.CreateInstance(typeof(NullDatabaseInitializer<>).MakeGenericType(type.GetGenericArguments()));
                }
                return null;
            }

            public System.Collections.Generic.IEnumerable<object> GetServices(Type type, object key)
            {
                var service = GetService(type, key);
                return service == null ? new object[0] : new[] { service };
            }
        }
    }
}
