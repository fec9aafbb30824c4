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
        /// The check-in screen's service calls: the pool juror saved as checked in, then the
        /// attendance row for the day; the pool loaded with juror status shows both.
        /// </summary>
        [Fact]
        public void CheckIn_MarksThePoolJurorAndRecordsTheAttendanceDay()
        {
            long poolId, attendanceId;
            DateTime day = DateTime.Today;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = "Ann";
                juror.LastName = "Lee";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                var pool = new Pool { Description = "Monday", StartDate = day, EndDate = day, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                var poolJuror = PoolJuror.CreateNew(juror);
                poolJuror.PoolId = pool.Id;
                poolJuror.JurorNumber = 1;
                poolJuror.CreateDate = DateTime.Now;
                context.PoolJurors.Add(poolJuror);
                var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now };
                context.PoolAttendances.Add(attendance);
                context.Save();
                poolId = pool.Id;
                attendanceId = attendance.Id;
            }

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(3);
            var selected = panels.GetPool(poolId, PoolLoadLevel.LoadJurors).PoolJurors.Single();
            Assert.False(selected.IsCheckedIn);
            Assert.Null(selected.LastCheckInTime);

            selected.CheckedIn = true;
            var poolJurors = _db.Resolve<IPoolJurorService>();
            poolJurors.Init(3);
            selected = poolJurors.ModifyAndUpdateDBCopy(selected);
            var attendanceJurors = _db.Resolve<IPoolAttendanceJurorService>();
            attendanceJurors.Init(3);
            attendanceJurors.Add(new PoolAttendanceJuror { PoolAttendanceId = attendanceId, PoolJurorId = selected.Id, PartialDay = false });

            var venire = _db.Resolve<IVenireService>();
            venire.Init(3);
            Assert.Single(venire.GetJurorAttendancesForPool(attendanceId, selected.Id));
            var reloaded = panels.GetPool(poolId, PoolLoadLevel.LoadJurors).PoolJurors.Single();
            Assert.True(reloaded.IsCheckedIn);
            Assert.Equal(day, reloaded.LastCheckInTime);
        }
    }
}
