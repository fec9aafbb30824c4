/*
 * Turns a juror's web excusal or postponement request into a text description, checks it against
 * settings, and records it. The checks cover cutoff days, allowed weekdays, blackout dates and
 * date range, required documents and postponement limits. BuildRequest assembles the description
 * and hands it to SaveRequest, which runs the checks and routes the request either to the excuse
 * queue or to the postponement path. Postponement queues, approves and persists the excuse, may
 * move the juror into an existing pool that starts on the new date, and sends notifications.
 * Results come back as strings: an "Error:" message, "postpone" plus the date, or the built
 * description when the request was queued as an excuse.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.Web.Models.Utilities
{
    public static class ExcusalRequest
    {

        /// <summary>
        /// Returns an error message, the postponement result, or the description text. The email
        /// line is written before the reason check, but an empty selection returns its error before
        /// anything is saved.
        /// </summary>
        public static string BuildRequest(ExcusalRequestSubmitModel model, JurorValidate validate)
        {
            PoolJuror pj = validate.PoolJuror;

            StringBuilder sb = new StringBuilder();

            sb.Append("Pool ID: ").Append(pj.PoolId).AppendLine();
            sb.Append("Juror Number: ").Append(pj.JurorNumber).AppendLine();


            if (!string.IsNullOrWhiteSpace(model.email))
            {
                sb.Append("Email: ").AppendLine(model.email);
            }

            if (string.IsNullOrWhiteSpace(model.selected))
            {
                return "Error: Must select an excused reason and fill out additional information if available.";
            }

            // The selected reason is cut by Truncate(80) and gets "..." when longer than 80
            // characters, so a 95-character reason prints its shortened form plus the ellipsis.
            sb.Append(model.selected?.Truncate(80)).AppendLine(model.selected?.Length > 80 ? "..." : "");

            var extraDict = ProcessExtraInfo(model);


            // Only extra info whose base key equals the selected reason is included. It is capped
            // with Truncate(1497), and an ellipsis is added once it passes 1500 characters.
            if (extraDict.ContainsKey(model.selected))
            {
                sb.Append(extraDict[model.selected]?.Truncate(1497)).AppendLine(extraDict[model.selected]?.Length > 1500 ? "..." : "");
            }

            if (model.file?.Buffer?.Length > 0)
            {
                sb.AppendLine("Web Excuse Document Attached");
            }

            // The builder is passed in so SaveRequest can store its current text. A null or blank
            // result means the request was queued as an excuse, and the description itself is
            // returned.
            string checkDaysPostponed = SaveRequest(model, validate, sb);

            if (!string.IsNullOrWhiteSpace(checkDaysPostponed))
            {
                return checkDaysPostponed;
            }

            return sb.ToString();

        }

        /// <summary>
        /// Merges form extras by base key: the [DATE] and [EXTRA] markers are stripped, and values
        /// that land on the same key are joined with a newline. So "Illness" and "Illness[DATE]"
        /// become one "Illness" entry holding both values.
        /// </summary>
        private static Dictionary<string, string> ProcessExtraInfo(ExcusalRequestSubmitModel model)
        {
            var extraDict = new Dictionary<string, string>();

            //need to process Extra data since dates have a [DATE] key, need to add this to message
            foreach (string key in model.Extra.Keys)
            {
                string chkKey = key.Replace("[DATE]", "").Replace("[EXTRA]", "");

                if (extraDict.ContainsKey(chkKey))
                {
                    extraDict[chkKey] += Environment.NewLine + model.Extra[key];
                }
                else
                {
                    extraDict.Add(chkKey, model.Extra[key]);
                }
            }

            return extraDict;
        }

        /// <summary>
        /// True means the request falls inside the cutoff window before the panel or pool start and
        /// must be refused.
        /// </summary>
        private static bool IsDaysBefore(JurorValidate validate)
        {
            if (validate.IsPanel)
            {
                return IsDaysBeforePanelDate(validate.PanelJuror);
            }
            else
            {
                return IsDaysBeforePoolDate(validate.PoolJuror);
            }
        }

        /// <summary>
        /// With the setting at 3 and a pool starting 2.5 days from now, 2.5 &lt; 3 gives true. A
        /// setting of 0 or less, or no start date, always gives false.
        /// </summary>
        private static bool IsDaysBeforePoolDate(PoolJuror poolJuror)
        {
            if (JuryCache.Settings.DaysBeforePoolDateExcuseRequestAllowed > 0 && poolJuror.Pool?.StartDate != null)
            {
                return (poolJuror.Pool.StartDate.GetValueOrDefault().Subtract(DateTime.Now).TotalDays < JuryCache.Settings.DaysBeforePoolDateExcuseRequestAllowed && JuryCache.Settings.DaysBeforePoolDateExcuseRequestAllowed > 0);
            }

            return false;
        }


        /// <summary>
        /// Same rule as the pool check, using the panel's start date and the panel-specific day
        /// setting.
        /// </summary>
        private static bool IsDaysBeforePanelDate(PanelJuror panelJuror)
        {
            if (JuryCache.Settings.DaysBeforePanelDateExcuseRequestAllowed > 0 && panelJuror.Panel?.StartDate != null)
            {
                return (panelJuror.Panel.StartDate.GetValueOrDefault().Subtract(DateTime.Now).TotalDays < JuryCache.Settings.DaysBeforePanelDateExcuseRequestAllowed && JuryCache.Settings.DaysBeforePanelDateExcuseRequestAllowed > 0);
            }

            return false;
        }

        /// <summary>
        /// Checks run in order: cutoff window, postponement date, then required document. The first
        /// failure returns its message and nothing is saved.
        /// </summary>
        public static string SaveRequest(ExcusalRequestSubmitModel model, JurorValidate validate, StringBuilder sb)
        {
            var selectedStatus = JurorStatus.Items.Find(x => string.Equals(x.WebGroupDescription, model.selected, StringComparison.CurrentCultureIgnoreCase));
            DateTime? postone = null;

            int days = validate.IsPanel ? JuryCache.Settings.DaysBeforePanelDateExcuseRequestAllowed : JuryCache.Settings.DaysBeforePoolDateExcuseRequestAllowed; //this is just for error message

            DateTime? poolStart = validate.IsPanel? validate.PanelJuror.Panel?.StartDate : validate.PoolJuror.Pool?.StartDate;

            string dateRange = validate.IsPanel ? "panel" : "pool"; //this is just for error message

            if (IsDaysBefore(validate))
            {
                // A configured cutoff message has its {daysbefore} and {startdate} placeholders
                // filled from the panel or pool day setting and start date. Otherwise the built-in
                // text is used.
                if (!string.IsNullOrWhiteSpace(JuryCache.Settings.ExcusalRequestCutOffMessage))
                {
                    return "Error: " + JuryCache.Settings.ExcusalRequestCutOffMessage.Replace("{daysbefore}", days.ToString()).Replace("{startdate}", ReportingStatus.FormatDate(poolStart.GetValueOrDefault(), true));
                }
                else
                {
                    return $"Error: Requests can only be made {days} days before the {dateRange} start date ({poolStart}).";
                }
            }

            PoolJuror pj = validate.PoolJuror;

            //determine if its a postpone type
            if (selectedStatus != null && selectedStatus.Reschedule.GetValueOrDefault())
            {
                if (DateTime.TryParse(model.Extra[model.selected + "[DATE]"], out DateTime dtPostpone))
                {
                    // The weekday is checked before the date range, so a wrong weekday reports the
                    // valid days instead of a date error.
                    if (!AllowDeferredDay(pj, dtPostpone.DayOfWeek))
                    {
                        return "Error: Invalid day of the week selected. Valid days are: " + ValidDeferredDays(pj, dtPostpone.DayOfWeek);
                    }

                    // An accepted date must be outside the blackout list and within
                    // PostponeStartDate to PostponeEndDate inclusive. A non-empty DateOverMaxCount
                    // result is returned as the error message.
                    if (!WebSettings.BlackOutDates.Contains(dtPostpone) && WebSettings.PostponeStartDate <= dtPostpone && WebSettings.PostponeEndDate >= dtPostpone)
                    {
                        postone = dtPostpone;

                        var dateCount = WebSettings.DateOverMaxCount(dtPostpone, pj.JurorId.GetValueOrDefault());

                        if (!string.IsNullOrWhiteSpace(dateCount))
                        {
                            return dateCount;
                        }
                    }
                    else
                    {
                        return "Error: Invalid date selected.";
                    }
                }
                else
                {
                    return "Error: Invalid date selected.";
                }
            }

            //check if status needs document uploaded
            if (selectedStatus != null && selectedStatus.WebRequireDocument.GetValueOrDefault() && (model.file?.Buffer?.Length ?? 0) == 0) return "Error: Document is required for current selection.";



            // The stored description is capped with Truncate(2496), and "..." is added only once
            // the text exceeds 2499 characters.
            string description = sb.ToString().Truncate(2496) + (sb.ToString().Length > 2499 ? "..." : "");
            // postone stays null unless a Reschedule status passed the date checks, and that
            // decides between postponing and queuing an excuse.
            return PostponeOrExcuseQueue(model, pj, description, selectedStatus, postone);
        }

        /// <summary>
        /// Resolves the pool type by loading the juror's pool and looking up its type in the cache.
        /// pt stays null when the pool ID, pool or cached type is missing, and the settings then
        /// decide with a null pool type.
        /// </summary>
        private static bool AllowDeferredDay(PoolJuror pjj, DayOfWeek dow)
        {
            PoolType pt = null;

            if (pjj != null && pjj.PoolId.GetValueOrDefault() > 0)
            {
                var p = ServiceLocator.PoolService.ById(pjj.PoolId.GetValueOrDefault());
                if (p != null && p.PoolTypeId.GetValueOrDefault() > 0)
                {
                    if (JuryCache.PoolTypes.ContainsKey(p.PoolTypeId.GetValueOrDefault()))
                    {
                        pt = JuryCache.PoolTypes[p.PoolTypeId.GetValueOrDefault()];
                    }
                }
            }

            return JuryCache.Settings.AllowDeferredDay(dow, pt);
        }

        /// <summary>
        /// Builds the list of valid days for the error message, using the pool type's own days when
        /// it has them and the global setting otherwise.
        /// </summary>
        private static string ValidDeferredDays(PoolJuror pjj, DayOfWeek dow)
        {
            PoolType pt = null;

            if (pjj != null && pjj.PoolId.GetValueOrDefault() > 0)
            {
                var p = ServiceLocator.PoolService.ById(pjj.PoolId.GetValueOrDefault());
                if (p != null && p.PoolTypeId.GetValueOrDefault() > 0)
                {
                    if (JuryCache.PoolTypes.ContainsKey(p.PoolTypeId.GetValueOrDefault()))
                    {
                        pt = JuryCache.PoolTypes[p.PoolTypeId.GetValueOrDefault()];
                    }
                }
            }

            if (pt != null && pt.HasDeferredDays)
            {
                return MapDays(pt.AllowedDeferredDays);
            }

            return MapDays(JuryCache.Settings.AllowedDeferredDays);
        }

        /// <summary>
        /// Maps one-letter day codes to names in Monday-to-Sunday order, with r for Thursday and n
        /// for Sunday. "mwf" gives "mon,wed,fri", and a string with none of the codes gives an
        /// empty result.
        /// </summary>
        private static string MapDays(string days)
        {
            string ds = "";
            if (days.Contains("m")) ds += "mon,";
            if (days.Contains("t")) ds += "tue,";
            if (days.Contains("w")) ds += "wed,";
            if (days.Contains("r")) ds += "thur,";
            if (days.Contains("f")) ds += "fri,";
            if (days.Contains("s")) ds += "sat,";
            if (days.Contains("n")) ds += "sun,";

            ds = ds.TrimEnd(',');

            return ds;
        }

        /// <summary>
        /// With a postponement date, the juror's postponement count over the configured past months
        /// is first checked against MaxPostponeCount. With a maximum of 2 and a count of 2, the
        /// request is refused with the lookup message or the default text.
        /// </summary>
        private static string PostponeOrExcuseQueue(ExcusalRequestSubmitModel model, PoolJuror poolJuror, string description, JurorStatus status, DateTime? date)
        {
            if (date != null)
            {
                var count = poolJuror.Juror.GetCustomPostPonedCount(JuryCache.Settings.PostponePrevMonths, JuryCache.Settings.IncludeFTAsInPostponeCount);

                if (count >= JuryCache.Settings.MaxPostponeCount)
                {
                    var max = JuryCache.Lookups.GetByNameAndValue("WebExcusal", "PostponesExceededMessage")?.Description;

                    var message = string.IsNullOrWhiteSpace(max) ? "You have exceeded the number of postponements allowed. You cannot be postponed using this system." : max;

                    return "Error: " + message;
                }

                return Postpone(model, poolJuror, description, date, status);
            }
            else
            {
                // Returning null tells BuildRequest to hand back the description instead of an
                // error.
                ExcuseQueue(model, poolJuror, description, status, date);
                return null;
            }
        }

        /// <summary>
        /// With an uploaded file, the queue entry gets the document bytes, its extension and
        /// image-save preferences, and false is passed for the permanent flag. Without a file, the
        /// form's permanent choice is passed. A null status is queued with ID 0, and the juror is
        /// saved before the excuse notification goes out.
        /// </summary>
        private static void ExcuseQueue(ExcusalRequestSubmitModel model, PoolJuror poolJuror, string description, JurorStatus status, DateTime? date)
        {
            //add juror to excused queue
            if (model.file?.Buffer?.Length > 0)
            {
                var props = new DocumentImageSaveProps(JuryCache.Settings.Prefs);
                var Extension = Path.GetExtension(model.file.FileName);
                poolJuror.Juror.AddToExcuseQueue(description, poolJuror.Id, model.file.Buffer, Extension, props, "WEB", status?.Id ?? 0, date, false);
            }
            else
            {
                poolJuror.Juror.AddToExcuseQueue(description, poolJuror.Id, "WEB", status?.Id ?? 0, date, model.permanent);
            }

            //save juror
            ServiceLocator.JurorManagementService.SaveJuror(poolJuror.Juror);

            //notify juror
            NotifyJurorExcuse(poolJuror);
        }

        /// <summary>
        /// Reached only with a status that passed the Reschedule check, so status is non-null here.
        /// The excuse is first queued, saved and its notice sent. Then the juror's status and dates
        /// are set and the queue entry is approved for this pool juror.
        /// </summary>
        private static string Postpone(ExcusalRequestSubmitModel model, PoolJuror pj, string description, DateTime? date, JurorStatus status)
        {
            ExcuseQueue(model, pj, description, status, date);

            //set juror to status
            pj.Juror.JurorStatusId = status.Id;

            pj.Juror.ExcuseStartDate = pj.Pool.StartDate;

            pj.Juror.PostPonedDate = date;

            pj.Juror.ExcusePermanently = model.permanent;

            pj.Juror.ApprovedExcuseQueue(pj.Id);

            string sChanges = "";

            if (model.permanent)
            {
                sChanges = " - Permanently";
            }
            else
            {
                // The end date is read after ApprovedExcuseQueue has run for this pool juror.
                sChanges = status.Description + " - Start: " + pj.Juror.ExcuseStartDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " End: " + pj.Juror.ExcuseEndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            }

            pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Excused", sChanges, pj.Id, 0, status.Id);

            // The pool juror's cached excuse flags, description and status are recomputed from the
            // juror just changed before both records are persisted.
            pj.Excused = pj.IsExcused;
            pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
            pj.ExcuseDesc = pj.GetExcuseDesc();
            pj.PoolJurorStatusId = status.Id;

            pj.OnIsExcusedChanged();

            ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);

            // Moving to a pool that starts on the postponed date relies on the status and
            // PostPonedDate set above, so it must run after them.
            CheckForRescheduleExistingPool(pj);

            NotifyJurorPostpone(pj);

            // "postpone" followed by the formatted date is what BuildRequest returns on success.
            // date.Value is non-null on this path.
            return "postpone" + Reporting.FormatDate(date.Value, false);
        }


        /// <summary>
        /// Fills the postponement date, juror ID and names into the email, history email and text
        /// templates, and blanks the reason and approval placeholders. Any exception is logged and
        /// swallowed, so the already saved postponement still returns its result.
        /// </summary>
        private static void NotifyJurorPostpone(PoolJuror pj)
        {
            try
            {
                string sDate = JuryCache.GetDateFormatLessTime(pj.Juror.PostPonedDate.GetValueOrDefault());
                string sEmail = JuryCache.Lookups.GetEmailMessage(EmailMessages.PostponeEmail);
                string sEmailWithHistory = JuryCache.Lookups.GetEmailMessage(EmailMessages.PostponeEmailWithHistory);

                sEmail = sEmail.Replace("{postponedate}", sDate);
                sEmail = sEmail.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                sEmail = sEmail.Replace("{firstname}", pj.Juror?.FirstName);
                sEmail = sEmail.Replace("{lastname}", pj.Juror?.LastName);
                sEmail = sEmail.Replace("{reason}", "");
                sEmail = sEmail.Replace("{approvedbymessage}", "");

                sEmailWithHistory = sEmailWithHistory.Replace("{postponedate}", sDate);
                sEmailWithHistory = sEmailWithHistory.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                sEmailWithHistory = sEmailWithHistory.Replace("{firstname}", pj.Juror?.FirstName);
                sEmailWithHistory = sEmailWithHistory.Replace("{lastname}", pj.Juror?.LastName);
                sEmailWithHistory = sEmailWithHistory.Replace("{reason}", "");
                sEmailWithHistory = sEmailWithHistory.Replace("{approvedbymessage}", "");

                JuryCache.NotifyJurorEmail(pj, sEmail, sEmailWithHistory);

                string sText = JuryCache.Lookups.GetTextMessage(TextMessages.PostponeText);

                sText = sText.Replace("{postponedate}", sDate);
                sText = sText.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                sText = sText.Replace("{firstname}", pj.Juror?.FirstName);
                sText = sText.Replace("{lastname}", pj.Juror?.LastName);
                sText = sText.Replace("{reason}", "");
                sText = sText.Replace("{approvedbymessage}", "");

                JuryCache.NotifyJurorText(pj, sText);

            }
            catch (Exception ex)
            {
                Startup.LogError(ex);
            }
        }

        /// <summary>
        /// Sends the excuse email, history email and text templates as stored, with no placeholders
        /// filled. Failures are logged and do not stop the request.
        /// </summary>
        private static void NotifyJurorExcuse(PoolJuror pj)
        {
            try
            {

                string sEmail = JuryCache.Lookups.GetEmailMessage(EmailMessages.ExcuseEmail);
                string sEmailWithHistory = JuryCache.Lookups.GetEmailMessage(EmailMessages.ExcuseEmailWithHistory);

                JuryCache.NotifyJurorEmail(pj, sEmail, sEmailWithHistory);

                string sText = JuryCache.Lookups.GetTextMessage(TextMessages.ExcuseText);

                JuryCache.NotifyJurorText(pj, sText);

            }
            catch (Exception ex)
            {
                Startup.LogError(ex);
            }
        }

        /// <summary>
        /// Runs only when auto-move is on and the juror has a nonzero, non-FTA Reschedule status
        /// and a set postponement date. Pool type ID 0 goes into the search unless postponements
        /// must stay in the same pool type.
        /// </summary>
        private static void CheckForRescheduleExistingPool(PoolJuror pj)
        {
            if (!JuryCache.Settings.AutoMoveRescheduleJurorsWhenPoolExists) return;
            if (pj is null || pj.Juror is null || pj.Juror.JurorStatusId.GetValueOrDefault() == 0 || pj.Juror.PostPonedDate.GetValueOrDefault() == DateTime.MinValue) return;

            var statusPostpone = JurorStatus.Items.Find(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault());
            if (statusPostpone is null || statusPostpone.Id == 0 || statusPostpone.IsFTA || !statusPostpone.Reschedule.GetValueOrDefault()) return;

            var poolTypeId = (long)0;
            if (JuryCache.Settings.KeepPostponementsInSamePoolType)
            {
                poolTypeId = ServiceLocator.VenireService.GetPoolTypeFromPoolJurorID(pj.Id);
            }

            // Start and end are both set to the postponed date, and the search is told to match on
            // pool start date rather than creation date.
            PoolSearchFilter filter = new PoolSearchFilter()
            {
                StartDate = pj.Juror.PostPonedDate.GetValueOrDefault(),
                EndDate = pj.Juror.PostPonedDate.GetValueOrDefault(),
                SearchStartDateInsteadofCreateDate = true,
                PoolTypeId = poolTypeId
            };

            var pools = ServiceLocator.VenireService.SearchPools(filter);

            if (pools is null || pools.Count == 0) return;

            Pool poolToUse = null;

            // A single match is used only if it lies in the juror's jurisdiction and district.
            // With several matches, the highest qualifying pool ID wins, and with none the juror
            // stays where they are.
            if (pools.Count == 1)
            {
                poolToUse = pools[0];

                if (!ServiceLocator.VenireService.IsPoolInJurorsJurisdictionAndDistrict(poolToUse, pj.Juror))
                {
                    return;
                }
            }
            else
            {
                foreach (var pool in pools.OrderByDescending(t => t.Id))
                {
                    if (ServiceLocator.VenireService.IsPoolInJurorsJurisdictionAndDistrict(pool, pj.Juror))
                    {
                        poolToUse = pool;
                        break;
                    }
                }

                if (poolToUse is null) return;
            }

            // The pool is reloaded by ID and its PoolJurors list is searched for this juror. An
            // entry with juror ID 0 counts as no match.
            poolToUse = ServiceLocator.PoolService.ById(poolToUse.Id);

            var poolJuror = poolToUse.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());

            if (poolJuror != null && poolJuror.JurorId.GetValueOrDefault() == 0)
            {
                poolJuror = null;
            }

            // With no existing record, a new pool juror copies the juror, pool dates and payment
            // choices and records the pool moved from. It also keeps the original pool chain:
            // moving from pool 10 with no original pool sets OrigPoolId to 10, while an existing
            // original of 5 is carried over.
            if (poolJuror is null)
            {
                var newPoolJuror = PoolJuror.CreateNew(pj.Juror);

                newPoolJuror.Juror = pj.Juror;
                newPoolJuror.PoolStartDate = poolToUse.StartDate;
                newPoolJuror.PoolEndDate = poolToUse.EndDate;
                newPoolJuror.JurorId = pj.JurorId.GetValueOrDefault();
                newPoolJuror.EmployeerPaidDays = pj.EmployeerPaidDays ?? JuryCache.Settings.DefaultEmployerPaidDays;
                newPoolJuror.EmployeerPaid = pj.EmployeerPaid;
                newPoolJuror.DonatePay = pj.DonatePay;
                newPoolJuror.DonatePayToId = pj.DonatePayToId;
                newPoolJuror.DoesNotWantToReceivePayment = pj.DoesNotWantToReceivePayment;
                newPoolJuror.MovedFromPoolId = pj.PoolId.GetValueOrDefault();

                newPoolJuror.Excused = newPoolJuror.IsExcused;
                newPoolJuror.ExcusedNotPaid = newPoolJuror.IsExcusedAndNotPaid;
                newPoolJuror.ExcuseDesc = newPoolJuror.GetExcuseDesc();

                if (newPoolJuror.Excused.GetValueOrDefault())
                {
                    newPoolJuror.PoolJurorStatusId = newPoolJuror.StatusId;
                }

                if (pj.OrigPoolId.GetValueOrDefault() == 0)
                {
                    newPoolJuror.OrigPoolId = newPoolJuror.MovedFromPoolId;
                }
                else
                {
                    newPoolJuror.OrigPoolId = pj.OrigPoolId.GetValueOrDefault();
                }

                poolToUse.PoolJurors.Add(newPoolJuror);
                // The juror number is one past the pool's current maximum, taken after the new
                // record is added to the pool, so a maximum of 42 gives 43.
                newPoolJuror.JurorNumber = ServiceLocator.VenireService.GetMaxJurorNumberForPool(poolToUse) + 1;
                newPoolJuror.PoolId = poolToUse.Id;

                newPoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(newPoolJuror);

                pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools",
                "Changed From PoolID: " + (pj.PoolId ?? 0).ToString() +
                 " To Pool " + poolToUse.Id +
                (JuryCache.Settings.ShowPoolDescriptionInGrid ? " " + poolToUse.Description.NullSafeTrim() : "") + "; Juror Number " + (newPoolJuror.JurorNumber ?? 0), newPoolJuror.Id, 0, 0);

                newPoolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);

                // The old pool juror is deactivated and pointed at the new pool only after the new
                // record and the juror are saved.
                pj.Active = false;
                pj.MovedToPoolId = poolToUse.Id;

                pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            }
            else if (poolJuror.Id != pj.Id) //cant move us same pool, also we dont want to override current jurors settings
            {
                poolJuror.Active = true;
                poolJuror.MovedToPoolId = null;
                poolJuror.PoolStartDate = poolToUse.StartDate;
                poolJuror.PoolEndDate = poolToUse.EndDate;

                poolJuror.Excused = poolJuror.IsExcused;
                poolJuror.ExcusedNotPaid = poolJuror.IsExcusedAndNotPaid;
                poolJuror.ExcuseDesc = poolJuror.GetExcuseDesc();

                if (poolJuror.Excused.GetValueOrDefault())
                {
                    poolJuror.PoolJurorStatusId = poolJuror.StatusId;
                }
                else
                {
                    poolJuror.PoolJurorStatusId = 0;
                }

                poolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);

                pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools",
                "Changed From PoolID: " + (pj.PoolId ?? 0).ToString() +
                 " To Pool " + poolToUse.Id +
                (JuryCache.Settings.ShowPoolDescriptionInGrid ? " " + poolToUse.Description.NullSafeTrim() : "") + "; Juror Number " + (poolJuror.JurorNumber ?? 0), poolJuror.Id, 0, 0);

                poolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);
                poolJuror.OnIsExcusedChanged();

                pj.Active = false;
                pj.MovedToPoolId = poolToUse.Id;

                pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            }
        }
    }
}
