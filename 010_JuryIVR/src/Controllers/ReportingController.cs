/*
 * Runs a Twilio voice menu in which a juror keys in an ID, hears whether and when to report, and
 * may ask for an over-age excuse or a postponement. Each public POST action returns TwiML whose
 * Gather posts the caller's key press to the next action named through UrlAction, so a call moves
 * from action to action across separate HTTP requests. Values that must survive between those
 * requests are kept in Session: the keyed-in juror ID, the accepted postponement date and the
 * reason an entered date was refused. Singleton.Setting.OneStepSummoning picks pool-based or
 * panel-based status logic at each entry point, while the over-age and postponement steps always
 * work on the pool juror.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Application;
using JuryIVR.Models;
using Twilio.AspNet.Mvc;
using Twilio.TwiML;
using Twilio.TwiML.Voice;

namespace JuryIVR.Controllers
{
    /// <summary>
    /// Most actions build a Gather whose action URL names the handler for the caller's next key,
    /// and each *Response handler switches on that single digit. Private helpers share the work of
    /// loading the juror, computing the status and filling in message templates.
    /// </summary>
    public class ReportingController : ControllerBase
    {
        /// <summary>
        /// Asks for the juror ID. finishOnKey "#" with no numDigits lets the caller type an ID of
        /// any length and end it with #. The prompt is said three times with pauses inside the
        /// Gather, so typing can start during any repetition.
        /// </summary>
        [HttpPost]
        public TwiMLResult Login()
        {
            LogInfo("Reporting.Login");
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("LoginConfirm"), finishOnKey: "#");
            for (var i = 0; i < 3; i++)
            {
                gather.Say("Please enter your juror I D number and press the #", voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// Stores the typed ID in Session["jurorlookupid"] before anything else, because
        /// VerifyLogin reads it back from Session on the next request rather than receiving it
        /// again. The ID is read back to the caller through GetDigitsWithSpaces.
        /// </summary>
        [HttpPost]
        public TwiMLResult LoginConfirm(string digits)
        {
            LogInfo($"Reporting.LoginConfirm - digits = {digits}");
            var twi = new VoiceResponse();
            Session["jurorlookupid"] = digits;
            // With an empty finishOnKey and numDigits 1, # is delivered as the digit itself rather
            // than ending input. VerifyLogin's default branch turns it, and any key other than 1
            // or 2, into the main menu.
            var gather = new Gather(action: UrlAction("VerifyLogin"), finishOnKey: "", numDigits: 1);
            var spokenDigits = GetDigitsWithSpaces(digits);

            for (var i = 0; i < 3; i++)
            {
                gather.Say($"You entered {spokenDigits}, if that was correct, press one. If this is incorrect, press two. To return to the main menu press the #", voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// 2 restarts at Login. 1 confirms the ID stored by LoginConfirm; an empty stored value
        /// also sends the caller back to Login.
        /// </summary>
        [HttpPost]
        public TwiMLResult VerifyLogin(string digits)
        {
            LogInfo($"Reporting.VerifyLogin - digits = {digits}");
            switch (digits)
            {
                case "2":
                    return Login();
                case "1":
                    // Appending "" turns a missing session value into an empty string, so the
                    // IsEmpty check covers both null and blank.
                    var jurorid = (Session["jurorlookupid"] + "").Trim();
                    if (jurorid.IsEmpty())
                        return Login();
                    // OneStepSummoning decides which record model is checked: pool jurors when
                    // set, panel jurors otherwise. The same switch appears in each public entry
                    // point below.
                    if (Singleton.Setting.OneStepSummoning)
                        return ReportingStatusPool(jurorid);
                    else
                        return ReportingStatusPanel(jurorid);
                default:
                    return RedirectToMainMenu();
            }
        }

        /// <summary>
        /// The panel juror comes from GetPanelJuror, which takes no argument; the jurorid parameter
        /// is used only to read the ID back in the not-found messages. Both failure paths speak a
        /// message and redirect to Login, so the caller is asked for the ID again.
        /// </summary>
        TwiMLResult ReportingStatusPanel(string jurorid)
        {
            var pj = GetPanelJuror();
            var twi = new VoiceResponse();
            if (pj == null)
            {
                LogInfo("Panel Juror Not Found");
                twi.Say($"Juror ID {GetDigitsWithSpaces(jurorid)} not found.", voice: Voice, language: Language);
                twi.Redirect(UrlAction("Login"));
                return TwiML(twi);
            }
            else
            {
                // A panel juror without a Panel is stopped here; GetPanelReportingStatus passes
                // panelJuror.Panel on to the domain status calls.
                if (pj.Panel == null)
                {
                    LogInfo($"Cannot find Panel Information for PanelJurorID = {pj.Id}");
                    twi.Say($"Panel information for Juror ID {GetDigitsWithSpaces(jurorid)} not found.", voice: Voice, language: Language);
                    twi.Redirect(UrlAction("Login"));
                    return TwiML(twi);
                }
                else
                {
                    LogInfo($"Panel ID={pj.Panel.Id}  PoolJurorID={pj.Id}");
                    // Only a record that passed both checks reaches the status overload.
                    return ReportingStatusPanel(pj);
                }
            }
        }

        /// <summary>
        /// Checks the pool juror in three steps before handing it to the status overload, which
        /// reads pj.PoolGroup without a null check of its own. A missing juror or pool sends the
        /// caller back to Login; a missing pool group means there is no appearance date, so the
        /// caller is asked to hold for staff instead.
        /// </summary>
        TwiMLResult ReportingStatusPool(string jurorid)
        {
            var pj = GetPoolJuror();
            var twi = new VoiceResponse();
            if (pj == null)
            {
                LogInfo("Pool Juror Not Found");
                twi.Say($"Juror ID {GetDigitsWithSpaces(jurorid)} not found.", voice: Voice, language: Language);
                twi.Redirect(UrlAction("Login"));
                return TwiML(twi);
            }
            if (pj.Pool == null)
            {
                LogInfo($"Cannot find Pool Information for PoolJurorID = {pj.Id}");
                twi.Say($"Pool information for Juror ID {GetDigitsWithSpaces(jurorid)} not found.", voice: Voice, language: Language);
                twi.Redirect(UrlAction("Login"));
                return TwiML(twi);
            }
            LogInfo($"Pool ID={pj.Pool.Id}  PoolJurorID={pj.Id}");
            if (pj.PoolGroup == null)
            {
                LogInfo($"PoolGroup Null for  Pool ID={pj.Pool.Id}  PoolJurorID={pj.Id}");
                twi.Say("Please hold to speak with someone at the clerks office about when you are to report.", voice: Voice, language: Language);
                twi.Redirect(UrlAction("CheckOfficeState", "SpeakWithStaff"));
                return TwiML(twi);
            }
            return ReportingStatusPool(pj);
        }



        /// <summary>
        /// Plays HelpMessage and then redirects to Login, so after the help text the caller is back
        /// at the ID prompt.
        /// </summary>
        [HttpPost]
        public TwiMLResult Help()
        {
            LogInfo("Reporting.Help");
            var twi = new VoiceResponse();
            twi.Say(HelpMessage, voice: Voice, language: Language);
            twi.Redirect(UrlAction("Login"));
            return TwiML(twi);
        }


        /// <summary>
        /// Pairs a status code with the text to speak, both computed by the domain ReportingStatus
        /// class from the matching pool juror, the panel, the cached status lookups and office
        /// settings. The type is written with its full namespace because inside this controller the
        /// simple name ReportingStatus binds to the action method of that name. panelJuror itself
        /// must not be null, since its Panel and Juror are read here.
        /// </summary>
        public PanelStatusResult GetPanelReportingStatus(PanelJuror panelJuror)
        {
            var pj = GetPoolJurorForPanelJuror(panelJuror);
            return new PanelStatusResult()
            {
                Status = Jury.Domain.Entities.ReportingStatus.GetPanelReportingStatus(pj, panelJuror, panelJuror.Panel,
                  Singleton.PanelStatuses, Singleton.PanelJurorStatuses, Singleton.Setting.OfficeCloseTimeValue, Singleton.Setting.PanelGraceTimeValue),
                Message = Jury.Domain.Entities.ReportingStatus.GetPanelReportingMessage(PanelReportingSource.ivr, pj, panelJuror, panelJuror.Panel, panelJuror.Juror,
                  Singleton.PanelStatuses, Singleton.PanelJurorStatuses, Singleton.Setting, Singleton.LookupRetriever)
            };
        }

        /// <summary>
        /// Entry point without a juror argument: both private overloads then load the juror
        /// themselves and fall back to Login when none is found.
        /// </summary>
        [HttpPost]
        public TwiMLResult ReportingStatus()
        {
            LogInfo("Reporting.ReportingStatus");
            if (Singleton.Setting.OneStepSummoning)
                return ReportingStatusPool();
            else
                return ReportingStatusPanel();
        }

        #region Panel

        /// <summary>
        /// These three handlers pass their own name into PanelStatusMessageResponse, so pressing *
        /// rebuilds the message and posts the next key back to the same handler.
        /// </summary>
        [HttpPost]
        public TwiMLResult NotRequiredResponse(string digits)
        {
            LogInfo($"Reporting.NotRequiredResponse - digits = {digits}");
            return PanelStatusMessageResponse("NotRequiredResponse", digits);
        }

        [HttpPost]
        public TwiMLResult PassedResponse(string digits)
        {
            LogInfo($"Reporting.PassedResponse - digits = {digits}");
            return PanelStatusMessageResponse("PassedResponse", digits);
        }

        [HttpPost]
        public TwiMLResult CheckBackResponse(string digits)
        {
            LogInfo($"Reporting.CheckBackResponse - digits = {digits}");
            return PanelStatusMessageResponse("CheckBackResponse", digits);
        }

        /// <summary>
        /// Shared key handling for the panel status messages: * recomputes and replays the message,
        /// 0 goes to staff, # to the main menu, and any other key, including a null digits value,
        /// hangs up.
        /// </summary>
        TwiMLResult PanelStatusMessageResponse(string action, string digits)
        {
            switch (digits)
            {
                case "*":
                    return PanelStatusMessage(action);
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Receives a checked record from the string overload, or null from the public actions, in
        /// which case it loads the panel juror itself and falls back to Login. The switch turns the
        /// domain status into the name of the handler that will receive the caller's next key. The
        /// message already computed is passed on, so PanelStatusMessage does not compute it a
        /// second time.
        /// </summary>
        TwiMLResult ReportingStatusPanel(PanelJuror pj = null)
        {
            if (pj == null)
                pj = GetPanelJuror();
            if (pj == null)
                return Login();
            var result = GetPanelReportingStatus(pj);
            LogInfo($"Reporting.ReportingStatus - Status: {result} - PanelJuror: {pj.Id}");
            string action = null;
            switch (result.Status)
            {
                case PanelReportingStatus.excused:
                    action = "ServiceExcusedResponse";
                    break;
                case PanelReportingStatus.notrequired:
                    action = "NotRequiredResponse";
                    break;
                case PanelReportingStatus.passed:
                    action = "PassedResponse";
                    break;
                case PanelReportingStatus.excusedfta:
                    action = "ServiceExcusedResponseFTA";
                    break;
                case PanelReportingStatus.required:
                    action = "ReportingAskDirections";
                    break;
                // Every status not named above is spoken with the check-back handler.
                default:
                    action = "CheckBackResponse";
                    break;
            };
            return PanelStatusMessage(action, result.Message);
        }

        #endregion


        /// <summary>
        /// Chooses the pool-based outcome in order: excused, then a past appearance date (failure
        /// to appear or excused), then an upcoming date (on call or required to report).
        /// pj.PoolGroup is read without a null check, so the juror passed in must have its
        /// PoolGroup set; the string overload checks this first.
        /// </summary>
        TwiMLResult ReportingStatusPool(PoolJuror pj = null)
        {
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();

            // An excused juror and a juror whose pool group was called off by phone hear the same
            // excused message. GetValueOrDefault treats a missing flag as false.
            if (pj.Excused.GetValueOrDefault() || pj.PoolGroup.CalledOffByPhone.GetValueOrDefault()) 
            {
                LogInfo("Reporting.ReportingStatus - PoolJuror Was Excused: " + pj.Excused.GetValueOrDefault().ToString() + " poolgroup: " + pj.PoolGroup.CalledOffByPhone.GetValueOrDefault().ToString());
                return ServiceExcusedPool(pj);
            } //Excused=> Excused
            else if (DateTime.Now.Date > pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date)
            {
                // Reached once today's date is after the appearance date; only dates are compared,
                // the time of day is ignored on both sides. The juror's status is looked up in the
                // cached list for logging and for the FTA test below.
                var status = Singleton.JurorStatuses.FirstOrDefault(t=>t.Id==pj.Juror.JurorStatusId.GetValueOrDefault());
                if (status==null)
                {
                    LogInfo($"Reporting.ReportingStatus - Juror Status =  null");
                }
                else
                {
                    LogInfo($"Reporting.ReportingStatus - Juror Status = {status.Description} - {status.Id}");
                }
                // A status flagged IsFTA wins outright. Otherwise, unless the pool juror is marked
                // SkipFTA, the FTA result needs the juror to be not checked in and not covered by
                // any exemption below; every path that does not return FTA falls through to the
                // excused message.
                if(status!=null && status.IsFTA)
                    { return ServiceExcusedFTAPool(pj); }//Appearance Date Past =>  FTA
                else if (pj.SkipFTA.GetValueOrDefault() == false)
                {
                    // The pool is loaded by id through PoolService because check-in state and the
                    // pool's full lists of jurors and groups are read from it.
                    var pool = ServiceLocator.PoolService.ById(pj.PoolId.GetValueOrDefault());
                    if (!pool.WasJurorCheckedIn(pj))
                    {
                        // When this flag is true the result below is the excused message, not FTA.
                        bool exempt = false;
                        // First exemption: the juror was moved to another pool, shown by any
                        // positive MovedToPoolId.
                        if (pj.MovedToPoolId.GetValueOrDefault() > 0)
                        {
                            exempt = true;
                        }
                        // Second exemption: the juror has a status, its excuse start date is on or
                        // after the pool start date, and that status is marked Reschedule. This
                        // test reads JurorStatus.Items rather than Singleton.JurorStatuses.
                        if (pj.Juror.JurorStatusId.GetValueOrDefault() > 0 && pj.Juror.ExcuseStartDate.GetValueOrDefault().Date >= pj.PoolStartDate.GetValueOrDefault().Date)
                        {
                            var rescheduledjurorstatus = JurorStatus.Items.FirstOrDefault(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault());
                            if (rescheduledjurorstatus.Reschedule.GetValueOrDefault())
                                exempt = true;
                        }
                        //Check if this is the same juror on multiple pools
                        if (pool.PoolJurors.Count(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault()) > 1)
                        {
                            // Third exemption, for a juror who appears more than once in this
                            // pool: the group numbers of groups called off by phone are collected
                            // first, then any of the juror's entries that skipped FTA, was checked
                            // in, was excused or belongs to a called-off group exempts the juror.
                            // Example: entries in groups 2 and 5 with only group 5 called off
                            // gives calledoff = [5], and the juror is exempt.
                            var calledoff = new List<int>();
                            foreach (var pg in pool.PoolGroups)
                            {
                                if (pg.CalledOffByPhone.GetValueOrDefault())
                                    calledoff.Add(pg.GroupNumber.GetValueOrDefault());
                            }
                            if (pool.PoolJurors.Any(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault() && (t.SkipFTA.GetValueOrDefault() || pool.WasJurorCheckedIn(t) || t.Excused.GetValueOrDefault() || calledoff.Contains(t.GroupNumber.GetValueOrDefault()))))
                            {
                                exempt = true;
                            }
                        }
                        if (!exempt)
                        {
                            return ServiceExcusedFTAPool(pj);
                        }
                    }
                }
                // Reached for SkipFTA jurors, checked-in jurors and exempt jurors alike.
                return ServiceExcusedPool(pj);
            }
            else
            {

                // Upcoming or same-day appearance. When a same-day reporting time is configured
                // and the group's appearance time of day is later than it, the cutoff is that
                // same-day time on the appearance date itself. Example: a 1:00 PM appearance with
                // a 10:00 AM setting means calls before 10:00 AM that day hear on call and later
                // calls hear required to report.
                if (!Singleton.Setting.OfficeSameDayReportingTime.IsEmpty())
                {
                    if (pj.PoolGroup.AppearanceDate.GetValueOrDefault().TimeOfDay > Singleton.Setting.OfficeSameDayReportingTimeTimeValue.GetValueOrDefault())
                    {
                        // Only the hours and minutes of the setting are used; seconds are fixed at
                        // zero.
                        var checkDate = new DateTime(pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Year,
                            pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Month,
                            pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Day,
                            Singleton.Setting.OfficeSameDayReportingTimeTimeValue.GetValueOrDefault().Hours,
                            Singleton.Setting.OfficeSameDayReportingTimeTimeValue.GetValueOrDefault().Minutes,
                            0);
                        LogInfo($"CheckDate = {checkDate.ToString("MM/dd/yyyy hh:mm tt")}");
                        if (DateTime.Now < checkDate)
                            return OnCallPool(pj);
                        return RequiredToReportPool(pj);
                    }
                }
                // Otherwise the cutoff starts from the appearance date at office close time and is
                // moved back one day, or three days when the appearance falls on a Monday, which
                // lands it on the preceding Friday. Example: a Monday appearance with a 5:00 PM
                // close gives a Friday 5:00 PM cutoff; a Tuesday appearance gives Monday 5:00 PM.
                // Before the cutoff the juror is on call, from then on required to report.
                var poolCheckDate = new DateTime(pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Year,
                    pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Month,
                    pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Day,

                    Singleton.Setting.OfficeCloseTimeValue.GetValueOrDefault().Hours,
                    Singleton.Setting.OfficeCloseTimeValue.GetValueOrDefault().Minutes,
                    0);
                LogInfo($"CheckDate = {poolCheckDate.ToString("MM/dd/yyyy hh:mm tt")}");
                if ((poolCheckDate.DayOfWeek == DayOfWeek.Monday && DateTime.Now < poolCheckDate.AddDays(-3))
                    || (poolCheckDate.DayOfWeek != DayOfWeek.Monday && DateTime.Now < poolCheckDate.AddDays(-1)))
                    return OnCallPool(pj);
              
                // Also reached on the appearance day itself, since by then DateTime.Now is past
                // either cutoff.
                return RequiredToReportPool(pj);
            }
        }


        /// <summary>
        /// Public entry for the required-to-report message, also reached when * is pressed in
        /// ReportingAskDirections. In panel mode no message is passed, so PanelStatusMessage
        /// recomputes it from the current panel juror.
        /// </summary>
        [HttpPost]
        public TwiMLResult RequiredToReport()
        {
            LogInfo("Reporting.RequiredToReport");
            if (Singleton.Setting.OneStepSummoning)
                return RequiredToReportPool();
            else
                return PanelStatusMessage("ReportingAskDirections");
        }

        /// <summary>
        /// Fills the {reportingtime} placeholder of the pool type's message with the formatted
        /// appearance date and sends the next key to ReportingAskDirections. A juror with no Pool
        /// uses pool type 0 for the message lookup.
        /// </summary>
        TwiMLResult RequiredToReportPool(PoolJuror pj = null)
        {
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            LogInfo("Appear Time: " + pj.PoolGroup.AppearanceDate.GetValueOrDefault().ToString());
            var dt = GetDateFormat(pj.PoolGroup.AppearanceDate);
            var instructions = RequiredToAppearMessage(pj?.Pool?.PoolTypeId ?? 0);
            instructions = instructions.Replace("{reportingtime}", dt);
            return TwiResult("ReportingAskDirections", instructions);
        }

        [HttpPost]
        public TwiMLResult OnCall()
        {
            LogInfo("Reporting.OnCall");
            if (Singleton.Setting.OneStepSummoning)
                return OnCallPool();
            else
                return PanelStatusMessage("OnCallResponse");
        }

        /// <summary>
        /// Builds the on-call message from four placeholders: {reportingtime} from the appearance
        /// date, {officeclosetime} and {fridaybeforereportingtime} for the callback deadline, and
        /// {ageexcusedmessage}. The key press goes to OnCallResponse, and the pauses are 2 seconds
        /// instead of the usual 3.
        /// </summary>
        TwiMLResult OnCallPool(PoolJuror pj = null)
        {
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var dt = GetDateFormat(pj.PoolGroup.AppearanceDate);
            // The Friday before the appearance is computed by the pool group, with the blackout
            // dates passed in.
            var fridaydt = GetDateFormatLessTime(pj.PoolGroup.GetFridayBeforeAppearenceDate(Singleton.BlackOutDates));
            var shortofficeclosetime = Singleton.ShortOfficeCloseTime;
            var instructions = OnCallMessage(pj?.Pool?.PoolTypeId ?? 0);
            // Same condition as the same-day branch of ReportingStatusPool: for a late appearance
            // time the deadline becomes the same-day time on the appearance date instead of office
            // close on the preceding Friday.
            if (!Singleton.Setting.OfficeSameDayReportingTime.IsEmpty())
            {
                if (pj.PoolGroup.AppearanceDate.GetValueOrDefault().TimeOfDay > Singleton.Setting.OfficeSameDayReportingTimeTimeValue.GetValueOrDefault())
                {
                    shortofficeclosetime = Singleton.ShortOfficeSameDayTime;
                    fridaydt = GetDateFormatLessTime(pj.PoolGroup.AppearanceDate);
                }
            }
            instructions = instructions.Replace("{reportingtime}", dt);
            instructions = instructions.Replace("{officeclosetime}", shortofficeclosetime);
            instructions = instructions.Replace("{fridaybeforereportingtime}", fridaydt);
            // The age paragraph is included only when the age setting is positive and the juror
            // has reached it; otherwise the placeholder is replaced with nothing so it is not
            // spoken aloud. A setting of 0 drops the paragraph for every juror.
            if (pj.Juror.Age >= Singleton.Setting.JurorAgeThatCanBeExcused && Singleton.Setting.JurorAgeThatCanBeExcused > 0)
                instructions = instructions.Replace("{ageexcusedmessage}", AgeExcusedMessage(pj?.Pool?.PoolTypeId ?? 0));
            else
                instructions = instructions.Replace("{ageexcusedmessage}", "");
            return TwiResult("OnCallResponse", instructions, 2);
        }

        /// <summary>
        /// 2 opens the over-age excuse path and 3 the postponement path. Key 3 works only when
        /// AllowIVRPostponements is set; otherwise its break falls through to the hang-up after the
        /// switch, as do all keys not listed.
        /// </summary>
        [HttpPost]
        public TwiMLResult OnCallResponse(string digits)
        {
            LogInfo($"Reporting.OnCallResponse - digits = {digits}");
            switch (digits)
            {
                case "2":
                    return OverAgeExcuse();
                case "3":
                    if (Singleton.Setting.AllowIVRPostponements)
                        return PostPoneCheck();
                    break;
                case "*":
                    return OnCall();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
            }
            var twi = new VoiceResponse();
            twi.Hangup();
            return TwiML(twi);
        }

        /// <summary>
        /// Public entry for the excused message, reached again when * is pressed in
        /// ServiceExcusedResponse so the message is rebuilt.
        /// </summary>
        [HttpPost]
        public TwiMLResult ServiceExcused()
        {
            LogInfo("Reporting.ServiceExcused");
            if (Singleton.Setting.OneStepSummoning)
                return ServiceExcusedPool();
            else
                return PanelStatusMessage("ServiceExcusedResponse");
        }

        /// <summary>
        /// Speaks a panel message with the given handler as the target of the next key. A null or
        /// blank message is recomputed from the current panel juror; when there is none the caller
        /// is sent to Login.
        /// </summary>
        TwiMLResult PanelStatusMessage(string action, string message = null)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                var panelJuror = GetPanelJuror();
                if (panelJuror == null)
                    return Login();
                message = GetPanelReportingStatus(panelJuror).Message;
            }
            return TwiResult(action, message);
        }

        /// <summary>
        /// Excused jurors whose status is marked Reschedule are told about their existing
        /// postponement instead of the generic excused message. Everyone else hears the pool type's
        /// excused message with {reportingtime} filled in.
        /// </summary>
        TwiMLResult ServiceExcusedPool(PoolJuror pj = null)
        {
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            if (pj.Excused.GetValueOrDefault())
            {
                var jurorstatus = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault());
                if (jurorstatus != null)
                {
                    if (jurorstatus.Reschedule.GetValueOrDefault())
                        return AlreadyPostponed(pj);
                }
            }
            var dt = GetDateFormat(pj.PoolGroup.AppearanceDate);
            var instructions = ServiceExcusedMessage(pj?.Pool?.PoolTypeId ?? 0);

            instructions = instructions.Replace("{reportingtime}", dt);
            return TwiResult("ServiceExcusedResponse", instructions);
        }

        /// <summary>
        /// Common single-key prompt: the message is said three times, each followed by a pause of
        /// the given seconds, all inside one Gather whose action is the named handler. numDigits 1
        /// with an empty finishOnKey sends the first key, including * and #, straight to that
        /// handler. No verb follows the Gather in the response.
        /// </summary>
        TwiMLResult TwiResult(string action, string message, int pause = 3)
        {
            var gather = new Gather(action: UrlAction(action), finishOnKey: "", numDigits: 1);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(message, voice: Voice, language: Language);
                gather.Pause(pause);
            }
            var twi = new VoiceResponse();
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// * goes through the public ServiceExcused entry, so the message is rebuilt with the
        /// current mode and juror; other keys behave as in the other status handlers.
        /// </summary>
        [HttpPost]
        public TwiMLResult ServiceExcusedResponse(string digits)
        {
            LogInfo($"Reporting.ServiceExcusedResponse - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return ServiceExcused();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Public entry for the failure-to-appear message; * in ServiceExcusedResponseFTA returns
        /// here.
        /// </summary>
        [HttpPost]
        public TwiMLResult ServiceExcusedFTA()
        {
            LogInfo("Reporting.ServiceExcusedFTA");
            if (Singleton.Setting.OneStepSummoning)
                return ServiceExcusedFTAPool();
            else
                return PanelStatusMessage("ServiceExcusedResponseFTA");
        }

        /// <summary>
        /// Fills {reportingtime} in the pool type's failure-to-appear message. Like the other pool
        /// messages it reads pj.PoolGroup, which must be set.
        /// </summary>
        TwiMLResult ServiceExcusedFTAPool(PoolJuror pj = null)
        {
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var dt = GetDateFormat(pj.PoolGroup.AppearanceDate);
            var instructions = FTAMessage(pj?.Pool?.PoolTypeId ?? 0);

            instructions = instructions.Replace("{reportingtime}", dt);
            return TwiResult("ServiceExcusedResponseFTA", instructions);
        }

        [HttpPost]
        public TwiMLResult ServiceExcusedResponseFTA(string digits)
        {
            LogInfo($"Reporting.ServiceExcusedResponseFTA - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return ServiceExcusedFTA();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Unlike most handlers, unknown keys return to the main menu rather than hanging up; 1
        /// plays parking information.
        /// </summary>
        [HttpPost]
        public TwiMLResult ReportingAskDirections(string digits)
        {
            LogInfo($"Reporting.ReportingAskDirections - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return RequiredToReport();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "1":
                    return ParkingInfo();
                default:
                    return RedirectToMainMenu();
            }
        }

        /// <summary>
        /// The parking message is picked by the pool juror's pool type even when the call came
        /// through the panel flow, and a missing pool juror sends the caller to Login.
        /// </summary>
        [HttpPost]
        public TwiMLResult ParkingInfo()
        {
            LogInfo("Reporting.ParkingInfo");
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("ParkingInfoResponse"), finishOnKey: "", numDigits: 1);

            var pj = GetPoolJuror();
            if (pj == null)
                return Login();

            for (var i = 0; i < 3; i++)
            {
                gather.Say(ParkingInfoMessage(pj?.Pool?.PoolTypeId ?? 0), voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        [HttpPost]
        public TwiMLResult ParkingInfoResponse(string digits)
        {
            LogInfo($"Reporting.ParkingInfoResponse - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return ParkingInfo();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Splits on a fixed age of 70. Younger jurors hear why they do not qualify and their key
        /// goes to JurorNotOver70; others hear the over-age offer and their key goes to
        /// OverAgeExcuseResponse. Both prompts use 2-second pauses.
        /// </summary>
        [HttpPost]
        public TwiMLResult OverAgeExcuse()
        {
            LogInfo("Reporting.OverAgeExcuse");
            var pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            if (pj.Juror.Age < 70)
            {
                LogInfo($"Juror is Not Over 70 ({pj.Juror.Age}) for  Pool ID={pj.Pool.Id}  PoolJuorID={pj.Id}");
                var instructions = JurorNotOver70Message(pj?.Pool?.PoolTypeId ?? 0);
                var gather = new Gather(action: UrlAction("JurorNotOver70"), finishOnKey: "", numDigits: 1);

                for (var i = 0; i < 3; i++)
                {
                    gather.Say(instructions, voice: Voice, language: Language);
                    gather.Pause(2);
                }
                twi.Append(gather);
                return TwiML(twi);
            }
            else
            {
                var instructions = OverAgeMessage(pj?.Pool?.PoolTypeId ?? 0);
                var gather = new Gather(action: UrlAction("OverAgeExcuseResponse"), finishOnKey: "", numDigits: 1);

                for (var i = 0; i < 3; i++)
                {
                    gather.Say(instructions, voice: Voice, language: Language);
                    gather.Pause(2);
                }
                twi.Append(gather);
                return TwiML(twi);
            }
        }

        /// <summary>
        /// 1 plays the reporting status again by calling the pool overload directly, whatever
        /// OneStepSummoning is set to.
        /// </summary>
        [HttpPost]
        public TwiMLResult JurorNotOver70(string digits)
        {
            LogInfo($"Reporting.JurorNotOver70 - digits = {digits}");
            switch (digits)
            {
                case "1":
                    {
                        var pj = GetPoolJuror();
                        if (pj == null)
                            return Login();
                        return ReportingStatusPool(pj);
                    }
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// 1 records a one-time over-age excuse. 2 asks for a permanent one, allowed only when the
        /// status whose program control matches "70years" has WebShowExcusePermanant set; otherwise
        /// the caller hears the over-age offer again.
        /// </summary>
        [HttpPost]
        public TwiMLResult OverAgeExcuseResponse(string digits)
        {
            LogInfo($"Reporting.OverAgeExcuseResponse - digits = {digits}");
            switch (digits)
            {
                case "1":
                    return PerformOverAgeExcuse();
                case "2":
                    var jurorstatus = Singleton.JurorStatuses.Find(t => t.ProgramControl.CompareValue() == "70years".ToLower());
                    if (jurorstatus != null)
                    {
                        if (jurorstatus.WebShowExcusePermanant.GetValueOrDefault())
                            return PerformOverAgeExcusePermanent();
                    }
                    return OverAgeExcuse();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Age is checked again here, so a request reaching this action without passing through
        /// OverAgeExcuse still records nothing for a juror under 70. Singleton.OverAgeExcuse gets
        /// false as its last argument, where the permanent variant passes true. The approval
        /// message then sends the next key to PerformOverAgeExcuseResponse.
        /// </summary>
        [HttpPost]
        public TwiMLResult PerformOverAgeExcuse()
        {
            LogInfo("Reporting.PerformOverAgeExcuse");
            var pj = GetPoolJuror();
            if (pj == null)
                return Login();
            if (pj.Juror.Age < 70)
                return OverAgeExcuse();
            Singleton.OverAgeExcuse(pj, PhoneReference, false);
            var instructions = OverAgeApprovedMessage(pj?.Pool?.PoolTypeId ?? 0);
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("PerformOverAgeExcuseResponse"), finishOnKey: "", numDigits: 1);

            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// Applies the same age check plus the status gate from OverAgeExcuseResponse before
        /// passing true, so the permanent option is refused whenever the 70years status is missing
        /// or not marked WebShowExcusePermanant.
        /// </summary>
        [HttpPost]
        public TwiMLResult PerformOverAgeExcusePermanent()
        {
            LogInfo("Reporting.PerformOverAgeExcusePermanent");
            var pj = GetPoolJuror();
            if (pj == null)
                return Login();
            if (pj.Juror.Age < 70)
                return OverAgeExcuse();
            var agestatus = Singleton.JurorStatuses.Find(t => t.ProgramControl.CompareValue() == "70years".ToLower());
            if (agestatus == null || !agestatus.WebShowExcusePermanant.GetValueOrDefault())
                return OverAgeExcuse();
            Singleton.OverAgeExcuse(pj, PhoneReference, true);
            var instructions = OverAgeApprovedMessage(pj?.Pool?.PoolTypeId ?? 0);
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("PerformOverAgeExcuseResponse"), finishOnKey: "", numDigits: 1);

            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// 0 goes to staff; 1 and # both return to the main menu; any other key hangs up.
        /// </summary>
        [HttpPost]
        public TwiMLResult PerformOverAgeExcuseResponse(string digits)
        {
            LogInfo($"Reporting.PerformOverAgeExcuseResponse - digits = {digits}");
            switch (digits)
            {
                case "0":
                    return RedirectToSpeakWithStaff();
                case "1":
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Decides which postponement message to play, in this order: an excused juror with a
        /// Reschedule status hears AlreadyPostponed, a juror at or over MaxPostponeCount within the
        /// lookback settings hears CanNotPostpone, a request too close to the pool start hears
        /// TooLateToPostpone, and only then is a new date asked for.
        /// </summary>
        [HttpPost]
        public TwiMLResult PostPoneCheck()
        {
            LogInfo("Reporting.PostPoneCheck");
            var pj = GetPoolJuror();
            if (pj == null)
                return Login();
            if (pj.Excused.GetValueOrDefault())
            {
                var jurorstatus = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault());
                if (jurorstatus != null)
                {
                    if (jurorstatus.Reschedule.GetValueOrDefault())
                        return AlreadyPostponed(pj);
                }
            }
            var totalpostponecount = pj.Juror.GetCustomPostPonedCount(Singleton.Setting.PostponePrevMonths,Singleton.Setting.IncludeFTAsInPostponeCount);
            if (totalpostponecount >= Singleton.Setting.MaxPostponeCount)
                return CanNotPostpone(pj);

            if (Singleton.Setting.DaysBeforePoolDateExcuseRequestAllowed > 0)
            {
                // TimeSpan.Days truncates toward zero, so 6 days 20 hours before the pool start
                // counts as 6, which is too late when the setting is 7. A pool start already past
                // gives a negative count and is too late for any positive setting. A setting of 0
                // or less skips this test.
                var days = pj.PoolStartDate.GetValueOrDefault().Subtract(DateTime.Now).Days;
                if (days < Singleton.Setting.DaysBeforePoolDateExcuseRequestAllowed)
                    return TooLateToPostpone(pj);
            }
            return CanPostpone(pj);
        }

        /// <summary>
        /// Fills {postponedate} from the juror's recorded PostPonedDate; when that date is missing,
        /// DateTime's default value is formatted. The next key goes to AlreadyPostponedResponse.
        /// </summary>
        [HttpPost]
        public TwiMLResult AlreadyPostponed(PoolJuror pj = null)
        {
            LogInfo("Reporting.AlreadyPostponed");
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("AlreadyPostponedResponse"), finishOnKey: "", numDigits: 1);
            var instructions = AlreadyPostponedMessage(pj?.Pool?.PoolTypeId ?? 0);
            var dt = GetDateFormatLessTime(pj.Juror.PostPonedDate.GetValueOrDefault());
            instructions = instructions.Replace("{postponedate}", dt);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// 3 goes straight to CanPostpone without PostPoneCheck's count and timing checks;
        /// PostponeRestrictionResult also lets an excused juror with a Reschedule status through at
        /// the final step.
        /// </summary>
        [HttpPost]
        public TwiMLResult AlreadyPostponedResponse(string digits)
        {
            LogInfo($"Reporting.AlreadyPostponedResponse - digits = {digits}");
            switch (digits)
            {
                case "3":
                    return CanPostpone();
                case "*":
                    return AlreadyPostponed();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Plays the pool type's too-late message; * replays it through TooLateToPostponeResponse.
        /// </summary>
        [HttpPost]
        public TwiMLResult TooLateToPostpone(PoolJuror pj = null)
        {
            LogInfo("Reporting.TooLateToPostpone");
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("TooLateToPostponeResponse"), finishOnKey: "", numDigits: 1);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(PostponeTooLateMessage(pj?.Pool?.PoolTypeId ?? 0), voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        [HttpPost]
        public TwiMLResult TooLateToPostponeResponse(string digits)
        {
            LogInfo($"Reporting.TooLateToPostponeResponse - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return TooLateToPostpone();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Plays the pool type's message for jurors at the postponement limit;
        /// PostponeRestrictionResult also returns this when the limit is reached at the final step.
        /// </summary>
        [HttpPost]
        public TwiMLResult CanNotPostpone(PoolJuror pj = null)
        {
            LogInfo("Reporting.CanNotPostpone");
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("CanNotPostponeResponse"), finishOnKey: "", numDigits: 1);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(PostponesExceededMessage(pj?.Pool?.PoolTypeId ?? 0), voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        [HttpPost]
        public TwiMLResult CanNotPostponeResponse(string digits)
        {
            LogInfo($"Reporting.CanNotPostponeResponse - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return CanNotPostpone();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Asks for the new date. The window's start, end and day range come from
        /// GetPostponeStartDate, GetPostponeEndDate and GetPostponeDayRange and are spoken through
        /// the template's placeholders. The Gather ends after four digits or on #, and
        /// CanPostponeResponse reads the four digits as month then day.
        /// </summary>
        [HttpPost]
        public TwiMLResult CanPostpone(PoolJuror pj = null)
        {
            LogInfo("Reporting.CanPostpone");
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            var dt = GetDateFormatLessTime(GetPostponeStartDate);
            var dt2 = GetDateFormatLessTime(GetPostponeEndDate);
            var instructions = PostponeMessage(pj?.Pool?.PoolTypeId ?? 0);
            instructions = instructions.Replace("{postponestartdate}", dt);
            instructions = instructions.Replace("{postponeenddate}", dt2);
            instructions = instructions.Replace("{postponedayrange}", GetPostponeDayRange);
            var gather = new Gather(action: UrlAction("CanPostponeResponse"), finishOnKey: "#", numDigits: 4);

            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// Checks the MMDD entry and stores an accepted date in Session for the confirmation steps.
        /// The refusal reason is cleared first so a reason left from an earlier attempt is not
        /// spoken for a new one.
        /// </summary>
        [HttpPost]
        public TwiMLResult CanPostponeResponse(string digits)
        {
            LogInfo($"Reporting.CanPostponeResponse - digits = {digits}");
            var invaliddate = false;
            Session["badpostponedatereason"] = "";
            // An entry of any length other than four, for example one ended early with #, is
            // invalid.
            if (digits.IsEmpty() || digits.Length != 4)
            {
                invaliddate = true;
            }
            else
            {
                // A non-numeric pair leaves month or day at 0, which gives a date string that
                // DateTime.TryParse rejects.
                var month = 0;
                var day = 0;
                int.TryParse(digits.Substring(0, 2), out month);
                int.TryParse(digits.Substring(2, 2), out day);
                // The year is the window start's year, moved forward one when the entered month is
                // before the start month. Example: a window starting in month 11 and an entry of
                // 0210 gives month 2 < 11, so the following year is used.
                var year = GetPostponeStartDate.Year;
                if (month < GetPostponeStartDate.Month)
                    year++;
                var dt = $"{month}/{day}/{year}";
                DateTime dtres;
                if (DateTime.TryParse(dt, out dtres))
                {
                    // The date must lie inside the window, fall on an allowed weekday and not be a
                    // blackout date. Each failed test only sets the flag, so all of them run.
                    if (dtres.Date > GetPostponeEndDate.Date)
                        invaliddate = true;
                    if (dtres.Date < GetPostponeStartDate.Date)
                        invaliddate = true;
                    if (!AllowDeferredDay(dtres.DayOfWeek))
                        invaliddate = true;
                    if (Singleton.IsBackOutDate(dtres))
                        invaliddate = true;

                    // A positive cap for the chosen weekday limits postponements to one date: the
                    // count from VenireService, queried with the day before the chosen date and
                    // the juror ID (or "0" without a juror), plus this request must not exceed it.
                    // Example: a cap of 20 with 20 already booked gives 21 > 20, and the caller
                    // hears that the date is no longer available.
                    var maxdatecount = Singleton.Setting.MaxRescheduleCountPerDayOfWeekForDay(dtres.DayOfWeek);
                    if (maxdatecount > 0)
                    {
                        var todaycount = 1;
                        var pj = GetPoolJuror();
                        var jid = "0";
                        if (pj != null)
                            jid = pj.JurorId.GetValueOrDefault().ToString();

                        var dayforpostponedate = ServiceLocator.VenireService.GetPostPoneCountForDay(dtres.AddDays(-1), jid);
                        if (dayforpostponedate + todaycount > maxdatecount)
                        {
                            invaliddate = true;
                            Session["badpostponedatereason"] = "The Date you selected is no longer available, please select another date. ";
                        }
                    }
                    LogInfo($"Postpone date = {dt}");
                    // Only a date passing every check is kept; a refused date clears the stored
                    // value, so PostponeValidDate and PerformPostponement find nothing to use.
                    Session["postponedate"] = invaliddate ? "" : dt;
                }
                else
                {
                    invaliddate = true;
                }
            }
            if (invaliddate)
                return PostponeInvalidDate();
            else
                return PostponeValidDate();
        }

        /// <summary>
        /// Speaks the stored refusal reason when one is set, otherwise a generic invalid-date
        /// sentence, followed by the fixed menu text. The next key goes to
        /// PostponeInvalidDateResponse.
        /// </summary>
        [HttpPost]
        public TwiMLResult PostponeInvalidDate(PoolJuror pj = null)
        {
            LogInfo("Reporting.PostponeInvalidDate");
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            var instructions = "The date you entered is invalid. ";
            if ((Session["badpostponedatereason"] + "").Trim()!="")
            {
                instructions = Session["badpostponedatereason"].ToString();
            }
            instructions += "To enter a new date press two. \r\nTo return to the main menu, press the pound button. To end the session, just hang up. ";
            var gather = new Gather(action: UrlAction("PostponeInvalidDateResponse"), finishOnKey: "", numDigits: 1);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// 2 asks for a date again through CanPostpone; * replays the refusal.
        /// </summary>
        [HttpPost]
        public TwiMLResult PostponeInvalidDateResponse(string digits)
        {
            LogInfo($"Reporting.PostponeInvalidDateResponse - digits = {digits}");
            switch (digits)
            {
                case "*":
                    return PostponeInvalidDate();
                case "2":
                    return CanPostpone();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }

        /// <summary>
        /// Reads the date back from Session for confirmation; an empty value returns to
        /// CanPostpone. The stored string is in month/day/year form as built by
        /// CanPostponeResponse.
        /// </summary>
        [HttpPost]
        public TwiMLResult PostponeValidDate(PoolJuror pj = null)
        {
            LogInfo("Reporting.PostponeValidDate");
            if (pj == null)
                pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var twi = new VoiceResponse();
            var instructions = "";
            var date = $"{Session["postponedate"]}".Trim();
            if (date.IsEmpty())
                return CanPostpone();
            LogInfo($"Cookie Postpone date = {date}");
            DateTime dt;
            DateTime.TryParse(date, out dt);
            var postponedate = GetDateFormatLessTime(dt);
            instructions = "You wish to postpone your jury service to {postponedate}. If this is correct, press one. To change the date press two. \r\nTo return to the main menu, press the pound button. To end the session, just hang up. ";
            instructions = instructions.Replace("{postponedate}", postponedate);
            var gather = new Gather(action: UrlAction("PostponeValidDateResponse"), finishOnKey: "", numDigits: 1);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// 1 carries out the postponement and 2 asks for another date; unknown keys replay the
        /// confirmation instead of hanging up.
        /// </summary>
        [HttpPost]
        public TwiMLResult PostponeValidDateResponse(string digits)
        {
            LogInfo($"Reporting.PostponeValidDateResponse - digits = {digits}");
            switch (digits)
            {
                case "1":
                    return PerformPostponement();
                case "2":
                    return CanPostpone();
                case "0":
                    return RedirectToSpeakWithStaff();
                case "#":
                    return RedirectToMainMenu();
                default:
                    return PostponeValidDate();
            }
        }

        /// <summary>
        /// Re-reads the stored date and returns to CanPostpone when it is empty or does not parse,
        /// since a failed TryParse leaves DateTime.MinValue. PostponeRestrictionResult then repeats
        /// the count and timing checks, and any result it returns is played instead. When the
        /// postponed status allows a permanent excuse the caller is asked to choose; otherwise a
        /// one-time postponement is recorded.
        /// </summary>
        [HttpPost]
        public TwiMLResult PerformPostponement()
        {
            LogInfo("Reporting.PerformPostponement");
            var pj = GetPoolJuror();
            if (pj == null)
                return Login();
            var date = $"{Session["postponedate"]}".Trim();
            if (date.IsEmpty())
                return CanPostpone();
            LogInfo($"Cookie Postpone date = {date}");
            DateTime dt;
            DateTime.TryParse(date, out dt);
            if (dt == DateTime.MinValue)
                return CanPostpone();
            var restriction = PostponeRestrictionResult(pj);
            if (restriction != null)
                return restriction;
            var pp = Singleton.JurorStatuses.Find(t => t.ProgramControl.CompareValue() == "postponed");
            if (pp != null)
            {
                if (pp.WebShowExcusePermanant.GetValueOrDefault())
                    return PostPonePermanent();
            }
            return PostPone(pj, dt, false);
        }
        /// <summary>
        /// Prompts for a one-time or a permanent excuse, and the Gather posts the key to the public
        /// PostPonePermanent(string) action. This parameterless overload is private, so MVC does
        /// not expose it as an action.
        /// </summary>
        private TwiMLResult PostPonePermanent()
        {
            var gather = new Gather(action: UrlAction("PostPonePermanent"), finishOnKey: "", numDigits: 1);
            var retMessage = "If you would like to be excused from this instance of jury service please press one. If you could like to be permanently excused from jury service please press two. ";
            for (var i = 0; i < 3; i++)
            {
                gather.Say(retMessage, voice: Voice, language: Language);
                gather.Pause(3);
            }
            var twi = new VoiceResponse();
            twi.Append(gather);
            return TwiML(twi);
        }
        /// <summary>
        /// Repeats the juror, date and restriction checks of PerformPostponement, because this runs
        /// as a separate request. 1 records a one-time postponement; 2 records a permanent one only
        /// while the postponed status still allows it; other keys return to the confirmation
        /// prompt.
        /// </summary>
        [HttpPost]
        public TwiMLResult PostPonePermanent(string digits)
        {
            LogInfo($"Reporting.PostPonePermanent - digits = {digits}");
            var date = $"{Session["postponedate"]}".Trim();
            DateTime dt;
            DateTime.TryParse(date, out dt);
            var pj = GetPoolJuror();
            if (pj == null)
                return Login();
            if (dt == DateTime.MinValue)
                return CanPostpone();
            var restriction = PostponeRestrictionResult(pj);
            if (restriction != null)
                return restriction;
            switch (digits)
            {
                case "1":
                    return PostPone(pj, dt, false);
                case "2":
                    var pp = Singleton.JurorStatuses.Find(t => t.ProgramControl.CompareValue() == "postponed");
                    if (pp != null && pp.WebShowExcusePermanant.GetValueOrDefault())
                        return PostPone(pj,dt,true);
                    return PostponeValidDate();
                default:
                    return PostponeValidDate();
            }
        }

        /// <summary>
        /// Returns null when postponing may go ahead, or the result to play instead. An excused
        /// juror whose status is marked Reschedule gets null at once, skipping the count and timing
        /// limits; otherwise the same limits as PostPoneCheck apply, in the same order.
        /// </summary>
        private TwiMLResult PostponeRestrictionResult(PoolJuror pj)
        {
            if (pj.Excused.GetValueOrDefault())
            {
                var jurorstatus = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault());
                if (jurorstatus != null && jurorstatus.Reschedule.GetValueOrDefault())
                    return null;
            }
            var totalpostponecount = pj.Juror.GetCustomPostPonedCount(Singleton.Setting.PostponePrevMonths,Singleton.Setting.IncludeFTAsInPostponeCount);
            if (totalpostponecount >= Singleton.Setting.MaxPostponeCount)
                return CanNotPostpone(pj);
            if (Singleton.Setting.DaysBeforePoolDateExcuseRequestAllowed > 0)
            {
                var days = pj.PoolStartDate.GetValueOrDefault().Subtract(DateTime.Now).Days;
                if (days < Singleton.Setting.DaysBeforePoolDateExcuseRequestAllowed)
                    return TooLateToPostpone(pj);
            }
            return null;
        }


        /// <summary>
        /// Records the postponement through Singleton.PostponeJuror before any speech is built, so
        /// the message describes a change already made. When MinPostponeWeeksWarning is positive
        /// and the new date is on or before PostponeWarningStartDate, the approval text is swapped
        /// for the no-summons variant.
        /// </summary>
        TwiMLResult PostPone(PoolJuror pj, DateTime dt, bool permanent)
        {
            Singleton.PostponeJuror(pj, dt, PhoneReference, permanent);
            String instructions;
            instructions = PostponeApprovedMessage(pj?.Pool?.PoolTypeId ?? 0);
            if (Singleton.Setting.MinPostponeWeeksWarning > 0)
            {
                if (dt <= Singleton.Setting.PostponeWarningStartDate)
                {
                    instructions = PostponeApprovedNoSummonsMessage(pj?.Pool?.PoolTypeId ?? 0);
                }
            }
            var twi = new VoiceResponse();
            var gather = new Gather(action: UrlAction("PerformPostponementResponse"), finishOnKey: "", numDigits: 1);
            for (var i = 0; i < 3; i++)
            {
                gather.Say(instructions, voice: Voice, language: Language);
                gather.Pause(3);
            }
            twi.Append(gather);
            return TwiML(twi);
        }

        /// <summary>
        /// 0 goes to staff; 1 and # return to the main menu; any other key hangs up.
        /// </summary>
        [HttpPost]
        public TwiMLResult PerformPostponementResponse(string digits)
        {
            LogInfo($"Reporting.PerformPostponementResponse - digits = {digits}");
            switch (digits)
            {
                case "0":
                    return RedirectToSpeakWithStaff();
                case "1":
                case "#":
                    return RedirectToMainMenu();
                default:
                    var twi = new VoiceResponse();
                    twi.Hangup();
                    return TwiML(twi);
            }
        }
    }
}
