/*
 * Runs the background service's DoWork pass, and single methods by name, on a fresh database per
 * test. Local servers take the place of the mail server, Twilio and the address service. Tests
 * read back database rows, setting values and the files those servers write. The constructor
 * builds the database and points the mail and text settings at the local servers. Helpers upsert
 * settings, read one back, and add a juror in a pool group appearing on a given day. Tests cover
 * queued email and text delivery, a failed send, reporting-status texts, NCOA address checks and
 * failure-to-appear marking.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AddressServices;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using Jury.Infrastructure.Model;
using Jury.ServiceAgent;
using TwilioApi;
using Xunit;

namespace Jury.Tests.Service
{
    /// <summary>
    /// The court's background service as its host runs it: ServiceLocator.JuryWindowsService on the
    /// default connection of JuryConnections.xml, each test on a fresh database (schema by PerformDBUpdates),
    /// with the mail server and Twilio's API stood in for on this machine.
    /// </summary>
    [Collection("ServiceLocator")]
    public class JuryWindowsServiceTests : IDisposable
    {
        /// <summary>
        /// Used as the juror's texting number and checked in the requests the local Twilio server
        /// records.
        /// </summary>
        private const string JurorPhone = "+15557654321";

        /// <summary>
        /// A unique temp folder per test instance holds the database and the mail and text files,
        /// so tests never read each other's output.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "juryservice-" + Guid.NewGuid().ToString("N"));
        private readonly SmtpServer.SmtpServer _smtp;
        private readonly TwilioApiServer _twilio;

        public JuryWindowsServiceTests()
        {
            // The folder must exist before the database and the local servers write into it.
            Directory.CreateDirectory(_folder);
            // The default connection of the shared JuryConnections.xml, on this test's own database.
            AppDomain.CurrentDomain.SetData("DataDirectory", _folder);
            ConnectionSingleton.Instance.ActiveConnection = ServiceLocator.Connections.GetDefaultConnection();

            // Port 0 lets the mail server pick a free port; its Port is read back for the SMTPPort
            // setting.
            _smtp = new SmtpServer.SmtpServer(0, Path.Combine(_folder, "mail"));
            _smtp.Start();
            // A listener on port 0 gets a free port number, which is released again so the Twilio
            // server can listen on that address.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            _twilio = new TwilioApiServer("http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/", Path.Combine(_folder, "texts"));
            port.Stop();
            _twilio.Start();
            // Text sends go to the local server rather than Twilio's own API.
            Texting.ApiBaseAddress = _twilio.BaseAddress;

            // The schema must exist before any setting is written.
            ServiceLocator.LogonService.PerformDBUpdates();
            // The last-run settings start empty; tests that need a run window set them again.
            AddSettings(
                "RunServiceNotifications", "true",
                "SMTPServer", "127.0.0.1",
                "SMTPPort", _smtp.Port.ToString(),
                "SMTPFromEmailAddress", "jury@court.test",
                "SMTPFromEmailName", "Jury Office",
                "TextingUserName", "ACservice",
                "TextingPassword", "token",
                "TextingPhoneNumber", "+15550001000",
                "NotificationsLastRunDate", "",
                "TextReportingStatusLastRunDate", "",
                "FTACheckLastRunDate", "");
        }

        public void Dispose()
        {
            // Disposing the local servers frees their ports and file handles.
            _smtp.Dispose();
            _twilio.Dispose();
            // Pooled SQLite connections keep the database file open; clearing them lets the folder
            // be deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // A file still locked leaves the folder behind rather than failing the test.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private static LockingEntities Db()
        {
            // Each call opens a new context on the active connection, so each read sees what
            // earlier contexts saved.
            return new LockingEntities(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
        }

        /// <summary>
        /// Takes keys and values in turn. An existing setting is overwritten and a missing one
        /// added, and all are saved together.
        /// </summary>
        private static void AddSettings(params string[] keysAndValues)
        {
            using (var db = Db())
            {
                for (int i = 0; i < keysAndValues.Length; i += 2)
                {
                    var key = keysAndValues[i];
                    var setting = db.Settings.FirstOrDefault(t => t.SettingKey == key);
                    if (setting == null)
                        db.Settings.Add(setting = new Setting { SettingKey = key });
                    setting.SettingValue = keysAndValues[i + 1];
                }
                db.Save();
            }
        }

        private static string SettingValue(string key)
        {
            // Single throws if the key is missing or present twice.
            using (var db = Db())
                return db.Settings.Single(t => t.SettingKey == key).SettingValue;
        }

        /// <summary>A pool with one group appearing on the given day and one juror in it.</summary>
        private static PoolJuror AddPoolJuror(DateTime appearance, Juror juror)
        {
            using (var db = Db())
            {
                // The pool and juror are saved first so their keys exist for the group and pool
                // juror rows.
                var pool = new Pool { StartDate = appearance, EndDate = appearance };
                db.Pools.Add(pool);
                db.Jurors.Add(juror);
                db.Save();
                db.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 1, AppearanceDate = appearance });
                // The pool juror is placed in group 1, the group carrying the appearance date.
                var poolJuror = new PoolJuror { PoolId = pool.Id, JurorId = juror.Id, GroupNumber = 1 };
                db.PoolJurors.Add(poolJuror);
                db.Save();
                return poolJuror;
            }
        }

        [Fact]
        public void DoWork_SendsTheQueuedEmailAndText_AndMarksThemSent()
        {
            using (var db = Db())
            {
                // One email and one text notification are queued before the pass.
                db.Notifications.Add(Notification.CreateNew("Jane Juror", "jane@juror.test", "Reporting Status", "Please report on Monday.", false, null));
                db.Notifications.Add(Notification.CreateNew(JurorPhone, "Please report on Monday."));
                db.Save();
            }

            ServiceLocator.JuryWindowsService.DoWork();

            using (var db = Db())
            {
                var notifications = db.Notifications.OrderBy(t => t.Id).ToList();
                // Status 2 on each marks it sent. The mail folder gets one message naming
                // recipient and subject. The text folder gets one JSON request with to, from (the
                // TextingPhoneNumber setting) and body.
                Assert.Equal(2, notifications[0].EmailStatus);
                Assert.Equal(2, notifications[1].TextStatus);
            }
            var mail = File.ReadAllText(Directory.GetFiles(_smtp.MailFolder).Single());
            Assert.Contains("X-Receiver: jane@juror.test", mail);
            Assert.Contains("Subject: Reporting Status", mail);
            var text = File.ReadAllText(Directory.GetFiles(_twilio.TextFolder).Single());
            Assert.Contains("\"to\":\"" + JurorPhone + "\"", text);
            Assert.Contains("\"from\":\"+15550001000\"", text);
            Assert.Contains("\"body\":\"Please report on Monday.\"", text);
            Assert.NotEmpty(SettingValue("NotificationsLastRunDate"));
        }

        [Fact]
        public void DoWork_WithTheMailServerStopped_MarksTheEmailWithItsError()
        {
            // With the mail server stopped the send fails, and the notification must get status 3
            // with the exception type named in EmailError.
            _smtp.Dispose();
            using (var db = Db())
            {
                db.Notifications.Add(Notification.CreateNew("Jane Juror", "jane@juror.test", "Reporting Status", "Please report.", false, null));
                db.Save();
            }

            ServiceLocator.JuryWindowsService.DoWork();

            using (var db = Db())
            {
                var notification = db.Notifications.Single();
                Assert.Equal(3, notification.EmailStatus);
                Assert.Contains("SmtpException", notification.EmailError);
            }
        }

        [Fact]
        public void DoWork_TextsTheJurorsOfAPoolWhoseReportingStatusDateHasCome()
        {
            // A last run yesterday, looking one day ahead, brings a pool appearing tomorrow into
            // this pass.
            AddSettings(
                "NotifyJurorReportingStatus", "true",
                "OneStepSummoning", "true",
                "TextReportingStatusLastRunDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy"),
                "TextReportingStatusNumDaysAhead", "1");
            using (var db = Db())
            {
                // The ReportOK entry of the "text" list is the message template, whose {firstname}
                // and {reportingtime} are filled from the juror and the appearance.
                db.LookupLists.Add(new LookupList { ListName = "text", ListValue = "ReportOK", Description = "{firstname}, please report {reportingtime}." });
                db.Save();
            }
            var tomorrow = DateTime.Today.AddDays(1);
            // The juror is active and set to be notified by text, with a texting number.
            var poolJuror = AddPoolJuror(tomorrow, new Juror { FirstName = "Jane", LastName = "Juror", Active = true, TextingNumber = JurorPhone, NotificationLevel = (int)JurorNotificationLevel.Text });

            ServiceLocator.JuryWindowsService.DoWork();

            var file = Directory.GetFiles(_twilio.TextFolder).Single();
            var text = File.ReadAllText(file);
            Assert.Contains("\"to\":\"" + JurorPhone + "\"", text);
            // The expected body uses the service's own date format for tomorrow, so the test does
            // not fix that format.
            Assert.Contains("\"body\":\"Jane, please report " + global::Jury.Application.Custom.JuryWindowsService.GetDateFormat(tomorrow) + ".\"", text);
            using (var db = Db())
            {
                var history = db.Histories.Single(t => t.JurorId == poolJuror.JurorId);
                // The history names the text by the name of the file the local server wrote.
                Assert.Equal("TEXT SENT: " + Path.GetFileNameWithoutExtension(file), history.Description);
            }
            // The pass moves the last run date on to today.
            Assert.Equal(DateTime.Today.ToString("MM/dd/yyyy"), SettingValue("TextReportingStatusLastRunDate"));
        }

        /// <summary>
        /// Runs a pass of the service with its NCOA check pointed at the address-services stand-in,
        /// which lists one move in effect from 12 Elm Street Apt 4, 62701 to 9 Oak Avenue, Chicago.
        /// </summary>
        private void DoWorkWithAMoveListed(params string[] moreSettings)
        {
            var moves = Path.Combine(_folder, "moves.txt");
            // The move took effect 30 days before today, so it is in force on the day of the pass.
            File.WriteAllText(moves, DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd") + " | 12 Elm Street Apt 4 | 62701 | 9 Oak Avenue | | Chicago | IL | 60601\n");
            // Gets a free port for the address service the same way the constructor does for
            // Twilio.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var baseAddress = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            // The host is disposed right after the pass, so the service can reach it only during
            // DoWork.
            using (var host = new AddressServicesHost(baseAddress, "StandInKey", moves))
            {
                host.Open();
                // Status code 8 counts as a move and 7 as no change; the caller's extra keys and
                // values are appended after these.
                AddSettings(new[] {
                    "RunServiceNCOACheck", "true",
                    "NCOACheckLastRunDate", "",
                    "NCOALookupEndpoint", "directconnect",
                    "NCOAEndpoint", host.NCOAEndpoint,
                    "NCOALicenseKey", "StandInKey",
                    "NCOAJobKey", "JURY",
                    "NCOAAddressMovedStatusCodes", "8",
                    "NCOANoAddressChangeStatusCodes", "7" }.Concat(moreSettings).ToArray());

                ServiceLocator.JuryWindowsService.DoWork();
            }
        }

        /// <summary>
        /// Adds the juror with no pool row and queues its address check, as a juror list's check
        /// leaves it, in a week whose job has begun.
        /// </summary>
        private static void QueueCheckOfAJurorWithNoPoolRow(LockingEntities db, Juror juror)
        {
            // The juror is saved first so its key can go on the check.
            db.Jurors.Add(juror);
            db.Save();
            // The first row is a job already begun this week (status 3 with a job ID). The second,
            // status 0, is the juror's pending check, its inputs copied from the juror's NCOA
            // address, city, state, ZIP and match name.
            db.AddressChecks.Add(new AddressCheck { JobID = AddressLookupResult.CreateUniqueJobID("JURY"), JobStatus = 3 });
            db.AddressChecks.Add(new AddressCheck { JobStatus = 0, JurorID = juror.Id, InputAddress1 = juror.NCOAAddress, InputAddress2 = "", InputCity = juror.City, InputState = juror.State, InputZip = juror.Zip, InputName = juror.NCOAMatchName });
            db.Save();
        }

        [Fact]
        public void DoWork_NCOACheck_GivesAJurorAtAListedAddressTheNewAddress()
        {
            // The juror's pool appears in 14 days, and that pool is passed as NCOAStartingPoolID.
            var poolJuror = AddPoolJuror(DateTime.Today.AddDays(14), new Juror { FirstName = "Jane", LastName = "Mover", Active = true, Address1 = "12 Elm St", Address2 = "Apt 4", City = "Springfield", State = "IL", Zip = "62701" });
            using (var db = Db())
            {
                // Fewer than a batch of addresses go out only once the week's job has begun.
                db.AddressChecks.Add(new AddressCheck { JobID = AddressLookupResult.CreateUniqueJobID("JURY"), JobStatus = 3 });
                db.Save();
            }

            DoWorkWithAMoveListed("NCOAStartingPoolID", poolJuror.PoolId.ToString());

            using (var db = Db())
            {
                var juror = db.Jurors.Single();
                // The new address comes back in upper case with the street abbreviated and
                // Address2 cleared.
                Assert.Equal(new[] { "9 OAK AVE", "", "CHICAGO", "IL", "60601" }, new[] { juror.Address1, juror.Address2, juror.City, juror.State, juror.Zip });
                Assert.Contains(db.Histories.Where(t => t.JurorId == juror.Id).Select(t => t.Description).ToList(), t => t == "NCOA Forwarding Address Found");
                // The check row keeps the matched address as well.
                Assert.Equal("9 OAK AVE", db.AddressChecks.Single(t => t.JurorID == juror.Id).NCOAMatchAddress1);
            }
        }

        /// <summary>
        /// A queued address check of a juror with no pool row (as a juror list's check leaves it)
        /// still gives that juror the new address and the date of the check.
        /// </summary>
        [Fact]
        public void DoWork_NCOACheck_GivesAJurorWithNoPoolRowTheNewAddress()
        {
            using (var db = Db())
                QueueCheckOfAJurorWithNoPoolRow(db, new Juror { FirstName = "Jane", LastName = "Mover", Active = true, Address1 = "12 Elm St", Address2 = "Apt 4", City = "Springfield", State = "IL", Zip = "62701" });

            DoWorkWithAMoveListed();

            using (var db = Db())
            {
                var juror = db.Jurors.Single();
                Assert.Equal(new[] { "9 OAK AVE", "", "CHICAGO", "IL", "60601" }, new[] { juror.Address1, juror.Address2, juror.City, juror.State, juror.Zip });
                // Without a pool row the juror still gets the new address and an update date.
                Assert.NotNull(juror.NCOAUpdateDate);
            }
        }

        /// <summary>
        /// A juror with no pool row whose address the service cannot place (its ZIP has four
        /// digits) is given the undeliverable status, and the check runs to its end.
        /// </summary>
        [Fact]
        public void DoWork_NCOACheck_MarksAJurorWithNoPoolRowUndeliverable()
        {
            long statusId;
            using (var db = Db())
            {
                var status = new JurorStatus { Description = "UNDELIVERABLE", ProgramControl = "undeliverable", Active = true };
                db.JurorStatuses.Add(status);
                QueueCheckOfAJurorWithNoPoolRow(db, new Juror { FirstName = "Jane", LastName = "Lost", Active = true, Address1 = "12 Elm St", City = "Springfield", State = "IL", Zip = "6270" });
                // The status is saved by the helper's Save calls, so its key is read only after
                // them.
                statusId = status.Id;
            }

            // 4.6 is listed as a bad-address error code for this pass.
            DoWorkWithAMoveListed("NCOABadAddressErrorCodes", "4.6");

            using (var db = Db())
                Assert.Equal(statusId, db.Jurors.Single().JurorStatusId);
            // StartsWith allows the stored value to carry a time after the date.
            Assert.StartsWith(DateTime.Today.ToString("MM/dd/yyyy"), SettingValue("NCOACheckLastRunDate"));
        }

        [Fact]
        public void CheckToMarkFTAsTime_MarksAJurorWhoDidNotAppear()
        {
            // Last run 10 days back, two days to run, one day of buffer.
            AddSettings(
                "RunServiceCheckForFTAs", "true",
                "FTACheckLastRunDate", DateTime.Today.AddDays(-10).ToString("MM/dd/yyyy"),
                "FTACheckDaysToRun", "2",
                "FTACheckDaysBuffer", "1");
            long statusId;
            using (var db = Db())
            {
                var status = new JurorStatus { Description = "FAILED TO APPEAR", ProgramControl = "failedtoappear", Active = true };
                db.JurorStatuses.Add(status);
                db.Save();
                statusId = status.Id;
            }
            // The appearance is 8 days back, two days after the last run, with no attendance
            // recorded.
            var appearance = DateTime.Today.AddDays(-8);
            var poolJuror = AddPoolJuror(appearance, new Juror { FirstName = "Joe", LastName = "Absent", Active = true });

            // Runs only the FTA check, named in lower case.
            ServiceLocator.JuryWindowsService.RunServiceMethod("checktomarkftastime");

            using (var db = Db())
            {
                var juror = db.Jurors.Single();
                // The juror gets the failed-to-appear status, is postponed to the day after the
                // missed appearance and excused from that day, and the pool juror row gets the
                // same status.
                Assert.Equal(statusId, juror.JurorStatusId);
                Assert.Equal(appearance.AddDays(1), juror.PostPonedDate);
                Assert.Equal(appearance, juror.ExcuseStartDate);
                Assert.StartsWith("FAILED TO APPEAR - Start: " + appearance.ToString("MM/dd/yyyy"), db.Histories.Single(t => t.Description == "Juror Excused").Notes);
                Assert.Equal(statusId, db.PoolJurors.Single().PoolJurorStatusId);
            }
            // The last run date moves from 10 days back to 7 days back.
            Assert.Equal(DateTime.Today.AddDays(-7).ToString("MM/dd/yyyy"), SettingValue("FTACheckLastRunDate"));
        }

        /// <summary>
        /// With the end moved back to a Friday, a window from a Friday's last run would end on that
        /// same Friday; it runs to the next Friday instead, so the checks move on.
        /// </summary>
        [Fact]
        public void CheckToMarkFTAsTime_WithTheEndForcedToAFriday_MovesTheLastRunDateOn()
        {
            // Starting 14 days back and stepping back to a Friday leaves it 14 to 20 days in the
            // past, so Friday plus 7 is still before today.
            var friday = DateTime.Today.AddDays(-14);
            while (friday.DayOfWeek != DayOfWeek.Friday)
                friday = friday.AddDays(-1);
            AddSettings(
                "RunServiceCheckForFTAs", "true",
                "FTACheckForceEndDateToFriday", "true",
                "FTACheckLastRunDate", friday.ToString("MM/dd/yyyy"),
                "FTACheckDaysToRun", "2",
                "FTACheckDaysBuffer", "1");

            ServiceLocator.JuryWindowsService.RunServiceMethod("checktomarkftastime");

            // The last run date moves on exactly one week, to the next Friday.
            Assert.Equal(friday.AddDays(7).ToString("MM/dd/yyyy"), SettingValue("FTACheckLastRunDate"));
        }
    }
}
