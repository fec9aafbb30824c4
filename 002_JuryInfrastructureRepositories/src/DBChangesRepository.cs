using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jury.Infrastructure.Repositories
{
    /// <summary>
    /// Brings a database up to the version the domain entities are written for. The version is
    /// kept in VersionInfo; a database without that table is empty and gets the whole schema.
    /// </summary>
    public class DBChangesRepository : IDBChangesRepository
    {
        private readonly IDBContext _dbContext;

        private long _loggedinUserId;

        public event SaveReportFileEventHandler ReportFileSaved;

        public DBChangesRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public bool MakeDBChanges(long domainVersion)
        {
            var dbVersion = GetDBVersion();
            if (dbVersion >= domainVersion) return true;

            using (var transaction = _dbContext.DataBase.BeginTransaction())
            {
                if (dbVersion < 1) RunScript("Schema.sql");
                transaction.Commit();
            }

            var currentDateTime = _dbContext.GetCurrentDateTime();
            var versionInfo = _dbContext.VersionInfoes.OrderByDescending(t => t.Id).FirstOrDefault();
            if (versionInfo == null)
            {
                versionInfo = new VersionInfo { CreateByUserId = _loggedinUserId, CreateDate = currentDateTime };
                _dbContext.VersionInfoes.Add(versionInfo);
            }
            versionInfo.DBVersion = domainVersion.ToString();
            versionInfo.ModifyByUserId = _loggedinUserId;
            versionInfo.ModifyDate = currentDateTime;
            _dbContext.Save();
            return true;
        }

        /// <summary>
        /// The minimum client version recorded with the database version; empty when none is set.
        /// </summary>
        public string GetstringWindowsVersion()
        {
            return _dbContext.VersionInfoes.OrderByDescending(t => t.Id).Select(t => t.WindowsVersion).FirstOrDefault() ?? "";
        }

        /// <summary>
        /// 0 for a database that has no VersionInfo table yet.
        /// </summary>
        private long GetDBVersion()
        {
            List<string> versions;
            try
            {
                versions = _dbContext.DataBase.SqlQuery<string>("SELECT DBVersion FROM VersionInfo").ToList();
            }
            catch (DbException)
            {
                return 0;
            }
            long version;
            return versions.Select(v => long.TryParse(v, out version) ? version : 0).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Runs an embedded script batch by batch; batches are separated by lines holding only GO.
        /// </summary>
        private void RunScript(string name)
        {
            string script;
            using (var stream = typeof(DBChangesRepository).Assembly.GetManifestResourceStream("Jury.Infrastructure.Schema." + name))
            using (var reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }
            foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0) continue;
                _dbContext.DataBase.ExecuteSqlCommand(batch);
            }
        }
    }
}
