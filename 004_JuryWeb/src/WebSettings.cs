/*
 * Derives the rules for when a juror may reschedule service. Blackout dates come from the HOLIDAY
 * and CLOSEDDATE lookups, and allowed weekdays come from settings merged with the pool types. Both
 * the start and end of the postponement window are rolled forward day by day until they land on an
 * allowed, non-blackout day. DateOverMaxCount applies a per-weekday cap on reschedules.
 */
using Jury.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Jury.Web
{
    public static class WebSettings
    {
        /// <summary>
        /// Lookup entries without a DateValue are dropped. The list is rebuilt on each read, so
        /// each IsBlackOutDate call rebuilds it again.
        /// </summary>
        public static List<DateTime> BlackOutDates => JuryCache.Lookups.GetLookups("HOLIDAY").Union(JuryCache.Lookups.GetLookups("CLOSEDDATE")).Where(x => x.DateValue.HasValue).Select(x => x.DateValue.Value).ToList();

        public static DateTime PostponeStartDate
        {
            get
            {
                // The time of day from DateTime.Now is kept. For example, MinPostponeWeeks 2
                // starts the search 14 days ahead.
                var startDate = DateTime.Now.AddDays(7 * JuryCache.Settings.MinPostponeWeeks);
                // If DeferredDays is null, every weekday is allowed; if it allows no weekday,
                // this loop never ends.
                while (!AllowDay(startDate.DayOfWeek) || IsBlackOutDate(startDate))
                {
                    startDate = startDate.AddDays(1);
                }
                return startDate;
            }
        }

        public static DateTime PostponeEndDate
        {
            get
            {
                // Adds MaxPostponeMonths to a freshly computed start date, then rolls forward with
                // the same rules as the start date.
                var endDate = PostponeStartDate.AddMonths(JuryCache.Settings.MaxPostponeMonths);
                while (!AllowDay(endDate.DayOfWeek) || IsBlackOutDate(endDate))
                {
                    endDate = endDate.AddDays(1);
                }
                return endDate;
            }
        }

        /// <summary>
        /// Digits map 0 to Sunday through 6 to Saturday, the same numbering DayOfWeek uses.
        /// </summary>
        public static bool AllowDay(DayOfWeek dow)
        {
            if (DeferredDays == null) return true;
            switch (dow)
            {
                case DayOfWeek.Monday:
                    return DeferredDays.Contains("1");
                case DayOfWeek.Tuesday:
                    return DeferredDays.Contains("2");
                case DayOfWeek.Wednesday:
                    return DeferredDays.Contains("3");
                case DayOfWeek.Thursday:
                    return DeferredDays.Contains("4");
                case DayOfWeek.Friday:
                    return DeferredDays.Contains("5");
                case DayOfWeek.Saturday:
                    return DeferredDays.Contains("6");
                case DayOfWeek.Sunday:
                    return DeferredDays.Contains("0");
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns null, meaning every day is allowed, unless RescheduleSelectedOnlyDayPriorToPool
        /// is on. Otherwise it starts from AllowedDeferredDays, appends each pool type's days not
        /// already present, and maps the letters n, m, t, w, r, f, s to the digits 0 to 6. For
        /// example, "mw" plus a pool-type "f" gives "mwf" and then "135".
        /// </summary>
        public static string DeferredDays
        {
            get
            {
                if (JuryCache.Settings.RescheduleSelectedOnlyDayPriorToPool)
                {
                    var days = JuryCache.Settings.AllowedDeferredDays;
                    foreach (var poolType in JuryCache.PoolTypes.Values)
                    {
                        if (poolType.HasDeferredDays)
                        {
                            foreach (var item in poolType.AllowedDeferredDays)
                            {
                                if (!days.Contains(item.ToString()))
                                {
                                    days += item.ToString();
                                }
                            }
                        }
                    }

                    return days.Replace("n", "0").Replace("m", "1").Replace("t", "2").Replace("w", "3").Replace("r", "4").Replace("f", "5").Replace("s", "6");
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null when the date is acceptable. A max of 0 or less means no cap. With a max of
        /// 3 and 3 existing reschedules, 3 + 1 &gt; 3 yields the error message.
        /// </summary>
        public static string DateOverMaxCount(DateTime date, long jurorId)
        {
            if (!JuryCache.Settings.RescheduleSelectedOnlyDayPriorToPool) return null;
            var max = JuryCache.Settings.MaxRescheduleCountPerDayOfWeekForDay(date.DayOfWeek);
            if (max > 0)
            {
                var count = ServiceAgent.ServiceLocator.VenireService.GetPostPoneCountForDay(date, jurorId.ToString());
                if (count + 1 > max)
                {
                    return "Error: The number of reschedules for this day is already at the maximum allowed.";
                }
            }
            return null;
        }

        /// <summary>
        /// Compares date parts only, so the time of day is ignored.
        /// </summary>
        public static bool IsBlackOutDate(DateTime date)
        {
            return WebSettings.BlackOutDates.Any(x => x.Date == date.Date);
        }
    }
}
