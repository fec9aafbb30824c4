/*
 * Runs the repositories against a fresh SQLite file per test: xUnit builds a new class instance
 * for each test, and each instance picks its own file name. CreateDatabase builds the schema
 * through MakeDBChanges. Writes then go through one repository and are read back through new
 * contexts, so the assertions see stored rows rather than tracked entities. Auditing depends on
 * the static LockingEntities.TablesToAudit, which each audit test sets itself because the value
 * persists across tests. Dispose clears the SQLite connection pools before deleting the file.
 */
using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Infrastructure.Model;
using Jury.Infrastructure.Repositories;
using Xunit;

namespace Jury.Tests.Infrastructure
{
    /// <summary>
    /// The repositories on a fresh database file each test, reached as the program joins them:
    /// LockingEntities built from one connection string, the schema made by MakeDBChanges.
    /// </summary>
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// The static constructor runs once, before the first instance is created, so every context
        /// built here uses the SQLite-backed Entity Framework configuration.
        /// </summary>
        static RepositoryTests()
        {
            DbConfiguration.SetConfiguration(new SqlServerOnSqlite.SqlServerOnSqliteConfiguration());
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each test instance gets its own
        /// database file.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "jury-" + Guid.NewGuid().ToString("N") + ".db");

        private string ConnectionString { get { return "Data Source=" + _file; } }

        /// <summary>A new context, as each resolve of the program gets one.</summary>
        private LockingEntities NewContext()
        {
            // Each call builds a separate context with no shared change tracking. This is why
            // reads through a new context reflect only what was saved.
            return new LockingEntities(ConnectionString);
        }

        private void CreateDatabase()
        {
            // MakeDBChanges returns whether the schema update succeeded, so a failed schema build
            // stops the test here.
            Assert.True(new DBChangesRepository(NewContext()).MakeDBChanges(DomainDBVersion.DomainEntitiesVersion()));
        }

        public void Dispose()
        {
            // Clearing the pools releases connections that would otherwise keep the file open when
            // it is deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (File.Exists(_file)) File.Delete(_file);
        }

        [Fact]
        public void CourtRoomRepository_RoundTripsWithStampsAndAudits()
        {
            CreateDatabase();
            // Setting the static table list decides which saves write audit rows, here for every
            // CourtRoom change.
            LockingEntities.TablesToAudit = "Judge, CourtRoom";

            var add = new CourtRoomRepository(NewContext());
            // Init(7) supplies the user id that is stamped as both creator and modifier of the
            // added room.
            add.Init(7);
            add.Add(new CourtRoom { Code = "101", Description = "North", Active = true });
            add.UnitofWork.Save();

            var read = new CourtRoomRepository(NewContext());
            var room = read.GetAll().Single();
            Assert.Equal(7, room.CreateByUserId);
            Assert.Equal(7, room.ModifyByUserId);
            var added = NewContext().Audits.Single();
            Assert.Equal(room.Id, added.TableId);
            Assert.Equal("Added", added.Action);

            // The room is loaded through the read repository's context but saved through another
            // one, so Modify must attach an entity it is not tracking.
            room = read.ById(room.Id);
            room.Description = "South";
            var modify = new CourtRoomRepository(NewContext());
            // Init(8) changes only the modifier; the creator stays 7, as the checks below confirm.
            modify.Init(8);
            modify.Modify(room);
            modify.UnitofWork.Save();

            var stored = new CourtRoomRepository(NewContext()).GetAll().Single();
            Assert.Equal("South", stored.Description);
            Assert.Equal(8, stored.ModifyByUserId);
            Assert.Equal(7, stored.CreateByUserId);
            var modified = NewContext().Audits.Single(t => t.Action == "Modified");
            Assert.Equal(room.Id, modified.TableId);
            // The audit's old value holds the stored description and its new value holds the
            // edited one.
            Assert.Contains("North", modified.OldValue);
            Assert.Contains("South", modified.NewValue);

            var delete = new CourtRoomRepository(NewContext());
            delete.Init(8);
            delete.Delete(stored);
            delete.UnitofWork.Save();

            Assert.Empty(new CourtRoomRepository(NewContext()).GetAll());
            // Ordering by Id gives the order of the saves: add, modify, delete.
            Assert.Equal(new[] { "Added", "Modified", "Deleted" }, NewContext().Audits.OrderBy(t => t.Id).Select(t => t.Action).ToArray());

            // Once CourtRoom is dropped from the list, adding a room writes no audit, so the count
            // stays at 3.
            LockingEntities.TablesToAudit = "Judge";
            var unaudited = new CourtRoomRepository(NewContext());
            unaudited.Add(new CourtRoom { Code = "102" });
            unaudited.UnitofWork.Save();
            Assert.Equal(3, NewContext().Audits.Count());
        }

        /// <summary>
        /// A row loaded with ById and saved through the same context: the audit keeps the stored
        /// values as old ones.
        /// </summary>
        [Fact]
        public void CourtRoomRepository_ModifyOfTheLoadedRoom_AuditsTheStoredValues()
        {
            // Unlike the round trip above, the room is loaded and saved through one context. The
            // audit must still capture the values that were stored before the edit.
            CreateDatabase();
            LockingEntities.TablesToAudit = "CourtRoom";
            var add = new CourtRoomRepository(NewContext());
            add.Add(new CourtRoom { Code = "101", Description = "North" });
            add.UnitofWork.Save();

            var repository = new CourtRoomRepository(NewContext());
            var room = repository.ById(repository.GetAll().Single().Id);
            room.Description = "South";
            repository.Modify(room);
            repository.UnitofWork.Save();

            var modified = NewContext().Audits.Single(t => t.Action == "Modified");
            // Audit values are written as XML elements named after the properties.
            Assert.Contains("<Description>North</Description>", modified.OldValue);
            Assert.Contains("<Description>South</Description>", modified.NewValue);
        }

        /// <summary>
        /// A panel juror loaded with ById and saved through the same context with one answer
        /// taken out: that answer is deleted, the others stay, the audit keeps the old seat.
        /// </summary>
        [Fact]
        public void PanelJurorRepository_ModifyOfTheLoadedJuror_DeletesTheRemovedResponseOnly()
        {
            CreateDatabase();
            LockingEntities.TablesToAudit = "PanelJuror";
            // Two answers are saved with the juror, so deleting only the removed one can be told
            // apart from deleting both.
            var juror = new PanelJuror { PanelId = 1, JurorId = 2, Seat = 3 };
            juror.QuestionnaireResponses.Add(new QuestionnaireResponse { QuestionnaireItemId = 1, Response = "Yes" });
            juror.QuestionnaireResponses.Add(new QuestionnaireResponse { QuestionnaireItemId = 2, Response = "No" });
            var add = new PanelJurorRepository(NewContext());
            add.Add(juror);
            add.UnitofWork.Save();

            var repository = new PanelJurorRepository(NewContext());
            var loaded = repository.ById(juror.Id);
            loaded.Seat = 5;
            // Taking the answer out of the loaded collection must delete its row, leaving "Yes" as
            // the only row in the table.
            loaded.QuestionnaireResponses.Remove(loaded.QuestionnaireResponses.Single(t => t.Response == "No"));
            repository.Modify(loaded);
            repository.UnitofWork.Save();

            Assert.Equal("Yes", NewContext().QuestionnaireResponses.Single().Response);
            Assert.Equal(5, NewContext().PanelJurors.Single().Seat);
            Assert.Contains("<Seat>3</Seat>", NewContext().Audits.Single(t => t.Action == "Modified").OldValue);
        }

        /// <summary>
        /// A batch read by ById and saved by Modify on the same repository: the check taken out of
        /// its list is deleted, the one kept stays.
        /// </summary>
        [Fact]
        public void PaymentBatchRepository_ModifyOfTheBatchItRead_DeletesTheRemovedCheck()
        {
            CreateDatabase();
            // The batch is seeded straight through the context, without a repository.
            var context = NewContext();
            var batch = new PaymentBatch { CreateDate = DateTime.Now };
            batch.PaymentChecks.Add(new PaymentCheck { Amount = 1m, CreateDate = DateTime.Now });
            batch.PaymentChecks.Add(new PaymentCheck { Amount = 2m, CreateDate = DateTime.Now });
            context.PaymentBatches.Add(batch);
            context.Save();

            var repository = new PaymentBatchRepository(NewContext());
            var loaded = repository.ById(batch.Id);
            // Only the check with amount 1 is taken out of the loaded batch; the check with amount
            // 2 must survive the save.
            loaded.PaymentChecks.Remove(loaded.PaymentChecks.Single(t => t.Amount == 1m));
            repository.Modify(loaded);
            repository.UnitofWork.Save();

            Assert.Equal(new decimal?[] { 2m }, NewContext().PaymentChecks.Select(t => t.Amount).ToArray());
        }

        /// <summary>A juror with an uncashed check of a regular payment batch.</summary>
        private PaymentCheck AddJurorWithCheck()
        {
            // The juror and pool are saved first so their generated Ids exist for the PoolJuror.
            // The batch and pool juror are saved next, then the check that refers to them.
            var context = NewContext();
            var juror = new Juror { FirstName = "Ann", LastName = "Lee", CreateDate = DateTime.Now };
            var pool = new Pool { Description = "P", CreateDate = DateTime.Now };
            context.Jurors.Add(juror);
            context.Pools.Add(pool);
            context.Save();
            var poolJuror = new PoolJuror { PoolId = pool.Id, JurorId = juror.Id, JurorNumber = 4, CreateDate = DateTime.Now };
            var batch = new PaymentBatch { PaymentType = 0, CreateDate = DateTime.Now };
            context.PoolJurors.Add(poolJuror);
            context.PaymentBatches.Add(batch);
            context.Save();
            // A payment date three days back gives the DaysSinceCheckIssued of 3 checked by the
            // search test.
            var check = new PaymentCheck { PaymentBatchId = batch.Id, PoolJurorId = poolJuror.Id, JurorId = juror.Id, Amount = 12.5m, CheckNumber = 1001, PaymentDate = DateTime.Now.AddDays(-3), CreateDate = DateTime.Now };
            context.PaymentChecks.Add(check);
            context.Save();
            return check;
        }

        [Fact]
        public void JurorManagementServiceRepository_GetJurorsForPaymentBatch_FindsTheBatchJurors()
        {
            CreateDatabase();
            var check = AddJurorWithCheck();

            var jurors = new JurorManagementServiceRepository(NewContext()).GetJurorsForPaymentBatch(check.PaymentBatchId.Value);

            Assert.Equal("Lee", jurors.Single().LastName);
            Assert.Equal(check.JurorId, jurors.Single().Id);
        }

        [Fact]
        public void PaymentServiceRepository_SearchUnclaimedChecks_ListsUncashedChecks()
        {
            CreateDatabase();
            var check = AddJurorWithCheck();

            // An empty filter sets no criteria, so the single seeded check is the only result.
            var found = new PaymentServiceRepository(NewContext()).SearchUnclaimedChecks(new UnclaimedChecksFilter()).Single();

            Assert.Equal(check.Id, found.PaymentCheckId);
            Assert.Equal("Ann", found.FirstName);
            Assert.Equal(4, found.JurorNumber);
            Assert.Equal(1001, found.CheckNumber);
            Assert.Equal(12.5m, found.Amount);
            Assert.Equal(3, found.DaysSinceCheckIssued);
        }
    }
}
