/*
 * Tests UpdateJurorMiles against a local HTTP server that stands in for the distance matrix
 * service. The constructor starts the server on a free loopback port. It then points the static
 * GoogleDistanceMatrixAPI.APIURL at the server's XML endpoint. The test saves a pool with two
 * jurors, one of them checked in, then reads the pool through the panel management service and
 * hands it to the venire service. Dispose stops the server and then disposes the database.
 */
using System;
using System.Linq;
using GoogleDistanceMatrix;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.Infrastructure.Google;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class MileageTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();
        /// <summary>
        /// The port is chosen while the field is initialised, before the constructor starts the
        /// server on it.
        /// </summary>
        private readonly DistanceMatrixServer _maps = new DistanceMatrixServer("http://127.0.0.1:" + FreePort() + "/");

        public MileageTests()
        {
            _maps.Start();
            // APIURL is static, so each instance sets it again before its test. The shared
            // collection keeps these tests from running at the same time.
            GoogleDistanceMatrixAPI.APIURL = _maps.BaseAddress + "maps/api/distancematrix/xml";
        }

        public void Dispose()
        {
            _maps.Dispose();
            _db.Dispose();
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free port. The listener is stopped at once, so only
            // the number is kept.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Mileage for checked-in jurors comes from the distance service (county address from the
        /// settings) and is stored both ways (there and back), on the pool juror and on the unpaid
        /// attendance day; a juror not checked in is left alone.
        /// </summary>
        [Fact]
        public void UpdateJurorMiles_StoresTheRoundTripForCheckedInJurors()
        {
            long poolId;
            using (var context = _db.Context())
            {
                // The key setting and the county address (the starting point for the distance) are
                // read from these rows.
                context.Settings.Add(new Setting { SettingKey = "GoogleAPIKey", SettingValue = "local", CreateDate = DateTime.Now });
                context.Settings.Add(new Setting { SettingKey = "CountyFullAddressLine", SettingValue = "1 Court Sq, Springfield, FL 32810", CreateDate = DateTime.Now });
                var pool = new Pool { Description = "Miles", StartDate = DateTime.Today, EndDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = DateTime.Today, PartialDay = false, CreateDate = DateTime.Now };
                context.PoolAttendances.Add(attendance);
                foreach (var zip in new[] { "32801", "32805" })
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "Z" + zip;
                    juror.LastName = "Driver";
                    juror.Address1 = "5 Elm St";
                    juror.City = "Springfield";
                    juror.State = "FL";
                    juror.Zip = zip;
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    context.Save();
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    // Only the 32801 juror is checked in; the 32805 juror must be left alone.
                    poolJuror.CheckedIn = zip == "32801";
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                    context.Save();
                    // Only the checked-in juror gets an attendance row, which is where the day's
                    // miles are expected.
                    if (poolJuror.CheckedIn == true)
                        context.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolAttendanceId = attendance.Id, PoolJurorId = poolJuror.Id, PartialDay = false, CreateDate = DateTime.Now });
                }
                context.Save();
                poolId = pool.Id;
            }

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(6);
            var venire = _db.Resolve<IVenireService>();
            venire.Init(6);
            // The pool is passed in as loaded with its jurors. The service then writes its results
            // to the database, which is read back below.
            venire.UpdateJurorMiles(panels.GetPool(poolId, PoolLoadLevel.LoadJurors));

            using (var context = _db.Context())
            {
                var checkedIn = context.PoolJurors.Single(t => t.CheckedIn == true);
                // 18 is the stored round-trip figure. The attendance row below must hold the same
                // value.
                Assert.Equal(18, checkedIn.MilesAway);
                Assert.StartsWith("OK", checkedIn.MileStatus);
                Assert.Equal(18, context.PoolAttendanceJurors.Single().Miles);
                // The juror who did not check in keeps a null MilesAway.
                Assert.Null(context.PoolJurors.Single(t => t.CheckedIn != true).MilesAway);
                // Only one "Juror Miles" history row is written, matching the single checked-in
                // juror.
                Assert.Equal(1, context.Histories.Count(t => t.Description == "Juror Miles"));
            }
        }
    }
}
