/*
 * Builds the message a juror sees online about whether to report for pool or panel service.
 * Message templates come from the "WebReportingStatus" lookups, with built-in wording when a
 * lookup is missing or blank. Each status method runs ordered checks and returns at the first
 * match, so reordering them changes which message wins. Templates carry "{appearancedate}" and
 * "{aftertime}" placeholders, filled through FormatDate. Pool status is worked out here from the
 * juror's group, pool and cached reporting times; panel status is handed to the panel management
 * service.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.ServiceAgent;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Jury.Web.Models.Utilities
{
	public static class Reporting
	{
		/// <summary>
		/// Panel juror ProgramControl values that make the older panel path return the not-required
		/// message, matched ignoring case.
		/// </summary>
		public static readonly ReadOnlyCollection<string> notRequiredPanelJurorStatus = new ReadOnlyCollection<string>(new List<string> { "CHALLENGEDFORCAUSE", "EXCUSED", "EXCUSEDPOSTSUMMONS", "NOTSEATED", "PEREMPTORYCHALLENGED" });
		/// <summary>
		/// Panel juror ProgramControl values that, on a panel marked REQUIRED, make the older panel
		/// path return the required message.
		/// </summary>
		public static readonly ReadOnlyCollection<string> requiredPanelJurorStatus = new ReadOnlyCollection<string>(new List<string> { "SEATED", "SEATED (ALTERNATE)" });

		public static string GetReportingStatusForPool(ValidateResponse valid)
		{
			GetReportingStatusInformation(out var noreport, out var pendingreview, out var checkbacklater, out var notrequired, out var required, out var fta, out var cancelled, out var reportingdate, out var today, out var samedayreporting);

			// Without a group or an appearance date there is nothing to report for, so this is
			// decided before excusal, call-off or FTA.
			if (valid.JurorValidate.PoolJuror.PoolGroup == null || !valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.HasValue)
			{
				return notrequired;
			}

			// A null result means the juror is not excused, and the later checks continue; any
			// other result is returned unchanged.
			var excusedtest = ExcusedStatus(valid, pendingreview, noreport);
			if (!string.IsNullOrWhiteSpace(excusedtest))
			{
				return excusedtest;
			}

			// Collects every group in the pool that shares the juror's group number, latest
			// appearance first; if any one of them was called off by phone, the juror is told
			// service is cancelled.
			var groups = valid.JurorValidate.PoolJuror.Pool.PoolGroups
				.Where(group => group.GroupNumber == valid.JurorValidate.PoolJuror.GroupNumber)
				.OrderByDescending(group => group.AppearanceDate)
				.ToList();
			if (groups.Any(group => group.CalledOffByPhone == true))
			{
				return cancelled;
			}

			// A missing status id is looked up as 0; when no status matches, Find gives null and
			// IsFTA skips the status flag test.
			var jurorStatus = JurorStatus.Items.Find(t => t.Id == (valid.JurorValidate.Juror.JurorStatusId ?? 0));
			// Failure to appear is only considered once the appearance date falls before today's
			// midnight.
			if (valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate < today
				&& IsFTA(jurorStatus, valid.JurorValidate.PoolJuror))
			{
				return fta;
			}
			// Keeps the groups that appear before the next reporting cutoff computed by
			// GetReportingDate.
			var filteredGroups = groups
				.Where(group => group.AppearanceDate < reportingdate)
				.ToList();
			// Eligible when some kept group appears later in its day than the same-day reporting
			// time and that time has not yet passed on the group's date. Example: same-day time
			// 12:00 and a group at 13:30 stay eligible until 12:00 that day.
			var sameDayReportingEligible = samedayreporting.HasValue
										   && filteredGroups.Any(group => group.AppearanceDate > group.AppearanceDate.Value.Date + samedayreporting.Value
											   && DateTime.Now < group.AppearanceDate.Value.Date + samedayreporting.Value);
			var pendingreviewtest = false;

			// An appearance later in the day than the same-day reporting time shows "check back"
			// until that time on the appearance day. Otherwise the cutoff is the web reporting
			// time one day earlier, or three days earlier for a Monday. Example: with reporting
			// time 17:00, a Monday appearance shows "check back" until the preceding Friday at
			// 17:00.
			if (samedayreporting.HasValue == true
				&& valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().TimeOfDay > samedayreporting.GetValueOrDefault())
			{
				// Only the hours and minutes of the same-day time are used; seconds are set to
				// zero.
				if (DateTime.Now < new DateTime(valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Year, valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Month, valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Day, samedayreporting.GetValueOrDefault().Hours, samedayreporting.GetValueOrDefault().Minutes, 0))
				{
					pendingreviewtest = true;
				}
			}
			else if (DateTime.Now < (((valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate ?? DateTime.Today).Date.DayOfWeek == DayOfWeek.Monday)
										? (new DateTime(valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Year, valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Month, valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Day, JuryCache.Settings.WebReportingTime.Hour, JuryCache.Settings.WebReportingTime.Minute, 0)).AddDays(-3)
										: (new DateTime(valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Year, valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Month, valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.GetValueOrDefault().Date.Day, JuryCache.Settings.WebReportingTime.Hour, JuryCache.Settings.WebReportingTime.Minute, 0)).AddDays(-1)))
			{
				pendingreviewtest = true;
			}

			if (pendingreviewtest)   // only go into follow-up if the reporting time for earlier jury service occured yesterday/pervious business day from when they check online.
			{

				var reportingTime = JuryCache.Settings.WebReportingTime;
				var reportingTimeSpan = new TimeSpan(reportingTime.Hour, reportingTime.Minute, 0);
				// The "after" time is today at the web reporting time, unless same-day reporting
				// applies, in which case it is the appearance date at the same-day time.
				var formattedDate = !sameDayReportingEligible
					? FormatDate(today.Date + reportingTimeSpan)
					: FormatDate(valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.Value.Date + samedayreporting.Value);
				return checkbacklater.Replace("{aftertime}", formattedDate).Replace("{appearancedate}", FormatDate(valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.Value));
			}
			else
			{
				// Reached once the cutoff has passed, so the juror is told to appear.
				return required.Replace("{appearancedate}", FormatDate(valid.JurorValidate.PoolJuror.PoolGroup.AppearanceDate.Value));
			}
		}

		public static string GetReportingStatusForPanel(ValidateResponse valid)
		{
			// Hands all cached panel statuses and panel juror statuses to the service as lists,
			// together with settings and lookups.
			return ServiceLocator.PanelManagementService.GetPanelReportingMessage(PanelReportingSource.Web,
				valid.JurorValidate.PoolJuror, valid.JurorValidate.PanelJuror, valid.JurorValidate.PanelJuror.Panel,
				valid.JurorValidate.Juror, JuryCache.PanelStatuses.Select(t => t.Value).ToList(),
				JuryCache.PanelJurorStatuses.Select(t => t.Value).ToList(), JuryCache.Settings, JuryCache.Lookups);
		}

		/// <summary>
		/// Works out panel status locally in this order: no start date, passed end date, excusal,
		/// seated panel, the juror's own status, then the panel's required state. Anything left
		/// unmatched gets the check-back message.
		/// </summary>
		public static string GetReportingStatusForPanel_OLD(ValidateResponse valid)
		{
			GetReportingStatusInformation(out var noreport, out var pendingreview, out var checkbacklater, out var notrequired, out var required, out var fta, out var cancelled, out _, out var today, out var samedayreporting);

			var passAppearanceDate = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "Passed")?.Description;
			var passAppearanceDateMessage = !string.IsNullOrWhiteSpace(passAppearanceDate) ? passAppearanceDate :
				"This appearance date has passed. If you require additional information about your service, please contact the jury office.";


			if (valid.JurorValidate.PanelJuror.Panel.StartDate == null)
			{
				return notrequired;
			}
			// A null end date becomes DateTime.MinValue, which is before today, so such a panel
			// gets the passed message.
			if (valid.JurorValidate.PanelJuror.Panel.EndDate.GetValueOrDefault() < today)
			{
				return passAppearanceDateMessage;
			}

			var excusedtest = ExcusedStatus(valid, pendingreview, noreport);
			if (!string.IsNullOrWhiteSpace(excusedtest))
			{
				return excusedtest;
			}

			var reportingdate = valid.JurorValidate.PanelJuror.Panel.StartDate.Value;
			var panelStatusId = valid.JurorValidate.PanelJuror.Panel.PanelStatusId.GetValueOrDefault();
			// A zero or uncached id gives null, and the null-conditional comparisons against it
			// are false.
			var panelStatus = panelStatusId > 0 && JuryCache.PanelStatuses.ContainsKey(panelStatusId) ? JuryCache.PanelStatuses[panelStatusId] : null;

			if ("SEATED".Equals(panelStatus?.ProgramControl, StringComparison.CurrentCultureIgnoreCase))
			{
				return passAppearanceDateMessage;
			}

			var panelJurorStatusId = valid.JurorValidate.PanelJuror.PanelJurorStatusId.GetValueOrDefault();
			var panelJurorStatus = panelJurorStatusId > 0 && JuryCache.PanelJurorStatuses.ContainsKey(panelJurorStatusId) ? JuryCache.PanelJurorStatuses[panelJurorStatusId] : null;
			if (panelJurorStatus != null && notRequiredPanelJurorStatus.Any(x => x.Equals(panelJurorStatus.ProgramControl, StringComparison.CurrentCultureIgnoreCase)))
			{
				return notrequired;
			}
			// Unlike the other status checks, NOSHOW is matched with case.
			if (panelJurorStatus != null && "NOSHOW".Equals(panelJurorStatus.ProgramControl))
			{
				return fta;
			}

			if ("NOTREQUIRED".Equals(panelStatus?.ProgramControl, StringComparison.CurrentCultureIgnoreCase))
			{
				return notrequired;
			}

			// Requires both a REQUIRED panel and a seated or alternate juror; a REQUIRED panel
			// with any other juror status falls through to check-back.
			if ("REQUIRED".Equals(panelStatus?.ProgramControl, StringComparison.CurrentCultureIgnoreCase) && panelJurorStatus != null && requiredPanelJurorStatus.Any(x => x.Equals(panelJurorStatus.ProgramControl, StringComparison.CurrentCultureIgnoreCase)))
			{
				return required.Replace("{appearancedate}", FormatDate(reportingdate));
			}

			// Same rule as the pool path, applied to the panel start date alone.
			var sameDayReportingEligible = samedayreporting.HasValue && reportingdate > reportingdate.Date + samedayreporting.Value
										   && DateTime.Now < reportingdate.Date + samedayreporting.Value;

			var reportingTime = JuryCache.Settings.WebReportingTime;
			var reportingTimeSpan = new TimeSpan(reportingTime.Hour, reportingTime.Minute, 0);
			var formattedDate = !sameDayReportingEligible
				? FormatDate(today.Date + reportingTimeSpan)
				: FormatDate(reportingdate.Date + samedayreporting.Value);
			return checkbacklater.Replace("{aftertime}", formattedDate).Replace("{appearancedate}", FormatDate(reportingdate));
		}

		/// <summary>
		/// Maps the text from GetJurorExcuseStatus: text containing "Error:" is passed through, the
		/// exact pending-review text gives the pending message, and any text without "NOT Excused"
		/// counts as excused. Only a "NOT Excused" result returns null.
		/// </summary>
		private static string ExcusedStatus(ValidateResponse valid, string pendingreview, string noreport)
		{
			var excusedTest = JurorModel.GetJurorExcuseStatus(valid.JurorValidate);
			if (excusedTest.Contains("Error:"))
			{
				return excusedTest;
			}

			if (excusedTest == "Excusal Pending Review")
			{
				return pendingreview;
			}

			if (!excusedTest.Contains("NOT Excused"))
			{
				return noreport;
			}

			return null;
		}

		private static void GetReportingStatusInformation(out string noreport, out string pendingreview, out string checkbacklater, out string notrequired, out string required, out string fta, out string cancelled, out DateTime date, out DateTime today, out TimeSpan? samedayreporting)
		{
			// Bundles the message templates with the next reporting cutoff, today's midnight and
			// the optional same-day reporting time.
			GetReportingStatusLookups(out noreport, out pendingreview, out checkbacklater, out notrequired, out required, out fta, out cancelled);
			date = GetReportingDate();
			today = DateTime.Today.Date;
			samedayreporting = JuryCache.Settings.OfficeSameDayReportingTimeTimeValue;
		}

		/// <summary>
		/// A juror status flagged as FTA always counts. Otherwise a skip flag or a check-in clears
		/// the juror, and the remaining case is an FTA unless an exemption applies.
		/// </summary>
		private static bool IsFTA(JurorStatus js, PoolJuror pj)
		{
			if (js != null && js.IsFTA)
			{
				return true;
			}

			if (pj.SkipFTA.GetValueOrDefault() || pj.Pool.WasJurorCheckedIn(pj))
			{
				return false;
			}

			var exempt = false;
			// A move to another pool, a rescheduling status whose excuse starts on or after the
			// pool start, or another record for the same juror in this pool that was skipped,
			// checked in, excused or called off all count as exemptions.
			if (pj.MovedToPoolId.GetValueOrDefault() > 0)
			{
				exempt = true;
			}

			if (pj.Juror.JurorStatusId.GetValueOrDefault() > 0)
			{
				if (pj.Juror.ExcuseStartDate.GetValueOrDefault().Date >= pj.PoolStartDate.GetValueOrDefault().Date && JurorStatus.Items.FirstOrDefault(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault()).Reschedule.GetValueOrDefault())
				{
					exempt = true;
				}
			}

			// Other records for the same juror are examined only when the juror appears more than
			// once in this pool.
			if (pj.Pool.PoolJurors.Count(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault()) > 1)
			{
				var calledoff = new List<int>();
				foreach (var pg in pj.Pool.PoolGroups)
				{
					if (pg.CalledOffByPhone.GetValueOrDefault())
					{
						calledoff.Add(pg.GroupNumber.GetValueOrDefault());
					}
				}

				// Any one of the juror's records that was skipped, checked in, excused or in a
				// called-off group exempts the juror.
				if (pj.Pool.PoolJurors.Any(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault() && (t.SkipFTA.GetValueOrDefault() || pj.Pool.WasJurorCheckedIn(t) || t.Excused.GetValueOrDefault() || calledoff.Contains(t.GroupNumber.GetValueOrDefault()))))
				{
					exempt = true;
				}
			}

			if (!exempt)
			{
				return true;
			}

			return false;
		}

		private static void GetReportingStatusLookups(out string noreport, out string pendingreview, out string checkbacklater, out string notrequired, out string required, out string fta, out string cancelled)
		{
			var excused = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "Excused")?.Description;
			var pendingReview = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "PendingReview")?.Description;
			var checkBack = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "CheckBack")?.Description;
			var notRequired = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "NotRequired")?.Description;
			var requiredToAppear = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "RequiredToAppear")?.Description;
			var cancelled1 = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "Cancelled")?.Description;
			var failedToAppear = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "FailedToAppear")?.Description;

			noreport = !string.IsNullOrWhiteSpace(excused) ? excused : "You are excused from jury duty at this time. No further action is required on your part.";
			pendingreview = !string.IsNullOrWhiteSpace(pendingReview) ? pendingReview : "Your excusal is pending review. Check back later.";
			checkbacklater = !string.IsNullOrWhiteSpace(checkBack) ? checkBack : "You are not required to report at this time. Check back later.";
			notrequired = !string.IsNullOrWhiteSpace(notRequired) ? notRequired : "You are not required to report at this time.";
			required = !string.IsNullOrWhiteSpace(requiredToAppear) ? requiredToAppear : "You are required to appear on {appearancedate}";
			// The cancelled fallback uses the same wording as not required.
			cancelled = !string.IsNullOrWhiteSpace(cancelled1) ? cancelled1 : "You are not required to report at this time.";
			fta = !string.IsNullOrWhiteSpace(failedToAppear) ? failedToAppear : "Our records indicate that your appearance date has passed and you failed to appear.";
		}

		/// <summary>
		/// Writes the month name, the day with an ordinal suffix and the year, then, unless time is
		/// false, a 12-hour time with AM or PM.
		/// </summary>
		public static string FormatDate(DateTime dt, bool time = true)
		{
			string suffix;
			var exceptions = new List<int> { 11, 12, 13 };
			// The 11th, 12th and 13th take "th" even though their last digits are 1, 2 and 3.
			if (exceptions.Contains(dt.Day))
			{
				suffix = "th";
			}
			else
			{
				// Example: the 22nd has last digit 2 and gives "nd", while the 30th gives "th".
				var lastDigit = dt.Day % 10;
				if (lastDigit == 1)
				{
					suffix = "st";
				}
				else if (lastDigit == 2)
				{
					suffix = "nd";
				}
				else if (lastDigit == 3)
				{
					suffix = "rd";
				}
				else
				{
					suffix = "th";
				}
			}
			return $"{dt:MMMM} {dt.Day}{suffix} {dt:yyyy}" + (time ? $", {dt:hh}:{dt:mm} {dt:tt}" : "");
		}

		/// <summary>
		/// Finds the next web reporting cutoff, moving past weekends, and returns it as a date and
		/// time.
		/// </summary>
		private static DateTime GetReportingDate()
		{
			var reportdate = DateTime.Now;
			var cutoff = JuryCache.Settings.WebReportingTime;

			// Only the cutoff hour is compared. At or after it, or on any Sunday, the result jumps
			// to midnight two days ahead; Thursday at 18:00 with a 17:00 cutoff becomes Saturday.
			if (reportdate.Hour >= cutoff.Hour || reportdate.DayOfWeek == DayOfWeek.Sunday)
			{
				reportdate = reportdate.Date.AddDays(2);
			}

			// A Saturday result moves three days ahead to Tuesday, whether it came from the jump
			// or from today's date.
			if (reportdate.DayOfWeek == DayOfWeek.Saturday)
			{
				reportdate = reportdate.Date.AddDays(3);
			}

			// After a jump the cutoff is added to midnight, giving for example Tuesday 17:00. With
			// no jump the current time of day is kept, so the cutoff hours and minutes are added
			// on top of it.
			return reportdate.AddHours(cutoff.Hour).AddMinutes(cutoff.Minute);
		}
	}
}
