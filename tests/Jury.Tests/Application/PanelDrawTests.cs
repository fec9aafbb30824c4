/*
 * Tests panel draws and panel attendance days. AddPanel saves a pool of numbered jurors and a
 * panel. Draw runs DrawJurors on that panel and maps the jurors seated back to their pool numbers,
 * so runs can be compared. The metrics test saves a pool whose jurors are ruled out for different
 * reasons, reads the pool's counts through OpenForMetrics, and draws a panel of exactly that size.
 * The attendance test works only on entities in memory, with a replaced static status list that is
 * put back afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class PanelDrawTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// Adds a pool of jurors numbered 1 to jurorCount, active and checked in as the rules say,
        /// and a panel of the given size and seeds in it; gives the panel's id.
        /// </summary>
        private long AddPanel(int jurorCount, int size, string seeds, Func<int, bool> active, Func<int, bool> checkedIn, out long poolId)
        {
            using (var context = _db.Context())
            {
                var pool = new Pool { Description = "Monday", StartDate = DateTime.Today, EndDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                // Jurors are numbered from 1. The active and checkedIn rules are called with that
                // number.
                for (int i = 1; i <= jurorCount; i++)
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "Juror" + i;
                    juror.LastName = "Test";
                    juror.Active = active(i);
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    // The juror is saved on its own so its Id is set before PoolJuror.CreateNew
                    // copies the juror.
                    context.Save();
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    poolJuror.JurorNumber = i;
                    poolJuror.CheckedIn = checkedIn(i);
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                }
                // The seeds string is stored on the panel as given, and the draw is expected to
                // use it.
                var panel = new Panel { PoolId = pool.Id, Description = "Trial", Size = size, Seeds = seeds, StartDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Panels.Add(panel);
                context.Save();
                poolId = pool.Id;
                return panel.Id;
            }
        }

        /// <summary>
        /// Draws a panel of four from a new pool of ten jurors of whom the first eight are checked
        /// in; gives the pool juror numbers drawn.
        /// </summary>
        private int[] Draw(string seeds)
        {
            long poolId;
            // Ten jurors, a panel of four, and only numbers 1 to 8 checked in, so any valid draw
            // lies in 1 to 8.
            long panelId = AddPanel(10, 4, seeds, i => true, i => i <= 8, out poolId);

            var panels = _db.Resolve<IPanelService>();
            panels.Init(1);
            var management = _db.Resolve<IPanelManagementService>();
            management.Init(1);
            management.DrawJurors(panels.ById(panelId));

            using (var context = _db.Context())
            {
                // Panel jurors hold juror ids. These are turned back into pool numbers below,
                // through the pool juror rows of this pool only.
                var drawn = context.PanelJurors.Where(t => t.PanelId == panelId).Select(t => t.JurorId).ToList();
                Assert.Equal(4, drawn.Count);
                // The numbers are sorted, so two draws are compared as sets rather than by seat
                // order.
                return context.PoolJurors.Where(t => t.PoolId == poolId && drawn.Contains(t.JurorId)).Select(t => t.JurorNumber.Value).OrderBy(t => t).ToArray();
            }
        }

        [Fact]
        public void DrawJurors_SeatsDistinctCheckedInJurors_TheSameForTheSameSeeds()
        {
            int[] first = Draw("11,22,33,44");

            Assert.Equal(4, first.Distinct().Count());
            Assert.All(first, number => Assert.InRange(number, 1, 8));
            // The second Draw builds a new pool with the same numbering. Equal numbers therefore
            // mean the same seeds gave the same picks.
            Assert.Equal(first, Draw("11,22,33,44"));
        }

        /// <summary>
        /// A panel larger than the checked-in jurors still qualified (one is no longer an active
        /// juror) stops the draw with an error instead of drawing on for ever.
        /// </summary>
        [Fact]
        public void DrawJurors_WithTooFewQualifiedJurors_StopsWithAnError()
        {
            long poolId;
            // Three checked-in jurors, but number 3 is not an active juror, so only two can fill a
            // panel of three.
            long panelId = AddPanel(3, 3, "11,22,33,44", i => i != 3, i => true, out poolId);

            var panels = _db.Resolve<IPanelService>();
            panels.Init(1);
            var management = _db.Resolve<IPanelManagementService>();
            management.Init(1);
            // The draw runs on another task, so a draw that never ends can be cut off by the wait
            // below.
            var draw = Task.Run(() => management.DrawJurors(panels.ById(panelId)));

            // A failure inside the task surfaces from Wait wrapped in an AggregateException. If
            // the draw were still running after 60 seconds, Wait would return false and the test
            // would fail instead of hanging.
            Assert.Throws<AggregateException>(() => draw.Wait(TimeSpan.FromSeconds(60)));
        }

        /// <summary>
        /// The panel screen's job: the pool's metrics count the jurors a new panel can take (checked
        /// in on the chosen day, active, not excused for the service dates; in all groups or in the
        /// chosen one), a draw of that many for all groups takes exactly them, and the metric then
        /// drops to nothing.
        /// </summary>
        [Fact]
        public void DrawJurors_TakesTheJurorsTheMetricsCountForANewPanel()
        {
            DateTime day = DateTime.Today;
            long poolId;
            long[] jurorIds = new long[8];
            using (var context = _db.Context())
            {
                var excuse = new JurorStatus { Code = "MED", Description = "Medical", AvailableForService = false, Active = true, CreateDate = DateTime.Now };
                context.JurorStatuses.Add(excuse);
                var pool = new Pool { Description = "Week", StartDate = day, EndDate = day.AddDays(1), CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                context.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 1, AppearanceDate = day, CreateDate = DateTime.Now });
                context.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 2, AppearanceDate = day, CreateDate = DateTime.Now });
                var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now };
                context.PoolAttendances.Add(attendance);
                context.Save();
                // Jurors 1 to 4 are group 1 and jurors 5 to 8 group 2. Number 3 is excused, number
                // 8 is inactive in the pool, and 4 and 7 have no attendance row. That leaves 1, 2,
                // 5 and 6 for the whole pool, and 5 and 6 in group 2.
                for (int i = 1; i <= 8; i++)
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "Juror" + i;
                    juror.LastName = "Test";
                    juror.Active = true;
                    juror.CreateDate = DateTime.Now;
                    if (i == 3)
                    {
                        // Excused over the service dates.
                        juror.JurorStatusId = excuse.Id;
                        juror.ExcuseStartDate = day.AddDays(-1);
                        juror.ExcuseEndDate = day.AddDays(5);
                    }
                    context.Jurors.Add(juror);
                    context.Save();
                    jurorIds[i - 1] = juror.Id;
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    poolJuror.JurorNumber = i;
                    poolJuror.GroupNumber = i <= 4 ? 1 : 2;
                    poolJuror.Active = i != 8; // already on a panel
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                    context.Save();
                    if (i != 4 && i != 7) // 4 and 7 did not check in
                    {
                        context.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolAttendanceId = attendance.Id, PoolJurorId = poolJuror.Id, PartialDay = false, CreateDate = DateTime.Now });
                    }
                }
                context.Save();
                poolId = pool.Id;
            }

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(2);
            Pool pool1 = OpenForMetrics(panels, poolId);
            // These counts are the 4 and 2 worked out above, read with group 2 chosen in
            // OpenForMetrics.
            Assert.Equal(4, pool1.MetricJurorsAvailableForNewPanel);
            Assert.Equal(2, pool1.MetricGroupJurorsAvailableForNewPanel);

            var panelService = _db.Resolve<IPanelService>();
            panelService.Init(2);
            Panel panel = Panel.CreateNew();
            panel.PoolId = poolId;
            panel.Description = "Civil";
            // The panel is sized to the metric, so the draw must take every juror the metric
            // counted.
            panel.Size = pool1.MetricJurorsAvailableForNewPanel;
            panel.StartDate = day;
            panel.CreateDate = DateTime.Now;
            // The panel is saved first, and the saved copy is the one that is seeded and drawn.
            panel = panelService.ModifyAndUpdateDBCopy(panel);
            var seeds = new Seeds();
            // Eight seeds are given in one space-separated string.
            seeds.SetSeedList("10 20 30 40 50 60 70 80");
            panel.Seed(seeds);
            // The draw is set to all pool groups and to the pool's only attendance day.
            panel.PoolGroupForDraw = PoolGroup.GetItemForAllPoolGroup();
            panel.PoolAttendanceForDraw = pool1.PoolAttendances.Single();
            panel = panels.DrawJurors(panel);

            // The drawn juror ids are those of jurors 1, 2, 5 and 6, the jurors counted by the
            // metric.
            Assert.Equal(new[] { jurorIds[0], jurorIds[1], jurorIds[4], jurorIds[5] }, panel.PanelJurors.Select(t => t.JurorId.Value).OrderBy(t => t));
            // A panel of four fills seats 1 to 4.
            Assert.Equal(Enumerable.Range(1, 4), panel.PanelJurors.Select(t => t.Seat.Value).OrderBy(t => t));
            // Once drawn, these jurors no longer count, so the metric drops to zero.
            Assert.Equal(0, OpenForMetrics(panels, poolId).MetricJurorsAvailableForNewPanel);
        }

        /// <summary>
        /// A new panel attendance day records the jurors still on the panel (only the seated ones
        /// when asked) with their pool row's miles, leaving out those excused in the pool as the
        /// excuse type says; a type of adding by hand records nobody.
        /// </summary>
        [Fact]
        public void NewPanelAttendanceDay_RecordsThePanelJurorsAsTheExcuseTypeSays()
        {
            // Items is static; the old list is kept so the finally block can put it back for other
            // tests.
            var statuses = PanelJurorStatus.Items;
            // Ids 1, 2 and 3 stand for SEATED, PENDING and EXCUSED in that order.
            PanelJurorStatus.Items = new[] { "SEATED", "PENDING", "EXCUSED" }.Select((code, i) => new PanelJurorStatus { Id = i + 1, ProgramControl = code }).ToList();
            try
            {
                var pool = Pool.CreateNew();
                var panel = Panel.CreateNew();
                // Panel jurors 200 to 203 match pool jurors by JurorId. 200 is not excused; 201 is
                // excused with pay; 202 is excused without pay; 203 is not excused in the pool but
                // has the panel status EXCUSED.
                bool?[] excused = { false, true, true, false }, excusedNotPaid = { false, false, true, false };
                long[] status = { 1, 1, 2, 3 }; // seated, seated, pending, excused from the panel
                for (int i = 0; i < 4; i++)
                {
                    // MilesAway is 10 times the position, so the first juror's row should carry 10
                    // miles.
                    pool.PoolJurors.Add(new PoolJuror { Id = 100 + i, JurorId = i + 1, Active = false, Excused = excused[i], ExcusedNotPaid = excusedNotPaid[i], MilesAway = 10 * (i + 1) });
                    panel.PanelJurors.Add(new PanelJuror { Id = 200 + i, JurorId = i + 1, PanelJurorStatusId = status[i] });
                }
                // The expectations below depend on the pool's Excused and ExcusedNotPaid flags, so
                // this runs before any attendance day is made.
                panel.UpdateExcuseStatusFromPool(pool);
                Func<bool, AttendanceExcuseType, long[]> recorded = (seatedOnly, type) =>
                    PanelAttendance.CreateNew(panel, DateTime.Today, false, seatedOnly, type, pool).PanelAttendanceJurors.Select(t => t.PanelJurorId.Value).ToArray();

                // Excused jurors are kept, but 203 is left out because its panel status is
                // EXCUSED.
                Assert.Equal(new long[] { 200, 201, 202 }, recorded(false, AttendanceExcuseType.AddJurorsWithExcuse));
                // 202 goes because its excuse is unpaid; 201, excused with pay, stays.
                Assert.Equal(new long[] { 200, 201 }, recorded(false, AttendanceExcuseType.DontAddJurorsWithNonPaidExcuse));
                // Seated only and no excuse at all leaves only 200: 201 is seated but excused, and
                // 202 is pending.
                Assert.Equal(new long[] { 200 }, recorded(true, AttendanceExcuseType.DontAddJurorsWithAnyExcuse));
                Assert.Empty(recorded(false, AttendanceExcuseType.ManuallyAddAllJurors));
                // Each CreateNew call above added its day to the panel: four calls give four days.
                Assert.Equal(4, panel.PanelAttendances.Count);
                PanelAttendanceJuror first = panel.PanelAttendances[0].PanelAttendanceJurors[0];
                // The first day's first row is juror 200, with its pool row's 10 miles and seated.
                Assert.Equal(new object[] { 10, true }, new object[] { first.Miles, first.Seated });
            }
            finally
            {
                PanelJurorStatus.Items = statuses;
            }
        }

        /// <summary>
        /// The pool is loaded in full, and the metric choices are set on it. The metric values read
        /// afterwards depend on the single attendance day, group 2, and checked-in jurors only.
        /// </summary>
        private static Pool OpenForMetrics(IPanelManagementService panels, long poolId)
        {
            Pool pool = panels.GetPool(poolId, PoolLoadLevel.Full);
            pool.SelectedAttendanceForMetric = pool.PoolAttendances.Single();
            pool.SelectedGroupForMetric = pool.PoolGroups.Single(t => t.GroupNumber == 2);
            pool.AllowNonCheckedInJurorsOnPanelForMetric = false;
            return pool;
        }
    }
}
