/*
 * Runs the venire draw end to end against a per-test AppDatabase. Helpers insert jurors, then
 * build a pool, seed it, store it through the pool service and run the venire service's DrawJurors
 * on it. They read the drawn juror ids back in juror-number order, so draws compare as sequences.
 * The tests cover repeatable seeded draws, how typed seeds are grouped, rescheduled jurors taken
 * first, a service pool passing over a juror already on another service pool, the pool search
 * filters and skipping inactive jurors. In each test the rows are added first, then the services
 * are resolved, given Init(1) and called.
 */
using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    /// <summary>
    /// xUnit runs the classes that share this collection name one at a time, not in parallel with
    /// each other.
    /// </summary>
    [Collection("ServiceLocator")]
    public class VenireDrawTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own
        /// AppDatabase, released in Dispose.
        /// </summary>
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// Adds count jurors numbered 1..count in one context with a single save. The active
        /// callback sets each juror's Active flag from its number; for example, i =&gt; i % 2 == 0
        /// leaves only the even-numbered ones active.
        /// </summary>
        private void AddJurors(int count, Func<int, bool> active)
        {
            using (var context = _db.Context())
            {
                for (int i = 1; i <= count; i++)
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "Juror" + i;
                    juror.LastName = "Test";
                    juror.Address1 = i + " Main St";
                    juror.City = "Springfield";
                    juror.State = "FL";
                    juror.Zip = "32801";
                    juror.Active = active(i);
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                }
                // One Save after the loop writes all the jurors together.
                context.Save();
            }
        }

        /// <summary>
        /// Wraps a comma-separated seed string in a Seeds object and draws with it.
        /// </summary>
        private long[] Draw(string seeds, int size, bool pullPostponed = false)
        {
            return Draw(new Seeds { SeedList = seeds }, size, pullPostponed);
        }

        /// <summary>
        /// Makes a pool a week out of the given size, seeds it and stores it through the pool
        /// service. It then draws with the venire service and returns the drawn ids ordered by
        /// JurorNumber, which reflects the draw order rather than the row order.
        /// </summary>
        private long[] Draw(Seeds seeds, int size, bool pullPostponed = false)
        {
            var poolService = _db.Resolve<IPoolService>();
            // Every service resolved in these tests gets Init(1) before any other call.
            poolService.Init(1);
            var pool = new Pool { Description = "Seeds " + seeds.SeedList, Size = size, StartDate = DateTime.Today.AddDays(7), EndDate = DateTime.Today.AddDays(8), PullFromReScheduledJurors = pullPostponed, CreateDate = DateTime.Now };
            // The pool is seeded before ModifyAndUpdateDBCopy, and the returned copy replaces the
            // local one because the query below filters on pool.Id.
            pool.Seed(seeds);
            pool = poolService.ModifyAndUpdateDBCopy(pool);

            var venire = _db.Resolve<IVenireService>();
            venire.Init(1);
            venire.DrawJurors(pool);

            using (var context = _db.Context())
            {
                // JurorId.Value expects every drawn row to hold a juror id.
                return context.PoolJurors.Where(t => t.PoolId == pool.Id).OrderBy(t => t.JurorNumber).Select(t => t.JurorId.Value).ToArray();
            }
        }

        [Fact]
        public void DrawJurors_SameSeedsDrawTheSameJurorsInTheSameOrder()
        {
            // Forty active jurors give three draws of six room to differ.
            AddJurors(40, i => true);

            // The same seed list is drawn twice and a different list once, each on a new pool over
            // the same jurors.
            long[] first = Draw("11,22,33,44", 6);
            long[] again = Draw("11,22,33,44", 6);
            long[] other = Draw("55,66,77,88", 6);

            // Six distinct ids mean no juror was drawn twice.
            Assert.Equal(6, first.Distinct().Count());
            Assert.Equal(first, again);
            Assert.NotEqual(first, other);
        }

        /// <summary>
        /// Seeds typed in when the random service has none are four random bytes (0 to 255) each,
        /// as a random number site lists them; an incomplete last four is left out.
        /// </summary>
        [Fact]
        public void DrawJurors_TypedSeedsAreFourRandomBytesEach()
        {
            AddJurors(40, i => true);
            var typed = new Seeds();
            // Spaces, a tab and CR LF all separate the typed numbers. Nine values make two full
            // groups of four plus a lone 9, which is dropped.
            typed.SetSeedList("1 2 3 4\t5 6 7 8\r\n9");

            Assert.Equal(2, typed.SeedCount());
            // The expected list packs each group high byte first: 1·16777216 + 2·65536 + 3·256 + 4
            // = 16909060, and 5,6,7,8 gives 84281096 the same way. Equal draws show the typed
            // seeds reach the draw as those two numbers.
            Assert.Equal(Draw("16909060,84281096", 6), Draw(typed, 6));
        }

        /// <summary>
        /// With PullFromReScheduledJurors the jurors postponed to this pool are taken first, by
        /// their reschedule date; one whose excuse still covers the pool is never drawn.
        /// </summary>
        [Fact]
        public void DrawJurors_TakesJurorsPostponedToThePoolFirst()
        {
            // Twenty ordinary active jurors fill whatever the postponed ones leave.
            AddJurors(20, i => true);
            DateTime start = DateTime.Today.AddDays(7);
            long[] postponed = new long[3];
            using (var context = _db.Context())
            {
                // This status has Reschedule set and is not available for service; the three
                // postponed jurors below carry it.
                var status = new JurorStatus { Code = "PP", Description = "Postponed", Reschedule = true, AvailableForService = false, Active = true, CreateDate = DateTime.Now };
                context.JurorStatuses.Add(status);
                context.Save();
                // Reschedule dates are one day before the start, on the start and two days before
                // it. The third is the earliest, but its excuse keeps it out, so the order taken
                // is the first juror, then the second.
                DateTime[] rescheduled = { start.AddDays(-1), start, start.AddDays(-2) };
                for (int i = 0; i < 3; i++)
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "Postponed" + i;
                    juror.LastName = "Test";
                    juror.JurorStatusId = status.Id;
                    juror.ReScheduleDate = rescheduled[i];
                    // The third one's excuse still covers the pool.
                    juror.ExcuseStartDate = DateTime.Today.AddDays(-30);
                    // The first two excuses ended weeks before the pool, so only their reschedule
                    // dates matter.
                    juror.ExcuseEndDate = i == 2 ? start.AddDays(3) : DateTime.Today.AddDays(-20);
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    // Saving inside the loop gives each juror its database Id before it is kept in
                    // postponed.
                    context.Save();
                    postponed[i] = juror.Id;
                }
            }

            // A size of 3 with pullPostponed set leaves one seat for a random juror after the two
            // eligible postponed ones.
            long[] drawn = Draw("5,6,7,8", 3, true);

            Assert.Equal(3, drawn.Distinct().Count());
            // Sorting the first two drawn by id checks which jurors come first, not their order
            // between themselves.
            Assert.Equal(new[] { postponed[0], postponed[1] }, drawn.Take(2).OrderBy(t => t).ToArray());
            Assert.DoesNotContain(postponed[2], drawn);
        }

        /// <summary>
        /// A service pool draws from its master pool; with the juror-exists-on-pool check the juror
        /// already on another service pool is passed over.
        /// </summary>
        [Fact]
        public void DrawJurors_ServicePoolPassesOverAJurorAlreadyOnAServicePool()
        {
            // All four jurors go on the master pool below. A service pool of size 3 ends up with
            // exactly the other three only if the first juror is passed over.
            AddJurors(4, i => true);
            long[] jurorIds;
            Pool pool;
            using (var context = _db.Context())
            {
                // Both settings are stored as rows before the draw runs.
                context.Settings.Add(new Setting { SettingKey = "JurorExistsOnPoolCheck", SettingValue = "true", CreateDate = DateTime.Now });
                context.Settings.Add(new Setting { SettingKey = "PoolSummonedMonthsCheck", SettingValue = "12", CreateDate = DateTime.Now });
                var master = new Pool { Description = "Master", StartDate = DateTime.Today, CreateDate = DateTime.Now };
                var otherMaster = new Pool { Description = "Other master", StartDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(master);
                context.Pools.Add(otherMaster);
                context.Save();
                // Served belongs to a different master, so the first juror's other service pool
                // lies outside this master.
                var served = new Pool { Description = "Served", MasterPoolId = otherMaster.Id, StartDate = DateTime.Today, CreateDate = DateTime.Now };
                // The service pool is not saved here; like the Draw helper, the test seeds it and
                // stores it through the pool service below.
                pool = new Pool { Description = "Service", MasterPoolId = master.Id, Size = 3, StartDate = DateTime.Today.AddDays(7), EndDate = DateTime.Today.AddDays(8), CreateDate = DateTime.Now };
                context.Pools.Add(served);
                context.Save();
                // Ordering by id makes jurorIds[0] the first inserted juror, and Skip(1) gives the
                // expected rest, already sorted.
                jurorIds = context.Jurors.OrderBy(t => t.Id).Select(t => t.Id).ToArray();
                foreach (long id in jurorIds)
                    context.PoolJurors.Add(new PoolJuror { PoolId = master.Id, JurorId = id, Active = true, CreateDate = DateTime.Now });
                // Only the first juror is also on the other service pool.
                context.PoolJurors.Add(new PoolJuror { PoolId = served.Id, JurorId = jurorIds[0], Active = true, CreateDate = DateTime.Now });
                context.Save();
            }
            var poolService = _db.Resolve<IPoolService>();
            poolService.Init(1);
            pool.Seed(new Seeds { SeedList = "1,2,3,4" });
            pool = poolService.ModifyAndUpdateDBCopy(pool);
            var venire = _db.Resolve<IVenireService>();
            venire.Init(1);
            venire.DrawJurors(pool);

            // The assertion expects exactly the other three jurors on the service pool, compared
            // in id order.
            using (var context = _db.Context())
                Assert.Equal(jurorIds.Skip(1), context.PoolJurors.Where(t => t.PoolId == pool.Id).Select(t => t.JurorId.Value).OrderBy(t => t));
        }

        /// <summary>
        /// The pool searches of the screens: criteria left at their defaults are left out (a
        /// master pool's service pools, with no dates), master pools only, the pools of a juror
        /// (not those the juror was moved out of, when asked), one pool by id.
        /// </summary>
        [Fact]
        public void SearchPools_ByMasterPoolJurorOrId()
        {
            long master, old, movedFrom, movedTo, jurorId;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = "Moved";
                juror.LastName = "Test";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                var masterPool = new Pool { Description = "Master", StartDate = DateTime.Today, CreateDate = DateTime.Now };
                // The old master starts two years back, so the master-only search from a year ago
                // leaves it out, while the search by its id still finds it.
                var oldPool = new Pool { Description = "Old master", StartDate = DateTime.Today.AddYears(-2), CreateDate = DateTime.Now.AddYears(-2) };
                context.Pools.Add(masterPool);
                context.Pools.Add(oldPool);
                context.Save();
                var fromPool = new Pool { Description = "Service 1", MasterPoolId = masterPool.Id, StartDate = DateTime.Today, CreateDate = DateTime.Now };
                var toPool = new Pool { Description = "Service 2", MasterPoolId = masterPool.Id, StartDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(fromPool);
                context.Pools.Add(toPool);
                context.Save();
                // The move is recorded on both sides: the row on Service 1 points to Service 2 and
                // the row on Service 2 points back.
                context.PoolJurors.Add(new PoolJuror { PoolId = fromPool.Id, JurorId = juror.Id, MovedToPoolId = toPool.Id, CreateDate = DateTime.Now });
                context.PoolJurors.Add(new PoolJuror { PoolId = toPool.Id, JurorId = juror.Id, MovedFromPoolId = fromPool.Id, CreateDate = DateTime.Now });
                context.Save();
                master = masterPool.Id; old = oldPool.Id; movedFrom = fromPool.Id; movedTo = toPool.Id; jurorId = juror.Id;
            }
            var venire = _db.Resolve<IVenireService>();
            venire.Init(1);
            // Ids are sorted so each expected array can be compared in order.
            Func<PoolSearchFilter, long[]> search = filter => venire.SearchPools(filter).Select(t => t.Id).OrderBy(t => t).ToArray();

            // With only MasterPoolID set, both service pools come back even though no dates are
            // given.
            Assert.Equal(new[] { movedFrom, movedTo }, search(new PoolSearchFilter { MasterPoolID = master }));
            // Only the current master qualifies; the old one started before the start date given.
            Assert.Equal(new[] { master }, search(new PoolSearchFilter { SearchMasterPoolsOnly = true, StartDate = DateTime.Now.AddYears(-1) }));
            Assert.Equal(new[] { movedFrom, movedTo }, search(new PoolSearchFilter { JurorID = jurorId }));
            // Once pools the juror was moved out of are excluded, only the pool the juror was
            // moved into remains.
            Assert.Equal(new[] { movedTo }, search(new PoolSearchFilter { JurorID = jurorId, ShowOnlyPoolsJurorsHasNotMoved = true }));
            // The old pool is returned by its id although it starts before the StartDate given.
            Assert.Equal(new[] { old }, search(new PoolSearchFilter { SimpleLoadPoolId = old, StartDate = DateTime.Today }));
        }

        [Fact]
        public void DrawJurors_SkipsInactiveJurors()
        {
            // The assertion below treats even ids as the active jurors, which holds when ids
            // follow the insertion order 1..30. That leaves 15 active jurors for a draw of 10.
            AddJurors(30, i => i % 2 == 0);

            long[] drawn = Draw("1,2,3,4", 10);

            Assert.Equal(10, drawn.Distinct().Count());
            Assert.All(drawn, id => Assert.Equal(0, id % 2));
        }
    }
}
