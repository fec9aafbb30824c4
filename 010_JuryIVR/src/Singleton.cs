/*
 * Static helpers shared across the IVR application. Some lookup data is cached lazily for the life
 * of the application domain: pool types, panel and juror statuses, and the logged-in user.
 * Settings and lookup lists are instead reloaded from the services on every read, and the
 * office-hours and blackout-date checks build on them. SendEmail and SendText append configured
 * footers, then either queue a Notification or send directly, depending on a setting.
 * PostponeJuror and OverAgeExcuse update a juror and its pool-juror record. PostponeJuror then
 * calls CheckForRescheduleExistingPool, which can move the juror into an existing pool starting on
 * the postponement date.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using Jury.Domain.Entities;
using static Jury.Domain.Entities.Setting;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using ServiceAgent = Jury.ServiceAgent;

namespace JuryIVR
{
    public static class Singleton
    {
        /// <summary>
        /// Static, so one value is shared by every request and thread in the application domain.
        /// </summary>
        static User _loggedInUser { get; set; }
        /// <summary>
        /// On the first read, loads the user for the active connection's UserID. If the service
        /// finds none, an empty User is cached, so later reads make no further lookup until the
        /// setter resets it to null.
        /// </summary>
        public static User LoggedInUser
        {
            get
            {
                if (_loggedInUser == null)
                {
                    _loggedInUser = ServiceAgent.ServiceLocator.UserService.ById(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID);
                }

                if (_loggedInUser == null)
                {
                    _loggedInUser = new User();
                }

                return _loggedInUser;
            }
            set
            {
                _loggedInUser = value;
            }
        }

        static List<PoolType> _poolTypes;
        /// <summary>
        /// Fetched once and never reset, so every caller shares the same list instance until the
        /// application domain restarts.
        /// </summary>
        public static List<PoolType> PoolTypes
        {
            get
            {
                if (_poolTypes == null)
                {
                    _poolTypes = ServiceAgent.ServiceLocator.PoolTypeService.GetAll();
                }

                return _poolTypes;
            }
        }


        static List<PanelStatus> _panelStatuses;
        public static List<PanelStatus> PanelStatuses
        {
            get
            {
                if (_panelStatuses == null)
                {
                    _panelStatuses = ServiceAgent.ServiceLocator.PanelStatusService.GetAll();
                }
                return _panelStatuses;
            }
        }

        static List<PanelJurorStatus> _panelJurorStatuses;
        public static List<PanelJurorStatus> PanelJurorStatuses
        {
            get
            {
                if (_panelJurorStatuses == null)
                {
                    _panelJurorStatuses = ServiceAgent.ServiceLocator.PanelJurorStatusService.GetAll();
                }
                return _panelJurorStatuses;
            }
        }


        static List<JurorStatus> _jurorStatuses;
        /// <summary>
        /// Besides caching, every read pushes the cached list into JurorStatus.Items, keeping that
        /// static in step with this cache.
        /// </summary>
        public static List<JurorStatus> JurorStatuses
        {
            get
            {
                if (_jurorStatuses == null)
                {
                    _jurorStatuses = ServiceAgent.ServiceLocator.JurorStatusService.GetAll();
                }

                JurorStatus.Items = _jurorStatuses;
                return _jurorStatuses;
            }
        }


        static List<LookupList> _lookups;
        /// <summary>
        /// Not cached: every read calls LookupListService.GetAll and replaces _lookups, so callers
        /// see current data but pay a service call each time.
        /// </summary>
        public static List<LookupList> Lookups
        {
            get
            {

                {
                    _lookups = null;
                    _lookups = ServiceAgent.ServiceLocator.LookupListService.GetAll();
                }

                return _lookups;
            }
        }


        /// <summary>
        /// Builds a new list on each read from a fresh Lookups fetch, keeping only entries whose
        /// ListName compares as "holiday" or "closeddate".
        /// </summary>
        public static List<LookupList> BlackOutDates
        {
            get
            {
                List<LookupList> items = new List<LookupList>();

                //start with holidays and closed dates
                items.AddRange(Singleton.Lookups.Where(t => t.ListName.CompareValue() == "holiday" || t.ListName.CompareValue() == "closeddate"));

                return items;
            }
        }

        /// <summary>
        /// Steps forward one day at a time and keeps the time of day. For example, if Friday is a
        /// holiday and Saturday a closed date, a Friday 09:00 input returns Sunday 09:00. A date
        /// that is not blacked out comes back unchanged. Each loop pass refetches the lookup lists
        /// through IsBackOutDate.
        /// </summary>
        public static DateTime GetNextNonBlackOutDate(DateTime date)
        {

            DateTime nextDate = date;

            while (IsBackOutDate(nextDate))
            {
                nextDate = nextDate.AddDays(1);
            }

            return nextDate;
        }

        /// <summary>
        /// Returns false on a blackout date, and false whenever either office time is unset.
        /// Otherwise the range is inclusive: with 08:00 to 17:00, 17:00:00 is open and 17:00:01 is
        /// closed. Each Setting access here reloads all settings.
        /// </summary>
        public static bool IsOfficeOpen(DateTime date)
        {

            if (IsBackOutDate(date))
            {
                return false;
            }

            if (!(Setting.OfficeOpenTimeValue == null || Setting.OfficeCloseTimeValue == null))
            {

                //we have hours
                if (date.TimeOfDay < Setting.OfficeOpenTimeValue || date.TimeOfDay > Setting.OfficeCloseTimeValue)
                {
                    return false;
                }
            }
            else
            {
                //no hours specified
                return false;
            }


            return true;
        }

        /// <summary>
        /// Removes every ":00" in the string, so "8:00" becomes "8" and "9:00 AM" becomes "9 AM",
        /// while "8:30" stays as is.
        /// </summary>
        public static string ShortOfficeOpenTime
        {
            get
            {
                return Setting.OfficeOpenTime.Replace(":00", "");
            }
        }
        public static string ShortOfficeCloseTime
        {
            get
            {
                return Setting.OfficeCloseTime.Replace(":00", "");
            }
        }

        public static string ShortOfficeSameDayTime
        {
            get
            {
                return Setting.OfficeSameDayReportingTimeTime.Replace(":00", "");
            }
        }

        /// <summary>
        /// Compares date parts only. An entry with no DateValue counts as DateTime.MinValue, so it
        /// matches only that date.
        /// </summary>
        public static bool IsBackOutDate(DateTime date)
        {
            foreach (LookupList list in BlackOutDates)
            {
                if (list.DateValue.GetValueOrDefault().Date == date.Date)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the ListName of the first matching blackout entry, with its stored casing, or ""
        /// when the date is not blacked out.
        /// </summary>
        public static String BackOutDateType(DateTime date)
        {
            foreach (LookupList list in BlackOutDates)
            {
                if (list.DateValue.GetValueOrDefault().Date == date.Date)
                {
                    return list.ListName;
                }
            }
            return "";
        }


        static Retriever _retriever;
        /// <summary>
        /// Not cached: each read builds a new Retriever over all settings from
        /// SettingService.GetAll, and _retriever only holds the latest one.
        /// </summary>
        public static Retriever Setting
        {
            get
            {
                _retriever = null;
                _retriever = new Retriever(ServiceAgent.ServiceLocator.SettingService.GetAll());
                return _retriever;
            }
        }

        static LookupListRetriever _lookupRetriever;
        /// <summary>
        /// Rebuilt on every read from a fresh Lookups fetch, so each use costs a lookup-list
        /// service call.
        /// </summary>
        public static LookupListRetriever LookupRetriever
        {
            get
            {
                _lookupRetriever = null;
                _lookupRetriever = new LookupListRetriever(Lookups);
                return _lookupRetriever;
            }
        }

        static ObservableCollection<String> _states;
        /// <summary>
        /// Built on the first call and cached. The same ObservableCollection is handed to every
        /// caller, so a change made by one caller is seen by all the later ones.
        /// </summary>
        public static ObservableCollection<String> GetStates()
        {
            if (_states == null)
            {
                _states = new ObservableCollection<String>();
                _states.Add("AA");
                _states.Add("AB");
                _states.Add("AE");
                _states.Add("AK");
                _states.Add("AL");
                _states.Add("AP");
                _states.Add("AR");
                _states.Add("AS");
                _states.Add("AZ");
                _states.Add("BC");
                _states.Add("CA");
                _states.Add("CO");
                _states.Add("CT");
                _states.Add("DC");
                _states.Add("DE");
                _states.Add("FL");
                _states.Add("FM");
                _states.Add("GA");
                _states.Add("GU");
                _states.Add("HI");
                _states.Add("ID");
                _states.Add("IL");
                _states.Add("IN");
                _states.Add("IA");
                _states.Add("KS");
                _states.Add("KY");
                _states.Add("LA");
                _states.Add("MA");
                _states.Add("MB");
                _states.Add("MD");
                _states.Add("ME");
                _states.Add("MH");
                _states.Add("MI");
                _states.Add("MN");
                _states.Add("MP");
                _states.Add("MS");
                _states.Add("MO");
                _states.Add("MT");
                _states.Add("NB");
                _states.Add("NC");
                _states.Add("NE");
                _states.Add("NH");
                _states.Add("NJ");
                _states.Add("NL");
                _states.Add("NM");
                _states.Add("NS");
                _states.Add("NT");
                _states.Add("NU");
                _states.Add("NV");
                _states.Add("NY");
                _states.Add("ND");
                _states.Add("OH");
                _states.Add("OK");
                _states.Add("ON");
                _states.Add("OR");
                _states.Add("PA");
                _states.Add("PE");
                _states.Add("PR");
                _states.Add("PW");
                _states.Add("QC");
                _states.Add("RI");
                _states.Add("SC");
                _states.Add("SD");
                _states.Add("SK");
                _states.Add("TN");
                _states.Add("TX");
                _states.Add("UT");
                _states.Add("VT");
                _states.Add("VA");
                _states.Add("VI");
                _states.Add("WA");
                _states.Add("WV");
                _states.Add("WI");
                _states.Add("WY");
            }

            return _states;
        }



        /// <summary>
        /// Sends the mail, then adds an "EMAIL SENT" history entry under the active connection's
        /// user and saves the juror. The history and save happen even when the inner overload
        /// returns early because no SMTP server is configured.
        /// </summary>
        public static void SendEmail(Juror juror, string subject, string body, long poolJurorId, bool htmlBodyisHTML = false)
        {
            Singleton.SendEmail(juror.Email, juror.FullName, subject, body, htmlBodyisHTML);
            juror.AddHistory(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID, "EMAIL SENT", subject + " - " + body, poolJurorId);
            ServiceAgent.ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
        }

        /// <summary>
        /// Returns silently when SMTP settings or their server are missing, and this check applies
        /// even when mail is queued through the service. Empty from-address and from-name values
        /// are passed through unchanged.
        /// </summary>
        public static void SendEmail(String email, String name, String subject, String body, bool htmlBodyisHTML = false, string fromEmailAddress = "", string fromEmailName = "")
        {
            SMTPSettings settings = Setting.GetSMTPSettings();
            if (settings == null || settings.Server.IsEmpty())
            {
                return;
            }
            body = body.NullSafeTrim();
            // The footer is added only when non-empty, after two HTML line breaks for HTML bodies
            // or a blank CRLF line for plain text. Each LookupRetriever read reloads the lookup
            // lists.
            if (LookupRetriever.GetEmailMessage(EmailMessages.ApplicationFooter).IsEmpty() == false)
            {
                if (htmlBodyisHTML)
                {
                    body += "<br></br><br></br>";
                }
                else
                {
                    body += "\r\n\r\n";
                }
                body += LookupRetriever.GetEmailMessage(EmailMessages.ApplicationFooter);
            }


            // When this setting is on, the message is stored through NotificationService.Add
            // instead of being sent here through EmailClient.
            if (Setting.SendEmailsUsingService)
            {
                Jury.Domain.Entities.Notification notification = Notification.CreateNew(name, email, subject, body, htmlBodyisHTML, null, "", fromEmailAddress, fromEmailName);
                ServiceAgent.ServiceLocator.NotificationService.Add(notification);
            }
            else
            {
                EmailClient.SendEmail(email, name, subject, body, settings, htmlBodyisHTML, fromEmailAddress, fromEmailName);
            }

        }


        /// <summary>
        /// The history action becomes "TEXT SENT: " plus the provider response. That response is ""
        /// when texting is not configured, when the text is queued, or when it is sent
        /// asynchronously.
        /// </summary>
        public static void SendText(Juror juror, string message, long poolJurorId, bool async)
        {
            string resp = Singleton.SendText(juror.TextingNumber, message, async);

            juror.AddHistory(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID, "TEXT SENT: " + resp, message, poolJurorId);
            ServiceAgent.ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
        }

        /// <summary>
        /// Returns "" without sending when the texting phone number or user name is unset.
        /// </summary>
        public static string SendText(String phone, string message, bool async = false)
        {


            if (Setting.TextingPhoneNumber.IsEmpty() || Setting.TextingUserName.IsEmpty() || Setting.TextingPhoneNumber.IsEmpty())
            {
                return "";
            }
            message = message.NullSafeTrim();
            // The configured suffix is joined after a period. For example, "Report at 8" with
            // suffix "Reply STOP" becomes "Report at 8. Reply STOP", while a message already
            // ending in "." gets only the space and suffix.
            if (LookupRetriever.GetTextMessage(TextMessages.AppendToAllMessages).IsEmpty() == false)
            {
                if (message.EndsWith(".") == false)
                {
                    message += ".";
                }
                message += " " + LookupRetriever.GetTextMessage(TextMessages.AppendToAllMessages);
            }


            // The same SendEmailsUsingService flag routes texts into the notification queue, and
            // queued texts return "".
            if (Setting.SendEmailsUsingService)
            {
                Jury.Domain.Entities.Notification notification = Notification.CreateNew(phone, message);
                ServiceAgent.ServiceLocator.NotificationService.Add(notification);
                return "";

            }
            // Reinitialised with the current settings before every direct send.
            Texting.Init(Setting.TextingUserName, Setting.TextingPassword, Setting.TextingSubAccountID, Setting.TextingPhoneNumber);

            // An async send returns "" at once with no provider response; a synchronous send
            // returns the provider's response string.
            if (async) Texting.SendTextAsync(phone, message);
            else return Texting.SendText(phone, message);

            return "";
        }


        /// <summary>
        /// Gives the juror the status whose ProgramControl compares as "postponed". It sets the
        /// excuse start to the pool start date and records the postponed date and permanence.
        /// ExcuseEndDate is not set here, so the history text shows its existing value, or
        /// 01/01/0001 when it is empty.
        /// </summary>
        public static void PostponeJuror(PoolJuror pj, DateTime postponeDate, string phoneref, bool permanent)
        {


            TraceLogging.LogInfo(phoneref + String.Format("PostponeJuror - pooljurorId = {0} , postponedate = {1}", pj?.Id, postponeDate.ToString("MM/dd/yyyy")));


            JurorStatus js = JurorStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "postponed");


            pj.Juror.JurorStatusId = js.Id;
            pj.Juror.ExcuseStartDate = pj.PoolStartDate;
            pj.Juror.PostPonedDate = postponeDate;
            pj.Juror.ExcusePermanently = permanent;

            string permStr = "";
            if (permanent)
            {
                permStr = " - Permanently";
            }
            else
            {
                permStr = " - Start: " + pj.Juror.ExcuseStartDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " End: " + pj.Juror.ExcuseEndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            }
            pj.Juror.ApprovedExcuseQueue(pj.Id);
            pj.Juror.AddHistory(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Excused", js.Description + permStr, pj.Id, 0, js.Id);

            //set pooljuror varaibles as things are not clean in DB
            TraceLogging.LogInfo(phoneref + String.Format("PoolJuror.IsExcused = {0}", pj.IsExcused));
            // The stored excuse fields and status on the pool juror are set from the computed
            // members at this point, after the juror updates above.
            pj.Excused = pj.IsExcused;
            pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
            pj.ExcuseDesc = pj.GetExcuseDesc();
            pj.PoolJurorStatusId = js.Id;
            pj.OnIsExcusedChanged();
            // The pool juror is saved before the juror, and the reschedule check below runs after
            // both saves.
            ServiceAgent.ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            ServiceAgent.ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);

            CheckForRescheduleExistingPool(pj);
        }



        /// <summary>
        /// Exits early when any of these holds: the auto-move setting is off, the juror or
        /// postponed date is missing, the status is unknown, the status is FTA, or the status is
        /// not a reschedule status. Otherwise it finds a pool that starts exactly on the postponed
        /// date and lies in the juror's jurisdiction and district. It then either adds a new
        /// pool-juror record there or reactivates the juror's existing one, and marks the current
        /// record inactive and moved.
        /// </summary>
        public static void CheckForRescheduleExistingPool(PoolJuror pj)
        {

            if (!Singleton.Setting.AutoMoveRescheduleJurorsWhenPoolExists)
            {
                return;
            }

            if (pj == null || pj.Juror == null || pj.Juror.JurorStatusId == 0 || pj.Juror.PostPonedDate.GetValueOrDefault() == DateTime.MinValue)
            {
                return;
            }


            JurorStatus js = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault());


            if (js == null || js.Id == 0 || js.IsFTA || js.Reschedule.GetValueOrDefault() == false)
            {
                return;
            }


            // Stays 0 unless KeepPostponementsInSamePoolType is on, in which case the search is
            // limited to the current pool's type.
            long poolTypeId = 0;
            if (Singleton.Setting.KeepPostponementsInSamePoolType == true)
            {
                poolTypeId = ServiceAgent.ServiceLocator.VenireService.GetPoolTypeFromPoolJurorID(pj.Id);
            }

            // StartDate and EndDate are both the postponed date, and the search is on pool start
            // date rather than creation date.
            PoolSearchFilter filter = new PoolSearchFilter() { StartDate = pj.Juror.PostPonedDate.GetValueOrDefault(), EndDate = pj.Juror.PostPonedDate.GetValueOrDefault(), SearchStartDateInsteadofCreateDate = true, PoolTypeId = poolTypeId };
            List<Jury.Domain.Entities.Pool> pools = ServiceAgent.ServiceLocator.VenireService.SearchPools(filter);

            if (pools == null || pools.Count == 0)
            {
                return;
            }

            Jury.Domain.Entities.Pool pool = null;
            // A single result is used only if it lies in the juror's jurisdiction and district.
            // With several results, the highest-Id pool that qualifies wins.
            if (pools.Count == 1)
            {
                pool = pools[0];

                if (ServiceAgent.ServiceLocator.VenireService.IsPoolInJurorsJurisdictionAndDistrict(pool, pj.Juror) == false)
                {
                    return;
                }

            }
            else
            {

                foreach (Jury.Domain.Entities.Pool p in pools.OrderByDescending(t => t.Id))
                {
                    if (ServiceAgent.ServiceLocator.VenireService.IsPoolInJurorsJurisdictionAndDistrict(p, pj.Juror))
                    {
                        pool = p;
                        break;
                    }
                }
                //was one found in jurys list
                if (pool == null)
                {
                    return;
                }

            }


            // The pool is reloaded by Id so that its PoolJurors collection can be searched for the
            // juror.
            pool = ServiceAgent.ServiceLocator.PoolService.ById(pool.Id);
            PoolJuror pjExisting = pool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());
            // A match whose JurorId is 0 is treated as no match, so a new record gets created.
            if (pjExisting != null && pjExisting.JurorId.GetValueOrDefault() == 0)
            {
                pjExisting = null;
            }
            if (pjExisting == null)
            {
                //new pooljuror

                PoolJuror pjNew = PoolJuror.CreateNew(pj.Juror);
                pjNew.Juror = pj.Juror;
                pjNew.PoolStartDate = pool.StartDate;
                pjNew.PoolEndDate = pool.EndDate;

                pjNew.JurorId = pj.JurorId.GetValueOrDefault();
                // The new record copies the payment and donation preferences. Employer-paid days
                // fall back to DefaultEmployerPaidDays when unset.
                pjNew.EmployeerPaidDays = pj.EmployeerPaidDays;
                if (!pjNew.EmployeerPaidDays.HasValue)
                {
                    pjNew.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;
                }
                pjNew.EmployeerPaid = pj.EmployeerPaid;
                pjNew.DonatePay = pj.DonatePay;
                pjNew.DonatePayToId = pj.DonatePayToId;
                pjNew.DoesNotWantToReceivePayment = pj.DoesNotWantToReceivePayment;
                pjNew.MovedFromPoolId = pj.PoolId.GetValueOrDefault();
                pjNew.Excused = pjNew.IsExcused;
                pjNew.ExcusedNotPaid = pjNew.IsExcusedAndNotPaid;
                pjNew.ExcuseDesc = pjNew.GetExcuseDesc();
                if (pjNew.Excused.GetValueOrDefault() == true)
                {
                    pjNew.PoolJurorStatusId = pjNew.StatusId;
                }

                // OrigPoolId keeps the first pool across repeated moves. A juror in pool 5 who
                // came from pool 2 keeps 2, and one with no OrigPoolId gets 5.
                if (pj.OrigPoolId.GetValueOrDefault() == 0)
                {
                    pjNew.OrigPoolId = pjNew.MovedFromPoolId;
                }
                else
                {
                    pjNew.OrigPoolId = pj.OrigPoolId.GetValueOrDefault(); ; //keeper, top level here
                }

                pool.PoolJurors.Add(pjNew);
                // The new juror number is the pool's current maximum plus one, so a maximum of 57
                // gives 58.
                int max = ServiceAgent.ServiceLocator.VenireService.GetMaxJurorNumberForPool(pool);
                max++;
                pjNew.JurorNumber = max;
                pjNew.PoolId = pool.Id;

                // The object returned by the save is used from here on, and its Id tags the
                // history entry.
                pjNew = ServiceAgent.ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pjNew);

                pj.Juror.AddHistory(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + pj.PoolId.GetValueOrDefault().ToString() + " To Pool " + pool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + pool.Description.NullSafeTrim() : "") + "; Juror Number " + pjNew.JurorNumber.GetValueOrDefault(), pjNew.Id);

                pjNew.Juror = ServiceAgent.ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);


                // The old record is kept but deactivated and pointed at the new pool, and it is
                // saved last.
                pj.Active = false;
                pj.MovedToPoolId = pool.Id;
                pj = ServiceAgent.ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);

                return;
            }
            else
            {

                // Nothing changes when the record found in the target pool is the one being
                // postponed.
                if (pjExisting.Id == pj.Id)
                {
                    return;
                }

                //pooljuror exists in pool - activate and move to new pool.
                //They could have been moved and changed and are coming back.
                pjExisting.Active = true;
                // The returning record keeps its old juror number but takes the new pool's dates.
                // Its status is cleared to 0 when it is not excused.
                pjExisting.MovedToPoolId = null;
                pjExisting.PoolStartDate = pool.StartDate;
                pjExisting.PoolEndDate = pool.EndDate;

                //excuse recokning.
                pjExisting.Excused = pjExisting.IsExcused;
                pjExisting.ExcusedNotPaid = pjExisting.IsExcusedAndNotPaid;
                pjExisting.ExcuseDesc = pjExisting.GetExcuseDesc();
                if (pjExisting.Excused.GetValueOrDefault() == true)
                {
                    pjExisting.PoolJurorStatusId = pjExisting.StatusId;
                }
                else
                {
                    pjExisting.PoolJurorStatusId = 0;
                }

                pjExisting = ServiceAgent.ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pjExisting);
                pj.Juror.AddHistory(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + pj.PoolId.GetValueOrDefault().ToString() + " To Pool " + pool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + pool.Description.NullSafeTrim() : "") + "; Juror Number " + pjExisting.JurorNumber.GetValueOrDefault(), pjExisting.Id);

                pjExisting.Juror = ServiceAgent.ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);
                pjExisting.OnIsExcusedChanged();

                pj.Active = false;
                pj.MovedToPoolId = pool.Id;
                pj = ServiceAgent.ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                return;
            }
        }

        /// <summary>
        /// Works like PostponeJuror but uses the status whose ProgramControl compares as "70years".
        /// It sets the excuse end to the pool end date, records no postponed date and runs no
        /// reschedule check.
        /// </summary>
        public static void OverAgeExcuse(PoolJuror pj, string phoneref, bool permanent)
        {

            TraceLogging.LogInfo(phoneref + String.Format("OverAgeExcuse - pooljurorId = {0}", pj?.Id));


            JurorStatus js = JurorStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "70years");

            pj.Juror.JurorStatusId = js.Id;
            pj.Juror.ExcuseStartDate = pj.PoolStartDate;
            pj.Juror.ExcuseEndDate = pj.PoolEndDate;
            pj.Juror.ExcusePermanently = permanent;

            string permStr = "";
            if (permanent)
            {
                permStr = " - Permanently";
            }
            else
            {
                permStr = " - Start: " + pj.Juror.ExcuseStartDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " End: " + pj.Juror.ExcuseEndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            }
            pj.Juror.ApprovedExcuseQueue(pj.Id);
            pj.Juror.AddHistory(ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Excused", js.Description + permStr, pj.Id, 0, js.Id);

            //set pooljuror varaibles as things are not clean in DB

            pj.Excused = pj.IsExcused;
            pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
            pj.ExcuseDesc = pj.GetExcuseDesc();
            pj.PoolJurorStatusId = js.Id;
            pj.OnIsExcusedChanged();
            ServiceAgent.ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            ServiceAgent.ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);
        }
    }
}
