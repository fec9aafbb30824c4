/*
 * Juror is a change-tracked domain entity that holds a person's identity, mailing and residential
 * address, contact details, status and excuse dates, along with three child collections: documents
 * with their page images, history entries, and notes. Every stored-field setter goes through
 * OnPropertyChanged, which marks the entity Dirty and raises PropertyChanged, and ClearDirty
 * resets those flags across the whole child graph. Excuse periods come from the
 * ExcuseStartDate/ExcuseEndDate pair plus the comma-separated DateRanges text, reparsed on each
 * read of ExcuseDates and compared with service periods by the IsInDateRange and
 * IsPartiallyInDateRange families. Excuse requests are queued as notes, optionally with uploaded
 * PDF or TIFF pages split into document images, and are later approved or denied through
 * UpdateExcuseQueue. UpdateDomainEntity merges one juror into another by child Id, and an entity
 * can be copied through its DTO or round-tripped through XML.
 */
namespace Jury.Domain.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.Serialization;

    using Jury.Infrastructure.CrossCutting.Utilities;
    using Jury.Infrastructure.CrossCutting.Utilities.Imaging;
    using Jury.Infrastructure.CrossCutting.Utilities.PDFToTif;
    using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

    /// <summary>
    /// Raises PropertyChanged for each stored field that changes. Derived read-only values such as
    /// FullName, StatDesc and NotifyBy are announced only when a caller invokes the matching
    /// On...Changed method.
    /// </summary>
    public class Juror : INotifyPropertyChanged, ICoreLib
    {
        /// <summary>
        /// Assigns auto properties directly instead of going through tracked setters, so a new
        /// Juror starts with Dirty false, a fresh InstanceID and three empty child collections. The
        /// add methods rely on those collections being non-null.
        /// </summary>
        public Juror()
        {
            this.InstanceID = Guid.NewGuid();

            this.Documents = new ObservableCollection<Document>();
            this.Histories = new ObservableCollection<History>();
            this.Notes = new ObservableCollection<Note>();
        }

        /// <summary>
        /// Sets its defaults through the tracked setters, so unlike the bare constructor the
        /// returned juror is already marked Dirty. LoadStatus starts as CREATED.
        /// </summary>
        public static Juror CreateNew()
        {
            var juror = new Juror();
            juror.Active = true;
            juror.ExcusePermanently = false;
            juror.NotificationLevel = (int)JurorNotificationLevel.NONE;

            juror.LoadStatus = "CREATED";


            return juror;
        }

        /// <summary>
        /// Builds on the parameterless CreateNew, replaces LoadStatus with ADDED, then copies the
        /// staged identity, address and contact fields. Anything the stage copy does not touch
        /// keeps the CreateNew defaults.
        /// </summary>
        public static Juror CreateNew(JurorStage jurorStage)
        {
            var newJuror = CreateNew();
            newJuror.LoadStatus = "ADDED";
            newJuror.UpdateAllFieldsFromJurorStage(jurorStage);

            return newJuror;
        }

        /// <summary>
        /// FullName is computed, so no setter raises its change notice; this method raises it on
        /// demand. Unlike OnPropertyChanged it leaves Dirty untouched.
        /// </summary>
        public void OnFullNameChanged()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("FullName"));
        }
        /// <summary>
        /// Raises the same kind of on-demand notice for the computed StatDesc, for use after
        /// JurorStatusId or the shared status list changes. Dirty is not touched.
        /// </summary>
        public void OnStatDescChanged()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("StatDesc"));
        }


        /// <summary>
        /// This is a plain property outside the change-tracking pattern, so setting it neither
        /// marks Dirty nor raises PropertyChanged. LastExcusedByID filters histories by this value,
        /// so it must hold the pool of interest before that property is read.
        /// </summary>
        public long LoadedPoolID { get; set; }

        /// <summary>
        /// Returns the CreateByUserId of the last history entry, in collection order rather than by
        /// date, whose PoolId equals LoadedPoolID and whose description reads 'juror excused' after
        /// trimming and lower-casing. The result is 0 when the juror has no status (null or 0) or
        /// when no entry matches.
        /// </summary>
        public long LastExcusedByID
        {
            get
            {
                if ((JurorStatusId.GetValueOrDefault() == 0)) return 0;
                var items = Histories.Where(t => t.PoolId == LoadedPoolID && t.Description.NullSafeTrimToLower() == "juror excused");
                var item = items.LastOrDefault();
                if (item == null) return 0;
                return item.CreateByUserId;
            }
        }

        /// <summary>
        /// Looks up the description of JurorStatusId in the shared JurorStatus.Items list. It
        /// returns an empty string when there is no status or the list is null or empty, but null
        /// when the list is loaded and no item carries that Id.
        /// </summary>
        public string StatDesc
        {
            get
            {
                if ((JurorStatusId.GetValueOrDefault() > 0))
                    if (JurorStatus.Items != null && JurorStatus.Items.Count > 0)
                        return JurorStatus.Items.Where(t => t.Id == JurorStatusId.GetValueOrDefault()).FirstOrDefault()?.Description;
                return "";
            }
        }
        /// <summary>
        /// Presents the excuse end as the first day after the excuse: the getter adds one day to
        /// ExcuseEndDate and the setter subtracts one. Setting the 10th of a month stores the 9th
        /// and reads back as the 10th, with the time of day kept.
        /// </summary>
        public DateTime? PostPonedDate
        {
            get
            {
                // A null ExcuseEndDate reads as DateTime.MinValue here, so both null and MinValue
                // give null instead of the day after MinValue.
                if (ExcuseEndDate.GetValueOrDefault() == DateTime.MinValue) return null;
                return ExcuseEndDate.GetValueOrDefault().AddDays(1);
            }
            set
            {
                // Null or MinValue clears ExcuseEndDate. This also keeps AddDays(-1) from being
                // applied to MinValue, which would throw ArgumentOutOfRangeException.
                if (value.GetValueOrDefault() == DateTime.MinValue)
                    ExcuseEndDate = null;
                else
                    ExcuseEndDate = value.GetValueOrDefault().AddDays(-1);
                // The ExcuseEndDate setter has already marked Dirty and raised its own notice;
                // this adds the notice under the derived PostPonedDate name.
                OnPropertyChanged("PostPonedDate");
            }
        }

        /// <summary>
        /// Builds a display label from the three NotifyVia flags, checking the combined case first
        /// because it implies both of the others. It returns an empty string when neither channel
        /// is usable, and assigning the property changes nothing because the label is always
        /// derived.
        /// </summary>
        public string NotifyBy
        {
            get
            {
                string notifyBy = "";

                if (NotifyViaEmailAndText)
                    notifyBy = "Text and Email";
                else if (NotifyViaText)
                    notifyBy = "Text";
                else if (NotifyViaEmail)
                    notifyBy = "Email";

                return notifyBy;
            }
            set
            {

            }
        }
        /// <summary>
        /// Raises an on-demand notice for the derived NotifyBy label, which depends on
        /// NotificationLevel, Email and TextingNumber. Dirty is not touched.
        /// </summary>
        public void OnNotifyByChanged()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("NotifyBy"));
        }

        /// <summary>
        /// Accepts Email only when MailAddress parses the trimmed value and the parsed Address
        /// equals that trimmed text exactly. Input that carries a display name in angle brackets
        /// therefore fails, because Address holds only the bare address.
        /// </summary>
        public bool HasValidEmail
        {

            get
            {
                // Null or empty is rejected before parsing, and any exception MailAddress throws
                // for malformed text is turned into false below.
                if (Email.IsEmpty()) return false;
                try
                {
                    MailAddress m = new MailAddress(Email.NullSafeTrim());
                    if (m.Address != Email.NullSafeTrim()) return false;
                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// True only when HasValidEmail passes and NotifyLevel is Email or EmailAndText. A valid
        /// address with a text-only level gives false, and so does an email-allowing level with a
        /// malformed address.
        /// </summary>
        public bool SendEmail
        {

            get
            {
                if (!HasValidEmail) return false;
                if (NotifyLevel == JurorNotificationLevel.Email || NotifyLevel == JurorNotificationLevel.EmailAndText) return true;
                return false;
            }
        }

        /// <summary>
        /// Rebuilt on every read, so each access reparses DateRanges and returns fresh DateRange
        /// objects; cache the result when looping. The first entry is always the
        /// ExcuseStartDate/ExcuseEndDate pair, even when both are null.
        /// </summary>
        public List<DateRange> ExcuseDates
        {
            get
            {
                List<DateRange> lstDates = new List<DateRange>();

                // Added without validation or a duplicate check. Null dates later reach the
                // comparisons as DateTime.MinValue through GetValueOrDefault.
                lstDates.Add(new DateRange(ExcuseStartDate, ExcuseEndDate));
                DateTime sd;
                DateTime ed;
                bool duplicated = false;

                if (!DateRanges.IsEmpty())
                {
                    string sdStr;
                    string edStr;
                    // Entries are separated by commas, and each is either a single date or 'start
                    // - end'. For text shaped like 'd1 - d2, d3', the list gains the range d1–d2
                    // and the one-day range d3–d3.
                    string[] dates = DateRanges.Split(',');
                    if (dates != null && dates.Count() > 0)
                    {
                        foreach (string date in dates)
                        {
                            string[] d = date.Split('-');
                            // An entry that contains two or more dashes splits into three or more
                            // parts and is skipped silently. An entry that fails to parse, or
                            // whose start day is after its end day, is skipped the same way.
                            if (d != null && (d.Count() == 1 || d.Count() == 2))
                            {
                                sdStr = d[0].NullSafeTrim();
                                if (d.Count() == 2) edStr = d[1].NullSafeTrim(); else edStr = sdStr;

                                // DateTime.TryParse uses the current culture, so the same text can
                                // parse to different days on machines with different regional
                                // settings. The ordering test compares whole days only.
                                if (DateTime.TryParse(sdStr, out sd) && DateTime.TryParse(edStr, out ed) && sd.Date <= ed.Date)
                                {
                                    duplicated = false;
                                    // An entry counts as a duplicate when its start day and end
                                    // day both equal those of an entry already in the list,
                                    // including the leading ExcuseStartDate/ExcuseEndDate pair.
                                    // Overlapping but unequal ranges are all kept.
                                    foreach (var item in lstDates)
                                    {
                                        if (item.StartDate.GetValueOrDefault().Date == sd.Date)
                                        {
                                            if (item.EndDate.GetValueOrDefault().Date == ed.Date) { duplicated = true; break; }
                                        }
                                    }
                                    if (!duplicated) lstDates.Add(new DateRange(sd, ed));
                                }
                                continue;
                            }
                        }
                    }
                }
                return lstDates;
            }
        }

        /// <summary>
        /// Applies the same parsing, ordering and duplicate rules as ExcuseDates, but it is static
        /// and has no leading ExcuseStartDate/ExcuseEndDate entry. Null or empty text therefore
        /// returns an empty list.
        /// </summary>
        public static List<DateRange> GetDateRanges(string dates)
        {
            List<DateRange> lstDates = new List<DateRange>();
            DateTime sd;
            DateTime ed;
            bool duplicated = false;

            if (!dates.IsEmpty())
            {
                string sdStr;
                string edStr;
                string[] theDates = dates.Split(',');
                if (theDates != null && theDates.Count() > 0)
                {
                    foreach (string date in theDates)
                    {
                        string[] d = date.Split('-');
                        if (d != null && (d.Count() == 1 || d.Count() == 2))
                        {
                            sdStr = d[0].NullSafeTrim();
                            if (d.Count() == 2) edStr = d[1].NullSafeTrim(); else edStr = sdStr;

                            if (DateTime.TryParse(sdStr, out sd) && DateTime.TryParse(edStr, out ed) && sd.Date <= ed.Date)
                            {
                                duplicated = false;
                                foreach (var item in lstDates)
                                {
                                    if (item.StartDate.GetValueOrDefault().Date == sd.Date)
                                    {
                                        if (item.EndDate.GetValueOrDefault().Date == ed.Date) { duplicated = true; break; }
                                    }
                                }
                                if (!duplicated) lstDates.Add(new DateRange(sd, ed));
                            }
                            continue;
                        }
                    }
                }
            }
            return lstDates;
        }

        /// <summary>
        /// Validates the same comma-and-dash syntax and returns the collected messages, each
        /// followed by a blank line. It returns an empty string when every entry is acceptable or
        /// the text is null or empty, so callers can test the result for emptiness.
        /// </summary>
        public static string AreDatesValid(string dates)
        {
            string errDates = "";
            List<DateRange> lstDates = new List<DateRange>();
            DateTime sd;
            DateTime ed;
            bool duplicated = false;

            if (!dates.IsEmpty())
            {
                string sdStr;
                string edStr;
                string[] theDates = dates.Split(',');
                if (theDates != null && theDates.Count() > 0)
                {
                    foreach (string date in theDates)
                    {
                        string[] d = date.Split('-');
                        if (d != null && (d.Count() == 1 || d.Count() == 2))
                        {
                            sdStr = d[0].NullSafeTrim();
                            if (d.Count() == 2) edStr = d[1].NullSafeTrim(); else edStr = sdStr;

                            // An entry whose two sides both parse is checked further. Each side
                            // must contain exactly two slashes, so a date written with a month
                            // name parses but is still reported as not a valid date format.
                            if (DateTime.TryParse(sdStr, out sd) && DateTime.TryParse(edStr, out ed))
                            {
                                var parts = sdStr.Split('/');
                                if (parts != null && parts.Length != 3) errDates = errDates + sdStr + " is not a valid date format\r\n\r\n";
                                // The end side is checked separately only when its text differs
                                // from the start, so a single date is never reported twice.
                                if (edStr != sdStr)
                                {
                                    parts = edStr.Split('/');
                                    if (parts != null && parts.Length != 3) errDates = errDates + edStr + " is not a valid date format\r\n\r\n";
                                }

                                // Accepted entries go into lstDates only so later entries can be
                                // tested against them for duplicates. The message says 'duplicate
                                // date' or 'duplicate date range' depending on whether the entry
                                // had a dash.
                                if (sd.Date <= ed.Date)
                                {
                                    duplicated = false;
                                    foreach (var item in lstDates)
                                    {
                                        if (item.StartDate.GetValueOrDefault().Date == sd.Date)
                                        {
                                            if (item.EndDate.GetValueOrDefault().Date == ed.Date)
                                            {
                                                if (d.Count() == 1)
                                                    errDates = errDates + date + " is a duplicate date\r\n\r\n";
                                                else
                                                    errDates = errDates + date + " is a duplicate date range\r\n\r\n";

                                                duplicated = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!duplicated) lstDates.Add(new DateRange(sd, ed));
                                    continue;
                                }
                                // Reached only when both sides parse but the start day falls after
                                // the end day.
                                errDates = errDates + "invalid order " + sdStr + " cannot be before " + edStr + "\r\n\r\n";
                                continue;
                            }
                            // At least one side failed to parse. The wording depends on whether
                            // the entry held one date or two.
                            if (d.Count() == 1)
                                errDates = errDates + date + " is not a valid date\r\n\r\n";
                            else
                                errDates = errDates + date + " are not valid dates\r\n\r\n";
                            continue;
                        }
                        // Entries with two or more dashes land here. If the whole entry still
                        // parses as one date, as with a year-month-day form using dashes, the
                        // message shows that date in M/d/yy as the expected format; anything else
                        // is reported as an invalid range.
                        if (DateTime.TryParse(date, out DateTime fd))
                            errDates = errDates + date + " is not a valid format, dates must be entered like: " + fd.ToString("M/d/yy") + "\r\n\r\n";
                        else
                            errDates = errDates + date + " is not a valid date range\r\n\r\n";
                    }
                }
            }

            // The usage example is appended once, after all the per-entry messages, and only when
            // at least one error was found.
            if (!errDates.IsEmpty())
                errDates = errDates + "Separate dates with commas and use a dash '-' to indicate ranges\r\nExample:  3/15/15, 4/5/15, 6/10/15 - 6/20/15, 7/4/15";

            return errDates;
        }

        /// <summary>
        /// Compares the juror's excuse ranges with a given period. It returns '---&gt; ' when some
        /// range starts after the period ends, '&lt;--- ' when some range ends before the period
        /// starts, '&lt;--&gt; ' for both, and an empty string when no range lies wholly outside.
        /// </summary>
        public string DateDirection(DateTime? startDate, DateTime? endDate)
        {
            bool hasAfter = false;
            bool hasBefore = false;

            // The first ExcuseDates entry comes from ExcuseStartDate/ExcuseEndDate, so a null end
            // there reads as MinValue and counts as before any ordinary start date. A null
            // startDate or endDate argument reads as MinValue as well.
            foreach (var item in ExcuseDates)
            {
                if (item.StartDate.GetValueOrDefault().Date > endDate.GetValueOrDefault().Date) hasAfter = true;
                if (item.EndDate.GetValueOrDefault().Date < startDate.GetValueOrDefault().Date) hasBefore = true;
            }

            if (hasAfter && hasBefore) return "<--> ";
            if (hasAfter) return "---> ";
            if (hasBefore) return "<--- ";

            return "";
        }

        /// <summary>
        /// Joins every ExcuseDates entry as 'start - end', separated by a comma and space. The
        /// first entry comes from ExcuseStartDate/ExcuseEndDate, so a null date there is printed
        /// from DateTime.MinValue.
        /// </summary>
        public string DisplayAllDateRanges()
        {
            if (ExcuseDates.Count == 0) return "";

            string ranges = "";
            foreach (var item in ExcuseDates)
            {
                if (!ranges.IsEmpty()) ranges = ranges + ", ";
                ranges = ranges + item.StartDate.GetValueOrDefault().ToString("MM/dd/yyy") + " - " + item.EndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            }
            return ranges;
        }

        /// <summary>
        /// Uses the same join as DisplayAllDateRanges but keeps only ranges for which the static
        /// IsInDateRange returns false. Those are ranges that overlap or share a day with the
        /// period, ranges whose start is after their end, and every range when the period itself is
        /// reversed.
        /// </summary>
        public string DisplayOutofDateRanges(DateTime? startDate, DateTime? endDate)
        {
            if (ExcuseDates.Count == 0) return "";

            string ranges = "";
            foreach (var item in ExcuseDates)
            {
                if (!IsInDateRange(startDate, endDate, item.StartDate, item.EndDate))
                {
                    if (!ranges.IsEmpty()) ranges = ranges + ", ";
                    ranges = ranges + item.StartDate.GetValueOrDefault().ToString("MM/dd/yyy") + " - " + item.EndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                }
            }
            return ranges;
        }

        /// <summary>
        /// True only when every excuse range lies wholly outside the pool's StartDate–EndDate under
        /// the rules of the static overload. A leading entry with null dates reads as MinValue to
        /// MinValue, so it passes for any pool that starts after MinValue.
        /// </summary>
        public bool IsInDateRange(Pool pool)
        {
            bool isOut = true;
            foreach (var item in ExcuseDates)
            {
                // The result is an AND across all ranges, so a single range that overlaps or
                // touches the pool makes the whole result false.
                isOut = isOut && IsInDateRange(pool.StartDate, pool.EndDate, item.StartDate, item.EndDate);
            }

            return isOut;
        }


        /// <summary>
        /// Performs the same AND over ExcuseDates as the Pool overload, but takes the period
        /// directly; null bounds read as MinValue.
        /// </summary>
        public bool IsInDateRange(DateTime? serviceStart, DateTime? serviceEnd)
        {
            bool isOut = true;
            foreach (var item in ExcuseDates)
            {
                isOut = isOut && IsInDateRange(serviceStart, serviceEnd, item.StartDate, item.EndDate);
            }

            return isOut;
        }
        /// <summary>
        /// Returns true only when the excuse lies entirely before or entirely after the service
        /// period with no shared day. With service days 10–14 of a month, excuse days 1–9 and 15–20
        /// give true, 1–10 gives false because of the shared day, and 12–20 gives false because of
        /// the overlap.
        /// </summary>
        public static bool IsInDateRange(DateTime? serviceStart, DateTime? serviceEnd, DateTime? excuseStart, DateTime? excuseEnd)
        {
            var ss = serviceStart.GetValueOrDefault().Date;
            var se = serviceEnd.GetValueOrDefault().Date;
            var es = excuseStart.GetValueOrDefault().Date;
            var ee = excuseEnd.GetValueOrDefault().Date;

            if (se < ss) return false; //if the service end is before the service start,
            if (ee < es) return false; //we didn't pass in valid dates, just return false

            if (es == ss || es == se || ee == ss || ee == se) return false; //must have at least 1 day served to be out of range

            // With the equal-day cases already excluded, an excuse that starts before the period
            // is outside only if it also ends before the period starts. One that starts later is
            // outside only if it starts after the period ends.
            if (es < ss)
            {
                if (ee > ss) return false;
            }
            else
            {
                if (es < se) return false;
            }

            return true;
        }

        /// <summary>
        /// True only when every ExcuseDates entry passes the static check against the pool's dates.
        /// Any single range that covers the whole pool makes the result false.
        /// </summary>
        public bool IsPartiallyInDateRange(Pool pool)
        {
            bool isIn = true;
            foreach (var item in ExcuseDates)
            {
                isIn = isIn && IsPartiallyInDateRange(pool.StartDate, pool.EndDate, item.StartDate, item.EndDate);
            }

            return isIn;
        }

        /// <summary>
        /// Performs the same AND over ExcuseDates as the Pool overload, with the service period
        /// passed directly.
        /// </summary>
        public bool IsPartiallyInDateRange(DateTime? serviceStart, DateTime? serviceEnd)
        {
            bool isIn = true;
            foreach (var item in ExcuseDates)
            {
                isIn = isIn && IsPartiallyInDateRange(serviceStart, serviceEnd, item.StartDate, item.EndDate);
            }

            return isIn;
        }
        /// <summary>
        /// Returns false when either range is reversed or the excuse covers the full service
        /// period, starting on or before its first day and ending on or after its last. Everything
        /// else returns true, including ranges that never touch the period: with service days
        /// 10–14, excuse days 8–16 give false, 11–12 true and 20–25 true.
        /// </summary>
        public static bool IsPartiallyInDateRange(DateTime? serviceStart, DateTime? serviceEnd, DateTime? excuseStart, DateTime? excuseEnd)
        {
            var ss = serviceStart.GetValueOrDefault().Date;
            var se = serviceEnd.GetValueOrDefault().Date;
            var es = excuseStart.GetValueOrDefault().Date;
            var ee = excuseEnd.GetValueOrDefault().Date;

            if (se < ss) return false; //if the service end is before the service start,
            if (ee < es) return false; //we didn't pass in valid dates, just return false

            if (es <= ss && ee >= se) return false; //the excuse was a complete pool service period

            return true;
        }

        /// <summary>
        /// Overwrites the name, mailing address, birth date, demographic, licence, voter, source,
        /// district and contact fields from the stage record, copying nulls as well. Status, excuse
        /// dates, residential address, LoadStatus and the child collections are left unchanged.
        /// </summary>
        public void UpdateAllFieldsFromJurorStage(JurorStage jurorStage)
        {
            this.FirstName = jurorStage.FirstName;
            this.MiddleName = jurorStage.MiddleName;
            this.LastName = jurorStage.LastName;
            this.Suffix = jurorStage.Suffix;

            this.Address1 = jurorStage.Address1;
            this.Address2 = jurorStage.Address2;
            this.City = jurorStage.City;
            this.State = jurorStage.State;
            this.Zip = jurorStage.Zip;

            this.DOB = jurorStage.DOB;
            this.Race = jurorStage.Race;
            this.Gender = jurorStage.Gender;
            this.DLNumber = jurorStage.DLNumber;
            this.SSN = jurorStage.SSN;
            this.VoterCrossRefNum = jurorStage.VoterCrossRefNum;
            this.DataSource = jurorStage.DataSource;
            this.District = jurorStage.District;
            this.Phone = jurorStage.Phone;
            this.TextingNumber = jurorStage.TextingNumber;
            this.Email = jurorStage.Email;
        }
        /// <summary>
        /// Compares the five mailing-address fields through CompareValue. If all of them match,
        /// only LoadStatus changes, to UPDATED; otherwise the old and new addresses are recorded as
        /// two-line text, all five fields are replaced, and an 'Address Changed' history is added
        /// for userID with no pool juror, batch or status.
        /// </summary>
        public void UpdateAddressFieldsFromJurorStage(JurorStage jurorStage, long userID = 0)
        {
            if (CompareValue(this.Address1) == CompareValue(jurorStage.Address1) &&
                CompareValue(this.Address2) == CompareValue(jurorStage.Address2) &&
                CompareValue(this.City) == CompareValue(jurorStage.City) &&
                CompareValue(this.State) == CompareValue(jurorStage.State) &&
                CompareValue(this.Zip) == CompareValue(jurorStage.Zip))
            {
                this.LoadStatus = "UPDATED";
                //no address change
            }
            else
            {
                // Captured before the fields are overwritten so the history entry can show both
                // versions. A comma follows City only when State is present.
                var oldAddress = (this.Address1 + " " + this.Address2).NullSafeTrim() +
                                 "\r\n" +
                                 (this.City + (this.State.IsEmpty() ? "" : ", ") + this.State.NullSafeTrim() + " " + this.Zip).NullSafeTrim();
                //update entire address
                this.Address1 = jurorStage.Address1;
                this.Address2 = jurorStage.Address2;
                this.City = jurorStage.City;
                this.State = jurorStage.State;
                this.Zip = jurorStage.Zip;

                var newAddress = (this.Address1 + " " + this.Address2).NullSafeTrim() +
                                 "\r\n" +
                                 (this.City + (this.State.IsEmpty() ? "" : ", ") + this.State.NullSafeTrim() + " " + this.Zip).NullSafeTrim();

                this.LoadStatus = "UPDATED";
                AddHistory(userID, "Address Changed", "OLD Address:\r\n" + oldAddress + "\r\n\r\nNEW Address:\r\n" + newAddress, 0, 0, 0);
            }
            // District is copied from the stage in both branches, even when the address did not
            // change.
            this.District = jurorStage.District;
        }

        private static string CompareValue(string value)
        {
            return value.CompareValue();
        }

        /// <summary>
        /// Creates a history entry stamped with the local current time, sets the acting user and
        /// the linking ids, and appends it to Histories. The entry is returned so callers can set
        /// further fields on it.
        /// </summary>
        public History AddHistory(long userID, string description, string notes, long pooljurorid, long paymentBatchID = 0, long jurorStatusID = 0)
        {
            var jh = History.CreateNew();
            jh.ActivityDate = DateTime.Now;
            jh.ActivityUserId = userID;
            jh.Description = description;
            jh.Notes = notes;
            jh.PoolJurorId = pooljurorid;
            jh.PaymentBatchId = paymentBatchID;
            jh.JurorStatusId = jurorStatusID;
            this.Histories.Add(jh);

            return jh;
        }

        /// <summary>
        /// Adds a note stamped with the local current time and the given text. Unlike
        /// AddToExcuseQueue, it sets no pool juror, excuse status or queue flag.
        /// </summary>
        public void AddNote(string description)
        {
            var jh = Note.CreateNew();
            jh.NoteDate = DateTime.Now;
            jh.Description = description;

            this.Notes.Add(jh);
        }

        /// <summary>
        /// Approves queued excuse notes; UpdateExcuseQueue decides which notes are affected.
        /// </summary>
        public void ApprovedExcuseQueue(long poolJurorID)
        {
            this.UpdateExcuseQueue(poolJurorID, true);
        }
        /// <summary>
        /// Denies queued excuse notes and stores reason as the Comment of each affected note.
        /// </summary>
        public void DenyExcuseQueue(long poolJurorID, string reason)
        {
            this.UpdateExcuseQueue(poolJurorID, false, reason);
        }

        /// <summary>
        /// True when any note is an excuse-queue note still in the Submitted state. This is the
        /// same set of notes that the first pass of UpdateExcuseQueue changes.
        /// </summary>
        public bool HasOutstandingExcuseNote
        {
            get
            {
                return this.Notes.Any(t => t.ExcuseQueue == true && t.ExcuseStatusState == ExcuseStatusType.Submitted);
            }
        }

        /// <summary>
        /// Finds JurorStatusId in the shared JurorStatus.Items list and returns that item's IsFTA
        /// flag. It returns false when there is no status, the list is missing or empty, or no item
        /// has that Id.
        /// </summary>
        public bool IsCurrentlyFTA
        {
            get
            {
                if (JurorStatusId.GetValueOrDefault() > 0 && JurorStatus.Items != null && JurorStatus.Items.Count > 0)
                {
                    var jurorStatus = JurorStatus.Items.Where(t => t.Id == JurorStatusId.GetValueOrDefault()).FirstOrDefault();
                    if (jurorStatus != null)
                        if (jurorStatus.Id == JurorStatusId.GetValueOrDefault() && jurorStatus.IsFTA) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Works in two passes. First, every Submitted excuse-queue note is approved or denied,
        /// whatever its pool juror; only if none was Submitted does it fall back to every
        /// excuse-queue note whose PoolJurorId equals poolJurorId, overwriting any earlier Approved
        /// or Denied state. Denial writes reason into Comment, and approval leaves Comment as it
        /// was.
        /// </summary>
        private void UpdateExcuseQueue(long poolJurorId, bool approved, string reason = "")
        {
            //this method marks the submitted excuse queue items as approved or not
            //the reason, displayed to the juror, must be specified when they're not approved

            if (IsCurrentlyFTA) return;  //someone clicked Excuse before the FTA queue item was approved

            bool updated = false;

            // Notes from every pool are included in this pass; poolJurorId is not consulted here.
            foreach (var note in this.Notes.Where(t => t.ExcuseQueue == true && t.ExcuseStatusState == ExcuseStatusType.Submitted))
            {
                if (approved)
                {
                    note.ExcuseStatusState = ExcuseStatusType.Approved;
                }
                else
                {
                    note.ExcuseStatusState = ExcuseStatusType.Denied;
                    note.Comment = reason;
                }
                updated = true;
            }

            if (!updated && Notes.Count > 0)
            {
                // A null PoolJurorId reads as 0 here, so calling with poolJurorId 0 also matches
                // excuse notes that have no pool juror.
                foreach (var note in this.Notes.Where(t => t.ExcuseQueue == true && (t.PoolJurorId.GetValueOrDefault() == poolJurorId)))
                {
                    if (approved)
                    {
                        note.ExcuseStatusState = ExcuseStatusType.Approved;
                    }
                    else
                    {
                        note.ExcuseStatusState = ExcuseStatusType.Denied;
                        note.Comment = reason;
                    }
                    updated = true;
                }
            }
        }

        /// <summary>
        /// This method records a request for an excuse and saves the PDF image
        /// to be manually reviewed by the staff.
        /// </summary>
        /// <param name="description">A description of the type of document what was uploaded (doctor note, other, etc.)</param>
        /// <param name="poolJurorID">The current pool for which the juror is being checked in.</param>
        /// <param name="image">The binary image that was uploaded by the juror</param>
        /// <param name="extension">TIFF or PDF</param>
        /// <param name="saveProps">Properties required to save the file</param>
        /// <param name="source"></param>
        /// <param name="jurorStatusID"></param>
        public void AddToExcuseQueue(string description, long poolJurorID, byte[] image, string extension, DocumentImageSaveProps saveProps, string source = "WEB", long jurorStatusID = 0, DateTime? postponeDate = null, bool? excusePermanent = false)
        {
            //add note
            this.AddToExcuseQueue(description, poolJurorID, source, jurorStatusID, postponeDate, excusePermanent);
            //add document
            this.AddDocumentImage("Web Excuse Document Attached", poolJurorID, image, extension, saveProps);
        }
        /// <summary>
        /// Queues an excuse request as a note flagged ExcuseQueue with status Submitted, carrying
        /// the source, requested status, postpone date and permanent flag. It stays pending until
        /// ApprovedExcuseQueue or DenyExcuseQueue runs, and it is stamped with the local current
        /// time.
        /// </summary>
        public void AddToExcuseQueue(string description, long poolJurorID, string source = "WEB", long jurorStatusID = 0, DateTime? postponeDate = null, bool? excusePermanent = false)
        {
            var n = Note.CreateNew();
            n.NoteDate = DateTime.Now;
            n.Description = description;
            n.ExcuseQueue = true;
            n.PoolJurorId = poolJurorID;
            n.ExcuseStatus = Convert.ToInt32(ExcuseStatusType.Submitted); //state is submitted
            n.ExcuseSource = source;
            n.JurorStatusId = jurorStatusID;
            n.PostponeDate = postponeDate;
            n.ExcusePermanent = excusePermanent;

            this.Notes.Add(n);
        }
        /// <summary>
        /// Adds a new Document numbered one past the current count, then turns the upload into one
        /// DocumentImage per page. The document is added before conversion, so if PDF conversion or
        /// page splitting throws, Documents keeps an entry that has no images.
        /// </summary>
        public void AddDocumentImage(string description, long poolJurorID, byte[] image, string extension, DocumentImageSaveProps saveProps, long paymentBatchId = 0)
        {
            var document = new Document();
            document.Description = description;
            document.PaymentBatchId = paymentBatchId;
            document.PoolJurorId = poolJurorID;
            // Sequence is derived from the count, so with two documents present the new one gets
            // 3. It is not checked against existing Sequence values, which may have gaps or
            // repeats after merges.
            document.Sequence = this.Documents.Count + 1;
            this.Documents.Add(document);
            //convert, if necessary

            if (extension?.IndexOf("pdf", StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                // Runs when the extension contains 'pdf' in any letter case. A null extension
                // makes the lifted comparison false and skips conversion, so in that case the
                // bytes must already be TIFF.
                image = PDFConverter.GetTifFromPDF(image);
            }

            // Splits a multi-page TIFF into single-page images, so a three-page upload produces
            // three DocumentImage records.
            var images = Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation.Tiff.ToSinglePages(image);

            //save everything
            foreach (var item in images)
            {
                // Each page gets a new image created by the document, and its bytes are stored
                // using the given save properties.
                var i = document.CreateNewImage();
                i.SetImageBytes(item, saveProps);
            }
        }

        public int MatchScore { get; set; }

        /// <summary>
        /// Calculated by combining the Last Name and Suffix, then the First and Middle Names
        /// </summary>
        public string FullName
        {
            // Produces 'Last Suffix, First Middle' with each part trimmed. With parts L, S, F and
            // M it yields 'L S, F M', and with no suffix or middle name it yields 'L, F'.
            get
            {
                return ((this.LastName ?? "").Trim() + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim() + ", " + (this.FirstName ?? "").Trim() + (this.MiddleName.IsEmpty() ? "" : (" " + this.MiddleName.NullSafeTrim())));
            }
        }

        public string NCOAMatchName
        {
            get
            {
                // Produces the upper-cased first name, middle initial and last name separated by
                // spaces, as in 'F M L'. Only the first character of the middle name is kept, and
                // a missing last name leaves a trailing space.
                string nquery = this.FirstName.NullSafeTrimToUpper() + " ";
                if (!this.MiddleName.IsEmpty()) nquery += this.MiddleName.NullSafeTrimToUpper().Substring(0, 1) + " ";
                if (!this.LastName.IsEmpty()) nquery += this.LastName.NullSafeTrimToUpper();

                return nquery;
            }
        }

        public string NCOAAddress
        {
            get
            {
                // Trims and upper-cases Address1. Address2 is appended after a single space
                // exactly as stored.
                string nquery = this.Address1.NullSafeTrimToUpper();
                if (!this.Address2.IsEmpty())
                    nquery = nquery + " " + this.Address2;

                return nquery;
            }
        }
        /// <summary>
        /// Calculated by combining the First and Last Names separated by spaces
        /// </summary>
        public string Name_FL { get { return (this.FirstName ?? "").Trim() + " " + (this.LastName ?? "").Trim(); } }
        /// <summary>
        /// Calculated by combining the First, Middle, and Last Names separated by spaces
        /// </summary>
        public string Name_FML { get { return (this.FirstName ?? "").Trim() + (this.MiddleName.IsEmpty() ? "" : (" " + this.MiddleName.NullSafeTrim())) + " " + (this.LastName ?? "").Trim(); } }

        /// <summary>
        /// Calculated by combining the First, Last, and Suffix Names separated by spaces
        /// </summary>
        public string Name_FLS { get { return (this.FirstName ?? "").Trim() + " " + (this.LastName ?? "").Trim() + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim(); } }
        /// <summary>
        /// Calculated by combining the First, Middle, Last, and Suffix Names separated by spaces
        /// </summary>
        public string Name_FMLS { get { return (this.FirstName ?? "").Trim() + (this.MiddleName.IsEmpty() ? "" : (" " + this.MiddleName.NullSafeTrim())) + " " + (this.LastName ?? "").Trim() + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim(); } }

        /// <summary>
        /// Calculated by combining the Last and First Names separated by commas
        /// </summary>
        public string Name_LF { get { return (this.LastName ?? "").Trim() + ", " + (this.FirstName ?? "").Trim(); } }
        /// <summary>
        /// Calculated by combining the Last, First, and Middle Names separated by commas
        /// </summary>
        public string Name_LFM { get { return (this.LastName ?? "").Trim() + ", " + (this.FirstName ?? "").Trim() + (this.MiddleName.IsEmpty() ? "" : (" " + this.MiddleName.NullSafeTrim())); } }

        /// <summary>
        /// Calculated by combining the Last, Suffix, and First Names separated by commas
        /// </summary>
        public string Name_LSF { get { return (this.LastName ?? "").Trim() + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim() + ", " + (this.FirstName ?? "").Trim(); } }
        /// <summary>
        /// Calculated by combining the Last, Suffix, First, and Middle Names separated by commas
        /// </summary>
        public string Name_LSFM { get { return (this.LastName ?? "").Trim() + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim() + ", " + (this.FirstName ?? "").Trim() + (this.MiddleName.IsEmpty() ? "" : (" " + this.MiddleName.NullSafeTrim())); } }

        /// <summary>
        /// Calculated by combining the Last, First, and Suffix Names separated by commas
        /// </summary>
        public string Name_LFS { get { return (this.LastName ?? "").Trim() + ", " + (this.FirstName ?? "").Trim() + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim(); } }
        /// <summary>
        /// Calculated by combining the Last, First, Middle, and Suffix Names separated by commas
        /// </summary>
        public string Name_LFMS { get { return (this.LastName ?? "").Trim() + ", " + (this.FirstName ?? "").Trim() + (this.MiddleName.IsEmpty() ? "" : (" " + this.MiddleName.NullSafeTrim())) + (this.Suffix.IsEmpty() ? "" : " ") + (" " + this.Suffix).Trim(); } }


        /// <summary>
        /// Gives the same text as Name_LF: the trimmed last name, a comma and space, then the
        /// trimmed first name, with null read as empty.
        /// </summary>
        public string LastAndFirstName { get { return (this.LastName ?? "").Trim() + ", " + (this.FirstName ?? "").Trim(); } }

        public string Zip5
        {
            get
            {
                // Keeps only the leading part of the trimmed Zip, so a ZIP+4 value gives the same
                // result whether or not its extension is stored with a dash.
                return this.Zip.NullSafeTrim().Left(5);
            }
        }

        public string ZipFormatted
        {
            get
            {
                // Only a trimmed value of exactly nine characters is split 5-4, so 123456789
                // becomes 12345-6789. Any other length, including an already dashed ten-character
                // value, is returned trimmed and otherwise unchanged.
                return this.Zip.NullSafeTrim().Length != 9 ? this.Zip.NullSafeTrim() : this.Zip.NullSafeTrim().Left(5) + "-" + this.Zip.NullSafeTrim().Right(4);
            }
        }
        public string ResidentialZipFormatted
        {
            get
            {
                // Applies the same 5-4 rule to ResidentialZip.
                return this.ResidentialZip.NullSafeTrim().Length != 9 ? this.ResidentialZip.NullSafeTrim() : this.ResidentialZip.NullSafeTrim().Left(5) + "-" + this.ResidentialZip.NullSafeTrim().Right(4);
            }
        }

        /// <summary>
        /// Calculated by combining Juror Address Fields with CRLF between Address lines and No CRLF between City/St/Zip
        /// </summary>
        public string FullAddress
        {
            get
            {
                // Address1 and Address2 are joined on the first line and City, State and
                // ZipFormatted on the second. Each line is trimmed, so a missing Address2 leaves
                // no trailing space, and the comma after City is dropped when State is empty.
                return (this.Address1.NullSafeTrim() + " " + this.Address2.NullSafeTrim()).NullSafeTrim() +
                       "\r\n" +
                       (this.City.NullSafeTrim() + (this.State.IsEmpty() ? "" : ", ") + this.State.NullSafeTrim() + " " + this.ZipFormatted).NullSafeTrim();
            }
        }
        /// <summary>
        /// Calculated by combining Juror Address Fields with comma-space delimiter
        /// </summary>
        public string LineAddress
        {
            get
            {
                // Uses the same parts as FullAddress but puts them on one line, so the two halves
                // are separated by a comma and space instead of CRLF.
                return (this.Address1.NullSafeTrim() + " " + this.Address2.NullSafeTrim()).NullSafeTrim() +
                       ", " +
                       (this.City.NullSafeTrim() + (this.State.IsEmpty() ? "" : ", ") + this.State.NullSafeTrim() + " " + this.ZipFormatted).NullSafeTrim();
            }
        }

        /// <summary>
        /// Calculated by combining Juror Residential Address Fields with CRLF between Address lines and No CRLF between City/St/Zip
        /// </summary>
        public string FullResidentialAddress
        {
            get
            {
                return (this.ResidentialAddress1.NullSafeTrim() + " " + this.ResidentialAddress2.NullSafeTrim()).NullSafeTrim() +
                       "\r\n" +
                       (this.ResidentialCity.NullSafeTrim() + (this.ResidentialState.IsEmpty() ? "" : ", ") + this.ResidentialState.NullSafeTrim() + " " + this.ResidentialZipFormatted).NullSafeTrim();
            }
        }

        public string FriendlyDOB
        {
            get
            {
                // Null and MinValue both give an empty string. Other dates show month and day
                // without leading zeros and a four-digit year.
                if (this.DOB.GetValueOrDefault() == DateTime.MinValue) return "";
                return this.DOB.GetValueOrDefault().ToString("M/d/yyyy");
            }
        }

        public string PhoneTextEmail
        {
            get
            {
                // Values are joined with single spaces and null reads as empty, so missing parts
                // leave doubled or edge spaces in the result.
                return this.Phone + " " + this.TextingNumber + " " + this.Email;
            }
        }

        /// <summary>
        /// Counts whole years: the year difference drops by one while this year's birthday is still
        /// ahead, so a birthday tomorrow gives one less than the plain difference. A null DOB reads
        /// as DateTime.MinValue, giving the current year minus one.
        /// </summary>
        public int Age
        {
            get
            {
                DateTime today = System.DateTime.Today;
                int age = today.Year - DOB.GetValueOrDefault().Date.Year;
                if (DOB.GetValueOrDefault().Date > today.AddYears(-age)) age--;
                return age;
            }
        }

        public JurorNotificationLevel NotifyLevel
        {
            get
            {
                // Null reads as 0. Values from 0 through 3 are cast directly, and anything outside
                // that range becomes NONE.
                if (this.NotificationLevel.GetValueOrDefault() < 0 || this.NotificationLevel.GetValueOrDefault() > 3)
                {
                    return JurorNotificationLevel.NONE;
                }
                return (JurorNotificationLevel)this.NotificationLevel.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Raises the level to match the contact data present: Email plus TextingNumber gives
        /// EmailAndText, otherwise Email is checked and then TextingNumber, so a texting number
        /// alone gives Text. A level already at or above EmailAndText is left alone, and with no
        /// contact data nothing changes.
        /// </summary>
        public void UpdateNotificationlevel()
        {
            // A null level makes this lifted comparison false, so a null level goes on to be set
            // from the contact fields.
            if (NotificationLevel >= (int)JurorNotificationLevel.EmailAndText) return;
            if (!this.Email.IsEmpty() && !TextingNumber.IsEmpty())
            {
                NotificationLevel = (int)JurorNotificationLevel.EmailAndText;
                return;
            }
            if (!this.Email.IsEmpty())
            {
                NotificationLevel = (int)JurorNotificationLevel.Email;
            }
            if (!this.TextingNumber.IsEmpty())
            {
                NotificationLevel = (int)JurorNotificationLevel.Text;
            }
        }
        /// <summary>
        /// Requires both a level that allows text and a non-empty TextingNumber, so a Text level
        /// with no number gives false.
        /// </summary>
        public bool NotifyViaText
        {
            get
            {
                return (this.NotifyLevel == JurorNotificationLevel.Text || this.NotifyLevel == JurorNotificationLevel.EmailAndText) && !TextingNumber.IsEmpty();
            }
        }

        public bool NotifyViaEmail
        {
            get
            {
                // Checks only that Email is non-empty, not the format test of HasValidEmail, so
                // this can be true while SendEmail is false.
                return (this.NotifyLevel == JurorNotificationLevel.Email || this.NotifyLevel == JurorNotificationLevel.EmailAndText) && !Email.IsEmpty();
            }
        }

        public bool NotifyViaEmailAndText
        {
            get
            {
                return this.NotifyViaText && this.NotifyViaEmail;
            }
        }

        /// <summary>
        /// Counts histories from the last previousMonths months that are described 'juror excused'
        /// or 'excuse cleared' and whose notes start with the description of a reschedule status,
        /// including FTA statuses only when includeFTAs is set. Histories are visited newest Id
        /// first, and a match for the same pool juror as the previous counted match is skipped, so
        /// matches on pools 7, 7, 9 give 2 but 7, 9, 7 give 3.
        /// </summary>
        public int GetCustomPostPonedCount(int previousMonths, bool includeFTAs)
        {
            int itemCount = 0;
            // Without the shared status list no history can match, so 0 is returned immediately.
            if (JurorStatus.Items == null) return itemCount;
            long lastResponsePool = 0;
            foreach (var item in Histories.Where(t => t.ActivityDate.GetValueOrDefault() >= DateTime.Now.AddMonths(-1 * previousMonths) && (t.Description.NullSafeTrimToLower() == "juror excused" || t.Description.NullSafeTrimToLower() == "excuse cleared")).OrderByDescending(t => t.Id))
            {
                foreach (var jurorStatus in JurorStatus.Items.Where(t => t.Reschedule == true))
                {
                    if (includeFTAs || !jurorStatus.IsFTA)
                    {
                        // Both sides are trimmed and lower-cased before the prefix test. If the
                        // notes match a second status for the same history, the same-pool check
                        // breaks the inner loop, unless that pool juror id is 0.
                        if (item.Notes.NullSafeTrimToLower().Length >= jurorStatus.Description.NullSafeTrimToLower().Length && item.Notes.NullSafeTrimToLower().StartsWith(jurorStatus.Description.NullSafeTrimToLower()))
                        {
                            //ignore this item because we've already counted a more recent action on the same pool 
                            if (lastResponsePool != 0 && lastResponsePool == item.PoolJurorId.GetValueOrDefault()) break;
                            lastResponsePool = item.PoolJurorId.GetValueOrDefault();
                            itemCount = itemCount + 1;

                        }
                    }
                }
            }
            return itemCount;
        }
        /// <summary>
        /// Counts the same way as GetCustomPostPonedCount, but matches statuses whose
        /// ProgramControl compares equal to 'failedtoappear' through CompareValue, and it has no
        /// FTA filter.
        /// </summary>
        public int GetCustomFailedToAppearCount(int previousMonths)
        {
            int itemCount = 0;
            if (JurorStatus.Items == null) return itemCount;
            long lastResponsePool = 0;
            foreach (var item in Histories.Where(t => t.ActivityDate.GetValueOrDefault() >= DateTime.Now.AddMonths(-1 * previousMonths) && (t.Description.NullSafeTrimToLower() == "juror excused" || t.Description.NullSafeTrimToLower() == "excuse cleared")).OrderByDescending(t => t.Id))
            {
                foreach (var jurorStatus in JurorStatus.Items.Where(t => t.ProgramControl.CompareValue() == "failedtoappear"))
                {
                    if (item.Notes.NullSafeTrimToLower().Length >= jurorStatus.Description.NullSafeTrimToLower().Length && item.Notes.NullSafeTrimToLower().StartsWith(jurorStatus.Description.NullSafeTrimToLower()))
                    {
                        //ignore this item because we've already counted a more recent action on the same pool 
                        if (lastResponsePool != 0 && lastResponsePool == item.PoolJurorId.GetValueOrDefault()) break;
                        lastResponsePool = item.PoolJurorId.GetValueOrDefault();
                        itemCount = itemCount + 1;

                    }
                }
            }
            return itemCount;
        }

        public DateTime? GetLastCheckedInDate()
        {
            DateTime? dt = null;

            // Takes the last matching history in collection order, not by ActivityDate. Its date
            // is returned only if that entry has a positive Id, so when the latest match has no
            // Id, the result is null even if earlier matches with Ids exist.
            var history = Histories.LastOrDefault(t => t.Description.NullSafeTrimToLower() == "juror checked in"); //most recent check in
            if (history != null && history.Id > 0)
                dt = history.ActivityDate;

            return dt;
        }
        /// <summary>
        /// Builds an audit text with one CRLF-separated line per differing field, in the form 'X
        /// Changed From: old To: new'. It returns an empty string when old is null or nothing
        /// differs.
        /// </summary>
        public string GetChanges(Juror old)
        {
            string changes = "";
            if (old == null) return changes;

            // Text fields are compared through CompareValue, so values that CompareValue maps to
            // the same form are not reported even when the raw text differs.
            if (this.LastName.CompareValue() != old.LastName.CompareValue()) changes = changes + "Last Name Changed From: " + old.LastName + " To: " + this.LastName + "\r\n";
            if (this.FirstName.CompareValue() != old.FirstName.CompareValue()) changes = changes + "First Name Changed From: " + old.FirstName + " To: " + this.FirstName + "\r\n";
            if (this.MiddleName.CompareValue() != old.MiddleName.CompareValue()) changes = changes + "Middle Name Changed From: " + old.MiddleName + " To: " + this.MiddleName + "\r\n";
            // Suffix is compared directly with !=, unlike the other text fields, so any raw
            // difference is reported.
            if (this.Suffix != old.Suffix) changes = changes + "Name Suffix Changed From: " + old.Suffix + " To: " + this.Suffix + "\r\n";

            if (this.Address1.CompareValue() != old.Address1.CompareValue()) changes = changes + "Address1 Changed From: " + old.Address1 + " To: " + this.Address1 + "\r\n";
            if (this.Address2.CompareValue() != old.Address2.CompareValue()) changes = changes + "Address2 Changed From: " + old.Address2 + " To: " + this.Address2 + "\r\n";
            if (this.City.CompareValue() != old.City.CompareValue()) changes = changes + "City Changed From: " + old.City + " To: " + this.City + "\r\n";
            if (this.State.CompareValue() != old.State.CompareValue()) changes = changes + "State Changed From: " + old.State + " To: " + this.State + "\r\n";
            if (this.Zip.CompareValue() != old.Zip.CompareValue()) changes = changes + "Zip Changed From: " + old.Zip + " To: " + this.Zip + "\r\n";

            if (this.ResidentialAddress1.CompareValue() != old.ResidentialAddress1.CompareValue()) changes = changes + "ResidentialAddress1 Changed From: " + old.ResidentialAddress1 + " To: " + this.ResidentialAddress1 + "\r\n";
            if (this.ResidentialAddress2.CompareValue() != old.ResidentialAddress2.CompareValue()) changes = changes + "ResidentialAddress2 Changed From: " + old.ResidentialAddress2 + " To: " + this.ResidentialAddress2 + "\r\n";
            if (this.ResidentialCity.CompareValue() != old.ResidentialCity.CompareValue()) changes = changes + "ResidentialCity Changed From: " + old.ResidentialCity + " To: " + this.ResidentialCity + "\r\n";
            if (this.ResidentialState.CompareValue() != old.ResidentialState.CompareValue()) changes = changes + "ResidentialState Changed From: " + old.ResidentialState + " To: " + this.ResidentialState + "\r\n";
            if (this.ResidentialZip.CompareValue() != old.ResidentialZip.CompareValue()) changes = changes + "ResidentialZip Changed From: " + old.ResidentialZip + " To: " + this.ResidentialZip + "\r\n";

            if (this.Phone.CompareValue() != old.Phone.CompareValue()) changes = changes + "Phone Changed From: " + old.Phone + " To: " + this.Phone + "\r\n";
            if (this.TextingNumber.CompareValue() != old.TextingNumber.CompareValue()) changes = changes + "TextingNumber Changed From: " + old.TextingNumber + " To: " + this.TextingNumber + "\r\n";
            if (this.Email.CompareValue() != old.Email.CompareValue()) changes = changes + "Email Changed From: " + old.Email + " To: " + this.Email + "\r\n";

            if (this.DLNumber.CompareValue() != old.DLNumber.CompareValue()) changes = changes + "DL Number Changed From: " + old.DLNumber + " To: " + this.DLNumber + "\r\n";
            if (this.Gender.CompareValue() != old.Gender.CompareValue()) changes = changes + "Gender Changed From: " + old.Gender + " To: " + this.Gender + "\r\n";
            if (this.Race.CompareValue() != old.Race.CompareValue()) changes = changes + "Race Changed From: " + old.Race + " To: " + this.Race + "\r\n";
            if (this.SSN.CompareValue() != old.SSN.CompareValue()) changes = changes + "SSN Changed From: " + old.SSN + " To: " + this.SSN + "\r\n";
            if (this.VoterCrossRefNum.CompareValue() != old.VoterCrossRefNum.CompareValue()) changes = changes + "Voter # Changed From: " + old.VoterCrossRefNum + " To: " + this.VoterCrossRefNum + "\r\n";
            if (this.District.CompareValue() != old.District.CompareValue()) changes = changes + "District Changed From: " + old.District + " To: " + this.District + "\r\n";
            // Nullable numbers and flags compare with null read as 0 or false, so a change from
            // null to 0 or from null to false is not reported.
            if (this.NotificationLevel.GetValueOrDefault() != old.NotificationLevel.GetValueOrDefault()) changes += $"Notify Level Changed From: {old.NotificationLevel.GetValueOrDefault()} To: {this.NotificationLevel.GetValueOrDefault()}\r\n";
            // Dates compare by day only. An unset date formats as 01/01/0001, and that text is
            // replaced with nothing, so a newly set date reads 'From:  To: ...'.
            if (this.DOB.GetValueOrDefault().Date != old.DOB.GetValueOrDefault().Date)
                changes = changes + "DOB Changed From: " + old.DOB.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + " To: " + this.DOB.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + "\r\n";
            if (this.DateLastSummoned.GetValueOrDefault().Date != old.DateLastSummoned.GetValueOrDefault().Date)
                changes = changes + "Date Last Summoned Changed From: " + old.DateLastSummoned.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + " To: " + this.DateLastSummoned.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + "\r\n";
            if (this.DateLastServed.GetValueOrDefault().Date != old.DateLastServed.GetValueOrDefault().Date)
                changes = changes + "Date Last Served Changed From: " + old.DateLastServed.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + " To: " + this.DateLastServed.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + "\r\n";
            if (this.DOD.GetValueOrDefault().Date != old.DOD.GetValueOrDefault().Date)
                changes = changes + "Date of Death Changed From: " + old.DOD.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + " To: " + this.DOD.GetValueOrDefault().ToString("MM/dd/yyyy").Replace("01/01/0001", "") + "\r\n";

            if (this.Active.GetValueOrDefault() != old.Active.GetValueOrDefault()) changes += $"Active Changed From: {old.Active.GetValueOrDefault()} To: {this.Active.GetValueOrDefault()}\r\n";
            // Removes the trailing CRLF left by the last reported change.
            changes = changes.TrimEnd(new char[] { '\r', '\n' });

            return changes;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Raised by OnPropertyChanged for stored fields and by the On...Changed methods for
        /// derived values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged

        #region Non-Database Fields

        /// <summary>
        /// Assigned a new Guid in the constructor. It is a plain auto property, so changing it does
        /// not mark Dirty.
        /// </summary>
        [DataMember]
        public Guid InstanceID { get; set; }
        [DataMember]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Holds the snapshot that UpdateDBCopy takes through Copy.
        /// </summary>
        [DataMember]
        public Juror DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            this.DBSynch = this.Copy();
        }
        /// <summary>
        /// Copies by mapping to a JurorDTO and back, so the copy carries exactly what those two
        /// mappings carry.
        /// </summary>
        public Juror Copy()
        {
            var dto = Jury.Domain.DTOs.JurorDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.JurorDTO.GetDomainEntityFromDTO(dto);
        }
        public string GetPropByName(string name)
        {
            try
            {
                // GetProperty matches a public property of the runtime type by exact,
                // case-sensitive name. The method returns the value's ToString text, and unknown
                // names, indexers, null values and any exception, such as an ambiguous match, all
                // give an empty string.
                var prop = GetType().GetProperty(name);
                if (prop == null) return string.Empty;
                var indices = prop.GetIndexParameters();
                if (indices != null && indices.Count() > 0) return string.Empty;
                var propVal = prop.GetValue(this, null);
                if (propVal == null) return string.Empty;
                return propVal.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        public void SetPropByName(string name, object value)
        {
            try
            {
                // SetValue does not convert, so the value must already be assignable to the
                // property type. Any failure, such as a string passed for a long, is swallowed and
                // leaves the juror unchanged.
                var prop = GetType().GetProperty(name);
                if (prop == null) return;
                var indices = prop.GetIndexParameters();
                if (indices != null && indices.Count() > 0) return;
                // Stored fields set this way still run their setters, so they mark Dirty and raise
                // PropertyChanged.
                prop.SetValue(this, value);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Marks the juror and every child document, document image, history and note as clean by
        /// setting Dirty to false and ReallyDirty back to null. The juror's own Dirty setter raises
        /// no change notice.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            foreach (Document document in this.Documents)
            {
                document.Dirty = false;
                document.ReallyDirty = null;

                foreach (DocumentImage documentImage in document.DocumentImages)
                {
                    documentImage.Dirty = false;
                    documentImage.ReallyDirty = null;
                }
            }

            foreach (History history in this.Histories)
            {
                history.Dirty = false;
                history.ReallyDirty = null;
            }

            foreach (Note note in this.Notes)
            {
                note.Dirty = false;
                note.ReallyDirty = null;
            }
        }

        /// <summary>
        /// Copies every stored field from source to destination, then merges Documents with their
        /// DocumentImages, Histories and Notes by Id. Matched children are updated in place,
        /// unmatched source children are added as new objects, and destination children whose Id is
        /// absent from source are removed; destination keeps its own InstanceID and skip flags, and
        /// its setters mark it Dirty.
        /// </summary>
        public static void UpdateDomainEntity(Juror source, Juror destination)
        {
            destination.Id = source.Id;
            destination.FirstName = source.FirstName;
            destination.MiddleName = source.MiddleName;
            destination.LastName = source.LastName;
            destination.Suffix = source.Suffix;
            destination.Address1 = source.Address1;
            destination.Address2 = source.Address2;
            destination.City = source.City;
            destination.State = source.State;
            destination.Zip = source.Zip;
            destination.DOB = source.DOB;
            destination.Race = source.Race;
            destination.Gender = source.Gender;
            destination.DLNumber = source.DLNumber;
            destination.SSN = source.SSN;
            destination.JurorStatusId = source.JurorStatusId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Active = source.Active;
            destination.DateLastSummoned = source.DateLastSummoned;
            destination.DateLastServed = source.DateLastServed;
            destination.ReScheduleDate = source.ReScheduleDate;
            destination.ExcusePermanently = source.ExcusePermanently;
            destination.Phone = source.Phone;
            destination.TextingNumber = source.TextingNumber;
            destination.Email = source.Email;
            destination.VoterCrossRefNum = source.VoterCrossRefNum;
            destination.DataSource = source.DataSource;
            destination.LoadStatus = source.LoadStatus;
            destination.ExcuseStartDate = source.ExcuseStartDate;
            destination.ExcuseEndDate = source.ExcuseEndDate;
            destination.DateRanges = source.DateRanges;
            destination.NotificationLevel = source.NotificationLevel;
            destination.District = source.District;
            destination.NCOAUpdateDate = source.NCOAUpdateDate;
            destination.SequencePosition = source.SequencePosition;
            destination.DOD = source.DOD;
            destination.WorkPhone = source.WorkPhone;
            destination.PhoneNumberType = source.PhoneNumberType;
            destination.Occupation = source.Occupation;
            destination.IdentifiesAsHispanic = source.IdentifiesAsHispanic;
            destination.ResidentialAddress1 = source.ResidentialAddress1;
            destination.ResidentialAddress2 = source.ResidentialAddress2;
            destination.ResidentialCity = source.ResidentialCity;
            destination.ResidentialState = source.ResidentialState;
            destination.ResidentialZip = source.ResidentialZip;

            //add or update any children that exist on the source Entity but don't exist on the destination Entity
            Document documentDestinationItem = null;
            // Each destination child can be matched only once. With two new source documents that
            // both have Id 0 and one destination document with Id 0, the first source document
            // pairs with it and the second gets a fresh Document.
            var matchedDocuments = new List<Document>();
            foreach (var documentSourceItem in source.Documents)
            {
                documentDestinationItem = destination.Documents.FirstOrDefault(t => t.Id == documentSourceItem.Id && !matchedDocuments.Contains(t));

                if ((null == documentDestinationItem) || (documentDestinationItem.Id != documentSourceItem.Id))
                {
                    documentDestinationItem = new Document();
                    destination.Documents.Add(documentDestinationItem);
                }
                matchedDocuments.Add(documentDestinationItem);

                documentDestinationItem.Id = documentSourceItem.Id;
                documentDestinationItem.JurorId = documentSourceItem.JurorId;
                documentDestinationItem.Description = documentSourceItem.Description;
                documentDestinationItem.Sequence = documentSourceItem.Sequence;
                documentDestinationItem.CreateByUserId = documentSourceItem.CreateByUserId;
                documentDestinationItem.CreateDate = documentSourceItem.CreateDate;
                documentDestinationItem.ModifyByUserId = documentSourceItem.ModifyByUserId;
                documentDestinationItem.ModifyDate = documentSourceItem.ModifyDate;
                documentDestinationItem.PoolJurorId = documentSourceItem.PoolJurorId;
                documentDestinationItem.DocumentTypeId = documentSourceItem.DocumentTypeId;
                documentDestinationItem.PaymentBatchId = documentSourceItem.PaymentBatchId;

                //add or update any children that exist on the source Entity but don't exist on the destination Entity
                DocumentImage documentImageDestinationItem = null;
                var matchedDocumentImages = new List<DocumentImage>();
                // Images are merged under the same match-once rule, within the matched document
                // only.
                foreach (var documentImageSourceItem in documentSourceItem.DocumentImages)
                {
                    documentImageDestinationItem = documentDestinationItem.DocumentImages.FirstOrDefault(t => t.Id == documentImageSourceItem.Id && !matchedDocumentImages.Contains(t));

                    if ((null == documentImageDestinationItem) || (documentImageDestinationItem.Id != documentImageSourceItem.Id))
                    {
                        documentImageDestinationItem = new DocumentImage();
                        documentDestinationItem.DocumentImages.Add(documentImageDestinationItem);
                    }                    
                    matchedDocumentImages.Add(documentImageDestinationItem);

                    documentImageDestinationItem.Id = documentImageSourceItem.Id;
                    documentImageDestinationItem.DocumentId = documentImageSourceItem.DocumentId;
                    documentImageDestinationItem.ImageType = documentImageSourceItem.ImageType;
                    documentImageDestinationItem.ImageSequence = documentImageSourceItem.ImageSequence;
                    documentImageDestinationItem.ImageShare = documentImageSourceItem.ImageShare;
                    documentImageDestinationItem.ImagePath = documentImageSourceItem.ImagePath;
                    documentImageDestinationItem.ImageExtension = documentImageSourceItem.ImageExtension;
                    documentImageDestinationItem.ImageBytes = documentImageSourceItem.ImageBytes;
                    documentImageDestinationItem.Security = documentImageSourceItem.Security;
                    documentImageDestinationItem.HideFromWeb = documentImageSourceItem.HideFromWeb;
                    documentImageDestinationItem.Deleted = documentImageSourceItem.Deleted;
                    documentImageDestinationItem.CreateByUserId = documentImageSourceItem.CreateByUserId;
                    documentImageDestinationItem.CreateDate = documentImageSourceItem.CreateDate;
                    documentImageDestinationItem.ModifyByUserId = documentImageSourceItem.ModifyByUserId;
                    documentImageDestinationItem.ModifyDate = documentImageSourceItem.ModifyDate;                    
                }

                //remove any childen that exist on the destination Entity but don't exist on the source Entity
                var deletedDocumentImages = new List<DocumentImage>();
                // Removals are collected first and applied after the loop, because removing from
                // an ObservableCollection while enumerating it throws InvalidOperationException.
                foreach (var DocumentImageDestinationChildItem in documentDestinationItem.DocumentImages)
                {
                    if (!documentSourceItem.DocumentImages.Any(i => i.Id == DocumentImageDestinationChildItem.Id))
                    {
                        deletedDocumentImages.Add(DocumentImageDestinationChildItem);
                    }
                }
                foreach (var DocumentImageChildItem in deletedDocumentImages)
                {
                    documentDestinationItem.DocumentImages.Remove(DocumentImageChildItem);
                }
            }

            //remove any childen that exist on the destination Entity but don't exist on the source Entity
            var deletedDocument = new List<Document>();
            // Runs after the add-and-update pass, so documents just added carry source Ids and
            // survive. Removal tests the Id alone, so extra destination documents that share an Id
            // with some source document are kept.
            foreach (var DocumentDestinationChildItem in destination.Documents)
            {
                if (!source.Documents.Any(i => i.Id == DocumentDestinationChildItem.Id))
                {
                    deletedDocument.Add(DocumentDestinationChildItem);
                }
            }
            foreach (var DocumentChildItem in deletedDocument)
            {
                destination.Documents.Remove(DocumentChildItem);
            }

            //add or update any children that exist on the source Entity but don't exist on the destination Entity
            History historyDestinationItem = null;
            // Histories use the same match-once update and Id-based removal as documents.
            var matchedHistories = new List<History>();
            foreach (var historySourceItem in source.Histories)
            {
                historyDestinationItem = destination.Histories.FirstOrDefault(t => t.Id == historySourceItem.Id && !matchedHistories.Contains(t));

                if ((null == historyDestinationItem) || (historyDestinationItem.Id != historySourceItem.Id))
                {
                    historyDestinationItem = new History();
                    destination.Histories.Add(historyDestinationItem);
                }
                matchedHistories.Add(historyDestinationItem);

                historyDestinationItem.Id = historySourceItem.Id;
                historyDestinationItem.JurorId = historySourceItem.JurorId;
                historyDestinationItem.ActivityDate = historySourceItem.ActivityDate;
                historyDestinationItem.Description = historySourceItem.Description;
                historyDestinationItem.CreateByUserId = historySourceItem.CreateByUserId;
                historyDestinationItem.CreateDate = historySourceItem.CreateDate;
                historyDestinationItem.ModifyByUserId = historySourceItem.ModifyByUserId;
                historyDestinationItem.ModifyDate = historySourceItem.ModifyDate;
                historyDestinationItem.Notes = historySourceItem.Notes;
                historyDestinationItem.ActivityUserId = historySourceItem.ActivityUserId;
                historyDestinationItem.PoolJurorId = historySourceItem.PoolJurorId;
                historyDestinationItem.PaymentBatchId = historySourceItem.PaymentBatchId;
                historyDestinationItem.JurorStatusId = historySourceItem.JurorStatusId;
            }

            //remove any childen that exist on the destination Entity but don't exist on the source Entity
            var deletedHistory = new List<History>();
            foreach (var historyDestinationChildItem in destination.Histories)
            {
                if (!source.Histories.Any(i => i.Id == historyDestinationChildItem.Id))
                {
                    deletedHistory.Add(historyDestinationChildItem);
                }
            }
            foreach (var historyChildItem in deletedHistory)
            {
                destination.Histories.Remove(historyChildItem);
            }

            //add or update any children that exist on the source Entity but don't exist on the destination Entity
            Note noteDestinationItem = null;
            // Notes follow the same scheme, and ExcuseStatus, lock and excuse fields are copied so
            // the excuse-queue state carries over.
            var matchedNotes = new List<Note>();
            foreach (var noteSourceItem in source.Notes)
            {
                noteDestinationItem = destination.Notes.FirstOrDefault(t => t.Id == noteSourceItem.Id && !matchedNotes.Contains(t));

                if ((null == noteDestinationItem) || (noteDestinationItem.Id != noteSourceItem.Id))
                {
                    noteDestinationItem = new Note();
                    destination.Notes.Add(noteDestinationItem);
                }
                matchedNotes.Add(noteDestinationItem);

                noteDestinationItem.Id = noteSourceItem.Id;
                noteDestinationItem.JurorId = noteSourceItem.JurorId;
                noteDestinationItem.NoteDate = noteSourceItem.NoteDate;
                noteDestinationItem.Description = noteSourceItem.Description;
                noteDestinationItem.CreateByUserId = noteSourceItem.CreateByUserId;
                noteDestinationItem.CreateDate = noteSourceItem.CreateDate;
                noteDestinationItem.ModifyByUserId = noteSourceItem.ModifyByUserId;
                noteDestinationItem.ModifyDate = noteSourceItem.ModifyDate;
                noteDestinationItem.PoolJurorId = noteSourceItem.PoolJurorId;
                noteDestinationItem.ExcuseQueue = noteSourceItem.ExcuseQueue;
                noteDestinationItem.ExcuseStatus = noteSourceItem.ExcuseStatus;
                noteDestinationItem.LockDate = noteSourceItem.LockDate;
                noteDestinationItem.LockByUserId = noteSourceItem.LockByUserId;
                noteDestinationItem.PaymentBatchId = noteSourceItem.PaymentBatchId;
                noteDestinationItem.JurorStatusId = noteSourceItem.JurorStatusId;
                noteDestinationItem.PostponeDate = noteSourceItem.PostponeDate;
                noteDestinationItem.ExcusePermanent = noteSourceItem.ExcusePermanent;
                noteDestinationItem.ExcuseSource = noteSourceItem.ExcuseSource;
                noteDestinationItem.Comment = noteSourceItem.Comment;
            }

            //remove any childen that exist on the destination Entity but don't exist on the source Entity
            var deletedNote = new List<Note>();
            foreach (var noteDestinationChildItem in destination.Notes)
            {
                if (!source.Notes.Any(i => i.Id == noteDestinationChildItem.Id))
                {
                    deletedNote.Add(noteDestinationChildItem);
                }
            }
            foreach (var noteChildItem in deletedNote)
            {
                destination.Notes.Remove(noteChildItem);
            }
        }

        #endregion Non-Database Fields

        #region Database Fields

        /// <summary>
        /// Backing fields for the stored values. Each is reached only through a property whose
        /// setter calls OnPropertyChanged.
        /// </summary>
        private long _id;
        private string _firstName;
        private string _middleName;
        private string _lastName;
        private string _suffix;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private DateTime? _dOB;
        private string _race;
        private string _gender;
        private string _dLNumber;
        private string _sSN;
        private long? _jurorStatusId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool? _active;
        private DateTime? _dateLastSummoned;
        private DateTime? _dateLastServed;
        private DateTime? _reScheduleDate;
        private bool? _excusePermanently;
        private string _phone;
        private string _textingNumber;
        private string _email;
        private string _voterCrossRefNum;
        private string _dataSource;
        private string _loadStatus;
        private DateTime? _excuseStartDate;
        private DateTime? _excuseEndDate;
        private string _dateRanges;
        private int? _notificationLevel;
        private string _district;
        private DateTime? _nCOAUpdateDate;
        private long? _sequencePosition;
        private DateTime? _dOD;
        private string _workPhone;
        private int? _phoneNumberType;
        private string _occupation;
        private string _identifiesAsHispanic;
        private string _residentialAddress1;
        private string _residentialAddress2;
        private string _residentialCity;
        private string _residentialState;
        private string _residentialZip;
        

        /// <summary>
        /// Stored fields share one pattern: the setter assigns without comparing with the old
        /// value, so assigning an equal value still marks Dirty and raises PropertyChanged.
        /// </summary>
        [DataMember]
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
                this.OnPropertyChanged("Id");
            }
        }

        [DataMember]
        public string FirstName
        {
            get
            {
                return this._firstName;
            }
            set
            {
                this._firstName = value;
                this.OnPropertyChanged("FirstName");
            }
        }

        [DataMember]
        public string MiddleName
        {
            get
            {
                return this._middleName;
            }
            set
            {
                this._middleName = value;
                this.OnPropertyChanged("MiddleName");
            }
        }

        [DataMember]
        public string LastName
        {
            get
            {
                return this._lastName;
            }
            set
            {
                this._lastName = value;
                this.OnPropertyChanged("LastName");
            }
        }

        [DataMember]
        public string Suffix
        {
            get
            {
                return this._suffix;
            }
            set
            {
                this._suffix = value;
                this.OnPropertyChanged("Suffix");
            }
        }

        [DataMember]
        public string Address1
        {
            get
            {
                return this._address1;
            }
            set
            {
                this._address1 = value;
                this.OnPropertyChanged("Address1");
            }
        }

        [DataMember]
        public string Address2
        {
            get
            {
                return this._address2;
            }
            set
            {
                this._address2 = value;
                this.OnPropertyChanged("Address2");
            }
        }

        [DataMember]
        public string City
        {
            get
            {
                return this._city;
            }
            set
            {
                this._city = value;
                this.OnPropertyChanged("City");
            }
        }

        [DataMember]
        public string State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
                this.OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Stored as entered; Zip5 and ZipFormatted derive the display forms from it.
        /// </summary>
        [DataMember]
        public string Zip
        {
            get
            {
                return this._zip;
            }
            set
            {
                this._zip = value;
                this.OnPropertyChanged("Zip");
            }
        }

        /// <summary>
        /// Drives Age and FriendlyDOB, both of which read null as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? DOB
        {
            get
            {
                return this._dOB;
            }
            set
            {
                this._dOB = value;
                this.OnPropertyChanged("DOB");
            }
        }

        [DataMember]
        public string Race
        {
            get
            {
                return this._race;
            }
            set
            {
                this._race = value;
                this.OnPropertyChanged("Race");
            }
        }

        [DataMember]
        public string Gender
        {
            get
            {
                return this._gender;
            }
            set
            {
                this._gender = value;
                this.OnPropertyChanged("Gender");
            }
        }

        [DataMember]
        public string DLNumber
        {
            get
            {
                return this._dLNumber;
            }
            set
            {
                this._dLNumber = value;
                this.OnPropertyChanged("DLNumber");
            }
        }

        [DataMember]
        public string SSN
        {
            get
            {
                return this._sSN;
            }
            set
            {
                this._sSN = value;
                this.OnPropertyChanged("SSN");
            }
        }

        /// <summary>
        /// Null and 0 both mean no status for StatDesc, IsCurrentlyFTA and LastExcusedByID.
        /// </summary>
        [DataMember]
        public long? JurorStatusId
        {
            get
            {
                return this._jurorStatusId;
            }
            set
            {
                this._jurorStatusId = value;
                this.OnPropertyChanged("JurorStatusId");
            }
        }

        [DataMember]
        public long CreateByUserId
        {
            get
            {
                return this._createByUserId;
            }
            set
            {
                this._createByUserId = value;
                this.OnPropertyChanged("CreateByUserId");
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                return this._createDate;
            }
            set
            {
                this._createDate = value;
                this.OnPropertyChanged("CreateDate");
            }
        }

        [DataMember]
        public long? ModifyByUserId
        {
            get
            {
                return this._modifyByUserId;
            }
            set
            {
                this._modifyByUserId = value;
                this.OnPropertyChanged("ModifyByUserId");
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get
            {
                return this._modifyDate;
            }
            set
            {
                this._modifyDate = value;
                this.OnPropertyChanged("ModifyDate");
            }
        }

        /// <summary>
        /// CreateNew sets it to true, and GetChanges treats null as false.
        /// </summary>
        [DataMember]
        public bool? Active
        {
            get
            {
                return this._active;
            }
            set
            {
                this._active = value;
                this.OnPropertyChanged("Active");
            }
        }

        [DataMember]
        public DateTime? DateLastSummoned
        {
            get
            {
                return this._dateLastSummoned;
            }
            set
            {
                this._dateLastSummoned = value;
                this.OnPropertyChanged("DateLastSummoned");
            }
        }

        [DataMember]
        public DateTime? DateLastServed
        {
            get
            {
                return this._dateLastServed;
            }
            set
            {
                this._dateLastServed = value;
                this.OnPropertyChanged("DateLastServed");
            }
        }

        [DataMember]
        public DateTime? ReScheduleDate
        {
            get
            {
                return this._reScheduleDate;
            }
            set
            {
                this._reScheduleDate = value;
                this.OnPropertyChanged("ReScheduleDate");
            }
        }

        [DataMember]
        public bool? ExcusePermanently
        {
            get
            {
                return this._excusePermanently;
            }
            set
            {
                this._excusePermanently = value;
                this.OnPropertyChanged("ExcusePermanently");
            }
        }

        [DataMember]
        public string Phone
        {
            get
            {
                return this._phone;
            }
            set
            {
                this._phone = value;
                this.OnPropertyChanged("Phone");
            }
        }

        [DataMember]
        public string TextingNumber
        {
            get
            {
                return this._textingNumber;
            }
            set
            {
                this._textingNumber = value;
                this.OnPropertyChanged("TextingNumber");
            }
        }

        /// <summary>
        /// NotifyViaEmail tests it only for presence, while HasValidEmail also tests its format.
        /// </summary>
        [DataMember]
        public string Email
        {
            get
            {
                return this._email;
            }
            set
            {
                this._email = value;
                this.OnPropertyChanged("Email");
            }
        }

        [DataMember]
        public string VoterCrossRefNum
        {
            get
            {
                return this._voterCrossRefNum;
            }
            set
            {
                this._voterCrossRefNum = value;
                this.OnPropertyChanged("VoterCrossRefNum");
            }
        }

        [DataMember]
        public string DataSource
        {
            get
            {
                return this._dataSource;
            }
            set
            {
                this._dataSource = value;
                this.OnPropertyChanged("DataSource");
            }
        }

        /// <summary>
        /// Set to CREATED, ADDED or UPDATED by the factory and stage-update methods in this class.
        /// </summary>
        [DataMember]
        public string LoadStatus
        {
            get
            {
                return this._loadStatus;
            }
            set
            {
                this._loadStatus = value;
                this.OnPropertyChanged("LoadStatus");
            }
        }

        /// <summary>
        /// Together with ExcuseEndDate it forms the first entry of ExcuseDates. PostPonedDate reads
        /// and writes ExcuseEndDate shifted by one day.
        /// </summary>
        [DataMember]
        public DateTime? ExcuseStartDate
        {
            get
            {
                return this._excuseStartDate;
            }
            set
            {
                this._excuseStartDate = value;
                this.OnPropertyChanged("ExcuseStartDate");
            }
        }

        [DataMember]
        public DateTime? ExcuseEndDate
        {
            get
            {
                return this._excuseEndDate;
            }
            set
            {
                this._excuseEndDate = value;
                this.OnPropertyChanged("ExcuseEndDate");
            }
        }

        /// <summary>
        /// Free text of comma-separated dates and dash ranges, parsed by ExcuseDates and
        /// GetDateRanges and checked by AreDatesValid.
        /// </summary>
        [DataMember]
        public string DateRanges
        {
            get
            {
                return this._dateRanges;
            }
            set
            {
                this._dateRanges = value;
                this.OnPropertyChanged("DateRanges");
            }
        }

        /// <summary>
        /// The raw integer behind NotifyLevel. CreateNew and UpdateNotificationlevel assign it from
        /// enum values.
        /// </summary>
        [DataMember]
        public int? NotificationLevel
        {
            get
            {
                return this._notificationLevel;
            }
            set
            {
                this._notificationLevel = value;
                this.OnPropertyChanged("NotificationLevel");
            }
        }

        [DataMember]
        public string District
        {
            get
            {
                return this._district;
            }
            set
            {
                this._district = value;
                this.OnPropertyChanged("District");
            }
        }

        [DataMember]
        public DateTime? NCOAUpdateDate
        {
            get
            {
                return this._nCOAUpdateDate;
            }
            set
            {
                this._nCOAUpdateDate = value;
                this.OnPropertyChanged("NCOAUpdateDate");
            }
        }

        [DataMember]
        public long? SequencePosition
        {
            get
            {
                return this._sequencePosition;
            }
            set
            {
                this._sequencePosition = value;
                this.OnPropertyChanged("SequencePosition");
            }
        }

        [DataMember]
        public DateTime? DOD
        {
            get
            {
                return this._dOD;
            }
            set
            {
                this._dOD = value;
                this.OnPropertyChanged("DOD");
            }
        }

        [DataMember]
        public string WorkPhone
        {
            get
            {
                return this._workPhone;
            }
            set
            {
                this._workPhone = value;
                this.OnPropertyChanged("WorkPhone");
            }
        }

        [DataMember]
        public int? PhoneNumberType
        {
            get
            {
                return this._phoneNumberType;
            }
            set
            {
                this._phoneNumberType = value;
                this.OnPropertyChanged("PhoneNumberType");
            }
        }

        [DataMember]
        public string Occupation
        {
            get
            {
                return this._occupation;
            }
            set
            {
                this._occupation = value;
                this.OnPropertyChanged("Occupation");
            }
        }

        [DataMember]
        public string IdentifiesAsHispanic
        {
            get
            {
                return this._identifiesAsHispanic;
            }
            set
            {
                this._identifiesAsHispanic = value;
                this.OnPropertyChanged("IdentifiesAsHispanic");
            }
        }

        [DataMember]
        public string ResidentialAddress1
        {
            get
            {
                return this._residentialAddress1;
            }
            set
            {
                this._residentialAddress1 = value;
                this.OnPropertyChanged("ResidentialAddress1");
            }
        }

        [DataMember]
        public string ResidentialAddress2
        {
            get
            {
                return this._residentialAddress2;
            }
            set
            {
                this._residentialAddress2 = value;
                this.OnPropertyChanged("ResidentialAddress2");
            }
        }

        [DataMember]
        public string ResidentialCity
        {
            get
            {
                return this._residentialCity;
            }
            set
            {
                this._residentialCity = value;
                this.OnPropertyChanged("ResidentialCity");
            }
        }

        [DataMember]
        public string ResidentialState
        {
            get
            {
                return this._residentialState;
            }
            set
            {
                this._residentialState = value;
                this.OnPropertyChanged("ResidentialState");
            }
        }

        [DataMember]
        public string ResidentialZip
        {
            get
            {
                return this._residentialZip;
            }
            set
            {
                this._residentialZip = value;
                this.OnPropertyChanged("ResidentialZip");
            }
        }
        

        /// <summary>
        /// Created empty in the constructor. AddDocumentImage appends to it, and UpdateDomainEntity
        /// merges it by Id.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<Document> Documents { get; set; }

        [DataMember]
        public bool SkipSaveDocuments { get; set; }

        /// <summary>
        /// AddHistory appends to it, and several members search it by trimmed, lower-cased
        /// Description text.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<History> Histories { get; set; }

        [DataMember]
        public bool SkipSaveHistories { get; set; }

        /// <summary>
        /// Holds both plain notes and excuse-queue notes, which are told apart by the ExcuseQueue
        /// flag.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<Note> Notes { get; set; }

        [DataMember]
        public bool SkipSaveNotes { get; set; }

        private bool _dirty;

        /// <summary>
        /// Set to true by OnPropertyChanged and cleared by ClearDirty; its own setter raises no
        /// notice.
        /// </summary>
        [DataMember]
        public bool Dirty
        {
            get { return this._dirty; }
            set { this._dirty = value; }
        }

        private bool? _reallyDirty;

        /// <summary>
        /// Reset to null by ClearDirty; nothing else in this class assigns it.
        /// </summary>
        [DataMember]
        public bool? ReallyDirty
        {
            get { return this._reallyDirty; }
            set { this._reallyDirty = value; }
        }
        #endregion Database Fields

        /// <summary>
        /// Dirty is set before the event fires, so handlers already see the entity as changed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            this.Dirty = true;
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region XML

        public string ToXML()
        {
            // Serializes using the runtime type, so an instance of a derived type is written with
            // its own members.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty temporary file first. If writing or copying throws,
            // the Delete below is never reached and that temporary file remains.
            string tmpFile = Path.GetTempFileName();
            File.WriteAllText(tmpFile, xml);
            // The XML is written to the temporary file in full and then copied over the target,
            // replacing a file already there.
            File.Copy(tmpFile, file, true);
            File.Delete(tmpFile);
        }

        /// <summary>
        /// The inverse of ToXML, for XML text already held in memory.
        /// </summary>
        public static Juror LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Juror>(xml);
        }
        public static Juror LoadXMLFromFile(string file)
        {
            // Reads the whole file as text before deserializing; this is the counterpart of
            // SaveToXML.
            return Serializer.DeserializeResponse<Juror>(File.ReadAllText(file));
        }


        #endregion
    }
}
