using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Jury.Domain.Entities;
using Jury.Infrastructure.Model;
using Jury.Infrastructure.Repositories;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jury.Tests.Web
{
    /// <summary>
    /// The juror portal (Jury.Web) as a client meets it: started by the stand-in host as its own
    /// process, over https on 127.0.0.1, on a fresh database that the fixture fills first, its mail going to
    /// the SMTP stand-in.
    /// </summary>
    public class PortalTests : IClassFixture<PortalTests.Portal>
    {
        /// <summary>
        /// Class fixture created once and passed to every test; the public ids are set by Fill and
        /// read by tests that need rows made here.
        /// </summary>
        public class Portal : IDisposable
        {
            /// <summary>
            /// A GUID in "N" form gives each fixture its own folder, which holds the database,
            /// certificate, mail and report layout.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "jury-web-" + Guid.NewGuid().ToString("N"));
            public readonly HttpClient Client;
            public readonly SmtpServer.SmtpServer Smtp;
            public long JudgeId, CourtRoomId, QuestionId, JurorId, ExcusalJurorId, PostponeJurorId, LaterPoolId;
            /// <summary>
            /// Twenty-one days ahead lies between the two weeks of MinPostponeWeeks and the six
            /// months of MaxPostponeMonths set below, so postponing to this date is accepted.
            /// </summary>
            public readonly DateTime LaterPoolStart = DateTime.Today.AddDays(21);
            private readonly Process _host;

            public Portal()
            {
                Directory.CreateDirectory(Folder);
                // Started before Fill because Fill writes Smtp.Port into the SMTPPort setting.
                Smtp = new SmtpServer.SmtpServer(0, Path.Combine(Folder, "mail"));
                Smtp.Start();
                // The database is filled before the host starts, so the portal reads a complete
                // schema and data from its first request.
                Fill("Data Source=" + Path.Combine(Folder, "jury.db"));

                Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=127.0.0.1");
                // Packs key and certificate into cert.pfx with password "pw", the file and
                // password passed to the host below.
                Run("openssl", "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass:pw -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");

                // tests/Jury.Tests/bin/<Configuration> -> the repository root
                var bin = Path.GetDirectoryName(typeof(Portal).Assembly.Location);
                // The bin folder's name is the build configuration, reused to find the other
                // projects' output of the same configuration.
                var configuration = Path.GetFileName(bin);
                // Four levels up from the test assembly's folder reaches the repository root, from
                // which both other builds are found.
                var root = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", ".."));
                var web = Path.Combine(root, "004_JuryWeb", "bin", configuration, "Jury.Web.dll");
                var hostExe = Path.Combine(root, "stubs", "OwinHost", "bin", configuration, "OwinHost.exe");

                // Port 0 makes the system pick an unused loopback port; the listener is stopped so
                // the host can bind it.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();

                // The connection file names "jury.db": the host runs in the fixture's folder.
                _host = Process.Start(new ProcessStartInfo("mono", $"\"{hostExe}\" \"{web}\" --port {port} --cert cert.pfx --cert-password pw")
                {
                    WorkingDirectory = Folder,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                });
                // Both output streams feed one buffer; the event is set on the first line
                // containing "listening".
                var started = new ManualResetEventSlim();
                var output = new StringBuilder();
                // Handlers can run on different threads, so the buffer is written under a lock;
                // e.Data is null when a stream ends, hence the null-conditional check.
                DataReceivedEventHandler read = (s, e) => { lock (output) output.AppendLine(e.Data); if (e.Data?.Contains("listening") == true) started.Set(); };
                _host.OutputDataReceived += read;
                _host.ErrorDataReceived += read;
                _host.BeginOutputReadLine();
                _host.BeginErrorReadLine();
                // After two minutes without "listening", Dispose stops the process and deletes the
                // folder, and the collected output is put in the exception message.
                if (!started.Wait(TimeSpan.FromMinutes(2)))
                {
                    Dispose();
                    throw new InvalidOperationException("The portal did not start: " + output);
                }

                // The callback accepts every server certificate, which the self-signed certificate
                // made above needs.
                Client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true })
                {
                    BaseAddress = new Uri($"https://127.0.0.1:{port}/")
                };
            }

            /// <summary>
            /// Runs a tool in the fixture folder and requires exit code 0; standard error is read
            /// to the end before waiting, so a full pipe cannot block the child.
            /// </summary>
            private void Run(string file, string arguments)
            {
                var process = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardError = true });
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }

            /// <summary>The schema as the program makes it, then the office's data.</summary>
            private void Fill(string connectionString)
            {
                // Sets the Entity Framework configuration for SQLite before the first context is
                // created here.
                DbConfiguration.SetConfiguration(new SqlServerOnSqlite.SqlServerOnSqliteConfiguration());
                // Builds the schema with the same changes the program applies, up to the domain
                // version; the Assert stops the fixture if they fail.
                Assert.True(new DBChangesRepository(new LockingEntities(connectionString)).MakeDBChanges(DomainDBVersion.DomainEntitiesVersion()));

                var db = new LockingEntities(connectionString);
                // The portal reads these settings; among them, the SMTP ones point at the local
                // server, ReportsShare at the folder holding the report layout, and the alert list
                // has the two addresses the calendar mail test expects.
                var settings = new Dictionary<string, string>
                {
                    ["OneStepSummoning"] = "true",
                    ["WebJurorValidation"] = "JurorNumber",
                    ["WebInvalidValidationMessage"] = "Invalid juror.",
                    ["WebSubmitQuestionnaireMessage"] = "Questionnaire received.",
                    ["WebReportingButtonText"] = "Reporting",
                    ["WebExcusalButtonText"] = "Excusal",
                    ["WebExcusalRequestButtonText"] = "Request",
                    ["WebQuestionnaireButtonText"] = "Questionnaire",
                    ["WebAttendanceButtonText"] = "Attendance",
                    ["WebCalendarButtonText"] = "Calendar",
                    ["ReportsShare"] = Folder + Path.DirectorySeparatorChar,
                    ["ReportsPath"] = "",
                    ["SMTPServer"] = "127.0.0.1",
                    ["SMTPPort"] = Smtp.Port.ToString(),
                    ["SMTPFromEmailAddress"] = "jury@court.test",
                    ["CaseEventModifyAlertEmailList"] = "alerts@court.test,chief@court.test",
                    ["AutoMoveRescheduleJurorsWhenPoolExists"] = "true",
                    ["RescheduleSelectedOnlyDayPriorToPool"] = "true",
                    ["AllowedDeferredDays"] = "nmtwrfs",
                    ["MinPostponeWeeks"] = "2",
                    ["MaxPostponeMonths"] = "6",
                    ["MaxPostponeCount"] = "2"
                };
                foreach (var setting in settings)
                {
                    db.Settings.Add(new Setting { SettingKey = setting.Key, SettingValue = setting.Value });
                }

                // Only the clerk has an email address and, below, a role and a judge; the reader
                // has neither and so is expected to be refused where a right is needed.
                var clerk = db.Users.Add(new User { UserName = "clerk", PasswordHash = "secret", FullName = "Court Clerk", Email = "clerk@court.test", Active = true });
                db.Users.Add(new User { UserName = "reader", PasswordHash = "secret", FullName = "Reader", Active = true });
                var role = db.Roles.Add(new Role { RoleName = "Web", Active = true });
                // The Web role gets two rights; the token test then expects ManageAttendance true
                // and ManageWeb false for the clerk.
                var rights = new[] { RightConstants.ManageAttendance, RightConstants.AllowCalendarModification }
                    .Select(r => db.Rights.Add(new Right { RightName = r.ToString() })).ToList();
                // Both statuses show on the web; their group descriptions "Medical" and "Postpone"
                // are the values the excusal tests send as selected.
                db.JurorStatuses.Add(new JurorStatus { Description = "Medical", ProgramControl = "MEDICAL", Active = true, ShowOnWeb = true, WebGroupDescription = "Medical", WebItemDescription = "Medical reason" });
                db.JurorStatuses.Add(new JurorStatus { Description = "Postponed", ProgramControl = "postponed", Reschedule = true, Active = true, ShowOnWeb = true, WebGroupDescription = "Postpone", WebItemDescription = "Another date" });
                var judge = db.Judges.Add(new Judge { Code = "J1", JudgeName = "Judge Roy", Active = true });
                var room = db.CourtRooms.Add(new CourtRoom { Code = "101", Description = "Room 101", Active = true });
                var questionnaire = db.Questionnaires.Add(new Questionnaire { Name = "Q", Description = "Juror questionnaire" });
                // One juror per kind of test, so an excusal or postponement does not change the
                // juror other tests read.
                var juror = db.Jurors.Add(new Juror { FirstName = "Ann", LastName = "Lee", Active = true });
                var excusalJuror = db.Jurors.Add(new Juror { FirstName = "Bob", LastName = "Ray", Active = true });
                var postponeJuror = db.Jurors.Add(new Juror { FirstName = "Cy", LastName = "Fox", Active = true });
                // The report's SQL selects first and last name for @jurorid; the attendance test
                // expects "Ann | Lee" in the PDF.
                var report = db.Reports.Add(new Report { Code = "JurorAttendance", Description = "Juror attendance", ReportType = "SSRS", ProgramControl = "JURORATTENDANCE", Active = true, ReportText = "select FirstName, LastName from Juror where Id = @jurorid" });
                // Saved here so the role, judge, questionnaire, report and jurors have ids before
                // the link rows below use them.
                db.Save();

                db.RoleUsers.Add(new RoleUser { RoleId = role.Id, UserId = clerk.Id });
                foreach (var right in rights) db.RoleRights.Add(new RoleRight { RoleId = role.Id, RightId = right.Id });
                db.JudgeUsers.Add(new JudgeUser { JudgeId = judge.Id, UserId = clerk.Id });
                var question = db.QuestionnaireItems.Add(new QuestionnaireItem { QuestionnaireId = questionnaire.Id, Question = "Occupation?", DataType = "TEXT", Required = true, Order = 1 });
                db.ReportParameters.Add(new ReportParameter { ReportId = report.Id, Parameter = "JURORID", Required = true });
                var tomorrow = DateTime.Today.AddDays(1);
                // The first pool starts tomorrow and carries the questionnaire; the later pool is
                // the postponement target.
                var pool = db.Pools.Add(new Pool { Description = "Pool", StartDate = tomorrow, EndDate = tomorrow.AddDays(5), QuestionnaireId = questionnaire.Id });
                var laterPool = db.Pools.Add(new Pool { Description = "Later", StartDate = LaterPoolStart, EndDate = LaterPoolStart.AddDays(5) });
                db.Save();

                // Group 1 appears tomorrow at 8:00, which gives the jurors of that group a
                // reporting date.
                db.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 1, AppearanceDate = tomorrow.AddHours(8) });
                db.PoolJurors.Add(new PoolJuror { PoolId = pool.Id, JurorId = juror.Id, JurorNumber = 1, GroupNumber = 1, Active = true });
                db.PoolJurors.Add(new PoolJuror { PoolId = pool.Id, JurorId = excusalJuror.Id, JurorNumber = 2, GroupNumber = 1, Active = true });
                db.PoolJurors.Add(new PoolJuror { PoolId = pool.Id, JurorId = postponeJuror.Id, JurorNumber = 3, GroupNumber = 1, Active = true });
                // The later pool already holds juror number 4, so a juror moved into it is
                // expected to get number 5.
                db.PoolJurors.Add(new PoolJuror { PoolId = laterPool.Id, JurorNumber = 4, Active = true });
                db.Save();

                // The attendance certificate's layout: its data set and parameter.
                File.WriteAllText(Path.Combine(Folder, "JurorAttendance.rdlc"),
                    "<Report><ReportParameters><ReportParameter Name=\"JURORID\"/></ReportParameters><DataSets><DataSet Name=\"Attendance\"/></DataSets></Report>");

                JudgeId = judge.Id;
                CourtRoomId = room.Id;
                QuestionId = question.Id;
                JurorId = juror.Id;
                ExcusalJurorId = excusalJuror.Id;
                PostponeJurorId = postponeJuror.Id;
                LaterPoolId = laterPool.Id;
            }

            public void Dispose()
            {
                // Kill throws InvalidOperationException if the process has already gone, which is
                // ignored; the wait is capped at ten seconds.
                try { if (!_host.HasExited) _host.Kill(); } catch (InvalidOperationException) { }
                _host.WaitForExit(10000);
                Smtp.Dispose();
                // Drops pooled SQLite connections so the database file is closed before the folder
                // is deleted; IOException on delete is ignored.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(Folder, true); } catch (IOException) { }
            }
        }

        private readonly Portal _portal;

        public PortalTests(Portal portal)
        {
            _portal = portal;
        }

        /// <summary>
        /// Posts a password grant as form fields to the token endpoint and returns the response
        /// unchecked, so callers can test failures too.
        /// </summary>
        private HttpResponseMessage Token(string user, string password)
        {
            return _portal.Client.PostAsync("token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password", ["username"] = user, ["password"] = password
            })).Result;
        }

        /// <summary>
        /// Requires a 200 for the seeded password "secret" and returns the access_token field.
        /// </summary>
        private string BearerToken(string user)
        {
            var response = Token(user, "secret");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return (string)JObject.Parse(response.Content.ReadAsStringAsync().Result)["access_token"];
        }

        /// <summary>
        /// A JSON body is attached only when one is given and a bearer header only with a token;
        /// the call blocks on Result.
        /// </summary>
        private HttpResponseMessage Send(HttpMethod method, string path, object body = null, string token = null)
        {
            var request = new HttpRequestMessage(method, path);
            if (body != null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            if (token != null) request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return _portal.Client.SendAsync(request).Result;
        }

        /// <summary>
        /// Requires a 200 and reads the body as a JSON-encoded string, which is how these endpoints
        /// answer.
        /// </summary>
        private string Post(string path, object body, string token = null)
        {
            var response = Send(HttpMethod.Post, path, body, token);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>
        /// Ann's first name, last name and id, which together satisfy the juror check the portal
        /// applies.
        /// </summary>
        private object Ann() => new { firstname = "Ann", lastname = "Lee", jurorid = _portal.JurorId };

        [Fact]
        public void Token_CarriesTheUsersRights_WrongPasswordRefused()
        {
            var response = Token("clerk", "secret");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var json = JObject.Parse(response.Content.ReadAsStringAsync().Result);
            Assert.Equal("true", (string)json["ManageAttendance"]);
            Assert.Equal("false", (string)json["ManageWeb"]);
            Assert.False(string.IsNullOrEmpty((string)json["access_token"]));

            var wrong = Token("clerk", "wrong");
            // A wrong password gives 400 with error "invalid_grant", not 401.
            Assert.Equal(HttpStatusCode.BadRequest, wrong.StatusCode);
            Assert.Equal("invalid_grant", (string)JObject.Parse(wrong.Content.ReadAsStringAsync().Result)["error"]);
        }

        [Fact]
        public void CheckLogin_NeedsTheToken()
        {
            // With the clerk's token the check answers 204 No Content; without a token it answers
            // 401.
            Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Post, "api/global/checklogin", token: BearerToken("clerk")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "api/global/checklogin").StatusCode);
        }

        [Fact]
        public void GlobalModel_GivesTabsFromSettings()
        {
            // The model needs no token; its Tabs field is itself a JSON string and is parsed a
            // second time.
            var response = Send(HttpMethod.Get, "api/global/model");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var model = JObject.Parse(response.Content.ReadAsStringAsync().Result);
            // The tab captions come from the Web...ButtonText settings, e.g. "Reporting" and
            // "Request" for the nested excusal-request tab.
            var tabs = JObject.Parse((string)model["Tabs"]);
            Assert.Equal("Reporting", (string)tabs["Reporting"]["Text"]);
            Assert.Equal("Request", (string)tabs["Excusal"]["Children"]["ExcusalRequest"]["Text"]);
            Assert.True((bool)model["ShowLogin"]);
        }

        [Fact]
        public void ReportingStatus_ForAJuror_InvalidJurorRefused()
        {
            Assert.StartsWith("You are required to appear on", Post("api/reporting/getReportingStatus", Ann()));
            // The same id with a different last name is refused with the
            // WebInvalidValidationMessage text.
            Assert.Equal("Error: Invalid juror.", Post("api/reporting/getReportingStatus", new { firstname = "Ann", lastname = "Other", jurorid = _portal.JurorId }));
        }

        [Fact]
        public void ReportingStatus_WithoutALastName_IsRefused()
        {
            // A request without lastname at all is refused with the same message.
            Assert.Equal("Error: Invalid juror.", Post("api/reporting/getReportingStatus", new { firstname = "Ann", jurorid = _portal.JurorId }));
        }

        [Fact]
        public void ExcusalRequest_LandsInTheExcuseQueue()
        {
            var bob = new { firstname = "Bob", lastname = "Ray", jurorid = _portal.ExcusalJurorId };
            Assert.Equal("NOT Excused", Post("api/excusal/getExcusalStatus", bob));
            // extraInfo is a dictionary serialized to a JSON string, keyed by the selected group
            // and "[EXTRA]".
            var result = Post("api/excusalRequest/submitExcusalRequest", new
            {
                bob.firstname, bob.lastname, bob.jurorid, selected = "Medical",
                extraInfo = JsonConvert.SerializeObject(new Dictionary<string, string> { ["Medical[EXTRA]"] = "Broken leg" })
            });
            Assert.StartsWith("Successfully submitted the request", result);
            Assert.Contains("Broken leg", result);
            // The status before is "NOT Excused" and after the request "Excusal Pending Review".
            Assert.Equal("Excusal Pending Review", Post("api/excusal/getExcusalStatus", bob));
        }

        /// <summary>
        /// With AutoMoveRescheduleJurorsWhenPoolExists, a juror postponing to the day a pool starts
        /// is moved into that pool under its next juror number.
        /// </summary>
        [Fact]
        public void PostponeRequest_ToTheStartOfAnExistingPool_MovesTheJurorThere()
        {
            // The requested date is the later pool's start, sent as "yyyy-MM-dd" under the
            // "Postpone[DATE]" key.
            var result = Post("api/excusalRequest/submitExcusalRequest", new
            {
                firstname = "Cy", lastname = "Fox", jurorid = _portal.PostponeJurorId, selected = "Postpone",
                extraInfo = JsonConvert.SerializeObject(new Dictionary<string, string> { ["Postpone[DATE]"] = _portal.LaterPoolStart.ToString("yyyy-MM-dd") })
            });
            Assert.StartsWith("Successfully postponed to", result);

            // Reads the portal's database file directly to see how the juror was moved.
            var db = new LockingEntities("Data Source=" + Path.Combine(_portal.Folder, "jury.db"));
            // Rows are ordered by id, so the original pool row comes before the one made by the
            // move.
            var rows = db.PoolJurors.Where(t => t.JurorId == _portal.PostponeJurorId).OrderBy(t => t.Id).ToList();
            // The original row becomes inactive and names the later pool in MovedToPoolId; the new
            // row is active in that pool with number 5, after the existing 4.
            Assert.Equal(new bool?[] { false, true }, rows.Select(t => t.Active));
            Assert.Equal(_portal.LaterPoolId, rows[0].MovedToPoolId);
            Assert.Equal(_portal.LaterPoolId, rows[1].PoolId);
            Assert.Equal(5, rows[1].JurorNumber);
            // Exactly one "Juror Moved Pools" history entry is expected for the juror.
            Assert.Single(db.Histories.Where(t => t.JurorId == _portal.PostponeJurorId && t.Description == "Juror Moved Pools"));
        }

        [Fact]
        public void Questionnaire_SubmittedAndReadBack_MissingRightRefused()
        {
            Assert.Equal("Questionnaire received.", Post("api/questionnaire", new
            {
                firstname = "Ann", lastname = "Lee", jurorid = _portal.JurorId,
                Questions = new[] { new { Id = _portal.QuestionId, Response = "Teacher" } }
            }));

            var search = new { jurorid = _portal.JurorId };
            // The clerk holds the Web role's rights and gets the stored response with its question
            // text.
            var responses = JArray.Parse(Send(HttpMethod.Post, "api/questionnaire/responses", search, BearerToken("clerk")).Content.ReadAsStringAsync().Result);
            Assert.Equal("Teacher", (string)responses.Single()["Responses"].Single()["Response"]);
            Assert.Equal("Occupation?", (string)responses.Single()["Responses"].Single()["Question"]);

            // The reader has no role, so the same request with its token gets 401.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "api/questionnaire/responses", search, BearerToken("reader")).StatusCode);
        }

        [Fact]
        public void Attendance_TokenDownloadsThePdf()
        {
            // The status answer is a query string that starts with "?token=", appended as is to
            // the download URL.
            var query = Post("api/attendance/getAttendanceStatus", Ann());
            Assert.StartsWith("?token=", query);

            var response = Send(HttpMethod.Get, "api/attendance/downloadAttendance" + query);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("JurorAttendance.pdf", response.Content.Headers.ContentDisposition.FileName);
            // Decoded as ASCII only to look for the PDF header and the report's text.
            var pdf = Encoding.ASCII.GetString(response.Content.ReadAsByteArrayAsync().Result);
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("Ann | Lee", pdf);

            // "?token=" is seven characters, so Substring(8) also drops the token's first
            // character, which is replaced with "x", e.g. "?token=abc" becomes "?token=xbc".
            var forged = Send(HttpMethod.Get, "api/attendance/downloadAttendance?token=x" + query.Substring(8));
            Assert.Equal("Invalid token", forged.Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.Unauthorized, forged.StatusCode);
        }

        [Fact]
        public void Calendar_SavedEventIsListed()
        {
            var token = BearerToken("clerk");
            var day = DateTime.Today.AddDays(7);
            // Saved with id 0 for the seeded judge and courtroom; success is answered with 204.
            var save = Send(HttpMethod.Post, "api/calendar/saveevent", new
            {
                id = 0, judgeid = _portal.JudgeId, courtroomid = _portal.CourtRoomId, start = day,
                eventtype = "Trial", description = "Jury trial", casenumber = "CV-1", requested = 12
            }, token);
            Assert.Equal(HttpStatusCode.NoContent, save.StatusCode);

            var range = day.ToString("yyyy-MM-dd");
            // Start and end of the range are the same day, so only events on that day come back.
            var events = JArray.Parse(Send(HttpMethod.Get, $"api/calendar/getevents/{range}/{range}", token: token).Content.ReadAsStringAsync().Result);
            var saved = events.Single();
            Assert.Equal("CV-1", (string)saved["casenumber"]);
            Assert.Equal("Judge Roy", (string)saved["judge"]);
            Assert.Equal("Room 101", (string)saved["courtroom"]);
            // The event is expected to be editable for the clerk, whose role has
            // AllowCalendarModification.
            Assert.True((bool)saved["editable"]);
        }

        [Fact]
        public void Calendar_EventInAnInactiveCourtroom_IsListed()
        {
            var db = new LockingEntities("Data Source=" + Path.Combine(_portal.Folder, "jury.db"));
            // Added straight into the database with a courtroom that is inactive.
            var room = db.CourtRooms.Add(new CourtRoom { Code = "102", Description = "Old room", Active = false });
            db.Save();
            var day = DateTime.Today.AddDays(10);
            db.CaseEvents.Add(new CaseEvent { JudgeId = _portal.JudgeId, CourtRoomId = room.Id, EventDate = day, EventType = "Trial", CaseNumber = "CV-OLD", CreateDate = DateTime.Now });
            db.Save();

            var range = day.ToString("yyyy-MM-dd");
            var events = JArray.Parse(Send(HttpMethod.Get, $"api/calendar/getevents/{range}/{range}", token: BearerToken("clerk")).Content.ReadAsStringAsync().Result);
            Assert.Equal("CV-OLD", (string)events.Single()["casenumber"]);
            // The event is still listed, but its courtroom name comes back empty.
            Assert.Equal("", (string)events.Single()["courtroom"]);
        }

        [Fact]
        public void CalendarChange_IsMailedToTheJudgesUsersAndEveryAddressOfTheAlertList()
        {
            var save = Send(HttpMethod.Post, "api/calendar/saveevent", new
            {
                id = 0, judgeid = _portal.JudgeId, courtroomid = _portal.CourtRoomId, start = DateTime.Today.AddDays(8),
                eventtype = "Trial", description = "Jury trial", casenumber = "CV-ALERT", requested = 6
            }, BearerToken("clerk"));
            Assert.Equal(HttpStatusCode.NoContent, save.StatusCode);

            // Each file in the mail folder is one message; exactly one must mention CV-ALERT.
            var mail = Directory.GetFiles(_portal.Smtp.MailFolder).Select(File.ReadAllText).Single(t => t.Contains("CV-ALERT"));
            // The judge's user (the clerk) and both addresses of CaseEventModifyAlertEmailList
            // must appear as receivers.
            Assert.Contains("X-Receiver: clerk@court.test\r\n", mail);
            Assert.Contains("X-Receiver: alerts@court.test\r\n", mail);
            Assert.Contains("X-Receiver: chief@court.test\r\n", mail);
        }

        [Fact]
        public void TabWithBlankCaption_IsRefused()
        {
            // No setting gives the FAQ tab a caption, and its model is refused with 401.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "api/faq/model").StatusCode);
        }
    }
}
