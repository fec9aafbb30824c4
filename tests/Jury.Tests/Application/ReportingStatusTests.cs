/*
 * Seeds settings that turn on reporting-status notices, six e-mail lookup entries and a pool
 * starting tomorrow. The pool has three groups: one appearing tomorrow, one in ten days, and one
 * tomorrow but called off by phone. Each group gets one juror who is notified by e-mail. The
 * windows service method is then run by name, and the queued notifications are read back, keyed by
 * recipient address. Each one's subject comes from the outcome's entry with {firstname} filled in,
 * and its body from the matching "Status" entry. Three "EMAIL SENT" history rows are also
 * expected.
 */
using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class ReportingStatusTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// Builds a setting row, where key and value are both strings.
        /// </summary>
        private static Setting Setting(string key, string value)
        {
            return new Setting { SettingKey = key, SettingValue = value, CreateDate = DateTime.Now };
        }

        /// <summary>
        /// E-mail texts are lookup rows in list "email": ListValue names the entry and Description
        /// holds its text.
        /// </summary>
        private static LookupList Email(string name, string text)
        {
            return new LookupList { ListName = "email", ListValue = name, Description = text, Active = true, CreateDate = DateTime.Now };
        }

        /// <summary>
        /// The windows service's reporting-status run for one-step summoning: each group that
        /// appears in the coming days gets "report" (tomorrow), "maybe" (later) or "don't report"
        /// (called off), queued as e-mail for the service to send.
        /// </summary>
        [Fact]
        public void ReportingStatus_QueuesReportMaybeOrDontReportPerGroup()
        {
            using (var context = _db.Context())
            {
                context.Settings.Add(Setting("NotifyJurorReportingStatus", "true"));
                context.Settings.Add(Setting("OneStepSummoning", "true"));
                context.Settings.Add(Setting("SendEmailsUsingService", "true"));
                // A window of 14 days takes in both the group on day 1 and the group on day 10.
                context.Settings.Add(Setting("TextReportingStatusNumDaysAhead", "14"));
                context.Settings.Add(Setting("TextReportingStatusLastRunDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")));
                // Each outcome has a pair of entries: the plain name gives the subject, and the
                // name with "Status" added gives the body, as checked at the end.
                context.LookupLists.Add(Email("ReportOK", "Report, {firstname}"));
                context.LookupLists.Add(Email("ReportOKStatus", "Please come"));
                context.LookupLists.Add(Email("ReportUnsure", "Maybe, {firstname}"));
                context.LookupLists.Add(Email("ReportUnsureStatus", "Check again"));
                context.LookupLists.Add(Email("DontReport", "Stay home, {firstname}"));
                context.LookupLists.Add(Email("DontReportStatus", "Called off"));
                var pool = new Pool { Description = "Week", StartDate = DateTime.Today.AddDays(1), CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                context.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 1, AppearanceDate = DateTime.Today.AddDays(1), CreateDate = DateTime.Now });
                context.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 2, AppearanceDate = DateTime.Today.AddDays(10), CreateDate = DateTime.Now });
                // Same date as group 1; only CalledOffByPhone turns its result into "don't
                // report".
                context.PoolGroups.Add(new PoolGroup { PoolId = pool.Id, GroupNumber = 3, AppearanceDate = DateTime.Today.AddDays(1), CalledOffByPhone = true, CreateDate = DateTime.Now });
                foreach (var group in new[] { 1, 2, 3 })
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "G" + group;
                    juror.LastName = "Juror";
                    juror.Email = "g" + group + "@mail.example";
                    // E-mail is the notification level that sends the notice to the juror's
                    // address.
                    juror.NotificationLevel = (int)JurorNotificationLevel.Email;
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    context.Save();
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    // The group number ties this juror to the PoolGroup with the same number, and
                    // so to its date and called-off flag.
                    poolJuror.GroupNumber = group;
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                }
                context.Save();
            }

            var service = _db.Resolve<IJuryWindowsService>();
            service.Init(1, "");
            service.RunServiceMethod("CheckToSendReportingStatus");

            using (var context = _db.Context())
            {
                // ToDictionary throws on a repeated address, so this also checks that each juror
                // got only one notice.
                var queued = context.Notifications.ToList().ToDictionary(t => t.EmailToEmail, t => t.EmailSubject + " / " + t.EmailBody);
                Assert.Equal("Report, G1 / Please come", queued["g1@mail.example"]);
                Assert.Equal("Maybe, G2 / Check again", queued["g2@mail.example"]);
                Assert.Equal("Stay home, G3 / Called off", queued["g3@mail.example"]);
                // One history row per e-mail, three in all.
                Assert.Equal(3, context.Histories.Count(t => t.Description == "EMAIL SENT"));
            }
        }
    }
}
