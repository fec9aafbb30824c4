/*
 * Runs the IVR web site for tests. IvrSite copies the built site into a new temporary folder and
 * writes a connections file naming a SQLite database there. It creates the schema, stores
 * settings, messages and three jurors, then starts xsp4 under mono on a free local port and waits
 * until that port accepts connections. Call posts each step's form to the site with fixed caller
 * fields and one cookie container shared across steps, and parses the XML answer. Dispose stops
 * the host, releases pooled SQLite connections and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using Jury.Domain.Entities;
using Jury.Infrastructure.Model;
using Jury.Infrastructure.Repositories;

namespace Jury.Tests.IVR
{
    /// <summary>
    /// The phone line as Twilio reaches it: the built 010 site (Web.config, Global.asax, bin/) copied to a
    /// folder of its own with a JuryConnections.xml naming a fresh SQLite database that holds the data below,
    /// served by xsp4 on a free 127.0.0.1 port.
    /// </summary>
    public class IvrSite : IDisposable
    {
        /// <summary>
        /// Entity Framework takes its configuration once per process, before any context is built,
        /// so it is set in the static constructor.
        /// </summary>
        static IvrSite()
        {
            DbConfiguration.SetConfiguration(new SqlServerOnSqlite.SqlServerOnSqliteConfiguration());
        }

        /// <summary>
        /// A new folder per instance keeps each site's files and database apart.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ivr-" + Guid.NewGuid().ToString("N"));
        public readonly string BaseUrl;
        private readonly Process _host;
        /// <summary>
        /// Collects both output streams of the host; the handlers run on other threads, so every
        /// append takes a lock.
        /// </summary>
        private readonly StringBuilder _hostOutput = new StringBuilder();

        /// <summary>
        /// Filled in by Seed so tests can refer to each seeded juror and to the postponed status.
        /// </summary>
        public long OnCallJurorId, ReportTodayJurorId, TooLateJurorId, PostponedStatusId;
        /// <summary>
        /// Appearance times: 30 days out at 9:00 and today at 8:30.
        /// </summary>
        public readonly DateTime OnCallAppearance = DateTime.Today.AddDays(30).AddHours(9);
        public readonly DateTime TodayAppearance = DateTime.Today.AddHours(8).AddMinutes(30);

        public string ConnectionString { get { return "Data Source=" + Path.Combine(Folder, "jury.db"); } }

        public IvrSite()
        {
            var here = AppDomain.CurrentDomain.BaseDirectory;
            var site = here;
            // Walks up from the test run folder until a parent holds 010_JuryIVR/Web.config; with
            // no such parent, the walk ends in an exception from Path.Combine.
            while (!File.Exists(Path.Combine(site, "010_JuryIVR", "Web.config")))
            {
                site = Path.GetDirectoryName(site.TrimEnd(Path.DirectorySeparatorChar));
            }
            site = Path.Combine(site, "010_JuryIVR");
            // The copy holds only Web.config, Global.asax and the files in bin.
            Directory.CreateDirectory(Path.Combine(Folder, "bin"));
            File.Copy(Path.Combine(site, "Web.config"), Path.Combine(Folder, "Web.config"));
            File.Copy(Path.Combine(site, "Global.asax"), Path.Combine(Folder, "Global.asax"));
            foreach (var file in Directory.GetFiles(Path.Combine(site, "bin")))
            {
                File.Copy(file, Path.Combine(Folder, "bin", Path.GetFileName(file)));
            }
            // The connection key is the SQLite connection string itself, with default login user 1
            // named ivr, saved in the site root under JuryConnections.FileName.
            var connections = new JuryConnections();
            connections.Connections.Add(new JuryConnection { ConnectionKey = ConnectionString, DefaultLoginUserID = 1, DefaultUserName = "ivr" });
            using (var stream = File.Create(Path.Combine(Folder, JuryConnections.FileName)))
            {
                new XmlSerializer(typeof(JuryConnections)).Serialize(stream, connections);
            }

            // Builds the schema in the new database up to the domain entities version; false stops
            // the constructor.
            if (!new DBChangesRepository(Context()).MakeDBChanges(DomainDBVersion.DomainEntitiesVersion()))
            {
                throw new InvalidOperationException("No schema");
            }
            // Seeding comes before the host starts, so the site's first request already sees the
            // data.
            Seed();

            // Listening on port 0 lets the system choose a free port, and stopping the listener
            // right away lets xsp4 bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // xsp4.exe is looked for beside the test assembly; --nonstop keeps it running without
            // waiting for console input.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(here, "xsp4.exe") + "\" --root \"" + Folder + "\" --address 127.0.0.1 --port " + port + " --nonstop")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            _host = Process.Start(start);
            // The handlers are attached before reading begins, so no output line is missed.
            _host.OutputDataReceived += (s, e) => { lock (_hostOutput) _hostOutput.AppendLine(e.Data); };
            _host.ErrorDataReceived += (s, e) => { lock (_hostOutput) _hostOutput.AppendLine(e.Data); };
            _host.BeginOutputReadLine();
            _host.BeginErrorReadLine();
            // Tries to connect every 100 ms. After 300 failed tries (roughly 30 seconds), or once
            // the host has exited, it throws with the host's captured output.
            for (var i = 0; ; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException)
                {
                    if (i > 300 || _host.HasExited) throw new InvalidOperationException("xsp4 did not start: " + _hostOutput);
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Returns a new context on each call, over the same database file the site reads.
        /// </summary>
        public LockingEntities Context()
        {
            return new LockingEntities(ConnectionString);
        }

        /// <summary>
        /// Adds the settings and IVR messages, with their {placeholders} kept as written. It then
        /// adds the postponed status, saved first so its Id can be kept, and the three jurors.
        /// </summary>
        private void Seed()
        {
            var db = Context();
            foreach (var setting in new Dictionary<string, string>
            {
                { "TextingVoice", "alice" }, { "TextingVoiceLanguage", "en-US" }, { "OneStepSummoning", "true" },
                { "TextingLookupByJurorID", "true" }, { "OfficeOpenTime", "08:00" }, { "OfficeCloseTime", "17:00" },
                { "CountyName", "Lake" }, { "CountyPhone", "+15550100" }, { "AllowIVRPostponements", "true" },
                { "MaxPostponeCount", "2" }, { "PostponePrevMonths", "12" }, { "DaysBeforePoolDateExcuseRequestAllowed", "5" },
                { "MinPostponeWeeks", "2" }, { "MaxPostponeMonths", "6" }, { "AllowedDeferredDays", "nmtwrfs" },
            })
            {
                db.Settings.Add(new Setting { SettingKey = setting.Key, SettingValue = setting.Value });
            }
            foreach (var message in new Dictionary<string, string>
            {
                { "MainMenuMessage", "Press one for your reporting status." },
                { "OnCallMessage", "You are on call for {reportingtime}. To postpone press three." },
                { "RequiredToAppearMessage", "You must report {reportingtime}." },
                { "PostponeMessage", "Enter a date from {postponestartdate} to {postponeenddate}." },
                { "PostponeApprovedMessage", "Your jury service has been postponed." },
                { "PostponeTooLateMessage", "It is too late to postpone by phone." },
                { "WaitToConnectToOfficeMessage", "Please hold for the {countyname} jury office." },
                { "OfficeClosedMessage", "The office is open from {officeopentime} to {officeclosetime}." },
            })
            {
                db.LookupLists.Add(new LookupList { ListName = "ivr", ListValue = message.Key, Description = message.Value });
            }
            var postponed = new JurorStatus { Description = "POSTPONED", ProgramControl = "postponed", Reschedule = true, Active = true };
            db.JurorStatuses.Add(postponed);
            db.Save();
            PostponedStatusId = postponed.Id;

            // The third juror appears two days out, inside the five days given by
            // DaysBeforePoolDateExcuseRequestAllowed.
            OnCallJurorId = AddJurorInPool(db, OnCallAppearance);
            ReportTodayJurorId = AddJurorInPool(db, TodayAppearance);
            TooLateJurorId = AddJurorInPool(db, DateTime.Today.AddDays(2).AddHours(9));
        }

        /// <summary>A juror in a pool starting on the appearance day, in its reporting group 1.</summary>
        public static long AddJurorInPool(LockingEntities db, DateTime appearance)
        {
            // Every seeded juror has the same name and birth date, so tests tell them apart by id.
            var juror = new Juror { FirstName = "Ann", LastName = "Lee", DOB = new DateTime(1980, 6, 15), Active = true };
            var pool = new Pool { Description = "Petit", StartDate = appearance.Date, EndDate = appearance.Date.AddDays(4) };
            db.Jurors.Add(juror);
            db.Pools.Add(pool);
            // The juror and pool are saved first so the group and pool juror rows can use their
            // new ids.
            db.Save();
            // The group's appearance keeps the time of day; the pool keeps only the date and runs
            // four more days.
            db.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 1, AppearanceDate = appearance });
            db.PoolJurors.Add(new PoolJuror { PoolId = pool.Id, JurorId = juror.Id, JurorNumber = 1, GroupNumber = 1, Active = true });
            db.Save();
            return juror.Id;
        }

        public void SetSetting(string key, string value)
        {
            var db = Context();
            // Single throws for a key that was not seeded, so only seeded settings can be changed.
            db.Settings.Single(t => t.SettingKey == key).SettingValue = value;
            db.Save();
        }

        public string Url(string path)
        {
            return BaseUrl + path;
        }

        public void Dispose()
        {
            // Kills the host only if it is still running, then waits up to 10 seconds for it to
            // end.
            if (!_host.HasExited)
            {
                _host.Kill();
                _host.WaitForExit(10000);
            }
            // Pooled SQLite connections can keep the database file open, so they are cleared
            // before the delete.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // A failed delete is ignored and leaves the temporary folder behind.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>One phone call: Twilio posts each step's form with the caller's number and keeps the cookies.</summary>
    public class Call
    {
        private readonly IvrSite _site;
        /// <summary>
        /// Shared by every post of this call, so a cookie set by one step goes with the next.
        /// </summary>
        private readonly CookieContainer _cookies = new CookieContainer();

        public Call(IvrSite site)
        {
            _site = site;
        }

        /// <summary>Posts the form (name, value, name, value, ...) and returns the answer's body.</summary>
        public string PostRaw(string path, params string[] form)
        {
            // The fixed caller number, called number and call id come before the step's own
            // fields.
            var fields = new List<string> { "From", "+15550001111", "To", "+15550009999", "CallSid", "CA0001" };
            fields.AddRange(form);
            // Joins the fields two by two as name=value, escaping each part; the integer division
            // drops an unpaired last name.
            var body = string.Join("&", Enumerable.Range(0, fields.Count / 2).Select(i => Uri.EscapeDataString(fields[2 * i]) + "=" + Uri.EscapeDataString(fields[2 * i + 1])));
            var request = (HttpWebRequest)WebRequest.Create(_site.Url(path));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = _cookies;
            request.Timeout = 120000;
            var bytes = Encoding.UTF8.GetBytes(body);
            using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // The error answer's body goes into the exception message, so a failing test shows
                // what the site returned.
                using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                {
                    throw new InvalidOperationException(path + " failed: " + reader.ReadToEnd());
                }
            }
        }

        /// <summary>Posts the form and reads the TwiML answer.</summary>
        public XElement Post(string path, params string[] form)
        {
            // A root element other than Response fails the call, with the whole XML in the
            // message.
            var response = XDocument.Parse(PostRaw(path, form)).Root;
            if (response.Name != "Response") throw new InvalidOperationException(response.ToString());
            return response;
        }
    }
}
