/*
 * Lets a user view case events on a calendar and add, change or delete them. Access is by judge:
 * GetJudgesAccess rebuilds, from cache on each call, the judges linked to the current user through
 * JudgeUsers. That set limits the judge picker, marks events as editable and gates saving and
 * deleting. An approved event cannot be changed or deleted. Every refused change returns with no
 * error. A successful add or delete, or a change that alters the description text, sends an email.
 * It goes to the configured alert list plus the judge's linked users, and a change shows old and
 * new values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/calendar")]
    [ClaimsAuthorize(Rights = new[] { RightConstants.AllowCalendarModification }, Tab = (int)Models.Global.Tab.Calendar)]
    public class CalendarController : BaseController
    {
        // Keeps a judge only when some JudgeUsers row pairs that judge's id with User.UserId.
        private Dictionary<long, Judge> GetJudgesAccess()
        {
            return JuryCache.Judges.Where(x => JuryCache.JudgeUsers.Any(y => y.JudgeId == x.Key &&
                y.UserId == User.UserId)).ToDictionary(x => x.Key, x => x.Value);
        }

        [Route("model")]
        public CalendarModel GetModel()
        {
            // The judge list holds only judges the user can access, but every cached courtroom is
            // listed; each ExpandoObject serializes as an object with label and value.
            return new CalendarModel
            {
                Heading = JuryCache.Settings.WebCalendarPageHeading,
                Body = JuryCache.Settings.WebCalendarPageBody,
                Judges = GetJudgesAccess().Select(x =>
                {
                    IDictionary<string, object> expando = new System.Dynamic.ExpandoObject();
                    expando.Add("label", x.Value.JudgeName);
                    expando.Add("value", x.Key);
                    return expando;
                }).ToList(),
                CourtRooms = JuryCache.CourtRooms.Select(x =>
                {
                    IDictionary<string, object> expando = new System.Dynamic.ExpandoObject();
                    expando.Add("label", x.Value.Description);
                    expando.Add("value", x.Key);
                    return expando;
                }).ToList(),
                EventTypes = JuryCache.Lookups.GetLookups("EventType").Select(x => x.ListValue).OrderBy(x => x).ToList()
            };
        }

        [Route("getevents/{startdate}/{enddate}")]
        public List<CalendarEvent> GetEvents(DateTime startdate, DateTime enddate)
        {
            // Start and end are both set to EventDate. Editable is false for any approved event
            // and otherwise true only when the user can access the event's judge.
            var judges = JuryCache.Judges;
            var access = GetJudgesAccess();
            var courtrooms = JuryCache.CourtRooms;

            // Events with no judge, no date, or a judge missing from the cache are dropped. A
            // courtroom missing from the cache renders as empty text.
            return ServiceLocator.VenireService.SearchCaseEvents(new CaseEventFilter
            {
                StartDate = startdate,
                EndDate = enddate
            }).Where(x => x.JudgeId > 0 && x.EventDate.HasValue && judges.ContainsKey(x.JudgeId.Value)).Select(x => new CalendarEvent
                {
                    id = x.Id,
                    start = x.EventDate.Value,
                    end = x.EventDate.Value,
                    judge = judges[x.JudgeId.Value].JudgeName,
                    casenumber = x.CaseNumber,
                    courtroom = courtrooms.ContainsKey(x.CourtRoomId.GetValueOrDefault()) ? courtrooms[x.CourtRoomId.Value].Description : "",
                    description = x.Description,
                    requested = x.JurorsRequested.GetValueOrDefault(),
                    supplied = x.JurorsSupplied.GetValueOrDefault(),
                    cancelled = x.Cancelled.GetValueOrDefault(),
                    eventtype = x.EventType,
                    courtroomid = x.CourtRoomId.GetValueOrDefault(),
                    judgeid = x.JudgeId.Value,
                    editable = x.IsApproved ? false : access.ContainsKey(x.JudgeId.GetValueOrDefault())
                }).ToList();
        }

        [Route("saveevent")]
        [HttpPost]
        public void SaveEvent(CalendarEvent e)
        {
            // Access is checked against the judge in the request first, and for an existing event
            // also against its stored judge, further down.
            var access = GetJudgesAccess();
            // Check judge access
            if (!access.ContainsKey(e.judgeid))
            {
                // The judge named in the request is checked, so this also stops moving an
                // event to a judge the user has no access to.
                return;
            }

            // Add/Modify?
            var add = (e.id == 0);

            // Retrieve/create new
            var caseevent = add ? new CaseEvent() : ServiceLocator.CaseEventService.ById(e.id);
            // A missing event, or an existing event whose stored judge the user cannot access,
            // ends the call. So sending one's own judge id cannot claim another judge's event.
            if (caseevent == null || (!add && !access.ContainsKey(caseevent.JudgeId.GetValueOrDefault())))
            {
                return;
            }

            // Check if approved
            if (caseevent.IsApproved)
            {
                // Approved events are left alone, and no email is sent.
                return;
            }

            // Original description
            var previous = add ? null : GetDescription(caseevent);

            // Update values
            caseevent.EventDate = e.start;
            // The fields are overwritten from the request. JurorsSupplied is never set here, and
            // the cancel state is handled separately below.
            caseevent.EventType = e.eventtype;
            caseevent.Description = e.description;
            caseevent.CourtRoomId = e.courtroomid;
            caseevent.JudgeId = e.judgeid;
            caseevent.JurorsRequested = e.requested;
            caseevent.CaseNumber = e.casenumber;
            // CancelledDate is stamped only when the event goes from not cancelled to cancelled.
            // Saving an event that is already cancelled keeps its first date, and un-cancelling
            // clears it.
            if (e.cancelled && !caseevent.Cancelled.GetValueOrDefault())
            {
                caseevent.Cancelled = true;
                caseevent.CancelledDate = DateTime.Now;
            }
            else if (!e.cancelled && caseevent.Cancelled.GetValueOrDefault())
            {
                caseevent.Cancelled = false;
                caseevent.CancelledDate = null;
            }

            // Save
            ServiceLocator.CaseEventService.Modify(caseevent);

            // Notify
            if (add || previous != GetDescription(caseevent))
            {
                // Edits are compared on their description text, which is taken before and after
                // the update. A save that changes no described field sends no email.
                SendCaseEventEmail(caseevent, add ? "Case Event Added" : "Case Event Changed", previous);
            }
        }

        [Route("deleteevent/{id}")]
        public void DeleteEvent(long id)
        {
            // The event is checked in this order: it must exist, it must not be approved, and its
            // judge must be accessible; failing any one returns with no error.
            var access = GetJudgesAccess();
            var caseevent = ServiceLocator.CaseEventService.ById(id);
            if (caseevent == null)
            {
                return;
            }
            if (caseevent.IsApproved)
            {
                return;
            }
            if (!access.ContainsKey(caseevent.JudgeId.GetValueOrDefault()))
            {
                return;
            }

            // Save
            ServiceLocator.CaseEventService.Delete(caseevent);

            // Notify
            SendCaseEventEmail(caseevent, "Case Event Deleted");
        }

        // When previous is null or blank, as for adds and deletes, the body holds only the current
        // description; otherwise it holds new values and then old values.
        private void SendCaseEventEmail(CaseEvent caseevent, string header, string previous = null)
        {
            // Build message
            var body = header + "\n\n";
            if (string.IsNullOrWhiteSpace(previous))
            {
                body += GetDescription(caseevent);
            }
            else
            {
                body += "New Values:\n" + GetDescription(caseevent) + "\n\n";
                body += "Old Values:\n" + previous + "\n\n";
            }
            body += "\n\n";

            // Add judge email to list
            var emails = AddJudgeEmailList(caseevent.JudgeId.GetValueOrDefault(), JuryCache.Settings.CaseEventModifyAlertEmailList);

            // Check
            if (!string.IsNullOrWhiteSpace(emails))
            {
                // Default email
                var email = JuryCache.Settings.CaseEventModifyAlertEmailList;
                // If the current user is not in the Users cache, both the sender address and the
                // sender name fall back to the alert list setting.
                var name = JuryCache.Settings.CaseEventModifyAlertEmailList;

                // Find correct info
                if (JuryCache.Users.ContainsKey(User.UserId))
                {
                    email = JuryCache.Users[User.UserId].Email;
                    name = JuryCache.Users[User.UserId].FullName;
                }

                // Send
                JuryCache.SendEmail(emails, "Case Event Notification List", header, body, false, true, email, name);
            }
        }

        // A judge or courtroom missing from the cache shows as empty text. A missing date formats
        // as DateTime.MinValue, and a null juror count prints as empty text.
        private string GetDescription(CaseEvent caseevent)
        {
            var judges = JuryCache.Judges;
            var courtrooms = JuryCache.CourtRooms;

            var judge = judges.ContainsKey(caseevent.JudgeId.GetValueOrDefault()) ? judges[caseevent.JudgeId.Value].JudgeName : "";
            var courtroom = courtrooms.ContainsKey(caseevent.CourtRoomId.GetValueOrDefault()) ? courtrooms[caseevent.CourtRoomId.Value].Description : "";

            return "Date: " + caseevent.EventDate.GetValueOrDefault().ToString("dddd d MMMM yyyy") + "\r\n" +
              "Type: " + caseevent.EventType + "\r\n" +
              "Case Number: " + caseevent.CaseNumber + "\r\n" +
              "Description: " + caseevent.Description + "\r\n" +
              "Judge: " + judge + "\r\n" +
              "Court Room: " + courtroom + "\r\n" +
              "Jurors Requested: " + caseevent.JurorsRequested.ToString() + "\r\n" +
              "Jurors Supplied: " + caseevent.JurorsSupplied.ToString() + "\r\n" +
              "Cancelled: " + (caseevent.IsCancelled ? "YES" : "NO") + "\r\n" +
              "Approved: " + (caseevent.IsApproved ? "YES" : "NO") + "\r\n";
        }

        // Collects the non-blank emails of users linked to the judge and drops any whose text
        // already appears in list. It removes duplicates, appends list itself as the last element,
        // and joins with commas; for list "a", linked emails "b" and "a" give "b,a".
        private string AddJudgeEmailList(long judgeId, string list)
        {
            // Check if valid judge
            if (JuryCache.Judges.ContainsKey(judgeId))
            {
                // Check users
                var users = JuryCache.Users;

                // Get emails
                var l = JuryCache.Judges[judgeId].JudgeUsers.Where(
                    x => users.ContainsKey(x.UserId)).Select(x => users[x.UserId].Email).Where(
                        x => !string.IsNullOrWhiteSpace(x) && !list.Contains(x)).Distinct().Union(new List<string>() { list });

                // Join
                return string.Join(",", l);
            }
            // For a judge not in the cache, the alert list is returned unchanged.
            return list;
        }
    }
}
