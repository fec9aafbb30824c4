using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class CheckInTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// The check-in screen's job: the pool opened, the scanned bar code (the pool juror id)
        /// found, the juror checked in and saved, the day's attendance row written; the day's list
        /// then shows the juror checked in, and the next day does not.
        /// </summary>
        [Fact]
        public void CheckIn_MarksThePoolJurorAndRecordsTheAttendanceDay()
        {
            long poolId;
            DateTime day = DateTime.Today;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = "Ann";
                juror.LastName = "Lee";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                var pool = new Pool { Description = "Monday", StartDate = day, EndDate = day.AddDays(1), CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                var poolJuror = PoolJuror.CreateNew(juror);
                poolJuror.PoolId = pool.Id;
                poolJuror.JurorNumber = 1;
                poolJuror.CreateDate = DateTime.Now;
                context.PoolJurors.Add(poolJuror);
                context.PoolAttendances.Add(new PoolAttendance { PoolId = pool.Id, AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now });
                context.PoolAttendances.Add(new PoolAttendance { PoolId = pool.Id, AttendanceDate = day.AddDays(1), PartialDay = false, CreateDate = DateTime.Now });
                context.Save();
                poolId = pool.Id;
            }

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(3);
            Pool opened = panels.GetPool(poolId);
            PoolAttendance today = opened.PoolAttendances.Single(t => t.AttendanceDate == day);
            PoolJuror selected = opened.GetJurorByBarCodeORDLNumber(opened.PoolJurors.Single().Id.ToString());
            Assert.False(selected.IsCheckedIn);
            Assert.Null(selected.LastCheckInTime);

            selected.IsCheckedIn = true;
            var poolJurors = _db.Resolve<IPoolJurorService>();
            poolJurors.Init(3);
            selected = poolJurors.ModifyAndUpdateDBCopy(selected);
            var attendanceJurors = _db.Resolve<IPoolAttendanceJurorService>();
            attendanceJurors.Init(3);
            attendanceJurors.Add(PoolAttendanceJuror.CreateNew(today, selected, today.PartialDay.GetValueOrDefault()));

            var venire = _db.Resolve<IVenireService>();
            venire.Init(3);
            Assert.Single(venire.GetJurorAttendancesForPool(today.Id, selected.Id));
            Pool reloaded = panels.GetPool(poolId);
            Assert.Equal(day, reloaded.PoolJurors.Single().LastCheckInTime);
            Assert.True(reloaded.GetPoolJurors(PoolGroup.GetItemForAllPoolGroup(), reloaded.PoolAttendances.Single(t => t.AttendanceDate == day), true).Single().IsCheckedIn);
            Assert.Empty(reloaded.GetPoolJurors(PoolGroup.GetItemForAllPoolGroup(), reloaded.PoolAttendances.Single(t => t.AttendanceDate == day.AddDays(1)), true));
        }

        /// <summary>
        /// The check-in screen and the kiosk find a juror of the pool by the bar code (the pool
        /// juror id), by the license number typed, in a license's bar code or on its magnetic
        /// stripe; with juror ids in place of bar codes, by the juror id. A row the juror was moved
        /// out of comes after the juror's current row.
        /// </summary>
        [Fact]
        public void GetJurorByBarCodeOrDLNumber_FindsByBarCodeJurorIdOrLicense()
        {
            var pool = Pool.CreateNew();
            var moved = new PoolJuror { Id = 7, JurorId = 70, MovedToPoolId = 9, Juror = new Juror { Id = 70, DLNumber = "L1234567" } };
            var current = new PoolJuror { Id = 8, JurorId = 70, Juror = new Juror { Id = 70, DLNumber = "L1234567" } };
            var other = new PoolJuror { Id = 12, JurorId = 80, Juror = new Juror { Id = 80, DLNumber = "1234567890" } };
            foreach (var poolJuror in new[] { moved, current, other }) pool.PoolJurors.Add(poolJuror);

            Assert.Same(moved, pool.GetJurorByBarCodeORDLNumber("7"));
            Assert.Same(current, pool.GetJurorByBarCodeORDLNumber(" l1234567 "));
            Assert.Same(current, pool.GetJurorByBarCodeORDLNumber("@\n\u001e\rANSI 636010080002DL00410278ZF03190008DLDAQL1234567\nDCSLEE\nDACANN\n"));
            Assert.Same(other, pool.GetJurorByBarCodeORDLNumber("%FLTAMPA^LEE$ANN^1 MAIN ST^?;6360101234567890=2512199001010=?"));
            Assert.Same(other, pool.GetJurorByBarCodeORDLNumber("1234567890"));
            Assert.Null(pool.GetJurorByBarCodeORDLNumber("99"));
            Assert.Same(current, pool.GetJurorByJurorIdORDLNumber("70"));
            Assert.Same(other, pool.GetJurorByJurorIdORDLNumber("80"));
        }
    }
}
