// Stand-in for SQL Server: the ADO.NET provider that Entity Framework sees. It passes everything
// to System.Data.SQLite, and takes the parameter objects that code written for SQL Server hands
// to Database.SqlQuery/ExecuteSqlCommand (SqlParameter), binding their names and values on SQLite.
// T-SQL batches and stored procedure calls that SQLite cannot run as one statement go to TSqlBatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.SQLite;

namespace SqlServerOnSqlite
{
    public sealed class SqliteProviderFactory : DbProviderFactory
    {
        public const string InvariantName = "SqlServerOnSqlite";
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        public override DbConnection CreateConnection() { return new SqliteConnection(new SQLiteConnection()); }
        public override DbCommand CreateCommand() { return new SqliteCommand(new SQLiteCommand(), null); }
        public override DbParameter CreateParameter() { return new SQLiteParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new SQLiteConnectionStringBuilder(); }
    }

    public sealed class SqliteConnection : DbConnection
    {
        internal readonly SQLiteConnection Inner;

        // SQL Server gives every open inside one System.Transactions transaction the same
        // connection back; SQLite would open another one that waits on the first one's lock.
        // Opens inside a transaction therefore share one connection per database, kept open
        // until the transaction ends.
        private static readonly Dictionary<string, SQLiteConnection> Shared = new Dictionary<string, SQLiteConnection>();
        private SQLiteConnection _shared;

        /// <summary>The connection the commands run on.</summary>
        internal SQLiteConnection Active { get { return _shared ?? Inner; } }

        public SqliteConnection(SQLiteConnection inner)
        {
            Inner = inner;
            if (!string.IsNullOrEmpty(Inner.ConnectionString))
                Inner.ConnectionString = WithMappedIsolationLevels(Inner.ConnectionString);
            Inner.StateChange += (s, e) => OnStateChange(e);
        }

        /// <summary>
        /// SQL Server takes every isolation level (the repositories read at ReadUncommitted);
        /// SQLite's provider refuses the ones it lacks unless asked to map them onto its own.
        /// </summary>
        static string WithMappedIsolationLevels(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString)) return connectionString ?? "";
            var builder = new SQLiteConnectionStringBuilder(connectionString);
            builder.Flags |= SQLiteConnectionFlags.MapIsolationLevels;
            return builder.ToString();
        }

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = WithMappedIsolationLevels(value); } }
        public override string Database { get { return Active.Database; } }
        public override string DataSource { get { return Active.DataSource; } }
        /// <summary>
        /// This is SQLite's version string, not SQL Server's, so code that reads ServerVersion as a
        /// SQL Server version number sees another format.
        /// </summary>
        public override string ServerVersion { get { return Active.ServerVersion; } }
        public override ConnectionState State { get { return _shared != null ? ConnectionState.Open : Inner.State; } }
        public override int ConnectionTimeout { get { return Inner.ConnectionTimeout; } }
        protected override DbProviderFactory DbProviderFactory { get { return SqliteProviderFactory.Instance; } }

        public override void Open()
        {
            var transaction = System.Transactions.Transaction.Current;
            if (transaction == null)
            {
                Inner.Open();
                return;
            }
            string key = transaction.TransactionInformation.LocalIdentifier + "|" + Inner.ConnectionString;
            lock (Shared)
            {
                if (!Shared.TryGetValue(key, out _shared))
                {
                    var shared = new SQLiteConnection(Inner.ConnectionString);
                    shared.Open();
                    Shared.Add(key, shared);
                    transaction.TransactionCompleted += (s, e) =>
                    {
                        lock (Shared) Shared.Remove(key);
                        shared.Dispose();
                    };
                    _shared = shared;
                }
            }
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (_shared == null)
            {
                Inner.Close();
                return;
            }
            _shared = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName) { Active.ChangeDatabase(databaseName); }
        public override void EnlistTransaction(System.Transactions.Transaction transaction) { Active.EnlistTransaction(transaction); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Active.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new SqliteCommand(Active.CreateCommand(), this); }

        protected override void Dispose(bool disposing)
        {
            _shared = null;
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqliteCommand : DbCommand
    {
        internal readonly SQLiteCommand Inner;
        private SqliteConnection _connection;
        private readonly SqliteParameterCollection _parameters;

        public SqliteCommand(SQLiteCommand inner, SqliteConnection connection)
        {
            Inner = inner;
            _connection = connection;
            _parameters = new SqliteParameterCollection(inner.Parameters);
        }

        public override string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }
        public override int CommandTimeout { get { return Inner.CommandTimeout; } set { Inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return Inner.DesignTimeVisible; } set { Inner.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return Inner.UpdatedRowSource; } set { Inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set
            {
                _connection = (SqliteConnection)value;
                Inner.Connection = _connection == null ? null : _connection.Active;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Inner.Transaction; }
            set { Inner.Transaction = (SQLiteTransaction)value; }
        }

        public override void Cancel() { Inner.Cancel(); }
        public override void Prepare() { Inner.Prepare(); }
        public override int ExecuteNonQuery() { Bind(); return TSqlCommands.Rewrite(this) ? Inner.ExecuteNonQuery() : TSqlBatch.ExecuteNonQuery(this); }
        public override object ExecuteScalar() { Bind(); return TSqlCommands.Rewrite(this) ? Inner.ExecuteScalar() : TSqlBatch.ExecuteScalar(this); }
        protected override DbParameter CreateDbParameter() { return Inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Bind(); return TSqlCommands.Rewrite(this) ? Inner.ExecuteReader(behavior) : TSqlBatch.ExecuteReader(this); }

        /// <summary>Runs the command on the connection its connection uses now.</summary>
        private void Bind()
        {
            if (_connection != null && Inner.Connection != _connection.Active) Inner.Connection = _connection.Active;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The command's parameters. A parameter of another provider is bound by its name (given the
    /// '@' prefix when it has none, as SQL Server allows) and value.
    /// </summary>
    public sealed class SqliteParameterCollection : DbParameterCollection
    {
        private readonly SQLiteParameterCollection _inner;

        public SqliteParameterCollection(SQLiteParameterCollection inner) { _inner = inner; }

        private static SQLiteParameter ToSqlite(object value)
        {
            var sqlite = value as SQLiteParameter;
            if (sqlite != null) return sqlite;
            var other = (DbParameter)value;
            var name = other.ParameterName ?? "";
            if (name.Length > 0 && "@:$".IndexOf(name[0]) < 0) name = "@" + name;
            // Only the name, value and direction are copied. SqlDbType, Size, Precision and Scale
            // of a SqlParameter are dropped. An output value is set on the copy, never on the
            // object the caller passed, whereas SqlClient writes it back to that object.
            return new SQLiteParameter(name, other.Value) { Direction = other.Direction };
        }

        public override int Count { get { return _inner.Count; } }
        public override object SyncRoot { get { return _inner.SyncRoot; } }
        public override int Add(object value) { return _inner.Add(ToSqlite(value)); }

        public override void AddRange(Array values)
        {
            foreach (var value in values) Add(value);
        }

        public override void Clear() { _inner.Clear(); }
        /// <summary>
        /// These lookups go straight to SQLite's collection, which holds the copies and not the
        /// SqlParameter that was added, so they do not find that object as SqlParameterCollection
        /// would.
        /// </summary>
        public override bool Contains(object value) { return _inner.Contains(value); }
        public override bool Contains(string value) { return _inner.Contains(value); }
        public override void CopyTo(Array array, int index) { _inner.CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return _inner.GetEnumerator(); }
        public override int IndexOf(object value) { return _inner.IndexOf(value); }
        public override int IndexOf(string parameterName) { return _inner.IndexOf(parameterName); }
        public override void Insert(int index, object value) { _inner.Insert(index, ToSqlite(value)); }
        public override void Remove(object value) { _inner.Remove(value); }
        public override void RemoveAt(int index) { _inner.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { _inner.RemoveAt(parameterName); }
        /// <summary>
        /// Getting a parameter back gives the SQLiteParameter copy, not the object that was added.
        /// </summary>
        protected override DbParameter GetParameter(int index) { return _inner[index]; }
        protected override DbParameter GetParameter(string parameterName) { return _inner[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { _inner[index] = ToSqlite(value); }
        protected override void SetParameter(string parameterName, DbParameter value) { _inner[parameterName] = ToSqlite(value); }
    }

    /// <summary>System.Data.SQLite.EF6's provider services, handing out commands of this provider.</summary>
    public sealed class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        private readonly DbProviderServices _inner = (DbProviderServices)((IServiceProvider)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance)
            .GetService(typeof(DbProviderServices));

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new CommandDefinition(_inner.CreateCommandDefinition(providerManifest, commandTree));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return _inner.GetProviderManifestToken(((SqliteConnection)connection).Inner);
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return _inner.GetProviderManifest(manifestToken);
        }

        private sealed class CommandDefinition : DbCommandDefinition
        {
            private readonly DbCommandDefinition _inner;

            public CommandDefinition(DbCommandDefinition inner) { _inner = inner; }

            public override DbCommand CreateCommand()
            {
                return new SqliteCommand((SQLiteCommand)_inner.CreateCommand(), null);
            }
        }
    }
}
