/*
 * Checks the audit path from end to end on a fresh database. The active connection's audited
 * tables are set and tracking is refreshed, then a juror is inserted through a plain context. The
 * juror screen's management service saves a changed last name, and the venire service reads the
 * audit row back. Dispose puts the audit setting back and refreshes tracking, because the
 * connection singleton outlives this test. The ServiceLocator collection keeps the tests that
 * share it from running at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class AuditTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();
        private readonly JuryConnection _connection = ConnectionSingleton.Instance.ActiveConnection;

        public void Dispose()
        {
            // Clearing the list and refreshing tracking stops later tests in the collection from
            // auditing tables they don't expect to.
            _connection.TablesToAuditCheck = null;
            ConnectionSingleton.Instance.UpdateAuditTracking();
            _db.Dispose();
        }

        /// <summary>
        /// On a connection that audits the Juror table, the juror screen's save writes an Audit row
        /// with the old and new values, which the audit view reads back.
        /// </summary>
        [Fact]
        public void SaveJuror_OnAnAuditedTable_WritesTheAuditTheViewerShows()
        {
            _connection.TablesToAuditCheck = "User,Juror";
            ConnectionSingleton.Instance.UpdateAuditTracking();
            long id;
            using (var context = _db.Context())
            {
                var added = Juror.CreateNew();
                added.FirstName = "Ann";
                added.LastName = "Lee";
                added.CreateDate = DateTime.Now;
                context.Jurors.Add(added);
                context.Save();
                id = added.Id;
            }

            var jurors = _db.Resolve<IJurorService>();
            jurors.Init(1);
            var juror = jurors.ById(id);
            juror.LastName = "Fox";
            var management = _db.Resolve<IJurorManagementService>();
            management.Init(1, "");
            management.SaveJuror(juror);

            var venire = _db.Resolve<IVenireService>();
            venire.Init(1);
            // Single requires exactly one audit row for this juror id, the save's change of
            // LastName from Lee to Fox, which the old and new XML values show.
            var audit = venire.GetAuditsByTableNameAndIds(new Dictionary<string, List<long>> { { "Juror", new List<long> { id } } }).Single();
            Assert.Equal("Modified", audit.Action);
            Assert.Contains("<LastName>Lee</LastName>", audit.OldValue);
            Assert.Contains("<LastName>Fox</LastName>", audit.NewValue);
        }
    }
}
