using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using GoogleDistanceMatrix;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.Infrastructure.Google;
using Jury.Infrastructure.Model;
using Jury.Infrastructure.Repositories;
using Jury.ServiceAgent;
using Xunit;

namespace Jury.Tests.Wcf
{
    /// <summary>
    /// The application server (MainModuleService) hosted in this process on 127.0.0.1 and reached
    /// through ServiceLocator with a WCF connection, on a database prepared here (in its own
    /// |DataDirectory|) for the default connection of JuryConnections.xml.
    /// </summary>
    [Collection("ServiceLocator")]
    public class MainModuleServiceTests : IClassFixture<MainModuleServiceTests.Server>, IDisposable
    {
        /// <summary>
        /// Class fixture that xUnit creates once and passes to every test instance, so the
        /// database, seeded user and open host are shared by all tests in the class.
        /// </summary>
        public class Server : IDisposable
        {
            public readonly string EndPoint;
            public readonly long UserId;
            /// <summary>
            /// A new GUID in "N" form makes the folder name unique for each fixture, so repeated or
            /// concurrent runs do not share a database.
            /// </summary>
            private readonly string _folder = Path.Combine(Path.GetTempPath(), "jury-wcf-" + Guid.NewGuid().ToString("N"));
            private readonly ServiceHost _host;

            public Server()
            {
                Directory.CreateDirectory(_folder);
                // Must run before the first LockingEntities is created, so that the default
                // connection's |DataDirectory| resolves into this folder and not into a shared
                // location.
                AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
                // Builds the schema on the empty database up to the domain version; the Assert
                // stops the fixture, and every test, if the changes fail.
                Assert.True(new DBChangesRepository(new LockingEntities(Key)).MakeDBChanges(DomainDBVersion.DomainEntitiesVersion()));
                var context = new LockingEntities(Key);
                var user = new User { UserName = "admin", PasswordHash = "secret", FullName = "Ada Admin", Active = true, CreateDate = DateTime.Now };
                context.Users.Add(user);
                // The draws test later expects four seeds on a pool or panel drawn without seeds.
                context.Settings.Add(new Setting { SettingKey = "RandomSeeds", SettingValue = "4", CreateDate = DateTime.Now });
                // The three start dates (2 March, 6 April, 1 June) are chosen around the 1 March
                // to 30 April filter in CustomServices_ReturnWhatTheDirectConnectionReturns, so
                // March and April match and June does not.
                context.Pools.Add(new Pool { Description = "March", StartDate = new DateTime(2026, 3, 2), CreateDate = DateTime.Now });
                context.Pools.Add(new Pool { Description = "April", StartDate = new DateTime(2026, 4, 6), CreateDate = DateTime.Now });
                context.Pools.Add(new Pool { Description = "June", StartDate = new DateTime(2026, 6, 1), CreateDate = DateTime.Now });
                // A single Save writes the user, setting and pools together; user.Id is read only
                // afterwards, once the database has assigned it.
                context.Save();
                UserId = user.Id;

                EndPoint = "http://127.0.0.1:" + FreePort() + "/MainModuleService.svc";
                // The host is opened only after the database is ready, and must be open before any
                // WCF logon in the tests.
                _host = Jury.MainModuleService.Program.CreateHost(EndPoint);
                _host.Open();
            }

            public void Dispose()
            {
                // The host is closed first; ClearAllPools then drops pooled SQLite connections
                // that would keep the database file open, so that Directory.Delete can remove the
                // folder, and an IOException there is ignored so cleanup does not fail the run.
                _host.Close();
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(_folder, true); } catch (IOException) { }
            }
        }

        private readonly Server _server;

        /// <summary>Each test starts, and leaves the next one, on the default connection (a logon makes its own active).</summary>
        public MainModuleServiceTests(Server server)
        {
            _server = server;
            // Resets the process-wide active connection because an earlier test's logon may have
            // left its own connection active.
            ConnectionSingleton.Instance.ActiveConnection = ServiceLocator.Connections.GetDefaultConnection();
        }

        public void Dispose()
        {
            ConnectionSingleton.Instance.ActiveConnection = ServiceLocator.Connections.GetDefaultConnection();
        }

        /// <summary>
        /// Builds a connection for the default key with the admin user; wcf chooses the server's
        /// endpoint instead of the direct database, and the default password matches the seeded
        /// PasswordHash, so passing another value gives a failed logon.
        /// </summary>
        private JuryConnection Logon(bool wcf, string password = "secret")
        {
            return ServiceLocator.Logon(new JuryConnection { ConnectionKey = Key, WCFConnection = wcf, WCF_EndPoint = _server.EndPoint, UserName = "admin", Password = password });
        }

        [Fact]
        public void CourtRoomService_AddsAndListsThroughTheServer()
        {
            var session = Logon(true);
            Assert.True(session.LoginAttempResult);
            Assert.NotNull(session.SecurityToken);
            // Because the server runs in this process, the version it reports is expected to be
            // the MainModuleService assembly's own version.
            Assert.Equal(typeof(Jury.MainModuleService.Program).Assembly.GetName().Version.ToString(), ServiceLocator.WCFVersion());

            var added = ServiceLocator.CourtRoomService.Add(new CourtRoom { Code = "101", Description = "North", Active = true });
            // A non-zero Id shows the row came back from the server after being stored.
            Assert.NotEqual(0, added.Id);

            // Assert.Single with a predicate requires exactly one room with code "101" among all
            // rooms, so no other test may add that code.
            var room = Assert.Single(ServiceLocator.CourtRoomService.GetAll(), t => t.Code == "101");
            Assert.Equal("North", room.Description);
            // The server ran the service as the user who logged on.
            Assert.Equal(_server.UserId, room.CreateByUserId);
        }

        [Fact]
        public void CustomServices_ReturnWhatTheDirectConnectionReturns()
        {
            // With SearchStartDateInsteadofCreateDate the 1 March to 30 April range is applied to
            // StartDate, where the seeded pools differ; their CreateDate values are all the time
            // of seeding.
            var filter = new PoolSearchFilter { StartDate = new DateTime(2026, 3, 1), EndDate = new DateTime(2026, 4, 30), SearchStartDateInsteadofCreateDate = true };

            var direct = Logon(false);
            var directPools = ServiceLocator.VenireService.SearchPools(filter);

            // The failed WCF attempt comes before the good one, so the search below also shows
            // that the rejected logon leaves nothing behind that spoils the next session.
            var wcfFailed = Logon(true, "wrong");
            var wcf = Logon(true);
            var wcfPools = ServiceLocator.VenireService.SearchPools(filter);

            Assert.False(wcfFailed.LoginAttempResult);
            Assert.Null(wcfFailed.SecurityToken);
            Assert.True(wcf.LoginAttempResult);
            // The three values are compared as arrays so that a single assertion covers the user
            // id, name and MinWinVersion together.
            Assert.Equal(new object[] { direct.UserID, direct.UserName, direct.MinWinVersion }, new object[] { wcf.UserID, wcf.UserName, wcf.MinWinVersion });
            Assert.Equal(new[] { "March", "April" }, directPools.Select(t => t.Description).ToArray());
            // Each pool is reduced to one string of id, description and start date, so the two
            // lists are compared by value and in order rather than by reference.
            Assert.Equal(directPools.Select(t => t.Id + " " + t.Description + " " + t.StartDate).ToArray(), wcfPools.Select(t => t.Id + " " + t.Description + " " + t.StartDate).ToArray());
        }

        [Fact]
        public void ServerFaults_ReachTheClient()
        {
            Assert.True(Logon(true).LoginAttempResult);
            // The session is ended while the client keeps its connection, so the next calls send
            // the ended session's token.
            ServiceLocator.LogOff();

            // The ended session's token is refused: the server's fault comes through the call...
            Assert.ThrowsAny<FaultException>(() => ServiceLocator.CourtRoomService.GetAll());
            // ...and the version check wraps it after its retries.
            var wrapped = Assert.Throws<Exception>(() => ServiceLocator.WCFVersion());
            Assert.IsAssignableFrom<FaultException>(wrapped.InnerException);
        }

        /// <summary>
        /// The postponement count for a day leaves out the jurors named, over WCF as on a direct connection.
        /// </summary>
        [Fact]
        public void PostponementCount_LeavesOutTheNamedJurors()
        {
            // Forty days ahead keeps this day away from the dates other tests use.
            DateTime day = DateTime.Today.AddDays(40);
            long excluded;
            using (var context = new LockingEntities(Key))
            {
                // Reschedule is set so that jurors with this status count as postponed to their
                // ReScheduleDate.
                var status = new JurorStatus { Description = "Postponed", Reschedule = true, Active = true, CreateDate = DateTime.Now };
                context.JurorStatuses.Add(status);
                context.Save();
                // AddJuror saves each juror, so both have ids before the status and date are set
                // on them.
                var jurors = new[] { AddJuror(context, "Later1", "32801", ""), AddJuror(context, "Later2", "32801", "") };
                // Both jurors are postponed to 9:00 on the same day, a time inside that day's
                // range.
                foreach (var juror in jurors) { juror.JurorStatusId = status.Id; juror.ReScheduleDate = day.AddHours(9); }
                context.Save();
                // Only the first juror's id is passed as the exclusion list, as a string.
                excluded = jurors[0].Id;
            }
            // Slot 0 receives the direct count and slot 1 the WCF count.
            var counts = new int[2];
            foreach (bool wcf in new[] { false, true })
            {
                Assert.True(Logon(wcf).LoginAttempResult);
                counts[wcf ? 1 : 0] = ServiceLocator.VenireService.GetPostPoneCountForDay(day, excluded.ToString());
            }
            // Two jurors are postponed to the day and one is named, so each connection is expected
            // to count 1.
            Assert.Equal(new[] { 1, 1 }, counts);
        }

        /// <summary>
        /// The default connection's key, the same one Logon uses, so contexts opened here read and
        /// write the database the server uses.
        /// </summary>
        private static string Key { get { return ServiceLocator.Connections.GetDefaultConnection().ConnectionKey; } }

        /// <summary>
        /// Binding to port 0 makes the system pick an unused loopback port; the listener is stopped
        /// straight away so the port is free for the caller.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Fills the fields a juror needs and saves at once, so the returned juror already has its
        /// Id; district and zip come from the caller.
        /// </summary>
        private static Juror AddJuror(LockingEntities context, string name, string zip, string district)
        {
            var juror = Juror.CreateNew();
            juror.FirstName = name;
            juror.LastName = "Test";
            juror.Address1 = "5 Elm St";
            juror.City = "Springfield";
            juror.State = "FL";
            juror.Zip = zip;
            juror.District = district;
            juror.Active = true;
            juror.CreateDate = DateTime.Now;
            context.Jurors.Add(juror);
            context.Save();
            return juror;
        }

        /// <summary>
        /// A pool and a panel drawn with given seeds take the same jurors on both connections and
        /// come back with their seeds; a draw the server seeds comes back, and is found again, with
        /// the seeds it stored.
        /// </summary>
        [Fact]
        public void Draws_WithSeeds_GiveWhatTheDirectConnectionGives()
        {
            using (var context = new LockingEntities(Key))
            {
                // Thirty active jurors in one zip give the draws enough candidates for a six-juror
                // pool each time.
                for (int i = 1; i <= 30; i++) AddJuror(context, "Draw" + i, "32801", "");
            }
            DateTime start = DateTime.Today.AddDays(7);
            // Each slot gets two strings: the pool's seeds with its juror ids in juror-number
            // order, then the panel's seeds with seat and juror id per seat.
            var drawn = new List<string>[2];
            foreach (bool wcf in new[] { false, true })
            {
                Assert.True(Logon(wcf).LoginAttempResult);
                var answer = drawn[wcf ? 1 : 0] = new List<string>();

                // The pool is stored through PoolService and the pool it returns is drawn; the
                // given seeds "11,22,33,44" are expected to decide which six jurors are taken.
                var pool = ServiceLocator.VenireService.DrawJurors(ServiceLocator.PoolService.ModifyAndUpdateDBCopy(new Pool { Description = "Seeded", Seeds = "11,22,33,44", Size = 6, StartDate = start, EndDate = start, CreateDate = DateTime.Now }));
                using (var context = new LockingEntities(Key))
                {
                    // Juror ids are listed in JurorNumber order, so both connections must also
                    // number the same jurors alike.
                    answer.Add(string.Join(",", pool.SeedList) + ": " + string.Join(",", context.PoolJurors.Where(t => t.PoolId == pool.Id).OrderBy(t => t.JurorNumber).Select(t => t.JurorId)));
                    // The drawn jurors are checked in, so a panel can be drawn from them.
                    context.PoolJurors.Where(t => t.PoolId == pool.Id).ToList().ForEach(t => t.CheckedIn = true);
                    context.Save();
                }
                // No seeds are given here, so the server picks them; the next lines require four
                // seeds that are stored with the pool and a pool that a start-date search finds.
                var unseeded = ServiceLocator.VenireService.DrawJurors(ServiceLocator.PoolService.ModifyAndUpdateDBCopy(new Pool { Description = "Unseeded", Size = 6, StartDate = start, EndDate = start, CreateDate = DateTime.Now }));
                Assert.Equal(4, unseeded.SeedList.Length);
                Assert.Equal(unseeded.Seeds, ServiceLocator.PoolService.ById(unseeded.Id).Seeds);
                Assert.Contains(ServiceLocator.VenireService.SearchPools(new PoolSearchFilter { StartDate = start, EndDate = start, SearchStartDateInsteadofCreateDate = true }), t => t.Id == unseeded.Id);

                // The panel is drawn from the seeded pool with seeds "5,6,7,8" and size 3.
                var panel = ServiceLocator.PanelManagementService.DrawJurors(ServiceLocator.PanelService.Add(new Panel { Description = "Seeded", PoolId = pool.Id, Size = 3, Seeds = "5,6,7,8", StartDate = start, EndDate = start, CreateDate = DateTime.Now }));
                // Seats are listed in order as "seat jurorId", so both connections must also seat
                // the same jurors alike.
                answer.Add(string.Join(",", panel.SeedList) + ": " + string.Join(",", panel.PanelJurors.OrderBy(t => t.Seat).Select(t => t.Seat + " " + t.JurorId)));
                var unseededPanel = ServiceLocator.PanelManagementService.DrawJurors(ServiceLocator.PanelService.Add(new Panel { Description = "Unseeded", PoolId = pool.Id, Size = 2, StartDate = start, EndDate = start, CreateDate = DateTime.Now }));
                Assert.Equal(4, unseededPanel.SeedList.Length);
                Assert.Equal(unseededPanel.Seeds, ServiceLocator.PanelService.ById(unseededPanel.Id).Seeds);
            }

            // Checks the direct result on its own before comparing it with the WCF result, so
            // matching but wrong answers still fail.
            Assert.StartsWith("11,22,33,44: ", drawn[0][0]);
            // The part after ':' is split on commas; six distinct ids means the pool took six
            // different jurors.
            Assert.Equal(6, drawn[0][0].Split(':')[1].Split(',').Distinct().Count());
            Assert.Equal(3, drawn[0][1].Split(':')[1].Split(',').Length);
            // Both slots must be equal string by string, which covers the seeds and jurors of both
            // the pool and the panel.
            Assert.Equal(drawn[0], drawn[1]);
        }

        /// <summary>
        /// The desktop client's members that had no operation (and RenumberPoolJurors, which had
        /// one but was not called) answer and write over WCF what they do on a direct connection.
        /// </summary>
        [Fact]
        public void DesktopMembers_GiveWhatTheDirectConnectionGives()
        {
            // Ids from the setup block, kept for the loop below because its contexts are separate.
            long poolId, typeId, poolJurorA, poolJurorB, jurorA;
            using (var context = new LockingEntities(Key))
            {
                // These settings supply what the miles calculation reads: an API key value and the
                // county address used as the other end of the distance.
                context.Settings.Add(new Setting { SettingKey = "GoogleAPIKey", SettingValue = "local", CreateDate = DateTime.Now });
                context.Settings.Add(new Setting { SettingKey = "CountyFullAddressLine", SettingValue = "1 Court Sq, Springfield, FL 32810", CreateDate = DateTime.Now });
                // The pool type's district is "North"; juror A's district "north" differs from it
                // only in case and juror B's "south" differs entirely, and the expected
                // jurisdiction answers are True then False.
                var type = new PoolType { Description = "Criminal", District = "North", Active = true, CreateDate = DateTime.Now };
                context.PoolTypes.Add(type);
                context.Save();
                var pool = new Pool { Description = "Members", PoolTypeId = type.Id, StartDate = DateTime.Today, EndDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = DateTime.Today, PartialDay = false, CreateDate = DateTime.Now };
                context.PoolAttendances.Add(attendance);
                var a = PoolJuror.CreateNew(AddJuror(context, "North", "32801", "north"));
                var b = PoolJuror.CreateNew(AddJuror(context, "South", "32805", "south"));
                foreach (var poolJuror in new[] { a, b })
                {
                    poolJuror.PoolId = pool.Id;
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                }
                a.CheckedIn = true;
                // Only juror A is checked in and carries the debit card id that the lookup by card
                // id searches for.
                a.DebitCardID = "card-5";
                context.Save();
                // Only A gets an attendance row, which the miles and checkout steps later write
                // to.
                context.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolAttendanceId = attendance.Id, PoolJurorId = a.Id, PartialDay = false, CreateDate = DateTime.Now });
                context.Audits.Add(new Audit { TableName = "PoolJuror", TableId = a.Id, FieldName = "JurorNumber", Action = "U", OldValue = "1", NewValue = "5", CreateDate = DateTime.Now });
                // An audit is added for each pool juror, but the lookup below asks only for B's,
                // so only "JurorNumber 9" is expected.
                context.Audits.Add(new Audit { TableName = "PoolJuror", TableId = b.Id, FieldName = "JurorNumber", Action = "U", OldValue = "2", NewValue = "9", CreateDate = DateTime.Now });
                context.Save();
                // JurorId is nullable; CreateNew from a saved juror gives it a value here.
                poolId = pool.Id; typeId = type.Id; poolJurorA = a.Id; poolJurorB = b.Id; jurorA = a.JurorId.Value;
            }

            var answers = new List<string>[2];
            // A local HTTP server answers distance-matrix requests, and APIURL is pointed at it so
            // UpdateJurorMiles makes no outside calls; the miles expected below are whatever that
            // server replies.
            using (var maps = new DistanceMatrixServer("http://127.0.0.1:" + FreePort() + "/"))
            {
                maps.Start();
                GoogleDistanceMatrixAPI.APIURL = maps.BaseAddress + "maps/api/distancematrix/xml";
                foreach (bool wcf in new[] { false, true })
                {
                    using (var context = new LockingEntities(Key))
                    {
                        // Resets numbers to 5 and 9 and clears miles and checkout before each
                        // pass, so the WCF pass starts from the same rows as the direct pass did.
                        foreach (var poolJuror in context.PoolJurors.Where(t => t.PoolId == poolId).ToList())
                        {
                            poolJuror.JurorNumber = poolJuror.Id == poolJurorA ? 5 : 9;
                            poolJuror.MilesAway = null;
                            poolJuror.CheckoutDate = null;
                        }
                        context.PoolAttendanceJurors.Single(t => t.PoolJurorId == poolJurorA).Miles = null;
                        context.Save();
                    }
                    Assert.True(Logon(wcf).LoginAttempResult);
                    var venire = ServiceLocator.VenireService;
                    var answer = answers[wcf ? 1 : 0] = new List<string>();

                    // A panel with id 77 that holds juror A is passed to GetPool, and A's status
                    // is expected to read "Panel: 77" while B's stays empty.
                    var panel = new Panel { Id = 77 };
                    panel.PanelJurors.Add(new PanelJuror { JurorId = jurorA });
                    var pool = ServiceLocator.PanelManagementService.GetPool(poolId, PoolLoadLevel.LoadJurors, panel);
                    var a = pool.PoolJurors.Single(t => t.Id == poolJurorA);
                    var b = pool.PoolJurors.Single(t => t.Id == poolJurorB);
                    answer.Add(a.JurorNumber + " " + a.JurorStatus + "; " + b.JurorNumber + " " + b.JurorStatus);

                    // UpdateJurorMiles returns a new pool, which is kept so the miles it set can
                    // be read back from it.
                    pool = venire.UpdateJurorMiles(pool);
                    // Renumbering turns juror numbers 5 and 9 into 1 and 2, the "1,2" expected in
                    // id order.
                    venire.RenumberPoolJurors(pool);
                    var checkout = DateTime.Today.AddHours(16);
                    // Checkout is set for A only, so in id order the expected line is "True " with
                    // B's empty checkout date.
                    venire.UpdateCheckoutInfoOnJuror(new PoolAttendanceJuror { PoolJurorId = poolJurorA, CheckoutDate = checkout });
                    using (var context = new LockingEntities(Key))
                    {
                        var stored = context.PoolJurors.Where(t => t.PoolId == poolId).OrderBy(t => t.Id).ToList();
                        answer.Add(string.Join(",", stored.Select(t => t.JurorNumber)));
                        // Miles on the returned pool, on the stored pool juror and on the
                        // attendance row must all be equal, shown by three identical values.
                        answer.Add(pool.PoolJurors.Single(t => t.Id == poolJurorA).MilesAway + " " + stored[0].MilesAway + " " + context.PoolAttendanceJurors.Single(t => t.PoolJurorId == poolJurorA).Miles);
                        answer.Add((stored[0].CheckoutDate == checkout) + " " + stored[1].CheckoutDate);
                    }

                    answer.Add(string.Join(",", venire.GetPoolJurorsFromDebitCardId("card-5").Select(t => t.Id == poolJurorA)));
                    answer.Add(venire.JurorOnPanelOrRecentlyCheckedIn(a) + " " + venire.JurorOnPanelOrRecentlyCheckedIn(b));
                    // Each call is made with the juror loaded through GetPool, so districts come
                    // from the service's own copy.
                    answer.Add(venire.IsPoolInJurorsJurisdictionAndDistrict(pool, a.Juror) + " " + venire.IsPoolInJurorsJurisdictionAndDistrict(pool, b.Juror));
                    answer.Add((venire.GetPoolTypeFromPoolJurorID(poolJurorB) == typeId).ToString());
                    // The lookup takes table names mapped to row ids; only B's PoolJuror id is
                    // listed.
                    var tables = new Dictionary<string, List<long>> { { "PoolJuror", new List<long> { poolJurorB } } };
                    answer.Add(string.Join(",", venire.GetAuditsByTableNameAndIds(tables).Select(t => t.FieldName + " " + t.NewValue)));

                    // The name differs per mode, so the query below finds only the items imported
                    // in this pass.
                    string name = "Intake " + (wcf ? "WCF" : "direct");
                    var dto = new QuestionnaireDTO { Name = name, Description = "At check-in", CreateDate = DateTime.Now };
                    dto.QuestionnaireItems.Add(new QuestionnaireItemDTO { Question = "Employer?", DataType = "Text", Order = 1, CreateDate = DateTime.Now });
                    ServiceLocator.QuestionnaireManagementService.ImportQuestionnaire(dto);
                    using (var context = new LockingEntities(Key))
                    {
                        answer.Add(string.Join(",", context.QuestionnaireItems.Where(t => t.Questionnaire.Name == name).Select(t => t.Question)));
                    }
                }
            }

            // The direct answers are checked against fixed values first, then the WCF answers must
            // equal them line by line.
            Assert.Equal(new[] { "5 Panel: 77; 9 ", "1,2", "18 18 18", "True ", "True", "True False", "True False", "True", "JurorNumber 9", "Employer?" }, answers[0]);
            Assert.Equal(answers[0], answers[1]);
        }

        /// <summary>
        /// The payment screen's calculation step (the pool's payable jurors, then the venire
        /// service's calculation) gives the same jurors, days and amounts over WCF as on a direct
        /// connection, and the batch made from them writes its checks.
        /// </summary>
        [Fact]
        public void PaymentCalculation_GivesWhatTheDirectConnectionGives()
        {
            // Yesterday, so the attendance lies inside the payment filter set below.
            DateTime day = DateTime.Today.AddDays(-1);
            var poolIds = new long[2];
            using (var context = new LockingEntities(Key))
            {
                var fee = new Fee { Code = "PAY", Description = "Juror pay", Active = true, CreateDate = DateTime.Now };
                fee.FeeDisbursements.Add(new FeeDisbursement { VariableName = "PoolFullDays", VariableType = FeeDisbursementVariableType.Decimal, CreateDate = DateTime.Now });
                // The disbursed total is {PoolFullDays}*15; one full day of attendance gives 1*15
                // = 15 per juror.
                fee.FeeDisbursements.Add(new FeeDisbursement { VariableName = "Total", FormulaFunction = "{PoolFullDays}*15", VariableType = FeeDisbursementVariableType.Decimal, AddToTotal = true, Disburse = true, CreateDate = DateTime.Now });
                context.Fees.Add(fee);
                context.Save();
                var type = new PoolType { Description = "Paid", Active = true, FeeId = fee.Id, CreateDate = DateTime.Now };
                context.PoolTypes.Add(type);
                context.Save();
                // One pool per mode, so the checks written in the direct pass do not take jurors
                // the WCF pass has to pay.
                for (int i = 0; i < 2; i++)
                {
                    var pool = new Pool { Description = "Payment " + i, PoolTypeId = type.Id, StartDate = day, EndDate = day, CreateDate = DateTime.Now };
                    context.Pools.Add(pool);
                    context.Save();
                    var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now };
                    foreach (string name in new[] { "Paid" + i + "a", "Paid" + i + "b" })
                    {
                        var poolJuror = PoolJuror.CreateNew(AddJuror(context, name, "32801", ""));
                        poolJuror.PoolId = pool.Id;
                        poolJuror.CheckedIn = true;
                        poolJuror.CreateDate = DateTime.Now;
                        context.PoolJurors.Add(poolJuror);
                        context.Save();
                        // Attendance jurors go into the attendance's collection and are saved with
                        // it at the next Save.
                        attendance.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolJurorId = poolJuror.Id, PartialDay = false, CreateDate = DateTime.Now });
                    }
                    context.PoolAttendances.Add(attendance);
                    context.Save();
                    poolIds[i] = pool.Id;
                }
            }

            var answers = new List<string>[2];
            foreach (bool wcf in new[] { false, true })
            {
                Assert.True(Logon(wcf).LoginAttempResult);
                if (wcf)
                {
                    // As on a server that has just started: the fee calculation holds nothing yet.
                    FeeCalculation.Fees = null;
                    FeeCalculation.PoolTypes = null;
                    FeeCalculation.Settings = null;
                }
                else
                    ServiceLocator.FeeCalculationService.Refresh();
                var venire = ServiceLocator.VenireService;
                var answer = answers[wcf ? 1 : 0] = new List<string>();
                long poolId = poolIds[wcf ? 1 : 0];
                // The range runs from two days ago to today, covering yesterday's attendance.
                var filter = new OutstandingPaymentFilter { StartDate = day.AddDays(-1), EndDate = DateTime.Today };
                var pool = ServiceLocator.PanelManagementService.GetPool(poolId, PoolLoadLevel.LoadJurors, false);
                // The pool first picks its payable jurors with the service's two attendance
                // predicates, then the service calculates days and amounts for them.
                var calculated = venire.GetPoolJurorsForPayment(new PaymentCalculationParams
                {
                    Pools = new List<Pool> { pool },
                    PoolJurors = pool.GetPoolJurorsForPayment(filter, venire.JurorIsPaidPanelAttendance, venire.JurorIsPaidPoolAttendance),
                    Filter = filter,
                }).PoolJurors;
                // Each juror gives full days, amount and attendance dates; expected is "1 15
                // <yesterday>" for both jurors.
                answer.Add(string.Join(",", calculated.OrderBy(t => t.Id).Select(t => t.PoolFullDays + " " + t.Amount + " " + string.Join("/", t.CommonAttendances.Select(c => c.AttendanceDate)))));

                // The calculated jurors go into a check-type batch, which is expected to write one
                // check per juror.
                ServiceLocator.PaymentService.ProcessPaymentBatch(PaymentBatch.CreateNew(new List<Pool> { pool }, calculated, 0, filter, PaymentBatchType.CHECK));
                using (var context = new LockingEntities(Key))
                {
                    // The juror ids are read into a list first so the check and attendance queries
                    // can use Contains on them.
                    var jurors = context.PoolJurors.Where(t => t.PoolId == poolId).Select(t => t.Id).ToList();
                    var checks = context.PaymentChecks.Where(t => jurors.Contains(t.PoolJurorId.Value)).ToList();
                    answer.Add(string.Join(",", checks.Select(t => t.Amount)));
                    // Each attendance row of the pool must point to one of the checks just found,
                    // giving "True,True".
                    answer.Add(string.Join(",", context.PoolAttendanceJurors.Where(t => jurors.Contains(t.PoolJurorId.Value)).ToList().Select(t => checks.Any(c => c.Id == t.PaymentCheckId))));
                }
            }

            Assert.Equal(new[] { "1 15 " + day + ",1 15 " + day, "15,15", "True,True" }, answers[0]);
            Assert.Equal(answers[0], answers[1]);
        }
    }
}
