/*
 * Runs the juror import and a pool query on a database owned by each test instance through
 * AppDatabase. Helpers insert jurors and the match-scoring settings. Each test then drives the
 * import service or its repository and reads results back in a new context. The import test stages
 * rows from two file layouts told apart by their first line, and checks the updated, added and
 * removed jurors, their histories and the import log. The last test builds a chain of pool
 * transfers and checks the pools returned along it.
 */
using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.Repositories;
using Jury.Tests.Application;
using Xunit;

namespace Jury.Tests.Infrastructure
{
    /// <summary>
    /// The juror import (the LoadJurors and JurorMatch procedures of the schema) through the import
    /// service as the program resolves it, and the T-SQL batch that follows pool transfers.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ImportAndPanelPoolsTests : IDisposable
    {
        /// <summary>
        /// Each test runs on a new class instance and so on its own database, which Dispose
        /// releases.
        /// </summary>
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        private static readonly DateTime Birth = new DateTime(1980, 3, 15);

        /// <summary>
        /// Saves a juror with the shared birth date and a fixed address and returns the key
        /// assigned on save. loadStatus sets whether the juror came from an earlier load (ADDED) or
        /// was entered by hand (CREATED).
        /// </summary>
        private long AddJuror(string first, string last, string loadStatus, string ssn = null)
        {
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = first;
                juror.LastName = last;
                juror.DOB = Birth;
                juror.SSN = ssn;
                juror.Address1 = "1 Oak St";
                juror.City = "Springfield";
                juror.LoadStatus = loadStatus;
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                context.Save();
                return juror.Id;
            }
        }

        /// <summary>Matching by name and birth date (6 + 4 points) or by SSN (10), 10 needed.</summary>
        private long AddSettings()
        {
            using (var context = _db.Context())
            {
                // The status is saved first so its key can go into DefaultJurorStatusID, the
                // status a newly imported juror is expected to get.
                var status = new JurorStatus { Description = "Qualified", CreateDate = DateTime.Now };
                context.JurorStatuses.Add(status);
                context.Save();
                foreach (var setting in new[] { "MatchPoint_MatchingLogic=1", "MatchPoint_MatchScore=10", "MatchPoint_LastFirst=6", "MatchPoint_Last=2", "MatchPoint_DOB=4", "MatchPoint_SSN=10", "DefaultJurorStatusID=" + status.Id })
                {
                    // Each entry is split at '=' into key and value; none of the values here holds
                    // a second '='.
                    context.Settings.Add(new Setting { SettingKey = setting.Split('=')[0], SettingValue = setting.Split('=')[1], CreateDate = DateTime.Now });
                }
                context.Save();
                return status.Id;
            }
        }

        [Fact]
        public void ImportJurors_UpdatesMatchedAddsNewAndRemovesJurorsNotLoaded()
        {
            // Ann Lee shares last name, first name and birth date with a staged row (6 + 4 = 10,
            // the score needed). Bob Ray is in neither file, and Cy Hand has a CREATED load
            // status.
            var statusId = AddSettings();
            var matched = AddJuror("Ann", "Lee", "ADDED");
            var missing = AddJuror("Bob", "Ray", "ADDED");
            var byHand = AddJuror("Cy", "Hand", "CREATED");

            // A file in each layout, read as the import screen reads it: the first line gives the
            // layout, each line goes to its reader (header rows skipped) and is staged.
            Func<string, string> row = s => s + new string('|', 23 - s.Count(c => c == '|'));
            // row pads a line with pipes up to 23 separators, so every line has 24 fields. The
            // first file opens with a header row, then " ann "/"LEE", who must still match Ann
            // Lee, then Dee Fox, who is new. The second file is one fixed-width record whose birth
            // field 12251975 must come out as 25 December 1975.
            var files = new[]
            {
                new[] { row("First Name|Middle Name|Last Name"), row(" ann ||LEE||9 Elm St||Springfield|||1980-03-15||||||DMV|North"), row("Dee||Fox||4 Pine Rd|||||1990-01-02||||||DMV") },
                new[] { "M123456789012" + "Eve".PadRight(32) + "Moss".PadRight(21) + "7 Bay Ln".PadRight(61) + "12251975".PadRight(38) }
            };
            // A comma-separated header matches no known layout.
            Assert.Equal(FileFormat.None, FileFormatDector.GetFormat("First Name,Last Name"));

            var import = _db.Resolve<IImportService>();
            import.Init(5);
            import.DeleteAllJurorStages();
            foreach (var file in files)
            {
                // The layout is decided from the file's first line alone.
                var format = FileFormatDector.GetFormat(file[0]);
                import.AddToJurorStage(format == FileFormat.Standard2
                    ? file.Select(l => new FENRIZAFormat2(l, 0)).Where(r => !r.IsHeaderRow).Select(r => JurorStage.CreateNew(r)).ToList()
                    : file.Where(l => format == FileFormat.FloridaDriverlicenseIdList2025).Select(l => JurorStage.CreateNew(new FloridaDLFormat2025(l, 0))).ToList());
            }
            import.ImportJurors(new ImportSubmission { ImportType = ImportStatusType.Regular, RemoveJurorsNotLoaded = true });

            // Expected: Ann updated with the new address and district plus an address history. Dee
            // is added, active, with the default status and DMV as her history note. Eve is added
            // from the fixed-width file. Bob is removed and deactivated because
            // RemoveJurorsNotLoaded is set and neither file holds him.
            using (var context = _db.Context())
            {
                var ann = context.Jurors.Single(t => t.Id == matched);
                Assert.Equal("9 Elm St", ann.Address1);
                Assert.Equal("North", ann.District);
                Assert.Equal("UPDATED", ann.LoadStatus);
                // The history note separates the address lines with carriage return and line feed.
                Assert.Contains("NEW Address:\r\n9 Elm St\r\nSpringfield", context.Histories.Single(t => t.JurorId == matched && t.Description == "Address Changed").Notes);

                var dee = context.Jurors.Single(t => t.LastName == "Fox");
                Assert.Equal(new DateTime(1990, 1, 2), dee.DOB);
                Assert.Equal(statusId, dee.JurorStatusId);
                Assert.Equal("ADDED", dee.LoadStatus);
                Assert.True(dee.Active);
                Assert.Equal("DMV", context.Histories.Single(t => t.JurorId == dee.Id && t.Description == "Added By Import").Notes);
                Assert.Equal(new DateTime(1975, 12, 25), context.Jurors.Single(t => t.FirstName == "Eve" && t.LastName == "Moss" && t.Address1 == "7 Bay Ln").DOB);

                var bob = context.Jurors.Single(t => t.Id == missing);
                Assert.Equal("REMOVED", bob.LoadStatus);
                Assert.False(bob.Active);
                Assert.Single(context.Histories.Where(t => t.JurorId == missing && t.Description == "Removed From Load"));

                // Cy, entered by hand, keeps his status and stays active. The five jurors are the
                // three saved earlier plus Dee and Eve.
                var cy = context.Jurors.Single(t => t.Id == byHand);
                Assert.Equal("CREATED", cy.LoadStatus);
                Assert.True(cy.Active);
                Assert.Equal(5, context.Jurors.Count());

                var log = context.LogInfoes.Where(t => t.LogSource == "IMPORT").OrderBy(t => t.Id).Select(t => t.LogMessage).ToList();
                // The log counts one update (Ann), two adds (Dee and Eve) and one removal (Bob),
                // between the start and finish entries.
                Assert.Equal(new[] { "Import Started", "Updated 1 Jurors", "Added 2 Jurors", "Removed 1 Jurors", "Import Finished" }, log);
            }
        }

        [Fact]
        public void ImportJuror_UpdatesTheJurorFoundByJurorMatch()
        {
            AddSettings();
            var bySsn = AddJuror("Ann", "Lee", "ADDED", "123456789");
            AddJuror("Al", "Lee", "ADDED");

            var import = _db.Resolve<IImportService>();
            import.Init(5);
            // SSN 10 points: a match; the other Lee scores 2 + 4 for last name and birth date.
            import.ImportJuror(new JurorStage { FirstName = "Anne", LastName = "Lee", SSN = "123456789", DOB = Birth, Address1 = "9 Elm St" });

            using (var context = _db.Context())
            {
                // Still two jurors: the row updated Ann rather than adding someone new, and Al
                // Lee's 6 points fall short of 10.
                Assert.Equal(2, context.Jurors.Count());
                Assert.Equal("9 Elm St", context.Jurors.Single(t => t.Id == bySsn).Address1);
            }
        }

        [Fact]
        public void SetUpdateRemoveFlags_DeactivatesAJurorLeftLoadingAndRecordsItsRemoval()
        {
            var missing = AddJuror("Bob", "Ray", "ADDED");

            var repository = _db.Resolve<IImportServiceRepository>();
            repository.Init(5);
            // The two calls run in this order with nothing staged; Bob, from an earlier load, must
            // end up removed, inactive and with one removal history.
            repository.SetUpdateLoadingFlags();
            repository.SetUpdateRemoveFlags();

            using (var context = _db.Context())
            {
                var bob = context.Jurors.Single(t => t.Id == missing);
                Assert.Equal("REMOVED", bob.LoadStatus);
                Assert.False(bob.Active);
                Assert.Single(context.Histories.Where(t => t.JurorId == missing && t.Description == "Removed From Load"));
            }
        }

        [Fact]
        public void GetPastAndFuturePools_FollowsAJurorsTransfersPoolByPool()
        {
            // Holds the generated pool keys so the rows and the assertion can refer to them after
            // the save.
            long[] pools;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.LastName = "Lee";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                var added = Enumerable.Range(0, 5).Select(i => new Pool { Description = "P" + i, CreateDate = DateTime.Now }).ToList();
                context.Pools.AddRange(added);
                // Saving here gives the juror and the pools their keys before the PoolJuror rows
                // use them.
                context.Save();
                pools = added.Select(p => p.Id).ToArray();

                // Moved from pool 0 to 1, 2 and 3, attending each; pool 4 is another juror's.
                var attendance = new PoolAttendance { PoolId = pools[0], AttendanceDate = DateTime.Today, CreateDate = DateTime.Now };
                context.PoolAttendances.Add(attendance);
                var rows = new[]
                {
                    new PoolJuror { PoolId = pools[0], JurorId = juror.Id, MovedToPoolId = pools[1], CreateDate = DateTime.Now },
                    new PoolJuror { PoolId = pools[1], JurorId = juror.Id, MovedFromPoolId = pools[0], MovedToPoolId = pools[2], CreateDate = DateTime.Now },
                    new PoolJuror { PoolId = pools[2], JurorId = juror.Id, MovedFromPoolId = pools[1], MovedToPoolId = pools[3], CreateDate = DateTime.Now },
                    new PoolJuror { PoolId = pools[3], JurorId = juror.Id, MovedFromPoolId = pools[2], CreateDate = DateTime.Now },
                    new PoolJuror { PoolId = pools[4], JurorId = juror.Id + 1, CreateDate = DateTime.Now }
                };
                context.PoolJurors.AddRange(rows);
                context.Save();
                // The attendance rows need the PoolJuror keys, so they are added only after the
                // second save.
                context.PoolAttendanceJurors.AddRange(rows.Select(r => new PoolAttendanceJuror { PoolAttendanceId = attendance.Id, PoolJurorId = r.Id, CreateDate = DateTime.Now }));
                context.Save();
            }

            // The pool list goes in as text with a non-numeric entry after the first key. The
            // result must follow the juror from pool 0 through each move and leave out pool 4.
            var found = new PanelServiceRepository(_db.Context()).GetPastAndFuturePools(pools[0] + ", x", 2);

            // The order is checked too: the pools come back in transfer order, 0 to 3.
            Assert.Equal(pools.Take(4), found);
        }
    }
}
