/*
 * Runs the jury system's periodic background jobs. DoWork calls four of them in a fixed order: a
 * sender of juror reporting-status messages, a pass that marks pool jurors who did not attend, an
 * address-check pass through the venire service, and a sender of queued notifications.
 * RunServiceMethod runs one of them by name. Each job reads lazily cached settings, returns early
 * when switched off or not yet due, stores a new last-run date through the jury service
 * repository, and writes its exceptions to the log table instead of rethrowing. Reporting messages
 * come from lookup-list templates whose placeholder tokens are replaced, and are then either
 * queued as Notification records or sent at once by e-mail or text, as the SendEmailsUsingService
 * setting decides. Init has to be called before any job, and the class also renders report files
 * into PDF bytes through Crystal Reports for attendance letters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using Settings = Jury.Domain.Entities.Setting;
using CrystalDecisions.CrystalReports.Engine;
using Attachment = System.Net.Mail.Attachment;
using Jury.Application.CRUD;
using  Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace Jury.Application.Custom
{
    /// <summary>
    /// Besides the injected dependencies, the only state is the user id from Init and the two
    /// build-once caches behind Setting and LookupRetriever.
    /// </summary>
    public class JuryWindowsService : IJuryWindowsService
    { 
        private readonly IJuryServiceRepository _juryServiceRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IJurorManagementServiceRepository _jurorManagementServiceRepository;
        private readonly IReportRunnerService _reportRunnerService;
        private readonly IVenireService _venireService;
        private readonly ILookupListRepository _lookupRepository;
        private readonly ILogInfoService _logInfoService;
        private readonly IPoolRepository _poolRepository;
        private readonly IPoolJurorRepository _poolJurorRepository;
        private readonly IJurorRepository _jurorRepository;
        private readonly IJurorStatusRepository _jurorStatusRepository;
        private readonly INotificationService _notificationService;
        private readonly IPanelJurorStatusRepository _panelJurorStatusRepository;
        private readonly IPanelStatusRepository _panelStatusRepository;
        /// <summary>
        /// Set by Init and written as the acting user on every history entry added in this class.
        /// </summary>
        private long _loggedinUserId;
        /// <summary>
        /// Built once from the setting repository's GetAll on the first read of Setting and then
        /// reused. Nothing here rebuilds it, so every later setting read comes from that first
        /// load, including the last-run dates the jobs compare against.
        /// </summary>
        private Domain.Entities.Setting.Retriever _settings;
        /// <summary>
        /// Same build-once pattern as _settings, over all lookup lists. Message templates, footers
        /// and blackout dates are all read from it.
        /// </summary>
        private LookupListRetriever _lookupRetriever;


        /// <summary>
        /// Only stores the dependencies. No setting or lookup is read here, since both caches load
        /// on first use.
        /// </summary>
        public JuryWindowsService(    IJuryServiceRepository juryServiceRepository, ISettingRepository settingRepository, 
                                      IJurorManagementServiceRepository jurorManagementServiceRepository, IReportRunnerService reportRunnerService,
                                      IVenireService venireService, ILookupListRepository lookupRepository, ILogInfoService logInfoService,
                                      IPoolRepository poolRepository, IPoolJurorRepository poolJurorRepository, 
                                      IJurorRepository jurorRepository, IJurorStatusRepository jurorStatusRepository,
                                      INotificationService notificationService, IPanelJurorStatusRepository panelJurorStatusRepository, 
                                      IPanelStatusRepository panelStatusRepository)
        {
            _juryServiceRepository = juryServiceRepository;
            _settingRepository = settingRepository;
            _jurorManagementServiceRepository = jurorManagementServiceRepository;
            _reportRunnerService = reportRunnerService;
            _venireService = venireService;
            _lookupRepository = lookupRepository;
            _logInfoService = logInfoService;
            _poolRepository = poolRepository;
            _poolJurorRepository = poolJurorRepository;
            _jurorRepository = jurorRepository;
            _jurorStatusRepository = jurorStatusRepository;
            _notificationService = notificationService;
            _panelStatusRepository = panelStatusRepository;
            _panelJurorStatusRepository = panelJurorStatusRepository;

        }
        
        /// <summary>
        /// Call once before DoWork or RunServiceMethod. It passes the user id to the injected
        /// repositories and services, and passes the service endpoint only to the report runner.
        /// </summary>
        public void Init(long loggedinUserId, string serviceEndPoint)
        {
            _loggedinUserId = loggedinUserId;
            _juryServiceRepository.Init(loggedinUserId);
            _settingRepository.Init(loggedinUserId);
            _jurorManagementServiceRepository.Init(loggedinUserId);
            _reportRunnerService.Init(loggedinUserId, serviceEndPoint);
            _venireService.Init(loggedinUserId);
            _lookupRepository.Init(loggedinUserId);
            _logInfoService.Init(loggedinUserId);
            _poolRepository.Init(loggedinUserId);
            _poolJurorRepository.Init(loggedinUserId);
            _jurorRepository.Init(loggedinUserId);
            _jurorStatusRepository.Init(loggedinUserId);
            _notificationService.Init(loggedinUserId);
        }

        /// <summary>
        /// Gate for every log entry the jobs write. NoLogging drops everything, exceptions
        /// included. With ImportantLogging on, only entries flagged important or exception pass.
        /// For example, WriteToLogTable("x", false) is dropped under ImportantLogging, while the
        /// catch blocks' (message, true, true) calls are still written, tagged ERROR.
        /// </summary>
        private void WriteToLogTable(string message, bool important, bool exception = false)
        {
            if (Setting.NoLogging)
                return;

            if (!exception && !important && Setting.ImportantLogging)
                return;

            // Every entry is created with the source "JuryService". Only exception entries get a
            // category here; other entries keep whatever LogInfo.CreateNew sets.
            LogInfo logInfo = LogInfo.CreateNew(message, "JuryService");
            if (exception)
                logInfo.LogCategory = "ERROR";


            _logInfoService.Add(logInfo);
        }

        /// <summary>
        /// Built from the full setting list on the first read and cached in _settings. Every job
        /// reads its switches, intervals and last-run dates through this property.
        /// </summary>
        public Domain.Entities.Setting.Retriever Setting => _settings ?? (_settings = new Domain.Entities.Setting.Retriever(_settingRepository.GetAll()));
        /// <summary>
        /// Built lazily the same way from every lookup list. Templates and footers are fetched
        /// through it by key.
        /// </summary>
        public LookupListRetriever LookupRetriever => _lookupRetriever ?? (_lookupRetriever = new LookupListRetriever(_lookupRepository.GetAll()));
        /// <summary>
        /// Rebuilt on each read from the cached lookup lists, keeping entries whose list name
        /// compares equal to "holiday" or "closeddate". SendReportingStatusForPool passes this list
        /// to the pool group when working out the Friday before an appearance.
        /// </summary>
        public List<LookupList> BlackOutDates
        {
            get
            {
                var blackouts = new List<LookupList>();

                blackouts.AddRange(LookupRetriever.AllLists.Where(t =>
                    t.ListName.CompareValue() == "holiday" || t.ListName.CompareValue() == "closeddate"));

                return blackouts;
            }
        }

        /// <summary>
        /// A null date falls back to DateTime's default value rather than failing. Weekday and
        /// month names and the AM/PM marker follow the current culture. In English, day 2 at 14:30
        /// renders as the weekday, the month name, then "2nd, at 2:30 PM". The result fills the
        /// {reportingtime} token.
        /// </summary>
        public static string GetDateFormat(DateTime? date)
        {
            return date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date) + ", at " +
                   date.GetValueOrDefault().ToString("h:mm tt");
        }

        /// <summary>
        /// Same as GetDateFormat without the time part. The result fills the
        /// {fridaybeforereportingtime} token.
        /// </summary>
        public static string GetDateFormatLessTime(DateTime? date)
        {
            return date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date);
        }

        /// <summary>
        /// Same as GetDateFormat but without the weekday name in front.
        /// </summary>
        public static string GetDateFormatLessDayOfWeek(DateTime? date)
        {
            return date.GetValueOrDefault().ToString("MMMM d") + GetDaySuffix(date) + ", at " +
                   date.GetValueOrDefault().ToString("h:mm tt");
        }

        /// <summary>
        /// Picks the English ordinal suffix from the day of month. Days 1, 21 and 31 give "st", 2
        /// and 22 give "nd", and 3 and 23 give "rd". Days 11, 12 and 13 are caught by the
        /// exclusions and, like every other day, give "th". A null date counts as day 1 and gives
        /// "st".
        /// </summary>
        public static string GetDaySuffix(DateTime? date)
        {
            if (date.GetValueOrDefault().Day%10 == 1 && date.GetValueOrDefault().Day != 11)
                return "st";
            if (date.GetValueOrDefault().Day%10 == 2 && date.GetValueOrDefault().Day != 12)
                return "nd";
            if (date.GetValueOrDefault().Day%10 == 3 && date.GetValueOrDefault().Day != 13)
                return "rd";
            return "th";
        }


        /// <summary>
        /// Runs the four jobs in sequence on each service tick. Each one decides for itself whether
        /// it is due and catches and logs its own exceptions, so a skip or failure in one does not
        /// stop the ones after it.
        /// </summary>
        public void DoWork()
        {
            CheckToSendReportingStatus();
            CheckToMarkFTAs();
            NCOACheck();
            CheckToSendNotifications();
        }

        /// <summary>
        /// Dispatches on the normalized method name; unknown names do nothing. The names ending in
        /// "time" call the same job with true, and for NCOACheck and CheckToSendNotifications that
        /// flag bypasses the minutes-since-last-run test. "checktosendreportingstatus" has no such
        /// variant.
        /// </summary>
        public void RunServiceMethod(string method)
        {
            switch (method.CompareValue())
            {
                case "checktosendreportingstatus":
                    CheckToSendReportingStatus();
                    break;
                case "checktomarkftas":
                    CheckToMarkFTAs();
                    break;
                case "checktomarkftastime":
                    CheckToMarkFTAs(true);
                    break;
                case "ncoacheck":
                    NCOACheck();
                    break;
                case "ncoachecktime":
                    NCOACheck(true);
                    break;
                case "checktosendnotifications":
                    CheckToSendNotifications();
                    break;
                case "checktosendnotificationstime":
                    CheckToSendNotifications(true);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Runs at most once per calendar day. It needs the feature switched on, a last-run date
        /// before today, a last run no more than 90 days back, and the current time past today's
        /// office closing time. It then sends per pool or per panel, depending on OneStepSummoning,
        /// and stamps the run date. Any exception is logged and leaves the date unchanged.
        /// </summary>
        private void CheckToSendReportingStatus()
        {
            try
            {
                if (!Setting.NotifyJurorReportingStatus)
                    return;

                if (Setting.TextReportingStatusLastRunDate.Date >= DateTime.Now.Date)
                    return;

                // Days counts whole days from midnight of the last-run date to now, so a last run
                // 91 calendar days ago gives at least 91 and skips. The return comes before the
                // date is stamped, so once past the limit every later call logs this message again
                // until the stored date is changed elsewhere.
                if (DateTime.Now.Subtract(Setting.TextReportingStatusLastRunDate.Date).Days > 90)
                {
                    WriteToLogTable("CheckToSendReportingStatus Greater than 90 days, skipping check: " + Setting.TextReportingStatusLastRunDate.ToString("MM/dd/yyyy"), false);
                    return;
                }

                // RunTime is today at the office closing hour and minute. With a 17:00 close the
                // job waits until 17:00; with no closing time set it becomes midnight, so any time
                // of day passes.
                if (DateTime.Now < RunTime)
                    return;


                if (Setting.OneStepSummoning)
                    SendPoolReportingStatus();
                else
                    SendPanelReportingStatus();

                // Reached only when sending finished without an exception. After a failure the
                // date stays old, so the next due call repeats the whole batch, including jurors
                // already messaged before the error.
                _juryServiceRepository.UpdateReportingTextLastRunDate(DateTime.Now);
            }
            catch (Exception ex)
            {
                WriteToLogTable("CheckToSendReportingStatus: Error: " + ex.ToString(), true, true);
            }
        }


        /// <summary>
        /// Two-step summoning path. Panels for the StartDate to EndDate window come from the
        /// repository. The active panel and panel-juror status lists are loaded once and shared by
        /// every juror. Each panel juror is matched to the pool juror with the same JurorId in the
        /// panel's pool before its messages are built.
        /// </summary>
        private void SendPanelReportingStatus()
        {
            WriteToLogTable($"SendPanelReportingStatus - Start={StartDate:MM/dd/yyyy} End={EndDate:MM/dd/yyyy}", false);
            var panels = GetPanelsToSendReportingStatus();
            // A null result from the repository means there is nothing to send.
            if (panels == null)
                return;

            // Keeps only rows whose Active equals true. Loaded once per run and handed to every
            // message build.
            var panelStatuses = _panelStatusRepository.GetAll().Where(x => x.Active == true).ToList();
            var panelJurorStatuses = _panelJurorStatusRepository.GetAll().Where(x => x.Active == true).ToList();
            foreach (var panel in panels)
            {
                WriteToLogTable($"SendReportingStatusForPanel - Panel Id={panel.Id}", false);
                foreach (var panelJuror in panel.PanelJurors)
                {
                    // SendReportingStatusForPanel reads poolJuror.Juror straight away, so this
                    // relies on each panel juror having a matching pool juror; FirstOrDefault
                    // gives null otherwise.
                    var poolJuror = panel.Pool.PoolJurors.FirstOrDefault(x => x.JurorId == panelJuror.JurorId);
                    SendReportingStatusForPanel(panelJuror, poolJuror, panelStatuses, panelJurorStatuses);
                }
            }
            WriteToLogTable("SendPanelReportingStatus: End", false);
        }


        /// <summary>
        /// One-step summoning path. The repository returns only pool ids for the window, and each
        /// pool is loaded by id and passed through the venire service's LoadJurors before
        /// SendReportingStatus walks its groups and jurors.
        /// </summary>
        private void SendPoolReportingStatus()
        {
            WriteToLogTable($"SendPoolReportingStatus - Start={StartDate:MM/dd/yyyy} End={EndDate:MM/dd/yyyy}", false);
            var pools = GetPoolsToSendReportingStatus();
            if (pools == null)
                return;

            foreach (var poolId in pools)
            {
                 Pool pool = _venireService.LoadJurors(_poolRepository.ById(poolId));
                SendReportingStatus(pool);
            }
            WriteToLogTable("SendPoolReportingStatus: End", false);
        }

        private List<long> GetPoolsToSendReportingStatus()
        {
           return _juryServiceRepository.GetPoolsToSendReportingStatus(StartDate, EndDate);
        }

        private List<Panel> GetPanelsToSendReportingStatus()
        {
            return _juryServiceRepository.GetPanelsToSendReportingStatus(StartDate, EndDate);
        }


        /// <summary>
        /// Today's date combined with the office closing hour and minute, seconds zero. It is
        /// computed fresh on each read.
        /// </summary>
        public DateTime RunTime => new DateTime(DateTime.Now.Date.Year, DateTime.Now.Month, DateTime.Now.Day, Setting.OfficeCloseTimeValue.GetValueOrDefault().Hours, Setting.OfficeCloseTimeValue.GetValueOrDefault().Minutes, 0);



        /// <summary>
        /// Tomorrow at the current time of day. Because of this start, reporting messages never
        /// cover appearances today.
        /// </summary>
        public DateTime StartDate => DateTime.Now.AddDays(1);

        /// <summary>
        /// End of the window. With TextReportingStatusNumDaysAhead set to 3, a run on day 10 covers
        /// appearance dates from day 11 to day 14 inclusive, since SendReportingStatus compares
        /// whole dates.
        /// </summary>
        public DateTime EndDate => StartDate.AddDays(Setting.TextReportingStatusNumDaysAhead);

        /// <summary>
        /// Walks the pool groups whose appearance date falls in the window, earliest first, and
        /// sends to the pool jurors carrying each group's number. A null group number on either
        /// side counts as 0, so such jurors match a group whose number is null or 0.
        /// </summary>
        public void SendReportingStatus(Pool pool)
        { 
            WriteToLogTable($"SendReportingStatusForPool - Pool Id={pool.Id}", false);
            foreach (var pg in pool.PoolGroups.Where(t => t.AppearanceDate.GetValueOrDefault().Date >= StartDate.Date && t.AppearanceDate.GetValueOrDefault().Date <= EndDate.Date).OrderBy(t=>t.AppearanceDate.GetValueOrDefault()))
            {
                foreach (var pj in pool.PoolJurors.Where(t =>t.GroupNumber.GetValueOrDefault() == pg.GroupNumber.GetValueOrDefault()))
                {
                    SendReportingStatusForPool(pj);
                }
            }
        }
        /// <summary>
        /// Builds the panel messages through ReportingStatus.GetPanelReportingMessage. The EmailOK
        /// text becomes the e-mail subject and the EmailFailed text becomes the body, as the
        /// argument order of Notification.CreateNew and SendEmail shows. After each channel the
        /// juror gets a history entry and is saved, so a juror with both e-mail and text enabled is
        /// saved twice.
        /// </summary>
        private void SendReportingStatusForPanel(PanelJuror panelJuror, PoolJuror poolJuror, List<PanelStatus> panelStatuses, List<PanelJurorStatus> panelJurorStatuses)
        {
            if (poolJuror.Juror.NotifyViaEmail)
            {
                var emailMessage = ReportingStatus.GetPanelReportingMessage(PanelReportingSource.EmailOK, poolJuror, panelJuror, panelJuror.Panel, poolJuror.Juror, panelStatuses, panelJurorStatuses, Setting, LookupRetriever);

                var emailFailedMessage = ReportingStatus.GetPanelReportingMessage(PanelReportingSource.EmailFailed, poolJuror, panelJuror, panelJuror.Panel, poolJuror.Juror, panelStatuses, panelJurorStatuses, Setting, LookupRetriever);
                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Email Start - " + poolJuror.Juror.FullName + " - " + poolJuror.Juror.Email);

                // Panel templates support only the county, closing time, juror id and name tokens.
                // A null first or last name removes its token, because string.Replace treats a
                // null replacement as empty.
                emailMessage = emailMessage.Replace("{countyname}", Setting.CountyName);
                emailMessage = emailMessage.Replace("{officeclosetime}", Setting.ShortOfficeCloseTime);
                emailMessage = emailMessage.Replace("{jurorid}", poolJuror.JurorId.GetValueOrDefault().ToString());
                emailMessage = emailMessage.Replace("{firstname}", poolJuror.Juror?.FirstName);
                emailMessage = emailMessage.Replace("{lastname}", poolJuror.Juror?.LastName);

                emailFailedMessage = emailFailedMessage.Replace("{countyname}", Setting.CountyName);
                emailFailedMessage = emailFailedMessage.Replace("{officeclosetime}", Setting.ShortOfficeCloseTime);
                emailFailedMessage = emailFailedMessage.Replace("{jurorid}", poolJuror.JurorId.GetValueOrDefault().ToString());
                emailFailedMessage = emailFailedMessage.Replace("{firstname}", poolJuror.Juror?.FirstName);
                emailFailedMessage = emailFailedMessage.Replace("{lastname}", poolJuror.Juror?.LastName);

                // Queued notifications are later sent by CheckToSendNotifications with skipFooter
                // true, so the footer is added here. The direct SendEmail call adds the footer
                // itself, so either way the body ends up with one footer.
                if (Setting.SendEmailsUsingService)
                {
                    emailFailedMessage = emailFailedMessage.NullSafeTrim();
                    if (!LookupRetriever.GetEmailMessage(EmailMessages.Footer).IsEmpty())
                    {
                        emailFailedMessage += "\r\n\r\n";
                        emailFailedMessage += LookupRetriever.GetEmailMessage(EmailMessages.Footer);
                    }
                    var notification = Domain.Entities.Notification.CreateNew(poolJuror.Juror.FullName, poolJuror.Juror.Email, emailMessage, emailFailedMessage, false, null);
                    _notificationService.Add(notification);
                }
                else
                {
                    SendEmail(poolJuror.Juror.Email, poolJuror.Juror.FullName, emailMessage, emailFailedMessage);
                }
                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Email End - " + poolJuror.Juror.FullName + " - " + poolJuror.Juror.Email);
                WriteToLogTable("Sent Reporting Status Email:" + poolJuror.Juror.FullName + " - " + poolJuror.Juror.Email, false);
                // The history text is the subject and body joined by " - ", tied to this pool
                // juror's id.
                poolJuror.Juror.AddHistory(_loggedinUserId, "EMAIL SENT", emailMessage + " - " + emailFailedMessage, poolJuror.Id);
                ModifyAndUpdateDBCopy(poolJuror.Juror);
            }

            if (poolJuror.Juror.NotifyViaText)
            {
                var textMessage = ReportingStatus.GetPanelReportingMessage(PanelReportingSource.Text, poolJuror, panelJuror, panelJuror.Panel, poolJuror.Juror, panelStatuses, panelJurorStatuses, Setting, LookupRetriever);

                // Every panel text starts with "Reporting Status: " before its tokens are
                // replaced.
                var message = "Reporting Status: " + textMessage.ToString();
                message = message.Replace("{countyname}", Setting.CountyName);
                message = message.Replace("{officeclosetime}", Setting.ShortOfficeCloseTime);
                message = message.Replace("{jurorid}", poolJuror.JurorId.GetValueOrDefault().ToString());
                message = message.Replace("{firstname}", poolJuror.Juror?.FirstName);
                message = message.Replace("{lastname}", poolJuror.Juror?.LastName);

                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Text Start - " + poolJuror.Juror.FullName + " - " + poolJuror.Juror.TextingNumber);
                // Stays empty on the queued path. Only a direct SendText returns an id for the
                // history action text.
                var id = "";
                if (Setting.SendEmailsUsingService)
                {
                    if (!LookupRetriever.GetTextMessage(TextMessages.Footer).IsEmpty())
                    {
                        // A period is added first when missing, so the footer starts a new
                        // sentence. This matches what SendText does on the direct path.
                        if (!message.EndsWith("."))
                            message += ".";
                        message += " " + LookupRetriever.GetTextMessage(TextMessages.Footer);
                    }

                    var notification = Domain.Entities.Notification.CreateNew(poolJuror.Juror.TextingNumber, message);
                    _notificationService.Add(notification);
                }
                else
                {
                    id = SendText(poolJuror.Juror.TextingNumber, message);
                }
                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Text End - " + poolJuror.Juror.FullName + " - " + poolJuror.Juror.TextingNumber);
                WriteToLogTable("Sent Reporting Status Text:" + poolJuror.Juror.FullName + " - " + poolJuror.Juror.TextingNumber, false);
                poolJuror.Juror.AddHistory(_loggedinUserId, "TEXT SENT: " + id, message, poolJuror.Id);
                ModifyAndUpdateDBCopy(poolJuror.Juror);
            } 
        }

        /// <summary>
        /// Per-juror pool path. Jurors who are excused, whose group's appearance date has already
        /// passed, or who were moved to another pool get nothing. The rest get NoReport when the
        /// group was called off by phone, Maybe while it is still early, and Report otherwise. Each
        /// status selects its own e-mail and text templates.
        /// </summary>
        private void SendReportingStatusForPool(PoolJuror pj)
        {
            if (pj.Excused.GetValueOrDefault() || pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date < DateTime.Now.Date || pj.MovedToPoolId.GetValueOrDefault() > 0)
                return;

            // The appearance day at office closing time is the reference point for the
            // Maybe/Report cut-off below.
            DateTime dt = new DateTime(pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Year, pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Month,
                 pj.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Day, Setting.OfficeCloseTimeValue.GetValueOrDefault().Hours, Setting.OfficeCloseTimeValue.GetValueOrDefault().Minutes, 0);

            JurorReportingStatus EmailStatus;
            // Since && binds tighter than ||, this reads as two cases. For a Monday appearance
            // with a 17:00 close, Maybe lasts until 17:00 on the Friday before. For any other day
            // it lasts until 17:00 the day before. After that the status is Report.
            if (pj.PoolGroup.CalledOffByPhone.GetValueOrDefault())
                EmailStatus = JurorReportingStatus.NoReport;
            else if (dt.DayOfWeek == DayOfWeek.Monday && DateTime.Now < dt.AddDays(-3) || dt.DayOfWeek != DayOfWeek.Monday && DateTime.Now < dt.AddDays(-1))
                EmailStatus = JurorReportingStatus.Maybe;
            else
                EmailStatus = JurorReportingStatus.Report;

            string apptDate = GetDateFormat(pj.PoolGroup.AppearanceDate);
            // Computed by the pool group from the holiday and closed-date lookups, for the
            // {fridaybeforereportingtime} token.
            string fridayBeforeDate = GetDateFormatLessTime(pj.PoolGroup.GetFridayBeforeAppearenceDate(BlackOutDates));

            if (pj.Juror.NotifyViaEmail)
            {
                var subjectName = "Reporting Status";
                // These defaults are replaced in each of the three status cases below.
                var bodyMessage = EmailStatus.ToString();
                switch (EmailStatus)
                {
                    case JurorReportingStatus.Report:
                        subjectName = LookupRetriever.GetEmailMessage(EmailMessages.ReportOK);
                        bodyMessage = LookupRetriever.GetEmailMessage(EmailMessages.ReportOKStatus);
                        break;
                    case JurorReportingStatus.Maybe:
                        subjectName = LookupRetriever.GetEmailMessage(EmailMessages.ReportUnsure);
                        bodyMessage = LookupRetriever.GetEmailMessage(EmailMessages.ReportUnsureStatus);
                        break;
                    case JurorReportingStatus.NoReport:
                        subjectName = LookupRetriever.GetEmailMessage(EmailMessages.DontReport);
                        bodyMessage = LookupRetriever.GetEmailMessage(EmailMessages.DontReportStatus);
                        break;
                    default:
                        break;
                }
                // Unlike the panel path, pool templates may also use {reportingtime}, the full
                // appearance date and time, and {fridaybeforereportingtime}. Subject and body take
                // the same token set.
                subjectName = subjectName.Replace("{countyname}", Setting.CountyName);
                subjectName = subjectName.Replace("{officeclosetime}", Setting.ShortOfficeCloseTime);
                subjectName = subjectName.Replace("{reportingtime}", apptDate);
                subjectName = subjectName.Replace("{fridaybeforereportingtime}", fridayBeforeDate);
                subjectName = subjectName.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                subjectName = subjectName.Replace("{firstname}", pj.Juror?.FirstName);
                subjectName = subjectName.Replace("{lastname}", pj.Juror?.LastName);
                bodyMessage = bodyMessage.Replace("{countyname}", Setting.CountyName);
                bodyMessage = bodyMessage.Replace("{officeclosetime}", Setting.ShortOfficeCloseTime);
                bodyMessage = bodyMessage.Replace("{reportingtime}", apptDate);
                bodyMessage = bodyMessage.Replace("{fridaybeforereportingtime}", fridayBeforeDate);
                bodyMessage = bodyMessage.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                bodyMessage = bodyMessage.Replace("{firstname}", pj.Juror?.FirstName);
                bodyMessage = bodyMessage.Replace("{lastname}", pj.Juror?.LastName);
                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Email Start - " + pj.Juror.FullName + " - " + pj.Juror.Email);
                // Same queue-or-send split as the panel path. The footer is added here only on the
                // queued path, since SendEmail appends it itself.
                if (Setting.SendEmailsUsingService)
                {
                    bodyMessage = bodyMessage.NullSafeTrim();
                    if (!LookupRetriever.GetEmailMessage(EmailMessages.Footer).IsEmpty())
                    {
                        bodyMessage += "\r\n\r\n";
                        bodyMessage += LookupRetriever.GetEmailMessage(EmailMessages.Footer);
                    }
                    var notification = Domain.Entities.Notification.CreateNew(pj.Juror.FullName, pj.Juror.Email, subjectName, bodyMessage, false, null);
                    _notificationService.Add(notification);
                }
                else
                {
                    SendEmail(pj.Juror.Email, pj.Juror.FullName, subjectName, bodyMessage);
                }
                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Email End - " + pj.Juror.FullName + " - " + pj.Juror.Email);
                WriteToLogTable("Sent Reporting Status Email:" + pj.Juror.FullName + " - " + pj.Juror.Email, false);
                pj.Juror.AddHistory(_loggedinUserId, "EMAIL SENT", subjectName + " - " + bodyMessage, pj.Id);
                ModifyAndUpdateDBCopy(pj.Juror);
            }

            if (pj.Juror.NotifyViaText)
            {
                // Overwritten by the matching text template for each of the three statuses.
                var message = "Reporting Status: " + EmailStatus.ToString();

                switch (EmailStatus)
                {
                    case JurorReportingStatus.Report:
                        message = LookupRetriever.GetTextMessage(TextMessages.ReportOK);
                        break;
                    case JurorReportingStatus.Maybe:
                        message = LookupRetriever.GetTextMessage(TextMessages.ReportUnsure);
                        break;
                    case JurorReportingStatus.NoReport:
                        message = LookupRetriever.GetTextMessage(TextMessages.DontReport);
                        break;
                    default:
                        break;
                }
                message = message.Replace("{countyname}", Setting.CountyName);
                message = message.Replace("{officeclosetime}", Setting.ShortOfficeCloseTime);
                message = message.Replace("{reportingtime}", apptDate);
                message = message.Replace("{fridaybeforereportingtime}", fridayBeforeDate);
                message = message.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                message = message.Replace("{firstname}", pj.Juror?.FirstName);
                message = message.Replace("{lastname}", pj.Juror?.LastName);

                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Text Start - " + pj.Juror.FullName + " - " + pj.Juror.TextingNumber);
                var id = "";
                if (Setting.SendEmailsUsingService)
                {
                    if (!LookupRetriever.GetTextMessage(TextMessages.Footer).IsEmpty())
                    {
                        if(!message.EndsWith("."))
                            message += ".";
                        message += " " + LookupRetriever.GetTextMessage(TextMessages.Footer);
                    }

                    var notification = Domain.Entities.Notification.CreateNew(pj.Juror.TextingNumber, message);
                    _notificationService.Add(notification);
                }
                else
                {
                    id = SendText(pj.Juror.TextingNumber, message);
                }
                Domain.TraceLogging.LogInfo("Notify Juror Reporting Status: Text End - " + pj.Juror.FullName + " - " + pj.Juror.TextingNumber);
                WriteToLogTable("Sent Reporting Status Text:" + pj.Juror.FullName + " - " + pj.Juror.TextingNumber, false);
                pj.Juror.AddHistory(_loggedinUserId, "TEXT SENT: " + id, message, pj.Id);
                ModifyAndUpdateDBCopy(pj.Juror);
            } 
        }

        /// <summary>
        /// Saves a juror and keeps its DBSynch snapshot in step. The snapshot is copied before Add
        /// or Modify so it can be put back if Save fails. The exception is then rethrown, and in
        /// the reporting jobs it ends the run through their catch blocks.
        /// </summary>
        public Juror ModifyAndUpdateDBCopy(Juror entity)
        {
            // With no DBSynch the copy is null, and a failed save restores null.
            var dbCopy = entity.DBSynch?.Copy();
            if (entity.Id == 0)
            {
                _jurorRepository.Add(entity);
            }
            else
            {
                _jurorRepository.Modify(entity);
            }
            try
            {
                _jurorRepository.UnitofWork.Save();
                entity.UpdateDBCopy();
            }
            catch
            {
                entity.DBSynch = dbCopy;
                // Only unsaved children (Id 0) that already carry a JurorId are touched; their
                // Juror reference is set to null before the exception is rethrown.
                entity.Documents.Where(t => t.Id == 0 && t.JurorId.GetValueOrDefault() > 0).ToList().ForEach(t => t.Juror = null);
                entity.Histories.Where(t => t.Id == 0 && t.JurorId.GetValueOrDefault() > 0).ToList().ForEach(t => t.Juror = null);
                entity.Notes.Where(t => t.Id == 0 && t.JurorId.GetValueOrDefault() > 0).ToList().ForEach(t => t.Juror = null);
                throw;
            }
            return entity;
        }
        /// <summary>
        /// Sends one e-mail through EmailClient with the SMTP settings from Setting. Missing
        /// settings or an empty server name make it return without sending or throwing, and
        /// CheckToSendNotifications then records that as sent. The body is trimmed and, unless
        /// skipFooter is set, gets the footer after a blank line, written as HTML breaks when the
        /// body is HTML. A byte array becomes a single in-memory attachment with the given name.
        /// </summary>
        public void SendEmail(string email, string name, string subject, string body, bool htmlBodyisHTML = false, bool skipFooter = false, byte[] ba = null, string attachmentName = "", string fromEmailAddress = "", string fromEmailName = "")
        {
            var settings = Setting.GetSMTPSettings();
            if (settings == null || settings.Server.IsEmpty())
                return;

            body = body.NullSafeTrim();
            if (!skipFooter && !LookupRetriever.GetEmailMessage(EmailMessages.Footer).IsEmpty())
            {
                if (htmlBodyisHTML)
                    body += "<br></br><br></br>";
                else
                    body += "\r\n\r\n";
                body += LookupRetriever.GetEmailMessage(EmailMessages.Footer);
            }

            if (ba == null)
            {
                EmailClient.SendEmail(
                email,
                name,
                subject,
                body,
                settings, htmlBodyisHTML, fromEmailAddress, fromEmailName);
            }
            else
            {
                // The MemoryStream wraps the caller's byte array. The attachment takes its name
                // from attachmentName, which defaults to empty.
                Attachment attachment = new Attachment(new MemoryStream(ba), attachmentName);
                Attachment[] attachments = { attachment };
                EmailClient.SendEmail(
                    email,
                    name,
                    subject,
                    body,
                    attachments,
                    settings, htmlBodyisHTML, fromEmailAddress, fromEmailName);
            }
        }

        /// <summary>
        /// Sends one text through the static Texting helper, which is re-initialized with the
        /// account settings on every call. It returns "" without sending when the texting phone
        /// number or user name is empty. In async mode it starts SendTextAsync without waiting and
        /// also returns "". In sync mode it passes back the value of Texting.SendText, which
        /// callers put into the juror's history action. The footer is added as on the queued path:
        /// trim, end with a period, then a space and the footer.
        /// </summary>
        public string SendText(string phone, string message, bool async = false, bool skipFooter = false)
        {
            if (Setting.TextingPhoneNumber.IsEmpty() || Setting.TextingUserName.IsEmpty() || Setting.TextingPhoneNumber.IsEmpty())
                return "";

            message = message.NullSafeTrim();
            if (!skipFooter && !LookupRetriever.GetTextMessage(TextMessages.Footer).IsEmpty())
            {
                if (!message.EndsWith("."))
                    message += ".";
                message += " " + LookupRetriever.GetTextMessage(TextMessages.Footer);
            }

            Texting.Init(Setting.TextingUserName, Setting.TextingPassword, Setting.TextingSubAccountID, Setting.TextingPhoneNumber);

            if (async)
            {
                Texting.SendTextAsync(phone, message);
                return "";
            }

            return Texting.SendText(phone, message); 
        }


        private void CheckToSendNotificationsOld()
        {
            var jurorsToNotify=new List<Juror>();

            var message = "";
            var subject = "";
            SendNotificationsOld(jurorsToNotify, subject, message);
        }

        /// <summary>
        /// Loads the jurors of each pool returned by GetPoolsToSendAttendanceLetters through the
        /// venire service and e-mails their attendance letters. A null list ends the call.
        /// </summary>
        public void CheckToSendAttendanceLetters()
        {
            var pools = GetPoolsToSendAttendanceLetters();
            if (pools == null)
                return;

            foreach (var pool in pools)
            {
                SendAttendanceLetterToJurors(_venireService.LoadJurors(pool));
            }
        }

        private List<Pool> GetPoolsToSendAttendanceLetters()
        {
            return null;
        }

        /// <summary>
        /// A pool juror with a valid e-mail gets one letter if any attendance record in the pool
        /// lists its pool-juror id. The inner break and the foundAttendance flag stop both loops at
        /// the first match, so one call sends a pool juror at most one letter.
        /// </summary>
        public void SendAttendanceLetterToJurors(Pool pool)
        {
            foreach (var poolJuror in pool.PoolJurors)
            {
                if (poolJuror.Juror.HasValidEmail)
                {
                    bool foundAttendance = false;
                    foreach (var poolAttendance in pool.PoolAttendances)
                    {
                        foreach (var poolAttendanceJuror in poolAttendance.PoolAttendanceJurors)
                        {
                            if (poolAttendanceJuror.PoolJurorId == poolJuror.Id)
                            {
                                SendAttendanceLetterToJuror(poolJuror);
                                foundAttendance = true;
                                break;
                            }
                        }
                        if (foundAttendance)
                            break;
                    }
                }
            }
        }
         
        /// <summary>
        /// Renders the report named by the JurorWebReport setting for this pool juror as a PDF and
        /// e-mails it through EmailClient directly, so no footer is added. The attachment is named
        /// after the setting plus ".pdf". The history entry is stored through the juror management
        /// repository's AddHistory rather than a full juror save.
        /// </summary>
        public void SendAttendanceLetterToJuror(PoolJuror juror)
        {
            var ba = GetReportPDFForJuror(juror);

            var subject = "Attendance Letter";
            var body = "Your Juror Attendance Letter is Attached";
            Attachment attachment = new Attachment(new MemoryStream(ba), Setting.JurorWebReport + ".pdf");
            Attachment[] attachments = { attachment };
            EmailClient.SendEmail(
              juror.Juror.Email,
              juror.Juror.FullName,
              subject,
              body,
              attachments,
              SMTPSettings);

            juror.Juror.AddHistory(_loggedinUserId, "EMAIL SENT: " + subject, body, juror.Id);
            _jurorManagementServiceRepository.AddHistory(juror.Juror);
        }

        /// <summary>
        /// Looks up the report whose Code matches JurorWebReport after trimming and lowercasing
        /// both sides, and throws when none matches. Parameters named poolid and jurorid, in any
        /// case, receive this pool juror's ids, with a null id written as "0". Other parameters
        /// keep the values they already hold.
        /// </summary>
        private byte[] GetReportPDFForJuror(PoolJuror juror)
        {
            var query = _reportRunnerService.GetReports().FirstOrDefault(t => t.Code.NullSafeTrimToLower() == Setting.JurorWebReport.NullSafeTrimToLower());

            if (query == null)
                throw new Exception("Report for Juror Attedance Not Found/Set: " + Setting.JurorWebReport);

            foreach (var parameter in query.ReportParameters)
            {
                switch (parameter.Parameter.NullSafeTrim().ToLower())
                {
                    case "poolid":
                        parameter.ParamValue = juror.PoolId.GetValueOrDefault().ToString().NullSafeTrim();
                        break;
                    case "jurorid":
                        parameter.ParamValue = juror.JurorId.GetValueOrDefault().ToString().NullSafeTrim();
                        break;
                    default:
                        break;
                }
            }
            return GetReportBytes(query);
        }

        /// <summary>
        /// Produces a loaded Crystal Reports ReportDocument. The report file bytes from the report
        /// runner go to a temporary file, and the report data arrives as bytes and is turned into a
        /// DataTable. The document is then loaded from the file and bound to that table. Each
        /// failing step is rethrown as a plain Exception whose message names the step. The
        /// temporary path goes back through tempFile, and the caller has to delete it after closing
        /// the document.
        /// </summary>
        private ReportDocument GetReportDocument(Report query, out string tempFile)
        {
            var ba = _reportRunnerService.GetReportFile(query);

            if (ba == null || ba.Length == 0)
            {
                throw new Exception("Error: Main.Instance().QueryService.GetReportFile(query)");
            }

            // The report file is written to a temp name with the report extension added;
            // the empty file Path.GetTempFileName creates is deleted.
            var tempName = Path.GetTempFileName();
            File.Delete(tempName);
            tempFile = tempName + "." + query.GetReportExtension();
           
            // A file left over under the same name is removed first, and a failure to remove it
            // becomes an exception naming the path.
            if (File.Exists(tempFile))
            {
                try
                {
                    File.Delete(tempFile);
                }
                catch
                {
                    throw new Exception("Error: Failed to delete " + tempFile);
                }
            }

            try
            {
                // Write failures are rethrown, keeping only the original message.
                File.WriteAllBytes(tempFile, ba);
            }
            catch (Exception exception)
            {
                throw new Exception("WriteAllBytes() " + exception.Message);
            }

            var bytes = _reportRunnerService.GetReportDataTableAsBytes(query);
            if (bytes == null || bytes.Length == 0)
            {
                throw new Exception("Error: Main.Instance().QueryService.GetReportDataTable(query, null)");
            }

            DataTable dt = null;
            try
            {
                dt = DataTableConverter.ConvertByteArrayToDataTable(bytes);
            }
            catch (Exception exception)
            {
                throw new Exception("Error: ConvertByteArrayToDataTable" + exception.Message);
            }

            ReportDocument reportDocument = null;
            try
            {
                reportDocument = new ReportDocument();
                reportDocument.Load(tempFile);
                reportDocument.SetDataSource(dt);
            }
            catch (Exception exception)
            {
                throw new Exception("Error: ReportDocument" + exception.Message);
            }

            return reportDocument;
        }
        /// <summary>
        /// Exports the document as a PDF stream. The finally block closes and disposes the document
        /// and deletes the temporary report file whether or not the export succeeded.
        /// </summary>
        public Stream GetReportStream(Report query)
        {
            string tempFile;
            var reportDocument = GetReportDocument(query, out tempFile);
            try
            {
                return reportDocument.ExportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat);
            }
            finally
            {
                reportDocument.Close();
                reportDocument.Dispose();
                File.Delete(tempFile);
            }
        }
        /// <summary>
        /// Returns the whole PDF as a byte array, which is used for e-mail attachments.
        /// </summary>
        public byte[] GetReportBytes(Report query)
        {
            return ReadFully(GetReportStream(query));
        }
        /// <summary>
        /// Copies the stream from its current position to its end in 16 KB chunks; a 40 KB stream
        /// is read as 16, 16 and 8 KB before Read returns 0. The input stream is not closed here.
        /// </summary>
        public byte[] ReadFully(Stream input)
        {
            var buffer = new byte[16*1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }


        private void SendNotificationsOld(List<Juror> jurors, string subject, string body)
        {
            foreach (var juror in jurors)
            { 
                 if (juror.SendEmail)
                     SendJurorEmail(juror, subject, body);
            }
        }

        private void SendJurorEmail(Juror juror, string subject, string body, byte[] ba = null, string fileName = "")
        {
            if (ba == null)
            {
              EmailClient.SendEmail(
                 juror.Email,
                 juror.FullName,
                 subject,
                 body,
                 SMTPSettings);
            }
            else
            {
                Attachment attachment = new Attachment(new MemoryStream(ba), fileName);
                Attachment[] attachments = { attachment };
                EmailClient.SendEmail(
                    juror.Email,
                    juror.FullName,
                    subject,
                    body,
                    attachments,
                    SMTPSettings);
            }
            juror.AddHistory(_loggedinUserId, "EMAIL SENT: " + subject, body, 0);
            _jurorManagementServiceRepository.AddHistory(juror);
        }

        /// <summary>
        /// Read from the cached settings on each access; the attendance-letter sender uses it.
        /// </summary>
        public Jury.Infrastructure.CrossCutting.Utilities.EMail.SMTPSettings SMTPSettings => Setting.GetSMTPSettings();

        /// <summary>
        /// Marks failed attendance for pools in a date window. It needs the switch on, a last-run
        /// date before today, and FTAOKToRunDate reached. The window runs from the day after the
        /// last run to FTAEndDate, and the pools found there are loaded with their jurors and
        /// checked one by one. The stored last-run date then becomes the window's end, not today,
        /// so consecutive runs cover adjacent windows.
        /// </summary>
        public void CheckToMarkFTAs(bool skipTimeCheck = false)
        {
            try
            {
                if (!Setting.RunServiceCheckForFTAs)
                    return;

                if (Setting.FTACheckLastRunDate.Date >= DateTime.Now.Date)
                    return;

                // Example: last run on day 10, FTACheckDaysToRun 6, FTACheckDaysBuffer 2. The
                // window is day 11 to day 17, and the job waits until office closing time on day
                // 19. Afterwards the last-run date is day 17, so the next window starts on day 18.
                if (FTAOKToRunDate > DateTime.Now)
                    return;
                
                WriteToLogTable("CheckToMarkFTAs: Start", false);
                List<long> pools;
                var start = FTAStartDate;
                var end = FTAEndDate;
                pools = GetPoolsToCheckForFTAs(start, end);
                if (pools == null || pools.Count == 0)
                {
                    WriteToLogTable("CheckToMarkFTAs: End(No Pools Found)  between " + start.ToString("MM/dd/yyyy") + " and " + end.ToString("MM/dd/yyyy"), false);
                }
                else
                {
                    WriteToLogTable($"CheckToMarkFTAs: Pools Found: {pools.Count}  between {start.ToString("MM/dd/yyyy")} and {end.ToString("MM/dd/yyyy")} ", false);
                    // Fills the static JurorStatus.Items list before any pool is checked.
                    // CheckToMarkFTAs(Pool) and MarkFTA both look up the "failedtoappear" status
                    // there and read its Id, which throws when no such status exists.
                    JurorStatus.Items = _jurorStatusRepository.GetAll();
                    var count = 0;
                    foreach (var poolId in pools)
                    {
                        count++;
                        WriteToLogTable($"CheckToMarkFTAs: Pool # {count} of {pools.Count}", false);
                        Pool pool = _poolRepository.ById(poolId);
                        CheckToMarkFTAs(_venireService.LoadJurors(pool));
                    }
                }

                // Also runs when no pools were found, so an empty window is not revisited.
                _juryServiceRepository.UpdateFTACheckLastRunDate(end);
                WriteToLogTable("CheckToMarkFTAs: End", false);
            }
            catch (Exception ex)
            {
                WriteToLogTable("CheckToMarkFTAs: Error: " + ex.ToString(), true, true);
            }
     
        }


        /// <summary>
        /// AddDays keeps the time of day of the stored last-run date.
        /// </summary>
        private DateTime FTAStartDate => Setting.FTACheckLastRunDate.AddDays(1);
        /// <summary>
        /// The window end is the start plus FTACheckDaysToRun days, optionally moved to a Friday as
        /// described below.
        /// </summary>
        private DateTime FTAEndDate
        {
            get
            {
                var ret = FTAStartDate.AddDays(Setting.FTACheckDaysToRun);
                if (Setting.FTACheckForceEndDateToFriday)
                {
                    // Moves back to the Friday on or before the computed end. For example, an end
                    // on Wednesday the 18th becomes Friday the 13th. If that falls before the
                    // start, the following Friday is used instead.
                    while (ret.DayOfWeek != DayOfWeek.Friday)
                    {
                        ret = ret.AddDays(-1);
                    }
                    if (ret.Date < FTAStartDate.Date)
                        ret = ret.AddDays(7);
                }
                return ret;
            }
        }
        /// <summary>
        /// The day FTACheckDaysBuffer days after the window end, at office closing time. A missing
        /// closing time gives midnight.
        /// </summary>
        private DateTime FTAOKToRunDate
        {
            get
            {
                var ret = FTAEndDate.AddDays(Setting.FTACheckDaysBuffer);
                ret = new DateTime(ret.Year, ret.Month, ret.Day, Setting.OfficeCloseTimeValue.GetValueOrDefault().Hours, Setting.OfficeCloseTimeValue.GetValueOrDefault().Minutes, 0);
                return ret;
            }
        }

        /// <summary>
        /// Returns null when the window is inverted or its end is still in the future. The caller
        /// treats null like an empty list.
        /// </summary>
        private List<long> GetPoolsToCheckForFTAs(DateTime start, DateTime end)
        {
            if (end.Date < start.Date)
                return null;

            if (DateTime.Now < end)
                return null;

          return  _juryServiceRepository.GetPoolsToCheckForFTAs(start, end);
        }

        /// <summary>
        /// The day after the pool's end date. A pool without an end date gets the day after
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetFTAPostponeDate(Pool pool)
        {
            return pool.EndDate.GetValueOrDefault().AddDays(1);
        }

        /// <summary>
        /// Marks as failed to appear every pool juror that passes the skip checks below. Groups
        /// called off by phone are collected first by group number, so their jurors are exempt. The
        /// count variable only feeds the log line.
        /// </summary>
        public void CheckToMarkFTAs(Pool pool)
        {

            // Looked up once per pool from the static list loaded by CheckToMarkFTAs(bool).
            var jurorStatus = JurorStatus.Items.FirstOrDefault(t => t.ProgramControl.CompareValue() == "failedtoappear");
            var calledoff = new List<int>();
            foreach (var poolGroup in pool.PoolGroups)
            {
                // Null group numbers count as 0 here and in the juror checks, so a called-off
                // group 0 also exempts jurors with no group number.
                if (poolGroup.CalledOffByPhone.GetValueOrDefault())
                    calledoff.Add(poolGroup.GroupNumber.GetValueOrDefault());
            }
            int count = 0;
            foreach (var pj in pool.PoolJurors)
            {
                count++;
                if (pj.Excused.GetValueOrDefault() == true)
                    continue;

                if (!pj.Juror.Active.GetValueOrDefault() || pj.IsExcused)
                    continue;

                // Skips a juror already under the failed-to-appear status whose excuse starts on
                // or after this pool's start, which is what MarkFTA sets. A re-run over the same
                // pool therefore does not mark the juror again.
                if (pj.Juror.JurorStatusId == jurorStatus.Id && (pj.Juror.ExcuseStartDate.GetValueOrDefault().Date >= pj.PoolStartDate.GetValueOrDefault().Date))
                    continue;

                if (calledoff.Contains(pj.GroupNumber.GetValueOrDefault()))
                    continue;

                if (pool.WasJurorCheckedIn(pj))
                    continue;

                if (pj.SkipFTA.GetValueOrDefault())
                    continue;

                if (pj.MovedToPoolId.GetValueOrDefault() > 0)
                    continue;

                // A juror holding some other nonzero status keeps it when its excuse starts on or
                // after this pool's start. A juror with no status, or with an excuse that began
                // before this pool, goes on to be marked.
                if (pj.Juror.JurorStatusId != jurorStatus.Id)
                {
                    if (pj.Juror.JurorStatusId.GetValueOrDefault() > 0)
                    {
                        if (pj.Juror.ExcuseStartDate.GetValueOrDefault().Date >= pj.PoolStartDate.GetValueOrDefault().Date)
                            continue;
                    }
                }


                //if juror is on more then one group and any 1 group in the pool was not failed to appear, do not mark them as fta
                if (pool.PoolJurors.Count(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault()) > 1 && pool.PoolJurors.Any(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault() && !(!t.SkipFTA.GetValueOrDefault() && !pool.WasJurorCheckedIn(t) && !t.Excused.GetValueOrDefault() && !calledoff.Contains(t.GroupNumber.GetValueOrDefault()))))
                    continue;

                // Reached only after every skip above. That includes the rule that a juror listed
                // in several groups of this pool is left alone when any of those entries was
                // checked in, excused, set to SkipFTA or in a called-off group.
                WriteToLogTable($"FTA Juror: {count}/{pool.PoolJurors.Count} ID={pj.Juror.Id}  {pj.Juror.FullName}  Pool ID={pj.PoolId.GetValueOrDefault()} {pj.PoolStartDate.GetValueOrDefault().ToString("MM/dd/yyyy")}", false);
                MarkFTA(pj, GetFTAPostponeDate(pool));
            }
        }

        /// <summary>
        /// Sets the juror's status to failed-to-appear, starts the excuse on the pool start date,
        /// sets the given postpone date and marks the excuse not permanent. It then approves the
        /// excuse queue for this pool juror and records a history line. The history text takes its
        /// end date from whatever ExcuseEndDate already holds, since it is not set here. Finally
        /// the pool juror's stored excuse fields are refreshed, and the juror and pool juror are
        /// saved.
        /// </summary>
        private void MarkFTA(PoolJuror pj, DateTime postponeDate)
        {
            Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo($"failedtoappear - pooljurorId = {pj?.Id} , postponedate = {postponeDate.ToString("MM/dd/yyyy")}");
            var status = JurorStatus.Items.FirstOrDefault(t => t.ProgramControl.CompareValue() == "failedtoappear");
            pj.Juror.JurorStatusId = status.Id;
            pj.Juror.ExcuseStartDate = pj.PoolStartDate;
            pj.Juror.PostPonedDate = postponeDate;
            pj.Juror.ExcusePermanently = false;
            var dateText = "";
            dateText = " - Start: " + pj.Juror.ExcuseStartDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " End: " +
                       pj.Juror.ExcuseEndDate.GetValueOrDefault().ToString("MM/dd/yyyy");

            pj.Juror.ApprovedExcuseQueue(pj.Id);
            pj.Juror.AddHistory(_loggedinUserId, "Juror Excused",
                status.Description + dateText, pj.Id, 0, status.Id);

            Jury.Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo($"PoolJuror.IsExcused = {pj.IsExcused}");

            // Copies the pool juror's computed excuse values into stored fields after the juror's
            // status and dates were changed above.
            pj.Excused = pj.IsExcused;
            pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
            pj.ExcuseDesc = pj.GetExcuseDesc();
            pj.PoolJurorStatusId = status.Id; 
            pj.OnIsExcusedChanged();
            // Two separate saves: if the pool juror save fails, the juror changes saved just
            // before stay stored.
            UpdateJuror(pj.Juror);
            UpdatePoolJuror(pj);
        }

        /// <summary>
        /// Adds or modifies the pool juror, saves through its unit of work, and refreshes its DB
        /// copy only when the save succeeds. An exception propagates unchanged, with no restore of
        /// the in-memory entity.
        /// </summary>
        public void UpdatePoolJuror(PoolJuror entity)
        {
            if (entity.Id == 0)
            {
                _poolJurorRepository.Add(entity);
            }
            else
            {
                _poolJurorRepository.Modify(entity);
            }
            try
            {
                _poolJurorRepository.UnitofWork.Save();
                entity.UpdateDBCopy();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same add-or-modify-then-save pattern for a juror, without ModifyAndUpdateDBCopy's
        /// restore on failure.
        /// </summary>
        public void UpdateJuror(Juror entity)
        {
            if (entity.Id == 0)
            {
                _jurorRepository.Add(entity);
            }
            else
            {
                _jurorRepository.Modify(entity);
            }
            try
            {
                _jurorRepository.UnitofWork.Save(); 
                entity.UpdateDBCopy();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the venire service's address-check steps in a fixed order: create check records,
        /// submit them, process the results, and, when DPVLookupActive is set, process those
        /// results as well. Unless skipTimeCheck is set, it runs only after NCOACheckInterval
        /// minutes have passed since the last run. For example, with a 60-minute interval and a
        /// last run at 10:00, the first call after 11:00 runs. An exception stops the remaining
        /// steps and leaves the last-run time unchanged.
        /// </summary>
        public void NCOACheck(bool skipTimeCheck = false)
        {
            try
            {
                if (!Setting.RunServiceNCOACheck)
                    return;
                if (!skipTimeCheck)
                {
                    if (Setting.NCOACheckLastRunDate.AddMinutes(Setting.NCOACheckInterval) >= DateTime.Now)
                        return;
                }
                WriteToLogTable("NCOACheck: Start", false);
                _venireService.CheckToCreateAddressCheckRecords();
                _venireService.SubmitAddressCheckRecordsToNCOAService();
                _venireService.ProcessAddressCheckResults();
                if(Setting.DPVLookupActive)
                     _venireService.ProcesssDPVAddressCheckResults();

                _juryServiceRepository.UpdateNCOACheckLastRunDate(DateTime.Now);
                WriteToLogTable("NCOACheck: End", false);
            }
            catch (Exception ex)
            {
                WriteToLogTable("NCOACheck: Error: " + ex.ToString(), true, true);
            }
        }


        /// <summary>
        /// Sends pending queued notifications, gated by its switch and interval as in NCOACheck.
        /// Each notification carries separate e-mail and text status codes. Only parts at status 1
        /// are sent, and a part is set to 2 when its send returns or to 3, with the exception text
        /// in the matching error field, when it throws. The two parts are tried independently, with
        /// skipFooter set, since bodies queued by the reporting paths already include the footer.
        /// </summary>
        public void CheckToSendNotifications(bool skipTimeCheck = false)
        {
            try
            {
                if (!Setting.RunServiceNotifications)
                    return;
                if (!skipTimeCheck)
                {
                    if (Setting.NotificationsLastRunDate.AddMinutes(Setting.NotificationsCheckInterval) >= DateTime.Now)
                        return;
                }
                WriteToLogTable("CheckToSendNotifications: Start", false);
                List<Domain.Entities.Notification> notifications = _juryServiceRepository.GetNotificationsToSend();
                if (notifications != null && notifications.Count > 0)
                {
                    WriteToLogTable($"CheckToSendNotifications: Count = {notifications.Count}", false);
                }

                foreach (var notification in notifications)
                {
                    if (notification.EmailStatus.GetValueOrDefault() == 1)
                    {
                        try
                        {
                            SendEmail(notification.EmailToEmail, notification.EmailToName, notification.EmailSubject, notification.EmailBody, notification.EmailBodyIsHtml.GetValueOrDefault(), true,
                                notification.Attachment,
                                notification.AttachmentName, notification.EmailFrom, notification.EmailFromName);
                            notification.EmailStatus = 2;
                        }
                        catch (Exception ex)
                        {
                            notification.EmailError = ex.ToString();
                            notification.EmailStatus = 3;
                        }
                    }
                    if (notification.TextStatus.GetValueOrDefault() == 1)
                    {
                        try
                        {
                            // Sent synchronously; the id returned by SendText is not kept on the
                            // notification.
                            SendText(notification.TextNumber, notification.TextMessage,false,true);
                            notification.TextStatus = 2;
                        }
                        catch (Exception ex)
                        {
                            notification.TextStatus = 3;
                            notification.TextError = ex.ToString();
                        }
                    }
                    // Saved per notification, so results already recorded survive if a later
                    // notification breaks the loop.
                    _juryServiceRepository.UpdateNotification(notification);
                }
                // Stamped only after the loop completes. After an exception the old time stays,
                // and the next due call picks up whatever is still at status 1.
                _juryServiceRepository.UpdateNotificationCheckLastRunDate(DateTime.Now);
                WriteToLogTable("CheckToSendNotifications: End", false);
            }
            catch (Exception ex)
            {
                WriteToLogTable("CheckToSendNotifications: Error: " + ex.ToString(), true, true);
            }
        }
    }
}
