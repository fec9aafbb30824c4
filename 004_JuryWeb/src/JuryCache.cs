/*
 * Central store for reference data and a set of notification and date helpers used across the web
 * app. Lookups, settings and entity dictionaries are loaded from ServiceLocator services through
 * Get, which keeps them in HttpRuntime.Cache under "JuryWeb."-prefixed keys with an absolute
 * expiry, so a removed or expired key is reloaded on its next read. Tab and text items are rebuilt
 * on every access from the cached Settings preferences. The email and text helpers add the
 * standard footer, either queue the message through NotificationService or send it directly, and
 * for juror-level sends add a history entry and save the juror.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Caching;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using Jury.ServiceAgent;
using Jury.Web.Models.Global;
using StringExtensions = Jury.Domain.Entities.StringExtensions;

namespace Jury.Web
{
    public static class JuryCache
    {
        /// <summary>
        /// Juror statuses are reloaded into JurorStatus.Items, which is held outside
        /// HttpRuntime.Cache. Only keys with the "JuryWeb." prefix are removed, so other entries in
        /// the shared runtime cache survive.
        /// </summary>
        public static void ClearCache()
        {
            SetJurorStatus();

            var enumerator = HttpRuntime.Cache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var key = enumerator.Key as string;
                if (key?.StartsWith("JuryWeb.") == true) HttpRuntime.Cache.Remove(key);
            }
        }

        public static void SetJurorStatus()
        {
            JurorStatus.Items = ServiceLocator.JurorStatusService.GetAll();
        }

        /// <summary>
        /// On a miss, the factory runs and its result is stored for the given number of minutes.
        /// The cached object is returned through Convert.ChangeType, which returns a
        /// non-IConvertible object only when its runtime type is exactly T, so each key must always
        /// hold the same concrete type.
        /// </summary>
        private static T Get<T>(string key, Func<T> newItem, int minutes = 60)
        {
            var item = HttpRuntime.Cache.Get(key);
            if (item == null)
            {
                item = newItem();
                AddUpdate(key, item, minutes);
            }
            return (T)Convert.ChangeType(item, typeof(T));
        }

        private static void AddUpdate(string key, object value, int minutes)
        {
            // Expiry is absolute from the time of insert, and reads do not extend it. Insert
            // replaces any existing entry with the same key.
            HttpRuntime.Cache.Insert(key, value, null, DateTime.UtcNow.AddMinutes(minutes), Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// This is built anew on every read, with default orders 1 to 7 for the top tabs and 0 for
        /// Login. Home and Excusal carry child tabs that are tagged with their parent name. Only
        /// Login has a fallback text.
        /// </summary>
        public static TabItems Tabs => new TabItems() { Home = HandleTabItem(nameof(Settings.WebHomeButtonText), 1, new HomeTabItems() { HomeHome = HandleTabItem(nameof(Settings.WebHomeHomeButtonText), 1, null, "Home"), Directions = HandleTabItem(nameof(Settings.WebDirectionsButtonText), 2, null, "Home"), FAQ = HandleTabItem(nameof(Settings.WebFAQButtonText), 3, null, "Home"), Feedback = HandleTabItem(nameof(Settings.WebFeedbackButtonText), 4, null, "Home"), }), Reporting = HandleTabItem(nameof(Settings.WebReportingButtonText), 2), Excusal = HandleTabItem(nameof(Settings.WebExcusalButtonText), 3, new ExcusalTabItems() { ExcusalStatus = HandleTabItem(nameof(Settings.WebExcusalStatusButtonText), 1, null, "Excusal"), ExcusalRequest = HandleTabItem(nameof(Settings.WebExcusalRequestButtonText), 2, null, "Excusal") }), Calendar = HandleTabItem(nameof(Settings.WebCalendarButtonText), 4), Attendance = HandleTabItem(nameof(Settings.WebAttendanceButtonText), 5), Subscription = HandleTabItem(nameof(Settings.WebSubscriptionButtonText), 6), Questionnaire = HandleTabItem(nameof(Settings.WebQuestionnaireButtonText), 7), Login = HandleTabItem(nameof(Settings.WebLoginButtonText), 0, null, null, "Login") };
        /// <summary>
        /// Falls back to "Juror Number" when the preference is blank.
        /// </summary>
        public static TextItems Text => new TextItems() { WebJurorNumberLabel = HandleTextItem(nameof(Settings.WebJurorNumberLabel), "Juror Number") };

        private static TextItem HandleTextItem(string setting, string defaultText)
        {
            var value = Settings.GetPreference(setting);
            var item = new TextItem() { Setting = setting, Text = defaultText };

            if (!string.IsNullOrWhiteSpace(value))
            {
                item.Text = value;
            }

            return item;
        }

        /// <summary>
        /// The preference may take the form "order|text". For example, "5|Schedule" gives Order 5
        /// and Text "Schedule", while "x|Schedule" keeps the default order because the parse fails.
        /// A value without "|" is used whole as the text with the default order.
        /// </summary>
        private static TabItem HandleTabItem(string setting, int defaultOrder, IChildTabItems children = null, string parent = null, string textDefault = null)
        {
            var value = Settings.GetPreference(setting);
            var item = new TabItem() { Setting = setting, Order = defaultOrder };

            if (value?.Contains("|") == true)
            {
                var parts = value.Split('|');
                if (parts.Length != 0)
                {
                    int i = defaultOrder;
                    if (int.TryParse(parts[0], out i))
                    {
                        item.Order = i;
                    }
                    if (parts.Length > 1)
                    {
                        value = parts[1];
                    }
                }
            }

            // textDefault applies only when the preference text is blank. Otherwise the text is
            // taken as is, so it can be null or empty when no default is given.
            if (!string.IsNullOrWhiteSpace(textDefault) && string.IsNullOrWhiteSpace(value))
            {
                item.Text = textDefault;
            }
            else
            {
                item.Text = value;
            }

            item.Children = children;
            item.Parent = parent;

            return item;
        }

        /// <summary>
        /// Settings and Lookups live for 30 minutes. The entity dictionaries live for 10 minutes,
        /// and JudgeUsers for 5. ToDictionary throws if a service returns two rows with the same
        /// Id.
        /// </summary>
        public static Setting.Retriever Settings => Get("JuryWeb." + nameof(Settings), () => new Setting.Retriever(ServiceLocator.SettingService.GetAll()), 30);
        public static LookupListRetriever Lookups => Get("JuryWeb." + nameof(Lookups), () => new LookupListRetriever(ServiceLocator.LookupListService.GetAll()), 30);
        /// <summary>
        /// A judge whose Active is null is treated as inactive and left out.
        /// </summary>
        public static Dictionary<long, Judge> Judges => Get("JuryWeb." + nameof(Judges), () => ServiceLocator.JudgeService.GetAll().Where(x => x.Active.GetValueOrDefault()).OrderBy(x => x.JudgeName).ToDictionary(x => x.Id), 10);
        public static Dictionary<long, PanelStatus> PanelStatuses => Get("JuryWeb." + nameof(PanelStatuses), () => ServiceLocator.PanelStatusService.GetAll().Where(x => x.Active == true).ToDictionary(x => x.Id), 10);
        public static Dictionary<long, PanelJurorStatus> PanelJurorStatuses => Get("JuryWeb." + nameof(PanelJurorStatuses), () => ServiceLocator.PanelJurorStatusService.GetAll().Where(x => x.Active == true).ToDictionary(x => x.Id), 10);
        public static Dictionary<long, User> Users => Get("JuryWeb." + nameof(Users), () => ServiceLocator.UserService.GetAll().ToDictionary(x => x.Id), 10);
        public static Dictionary<long, PoolType> PoolTypes => Get("JuryWeb." + nameof(PoolTypes), () => ServiceLocator.PoolTypeService.GetAll().ToDictionary(x => x.Id), 10);
        public static List<JudgeUser> JudgeUsers => Get("JuryWeb." + nameof(JudgeUsers), () => ServiceLocator.JudgeUserService.GetAll(), 5);
        public static Dictionary<long, CourtRoom> CourtRooms => Get("JuryWeb." + nameof(CourtRooms), () => ServiceLocator.CourtRoomService.GetAll().Where(x => x.Active == true).OrderBy(x => x.Description).ToDictionary(x => x.Id), 10);
        public static List<Report> Reports => Get("JuryWeb." + nameof(Reports), () => ServiceLocator.ReportService.GetAll(), 30);
        public static Dictionary<long, Questionnaire> Questionnaires => Get("JuryWeb." + nameof(Questionnaires), () => ServiceLocator.QuestionnaireManagementService.GetQuestionnaires().ToDictionary(x => x.Id), 10);

        /// <summary>
        /// Only this key is dropped, so the next read of Settings reloads it from the service.
        /// </summary>
        public static void RefreshSettings()
        {
            HttpRuntime.Cache.Remove("JuryWeb." + nameof(Settings));
        }

        public static void RefreshLookups()
        {
            HttpRuntime.Cache.Remove("JuryWeb." + nameof(Lookups));
        }

        /// <summary>
        /// NotifyJurorExcusalStatus gates every juror-level email, including those sent by
        /// NotifyJurorEmail. The "EMAIL SENT" history entry and the juror save happen after the
        /// inner call returns, even when that call exits early because no SMTP server is
        /// configured.
        /// </summary>
        public static void SendEmail(Juror juror, string subject, string body, long poolJurorID, bool htmlBodyisHTML = false)
        {
            if (!Settings.NotifyJurorExcusalStatus) return;
            SendEmail(juror.Email, juror.FullName, subject, body, htmlBodyisHTML, false, "", "");
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "EMAIL SENT", subject + " - " + body, poolJurorID);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
        }

        /// <summary>
        /// Returns without sending when there are no SMTP settings or the server is blank. Unless
        /// skipFooter is set, the standard footer is added after two HTML line breaks or two CRLF
        /// pairs. The SendEmailsUsingService flag picks between queueing a Notification and a
        /// direct EmailClient send.
        /// </summary>
        public static void SendEmail(string email, string name, string subject, string body, bool htmlBodyisHTML = false, bool skipFooter = false, string fromEmailAddress = "", string fromEmailName="")
        {
            var settings = Settings.GetSMTPSettings();
            if (settings == null || settings.Server.IsEmpty()) return;

            body = body.NullSafeTrim();
            if (!skipFooter)
            {
                var footer = Lookups.GetEmailMessage(EmailMessages.Standard);
                if (!string.IsNullOrWhiteSpace(footer))
                {
                    if (htmlBodyisHTML)
                    {
                        body += "<br></br><br></br>";
                    }
                    else
                    {
                        body += "\r\n\r\n";
                    }
                    body += footer;
                }
            }

            if (Settings.SendEmailsUsingService)
            {
                var notification = Notification.CreateNew(name, email, subject, body, htmlBodyisHTML, null, "", fromEmailAddress, fromEmailName);
                ServiceLocator.NotificationService.Add(notification);
            }
            else
            {
                EmailClient.SendEmail(email, name, subject, body, settings, htmlBodyisHTML, fromEmailAddress, fromEmailName);
            }
        }

        /// <summary>
        /// The status text returned by the inner SendText goes into the history entry. It is empty
        /// when sending is queued, done asynchronously, or skipped for missing settings.
        /// </summary>
        public static void SendText(Juror juror, string message, long poolJurorId, bool async)
        {
            if (!Settings.NotifyJurorExcusalStatus) return;
            var status = SendText(juror.TextingNumber, message, async);
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "TEXT SENT: " + status, message, poolJurorId);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
        }

        /// <summary>
        /// Sends nothing when the subject or body is blank, or when the juror has not opted into
        /// email. pj.Juror must be set.
        /// </summary>
        public static void NotifyJurorEmail(PoolJuror pj, string subject, string body)
        {
            if (string.IsNullOrWhiteSpace(subject) || string.IsNullOrWhiteSpace(body)) return;
            if (pj.Juror.NotifyViaEmail)
            {
                SendEmail(pj.Juror, subject, ReplaceEmailTextVariables(pj, body), pj.Id);
            }
        }

        /// <summary>
        /// Replaces {jurorid} (0 when JurorId is null), {firstname} and {lastname}. String.Replace
        /// with a null new value removes the placeholder, so a missing Juror leaves the name
        /// placeholders empty.
        /// </summary>
        private static string ReplaceEmailTextVariables(PoolJuror pj, string body)
        {
            body = body.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
            body = body.Replace("{firstname}", pj.Juror?.FirstName);
            body = body.Replace("{lastname}", pj.Juror?.LastName);
            return body;
        }

        /// <summary>
        /// The same opt-in pattern as NotifyJurorEmail, using NotifyViaText. It always sends
        /// synchronously.
        /// </summary>
        public static void NotifyJurorText(PoolJuror pj, string message)
        {
            if (string.IsNullOrWhiteSpace(message)) return;
            if (pj.Juror.NotifyViaText)
            {
                SendText(pj.Juror, ReplaceEmailTextVariables(pj, message), pj.Id, false);
            }
        }

        /// <summary>
        /// Returns "" without sending when the texting number or user name is blank. When a
        /// standard text footer exists, a period is added if the message lacks one. For example,
        /// "See you Monday" with footer F becomes "See you Monday. F".
        /// </summary>
        public static string SendText(string phone, string message, bool async)
        {
            if (Settings.TextingPhoneNumber.IsEmpty() || Settings.TextingUserName.IsEmpty() || Settings.TextingPhoneNumber.IsEmpty()) return "";
            message = message.NullSafeTrim();

            if (!Lookups.GetTextMessage(TextMessages.Standard).IsEmpty())
            {
                if (!message.EndsWith(".")) message += ".";
                message = message + " " + Lookups.GetTextMessage(TextMessages.Standard);
            }

            // Texts are queued under the same SendEmailsUsingService flag that governs emails.
            if (Settings.SendEmailsUsingService)
            {
                var notification = Notification.CreateNew(phone, message);
                ServiceLocator.NotificationService.Add(notification);
                return "";
            }

            // Credentials are applied on every call before sending. Only the synchronous path
            // returns the provider's status string.
            Texting.Init(Settings.TextingUserName, Settings.TextingPassword, Settings.TextingSubAccountID, Settings.TextingPhoneNumber);
            if (async)
            {
                Texting.SendTextAsync(phone, message);
                return "";
            }
            else
            {
                return Texting.SendText(phone, message);
            }
        }



        /// <summary>
        /// A null date formats as DateTime.MinValue. Day names, month names and the AM/PM marker
        /// follow the current culture; for example, day 22 at 15:05 ends in "22nd, at 3:05 PM".
        /// </summary>
        public static string GetDateFormat(DateTime? date)
        {
            return date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date) + ", at " + date.GetValueOrDefault().ToString("h:mm tt");
        }

        public static string GetDateFormatLessTime(DateTime? date)
        {
            return date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date);
        }

        public static string GetDateFormatLessDayOfWeek(DateTime? date)
        {
            return date.GetValueOrDefault().ToString("MMMM d") + GetDaySuffix(date) + ", at " + date.GetValueOrDefault().ToString("h:mm tt");
        }

        /// <summary>
        /// Days 1, 21 and 31 get "st", 2 and 22 get "nd", and 3 and 23 get "rd". The checks for 11,
        /// 12 and 13 send those days to "th".
        /// </summary>
        public static string GetDaySuffix(DateTime? date)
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
    }
}
