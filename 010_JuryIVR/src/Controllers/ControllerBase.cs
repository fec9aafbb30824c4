/*
 * Shared base for the IVR's Twilio voice and text controllers. It builds absolute redirect URLs
 * into TwiML and tags log lines with the caller's From number. It also turns the digits stored in
 * session into a PoolJuror or PanelJuror, asking the service layer and attaching the juror, pool
 * and panel records. Postponement windows come from combining the juror's pool type with Singleton
 * settings and blackout dates, checked one day at a time. Spoken text comes from "ivr" lookups,
 * optionally keyed by pool type, with placeholders filled in when read. Most members read Request
 * or Session, so they only work inside an active request.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Twilio.AspNet.Mvc;
using Twilio.TwiML;
using Twilio.TwiML.Voice;

using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace JuryIVR.Controllers
{
    public class ControllerBase : TwilioController
    {
        #region #################################### Properties ###################################
        /// <summary>
        /// Returns the caller's From value followed by ": ", or "?: " when the value is missing or
        /// reading Request throws, so it can prefix log text.
        /// </summary>
        public string PhoneReference
        {
            get
            {
                string retVal = "?";
                try
                {
                    if (!string.IsNullOrEmpty(Request["From"]))
                    {
                        retVal = Request["From"];
                    }
                }
                catch { }
                return retVal + ": ";
            }
        }
        #endregion

        #region #################################### Methods ######################################
        public TwiMLResult RedirectToMainMenu()
        {
            return Redirect("MainMenu", "Home");
        }

        public TwiMLResult RedirectToSpeakWithStaff()
        {
            return Redirect("CheckOfficeState", "SpeakWithStaff");
        }

        /// <summary>
        /// Wraps a single Redirect verb in TwiML so Twilio fetches the named action next; with
        /// controller left null, Url.Action keeps the current controller.
        /// </summary>
        public TwiMLResult Redirect(string action, string controller = null)
        {
            VoiceResponse response = new VoiceResponse();
            response.Redirect(UrlAction(action, controller));
            return TwiML(response);
        }

        public Uri UrlAction(string action, string controller)
        {
            // Passing the request scheme makes Url.Action return an absolute URL; a relative path
            // string would make the Uri constructor throw.
            return new Uri(Url.Action(action, controller, null, Request.Url.Scheme));
        }
        public Uri UrlAction(string action)
        {
            return new Uri(Url.Action(action, null, null, Request.Url.Scheme));
        }

        /// <summary>
        /// Builds the same caller prefix as PhoneReference but without its try/catch, so an
        /// exception while reading Request reaches the caller.
        /// </summary>
        public void LogInfo(string info)
        {
            string retVal = "?";
            if (!string.IsNullOrEmpty(Request["From"]))
            {
                retVal = Request["From"];
            }
            TraceLogging.LogInfo(retVal + ": " + info);
        }
        #endregion

        #region #################################### Helpers ######################################
        public string Voice { get { return Singleton.Setting.TextingVoice; } }
        public string Language { get { return Singleton.Setting.TextingVoiceLanguage; } }

        /// <summary>
        /// Resolves the pool type through session juror, then pool, then Singleton.PoolTypes; a
        /// missing record or a zero id at any step leaves it null, and null is passed to the
        /// settings check. Every call repeats the juror lookup and the service calls.
        /// </summary>
        public bool AllowDeferredDay(DayOfWeek dow)
        {
            PoolType pt = null;
            PoolJuror pj = GetPoolJuror();
            if (pj != null)
            {
                if (pj.PoolId.GetValueOrDefault() > 0)
                {
                    Pool p = ServiceLocator.PoolService.ById(pj.PoolId.GetValueOrDefault());
                    if (p != null)
                    {
                        if (p.PoolTypeId.GetValueOrDefault() > 0)
                        {
                            pt = Singleton.PoolTypes.FirstOrDefault(t => t.Id == p.PoolTypeId.GetValueOrDefault());
                        }
                    }
                }
            }
            return Singleton.Setting.AllowDeferredDay(dow, pt);
        }

        /// <summary>
        /// Walks forward from Monday while days are allowed, then steps back one day to the last
        /// allowed weekday. Example: Monday to Thursday allowed and Friday not, the loop stops on
        /// Friday and steps back to Thursday, giving "Monday through Thursday". With all five
        /// allowed, it breaks at Saturday and yields "Monday through Friday".
        /// </summary>
        public string GetPostponeDayRange
        {
            get
            {
                DayOfWeek first = DayOfWeek.Monday;
                while (AllowDeferredDay(first))
                {
                    first = first + 1;
                    // Ends the walk at Saturday so the range never reaches the weekend.
                    if (first == DayOfWeek.Saturday)
                    {
                        break;
                    }
                }
                first = first - 1;

                if (first == DayOfWeek.Monday)
                {
                    return "Monday";
                }

                return "Monday through " + first.ToString();
            }
        }

        public DateTime GetPostponeStartDate
        {
            get
            {
                // Starts from the current moment, keeping its time of day, plus MinPostponeWeeks
                // weeks. It then moves ahead one day at a time until a day is allowed for the
                // juror's pool type and is not a blackout date. Example: MinPostponeWeeks 2 lands
                // fourteen days out; if that day is blocked, the next day is tried, and so on.
                DateTime retval = DateTime.Now;

                int minWeeks = Singleton.Setting.MinPostponeWeeks;
                retval = retval.AddDays(7 * minWeeks);

                while (true)
                {
                    if (AllowDeferredDay(retval.DayOfWeek) && (!Singleton.IsBackOutDate(retval)))
                    {
                        break;
                    }
                    retval = retval.AddDays(1);
                }

                return retval;
            }
        }

        public DateTime GetPostponeEndDate
        {
            get
            {
                // Counts MaxPostponeMonths from the already adjusted start date, not from today,
                // then applies the same forward search for an allowed, non-blackout day.
                DateTime retval = GetPostponeStartDate;

                int maxMonths = Singleton.Setting.MaxPostponeMonths;
                retval = retval.AddMonths(maxMonths);

                while (true)
                {
                    if (AllowDeferredDay(retval.DayOfWeek) && (!Singleton.IsBackOutDate(retval)))
                    {
                        break;
                    }
                    retval = retval.AddDays(1);
                }

                return retval;
            }
        }

        public string GetDigitsWithSpaces(string digits)
        {
            // Aggregate's first lambda parameter is the string built so far, so "123" becomes "1 2
            // 3 " with a trailing space; a null argument throws.
            return digits.Aggregate<char, string>(string.Empty, (c, i) => c + i + " ");
        }

        /// <summary>
        /// A null date is formatted as DateTime's default value. Minutes are dropped on the hour,
        /// so 9:00 reads "9 AM" while 9:30 reads "9:30 AM". The result has the shape weekday,
        /// month, day with suffix, year, then "at" and the time.
        /// </summary>
        public string GetDateFormat(DateTime? date)
        {
            string time = date.GetValueOrDefault().ToString("h:mm tt");
            if (date.GetValueOrDefault().Minute == 0)
            {
                time = date.GetValueOrDefault().ToString("h tt");
            }

            string f = date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date) + ", " + date.GetValueOrDefault().ToString("yyyy") + ", at " + time;

            return f;
        }

        public string GetDateFormatLessTime(DateTime? date)
        {
            string f = date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date) + ", " + date.GetValueOrDefault().ToString("yyyy");

            return f;
        }
        public string GetDateFormatLessDayOfWeek(DateTime? date)
        {
            string time = date.GetValueOrDefault().ToString("h:mm tt");
            if (date.GetValueOrDefault().Minute == 0)
            {
                time = date.GetValueOrDefault().ToString("h tt");
            }

            string f = date.GetValueOrDefault().ToString("MMMM d") + GetDaySuffix(date) + ", " + date.GetValueOrDefault().ToString("MMMM d, yyyy") + ", at " + time;

            return f;
        }

        /// <summary>
        /// The teens always get "th": days 11, 12 and 13 fail every test, while 21 gives "st", 22
        /// gives "nd", 23 gives "rd" and 31 gives "st".
        /// </summary>
        public string GetDaySuffix(DateTime? date)
        {
            if (date.GetValueOrDefault().Day % 10 == 1 && date.GetValueOrDefault().Day != 11)
            {
                return "st";
            }
            if (date.GetValueOrDefault().Day % 10 == 2 && date.GetValueOrDefault().Day != 12)
            {
                return "nd";
            }
            if (date.GetValueOrDefault().Day % 10 == 3 && date.GetValueOrDefault().Day != 13)
            {
                return "rd";
            }
            return "th";
        }

        public PoolJuror GetPoolJuror()
        {
            // Appending "" turns a missing session entry into an empty string, so Trim does not
            // throw on null.
            string digits = Session["jurorlookupid"] + "";
            digits = digits.Trim();
            if (digits.IsEmpty())
            {
                LogInfo("GetPoolJuror - session = null");
                return null;
            }

            return GetPoolJuror(digits);
        }

        public PoolJuror GetPoolJuror(string digits)
        {
            LogInfo(string.Format("GetPoolJuror - digits = {0}", digits));
            // The TextingLookupByJurorID setting decides whether the digits are read as a juror id
            // or as a pool-juror record id.
            if (Singleton.Setting.TextingLookupByJurorID)
            {
                return LookupPoolJurorByJurorID(digits);
            }

            return LookupPoolJurorByBarCodeId(digits);
        }

        PoolJuror LookupPoolJurorByBarCodeId(string digits)
        {
            LogInfo(string.Format("LookupPoolJurorByBarCodeId - digits = {0}", digits));

            long id = 0;
            // TryParse leaves 0 for non-numeric or out-of-range text, so such input returns null
            // without a service call, as zero and negatives do.
            long.TryParse(digits, out id);
            if (id <= 0)
            {
                return null;
            }

            var pj = ServiceLocator.PoolJurorService.ById(id);

            if (pj == null)
            {
                LogInfo("LookupPoolJurorByBarCodeId - pooljuror not found");
                return null;
            }

            // Attaches the juror and pool records, and copies the pool's start and end dates onto
            // the pool juror for callers.
            pj.Juror = ServiceLocator.JurorService.ById(pj.JurorId.GetValueOrDefault());
            pj.Pool = ServiceLocator.PoolService.ById(pj.PoolId.GetValueOrDefault());
            if (pj.Pool != null)
            {
                pj.PoolStartDate = pj.Pool.StartDate;
                pj.PoolEndDate = pj.Pool.EndDate;
            }
            return pj;
        }
        PoolJuror LookupPoolJurorByJurorID(string digits)
        {
            LogInfo(string.Format("LookupPoolJurorByJurorID - digits = {0}", digits));

            long juror_id = 0;
            long.TryParse(digits, out juror_id);
            if (juror_id <= 0)
            {
                return null;
            }

            // Picks the current pool juror: among the juror's rows whose MovedToPoolId is null or
            // 0, it takes the one with the highest Id. Example: Id 5 was moved and Ids 7 and 9
            // were not, so 9 is picked. If every row was moved, null is returned.
            var pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(juror_id);
            if (pjs != null && pjs.Count > 0)
            {
                if (pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0))
                {
                    var pj = pjs.FirstOrDefault(t => t.Id == pjs.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));

                    pj.Juror = ServiceLocator.JurorService.ById(pj.JurorId.GetValueOrDefault());
                    pj.Pool = ServiceLocator.PoolService.ById(pj.PoolId.GetValueOrDefault());
                    if (pj.Pool != null)
                    {
                        pj.PoolStartDate = pj.Pool.StartDate;
                        pj.PoolEndDate = pj.Pool.EndDate;
                    }
                    return pj;
                }
            }

            LogInfo("LookupPoolJurorByJurorID - pooljuror not found");
            return null;
        }

        public PoolJuror GetPoolJurorForPanelJuror(PanelJuror panelJuror)
        {
            var pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(panelJuror.JurorId.GetValueOrDefault());
            // Takes the first of the juror's pool jurors in the same pool as the panel; when Panel
            // is not loaded, only pool jurors whose PoolId is null match.
            return pjs.FirstOrDefault(t => t.PoolId == panelJuror.Panel?.PoolId);
        }

        public PanelJuror GetPanelJuror()
        {
            string digits = Session["jurorlookupid"] + "";
            digits = digits.Trim();
            if (digits.IsEmpty())
            {
                LogInfo("GetPanelJuror - session = null");
                return null;
            }

            return LookupPanelJurorByJurorID(digits);
        }
        PanelJuror LookupPanelJurorByJurorID(string digits)
        {
            LogInfo(string.Format("LookupPanelJurorByJurorID - digits = {0}", digits));

            long juror_id = 0;
            long.TryParse(digits, out juror_id);
            if (juror_id <= 0)
            {
                return null;
            }

            // Takes the newest panel juror by highest Id, with no moved filter. The pool is
            // attached to the panel, not to the panel juror.
            var pjs = ServiceLocator.JurorManagementService.GetPaneJurorsForJuror(juror_id);
            if (pjs != null && pjs.Count > 0)
            {
                var pj = pjs.FirstOrDefault(t => t.Id == pjs.Max(x => x.Id));
                pj.Juror = ServiceLocator.JurorService.ById(pj.JurorId.GetValueOrDefault());
                pj.Panel = ServiceLocator.PanelService.ById(pj.PanelId.GetValueOrDefault());
                if(pj.Panel != null)
                {
                    pj.Panel.Pool = ServiceLocator.PoolService.ById(pj.Panel.PoolId.GetValueOrDefault());
                }
                return pj;
            }

            LogInfo("LookupPanelJurorByJurorID - paneljuror not found");
            return null;
        }

        public bool PlayWelcomeMessageFile
        {
            get
            {
                // Reads the Description of the playwelcomemessagefile entry as a boolean; a
                // missing entry, or text that bool.TryParse rejects, gives false.
                LookupList welcomeMessageFileStatus = Singleton.Lookups.FirstOrDefault(t => t.ListName.CompareValue() == "ivr" && t.ListValue.CompareValue() == "playwelcomemessagefile");
                if (welcomeMessageFileStatus == null)
                {
                    return false;
                }
                string file = welcomeMessageFileStatus.Description.NullSafeTrim();

                bool playFile;
                bool.TryParse(file, out playFile);
                return playFile;
            }
        }

        public Uri WelcomeMessageFile
        {
            get
            {
                LookupList lookup = Singleton.Lookups.FirstOrDefault(t => t.ListName.CompareValue() == "ivr" && t.ListValue.CompareValue() == "welcomemessagefilename");
                // Falls back to greeting.mp3 when there is no welcomemessagefilename entry.
                string file = "greeting.mp3";
                if (lookup != null)
                {
                    file = lookup.Description.NullSafeTrim();
                }

                LogInfo("WelcomeMessageFile - filename = " + file);

                // Builds the file URL from the current request path: the query is removed, the
                // text is lowercased, "home/welcome" is cut out, then "Custom/" and the file name
                // are appended. Example: a request to /App/Home/Welcome gives
                // .../app/Custom/greeting.mp3. From any other action path the segment stays in.
                string uri = Request.Url.GetLeftPart(UriPartial.Path).ToLower().Replace("home/welcome", "") + "Custom/" + file;

                return new Uri(uri);
            }
        }

        string ReplaceMessageVariables(string message, bool skipOfficeClosingTime = false)
        {
            string timeofday;
            // Chooses the greeting by the server's local hour: before 12 is morning, 12 through 16
            // is afternoon, 17 onward is evening.
            if (System.DateTime.Now.Hour < 12)
            {
                timeofday = "morning";
            }
            else if (System.DateTime.Now.Hour < 17)
            {
                timeofday = "afternoon";
            }
            else
            {
                timeofday = "evening";
            }

            message = message.Replace("{daysbeforeexcuse}", Singleton.Setting.DaysBeforePoolDateExcuseRequestAllowed.ToString());
            message = message.Replace("{timeofday}", timeofday);
            message = message.Replace("{countyname}", Singleton.Setting.CountyName);
            message = message.Replace("{officeopentime}", Singleton.ShortOfficeOpenTime);
            // When skipOfficeClosingTime is true, the {officeclosetime} placeholder stays in the
            // text as written.
            if (!skipOfficeClosingTime)
            {
                message = message.Replace("{officeclosetime}", Singleton.ShortOfficeCloseTime);
            }
            return message;
        }

        public string GetIVRMessage(string message, bool skipOfficeClosingTime = false)
        {
            // Finds the message by key in the ivr list. A missing key gives an empty string, which
            // StopSystem and GetIVRMessageByPoolType treat as no message.
            LookupList lookup = Singleton.Lookups.FirstOrDefault(t => t.ListName.CompareValue() == "ivr" && t.ListValue.CompareValue() == message.CompareValue());
            if (lookup == null)
            {
                return "";
            }
            return ReplaceMessageVariables(lookup.Description, skipOfficeClosingTime);
        }

        public string MainMenuMessage { get { return GetIVRMessage("MainMenuMessage"); } }

        public string GetIVRMessageByPoolType(string message, long poolTypeID, bool skipOfficeClosingTime = false)
        {
            // Tries a key specific to the pool type first: the message name, an underscore, then
            // the pool type's Description. If the pool type is unknown, or that entry is missing
            // or empty, the generic key is used.
            PoolType pooltype = Singleton.PoolTypes.FirstOrDefault(t => t.Id == poolTypeID);
            string retMessage = "";
            if (pooltype != null)
            {
                retMessage = GetIVRMessage(string.Format("{0}_{1}", message, pooltype.Description));
            }

            if (!retMessage.IsEmpty())
            {
                return retMessage;
            }

            return GetIVRMessage(message, skipOfficeClosingTime);
        }

        public string SystemStopMessage { get { return GetIVRMessage("SystemStopMessage"); } }
        /// <summary>
        /// Calls stop whenever a non-empty SystemStopMessage is configured; removing that lookup
        /// entry brings back the normal menu.
        /// </summary>
        public bool StopSystem { get { return !SystemStopMessage.IsEmpty(); } }

        public string RequiredToAppearMessage(long poolTypeID) { return GetIVRMessageByPoolType("RequiredToAppearMessage", poolTypeID); }
        /// <summary>
        /// Passing true keeps the {officeclosetime} placeholder in the generic on-call text.
        /// </summary>
        public string OnCallMessage(long poolTypeID) { return GetIVRMessageByPoolType("OnCallMessage", poolTypeID, true); }

        public string AgeExcusedMessage(long poolTypeID) { return GetIVRMessageByPoolType("AgeExcusedMessage", poolTypeID); }
        public string OverAgeApprovedMessage(long poolTypeID) { return GetIVRMessageByPoolType("OverAgeApprovedMessage", poolTypeID); }
        public string OverAgeMessage(long poolTypeID) { return GetIVRMessageByPoolType("OverAgeMessage", poolTypeID); }
        public string JurorNotOver70Message(long poolTypeID) { return GetIVRMessageByPoolType("JurorNotOver70Message", poolTypeID); }
        public string ServiceExcusedMessage(long poolTypeID) { return GetIVRMessageByPoolType("ServiceExcusedMessage", poolTypeID); }
        public string FTAMessage(long poolTypeID) { return GetIVRMessageByPoolType("FTAMessage", poolTypeID); }
        public string ParkingInfoMessage(long poolTypeID) { return GetIVRMessageByPoolType("ParkingInfoMessage", poolTypeID); }

        public string AlreadyPostponedMessage(long poolTypeID) { return GetIVRMessageByPoolType("AlreadyPostponedMessage", poolTypeID); }
        public string PostponeApprovedMessage(long poolTypeID) { return GetIVRMessageByPoolType("PostponeApprovedMessage", poolTypeID); }
        public string PostponeApprovedNoSummonsMessage(long poolTypeID) { return GetIVRMessageByPoolType("PostponeApprovedNoSummonsMessage", poolTypeID); }
        public string PostponesExceededMessage(long poolTypeID) { return GetIVRMessageByPoolType("PostponesExceededMessage", poolTypeID); }
        public string PostponeTooLateMessage(long poolTypeID) { return GetIVRMessageByPoolType("PostponeTooLateMessage", poolTypeID); }
        public string PostponeMessage(long poolTypeID) { return GetIVRMessageByPoolType("PostponeMessage", poolTypeID); }

        public string HelpMessage { get { return GetIVRMessage("HelpMessage"); } }

        public string WaitToConnectToOfficeMessage { get { return GetIVRMessage("WaitToConnectToOfficeMessage"); } }
        public string OfficeClosedMessage { get { return GetIVRMessage("OfficeClosedMessage"); } }
        #endregion
    }
}
