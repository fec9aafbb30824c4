// Stand-in for SQL Server: hands SQLite the program's T-SQL rewritten by TSqlRewriter, just before
// each command of the stand-in's provider runs (batches and procedures are left whole for TSqlBatch).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace SqlServerOnSqlite
{
    internal static class TSqlCommands
    {
        // Date column names per database, read from the schema when first needed.
        private static readonly ConcurrentDictionary<string, ISet<string>> DateColumns = new ConcurrentDictionary<string, ISet<string>>();

        // The text each command was last rewritten to, so that a command run again is not
        // rewritten again.
        private static readonly ConditionalWeakTable<DbCommand, string> Rewritten = new ConditionalWeakTable<DbCommand, string>();

        // Marks a text left whole for TSqlBatch, which runs it statement by statement.
        private const string Batch = "\0batch:";

        /// <summary>
        /// Rewrites the command's T-SQL for SQLite; false when TSqlBatch is to run it instead.
        /// </summary>
        internal static bool Rewrite(DbCommand command)
        {
            var sql = command.CommandText;
            string done;
            if (Rewritten.TryGetValue(command, out done) && (done == sql || done == Batch + sql)) return done == sql;
            Rewritten.Remove(command);
            if (TSqlBatch.Handles(sql))
            {
                Rewritten.Add(command, Batch + sql);
                return false;
            }
            var key = command.Connection == null ? "" : command.Connection.ConnectionString;
            if (TSqlRewriter.IsDdl(sql))
            {
                ISet<string> removed;
                DateColumns.TryRemove(key, out removed);
            }
            var rewritten = TSqlRewriter.Rewrite(sql, () => DateColumns.GetOrAdd(key, k => ReadDateColumns(command)));
            if (rewritten != sql) command.CommandText = rewritten;
            Rewritten.Add(command, rewritten);
            return true;
        }

        private static ISet<string> ReadDateColumns(DbCommand command)
        {
            var columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var lookup = command.Connection.CreateCommand())
            {
                lookup.Transaction = command.Transaction;
                lookup.CommandText = "SELECT p.name, p.type FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table'";
                using (var reader = lookup.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var type = (reader.IsDBNull(1) ? "" : reader.GetString(1)).ToLowerInvariant();
                        if (type.Contains("date") || type.Contains("time")) columns.Add(reader.GetString(0).ToLowerInvariant());
                    }
                }
            }
            return columns;
        }
    }
}
