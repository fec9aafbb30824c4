/*
 * Drives the court's IVR site through a Call helper that posts form fields to a controller path
 * and parses the TwiML reply as XML, then checks its Gather, Say, Redirect and Dial elements. The
 * shared IvrSite fixture supplies absolute URLs, a database context, seeded juror ids, their
 * appearance dates and setting changes. Because one fixture and database serve every test in the
 * class, tests that add rows or change settings undo them in finally blocks. A Call keeps the
 * juror id entered at LoginConfirm for its later posts, so the steps on one Call follow the menu
 * order.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Jury.Tests.IVR
{
    /// <summary>
    /// The court's phone and text line answering Twilio's webhooks over HTTP, with the TwiML it sends back.
    /// </summary>
    public class IvrTests : IClassFixture<IvrSite>
    {
        /// <summary>
        /// One fixture instance is shared by all tests of the class, so database changes made
        /// through it stay visible to later tests unless they are undone.
        /// </summary>
        private readonly IvrSite _site;

        public IvrTests(IvrSite site)
        {
            _site = site;
        }

        /// <summary>
        /// Takes only the direct Say children, in document order. A prompt spoken inside a Gather
        /// is reached by passing the Gather, not the whole response.
        /// </summary>
        private static string[] Says(XElement parent)
        {
            return parent.Elements("Say").Select(t => t.Value).ToArray();
        }

        /// <summary>A one-key menu: the Gather posting to the action, saying the message three times.</summary>
        private XElement AssertMenu(XElement response, string action, string message)
        {
            // The action attribute is compared with the absolute URL from _site.Url, so the reply
            // must carry full URLs rather than relative paths.
            var gather = response.Element("Gather");
            Assert.Equal(_site.Url(action), (string)gather.Attribute("action"));
            Assert.Equal(new[] { message, message, message }, Says(gather));
            // Only the voice of the first Say is checked; the other two repeats are assumed to
            // match it.
            Assert.Equal("alice", (string)gather.Element("Say").Attribute("voice"));
            return gather;
        }

        [Fact]
        public void Welcome_PlaysTheMainMenu_OrTheStopMessageWhenSet()
        {
            // With no stop message stored, Welcome answers with the one-key menu that posts to
            // Home/Show.
            var menu = AssertMenu(new Call(_site).Post("Home/Welcome"), "Home/Show", "Press one for your reporting status.");
            Assert.Equal("1", (string)menu.Attribute("numDigits"));

            // An "ivr" lookup row with the value SystemStopMessage switches Welcome to speaking
            // that row's Description. The stop reply has no Gather, so the caller cannot press
            // anything.
            var db = _site.Context();
            db.LookupLists.Add(new Jury.Domain.Entities.LookupList { ListName = "ivr", ListValue = "SystemStopMessage", Description = "The jury line is closed." });
            db.Save();
            try
            {
                var stop = new Call(_site).Post("Home/Welcome");
                Assert.Null(stop.Element("Gather"));
                Assert.Equal(new[] { "The jury line is closed.", "The jury line is closed.", "The jury line is closed." }, Says(stop));
            }
            finally
            {
                // Removing the row in finally restores the normal menu for the other tests, even
                // when an assert above fails. Single throws if the row is missing or was added
                // twice.
                db.LookupLists.Remove(db.LookupLists.Single(t => t.ListValue == "SystemStopMessage"));
                db.Save();
            }
        }

        /// <summary>
        /// A key with no menu entry, such as 7, redirects back to the main menu.
        /// </summary>
        [Theory]
        [InlineData("1", "Reporting/Login")]
        [InlineData("2", "Reporting/Help")]
        [InlineData("0", "SpeakWithStaff/CheckOfficeState")]
        [InlineData("7", "Home/MainMenu")]
        public void MainMenu_EachKeyLeadsOn(string digits, string next)
        {
            Assert.Equal(_site.Url(next), new Call(_site).Post("Home/Show", "Digits", digits).Element("Redirect").Value);
        }

        [Theory]
        [InlineData("oncall")]
        [InlineData("today")]
        [InlineData("unknown")]
        public void Login_ConfirmedJurorNumber_TellsTheReportingStatus(string juror)
        {
            // 999 is not a seeded juror, so it exercises the not-found branch.
            var id = juror == "oncall" ? _site.OnCallJurorId : juror == "today" ? _site.ReportTodayJurorId : 999;
            var call = new Call(_site);
            var login = call.Post("Reporting/Login").Element("Gather");
            Assert.Equal(_site.Url("Reporting/LoginConfirm"), (string)login.Attribute("action"));
            Assert.Equal("#", (string)login.Attribute("finishOnKey"));
            // The id is read back digit by digit with a trailing space. For example, 123 becomes
            // "1 2 3 ", so the prompt must start with "You entered 1 2 3 ,".
            var spoken = string.Join(" ", id.ToString().ToCharArray()) + " ";
            Assert.StartsWith("You entered " + spoken + ",", Says(call.Post("Reporting/LoginConfirm", "Digits", id.ToString()).Element("Gather"))[0]);

            // Pressing 1 confirms the number; VerifyLogin acts on the id this same Call posted to
            // LoginConfirm.
            var status = call.Post("Reporting/VerifyLogin", "Digits", "1");

            switch (juror)
            {
                case "oncall":
                    var day = _site.OnCallAppearance;
                    var said = Says(status.Element("Gather"))[0];
                    Assert.Equal(_site.Url("Reporting/OnCallResponse"), (string)status.Element("Gather").Attribute("action"));
                    // The date is spoken as weekday, month name and day without a leading zero,
                    // and the year only appears near the end of the sentence.
                    Assert.StartsWith("You are on call for " + day.ToString("dddd, MMMM d"), said);
                    Assert.EndsWith(", " + day.Year + ", at 9 AM. To postpone press three.", said);
                    break;
                case "today":
                    var today = _site.TodayAppearance;
                    Assert.Equal(_site.Url("Reporting/ReportingAskDirections"), (string)status.Element("Gather").Attribute("action"));
                    // A juror due today hears the 8:30 AM time, and the Gather leads to the
                    // directions question instead of the postpone option.
                    Assert.EndsWith(", " + today.Year + ", at 8:30 AM.", Says(status.Element("Gather"))[0]);
                    break;
                default:
                    // The double space comes from the spelled id already ending in a space: "Juror
                    // ID " + "9 9 9 " + " not found.".
                    Assert.Equal(new[] { "Juror ID 9 9 9  not found." }, Says(status));
                    // After the not-found message, the caller is sent back to Login to try again.
                    Assert.Equal(_site.Url("Reporting/Login"), status.Element("Redirect").Value);
                    break;
            }
        }

        [Fact]
        public void Postpone_GrantedWithinTheRules_RefusedTooCloseToThePool()
        {
            var call = new Call(_site);
            // This logs in through LoginConfirm alone, without VerifyLogin, and OnCallResponse
            // still acts on this juror.
            call.Post("Reporting/LoginConfirm", "Digits", _site.OnCallJurorId.ToString());
            var ask = call.Post("Reporting/OnCallResponse", "Digits", "3").Element("Gather");
            Assert.Equal(_site.Url("Reporting/CanPostponeResponse"), (string)ask.Attribute("action"));
            // Four digits because the new date is keyed as MMdd, month then day, with no year.
            Assert.Equal("4", (string)ask.Attribute("numDigits"));

            // Twenty-one days ahead is expected to fall within the postponement rules. As an MMdd
            // example, month 3, day 7 is keyed as "0307".
            var date = DateTime.Today.AddDays(21);
            var confirm = call.Post("Reporting/CanPostponeResponse", "Digits", date.ToString("MMdd")).Element("Gather");
            Assert.Equal(_site.Url("Reporting/PostponeValidDateResponse"), (string)confirm.Attribute("action"));
            Assert.StartsWith("You wish to postpone your jury service to " + date.ToString("dddd, MMMM d"), Says(confirm)[0]);

            AssertMenu(call.Post("Reporting/PostponeValidDateResponse", "Digits", "1"), "Reporting/PerformPostponementResponse", "Your jury service has been postponed.");
            var juror = _site.Context().Jurors.Single(t => t.Id == _site.OnCallJurorId);
            // The stored PostPonedDate must equal DateTime.Today plus 21 days exactly, including
            // the midnight time.
            Assert.Equal(_site.PostponedStatusId, juror.JurorStatusId);
            Assert.Equal(date, juror.PostPonedDate);
            Assert.Contains(_site.Context().Histories.Where(t => t.JurorId == juror.Id).ToList(), t => t.Description == "Juror Excused" && t.Notes.StartsWith("POSTPONED"));

            // A separate Call for the too-late juror, so no state from the first login carries
            // over.
            var late = new Call(_site);
            late.Post("Reporting/LoginConfirm", "Digits", _site.TooLateJurorId.ToString());
            AssertMenu(late.Post("Reporting/OnCallResponse", "Digits", "3"), "Reporting/TooLateToPostponeResponse", "It is too late to postpone by phone.");
            // A null status shows that the refusal left the juror unchanged.
            Assert.Null(_site.Context().Jurors.Single(t => t.Id == _site.TooLateJurorId).JurorStatusId);
        }

        /// <summary>
        /// With AutoMoveRescheduleJurorsWhenPoolExists, a juror postponed to the day a pool starts
        /// is moved into that pool under its next juror number.
        /// </summary>
        [Fact]
        public void Postpone_ToTheStartOfAnExistingPool_MovesTheJurorThere()
        {
            // A pool that starts 28 days ahead is created by adding another juror on that date,
            // which gives the postponed juror a pool to be moved into.
            var date = DateTime.Today.AddDays(28);
            var db = _site.Context();
            var jurorId = IvrSite.AddJurorInPool(db, _site.OnCallAppearance);
            var otherId = IvrSite.AddJurorInPool(db, date);
            var poolId = db.PoolJurors.Single(t => t.JurorId == otherId).PoolId;
            // The setting is inserted directly, but finally resets it to "false" through
            // SetSetting rather than deleting the row.
            db.Settings.Add(new Jury.Domain.Entities.Setting { SettingKey = "AutoMoveRescheduleJurorsWhenPoolExists", SettingValue = "true" });
            db.Save();
            try
            {
                var call = new Call(_site);
                call.Post("Reporting/LoginConfirm", "Digits", jurorId.ToString());
                call.Post("Reporting/OnCallResponse", "Digits", "3");
                call.Post("Reporting/CanPostponeResponse", "Digits", date.ToString("MMdd"));
                AssertMenu(call.Post("Reporting/PostponeValidDateResponse", "Digits", "1"), "Reporting/PerformPostponementResponse", "Your jury service has been postponed.");
            }
            finally
            {
                _site.SetSetting("AutoMoveRescheduleJurorsWhenPoolExists", "false");
            }

            // Ordering by Id puts the old membership first and the new one second.
            var rows = _site.Context().PoolJurors.Where(t => t.JurorId == jurorId).OrderBy(t => t.Id).ToList();
            Assert.Equal(2, rows.Count);
            // The old row is deactivated and points at the target pool through MovedToPoolId; the
            // new row is active in that pool.
            Assert.Equal(new bool?[] { false, true }, rows.Select(t => t.Active));
            Assert.Equal(poolId, rows[0].MovedToPoolId);
            Assert.Equal(poolId, rows[1].PoolId);
            // The other juror already holds a number in the target pool, so the moved juror is
            // expected to receive 2.
            Assert.Equal(2, rows[1].JurorNumber);
            Assert.Single(_site.Context().Histories.Where(t => t.JurorId == jurorId && t.Description == "Juror Moved Pools"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SpeakWithStaff_DialsTheOfficeOnlyWhileOpen(bool open)
        {
            // Opening at 00:00 and closing at 23:59:59 makes nearly every time of day count as
            // open. Closing at 00:00:01 makes nearly every time count as closed.
            _site.SetSetting("OfficeCloseTime", open ? "23:59:59" : "00:00:01");
            _site.SetSetting("OfficeOpenTime", "00:00");
            try
            {
                var response = new Call(_site).Post("SpeakWithStaff/CheckOfficeState");
                if (open)
                {
                    Assert.Equal(new[] { "Please hold for the Lake jury office." }, Says(response));
                    Assert.Equal("+15550100", response.Element("Dial").Value);
                }
                else
                {
                    Assert.Null(response.Element("Dial"));
                    // Both 00:00 and 00:00:01 are read out as whole hours, so the hours message
                    // says "12 AM to 12 AM".
                    AssertMenu(response, "SpeakWithStaff/SpeakWithStaffOfficeClosedResponse", "The office is open from 12 AM to 12 AM.");
                }
            }
            finally
            {
                // Resetting the hours in finally puts back the 08:00 to 17:00 setting even when an
                // assert above fails.
                _site.SetSetting("OfficeOpenTime", "08:00");
                _site.SetSetting("OfficeCloseTime", "17:00");
            }
        }

        [Fact]
        public void TextStatus_IsRecordedAgainstTheSentText()
        {
            var db = _site.Context();
            // The "TEXT SENT: SM42" history row ties the message id to a juror and a pool juror.
            // The status row is expected to copy both from it.
            db.Histories.Add(new Jury.Domain.Entities.History { JurorId = _site.ReportTodayJurorId, PoolJurorId = 2, Description = "TEXT SENT: SM42", Notes = "Report Monday." });
            db.Save();

            // The status callback answers with an empty body, so PostRaw is used instead of
            // parsing TwiML.
            Assert.Equal("", new Call(_site).PostRaw("IncomingTexts/Status", "MessageSid", "SM42", "MessageStatus", "delivered", "SmsStatus", "delivered"));

            // Single requires exactly one "TEXT STATUS" row for the message id. Its Notes hold the
            // posted MessageStatus.
            var status = _site.Context().Histories.Where(t => t.Description == "TEXT STATUS: SM42").Select(t => new { t.Notes, t.JurorId, t.PoolJurorId }).Single();
            Assert.Equal("delivered", status.Notes);
            Assert.Equal(_site.ReportTodayJurorId, status.JurorId);
            Assert.Equal(2, status.PoolJurorId);
        }
    }
}
