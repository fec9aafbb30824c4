using System;
using System.Collections.Generic;
using System.Linq;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Whether a panel juror has to report, and the message that tells them so on the web site,
    /// the phone line, by email and by text. Message texts come from the lookup list named after
    /// the source (WebReportingStatus, IVR, EmailSubJect, EmailBody, Text), keyed by the status
    /// name, with built-in defaults when a lookup is blank.
    /// </summary>
    public static class ReportingStatus
    {
        private static readonly List<string> NotRequiredPanelJurorStatus = new List<string> { "CHALLENGEDFORCAUSE", "EXCUSED", "EXCUSEDPOSTSUMMONS", "NOTSEATED", "PEREMPTORYCHALLENGED" };
        private static readonly List<string> RequiredPanelJurorStatus = new List<string> { "SEATED", "SEATED (ALTERNATE)" };

        /// <summary>
        /// The checks run in order and the first that applies wins: no start date (not required);
        /// panel over (passed); juror excused; the panel juror's status (not required, or failed
        /// to appear for NOSHOW); the panel already under way for longer than the grace time
        /// (passed); the panel's status (SEATED passed, NOTREQUIRED, CANCELLED, REQUIRED for a
        /// seated juror). A panel still undecided at office close of the business day before it
        /// starts must be attended; before then the juror checks back.
        /// </summary>
        public static PanelReportingStatus GetPanelReportingStatus(PoolJuror poolJuror, PanelJuror panelJuror, Panel panel, List<PanelStatus> panelStatuses, List<PanelJurorStatus> panelJurorStatuses, TimeSpan? officeCloseTime, TimeSpan? panelGraceTime)
        {
            if (panel == null || !panel.StartDate.HasValue)
            {
                return PanelReportingStatus.NotRequired;
            }
            var start = panel.StartDate.Value;
            if ((panel.EndDate ?? start).Date < DateTime.Today)
            {
                return PanelReportingStatus.Passed;
            }
            if (poolJuror != null && poolJuror.Excused.GetValueOrDefault())
            {
                return PanelReportingStatus.Excused;
            }

            var panelJurorStatus = (panelJurorStatuses?.FirstOrDefault(t => panelJuror != null && t.Id == panelJuror.PanelJurorStatusId.GetValueOrDefault())?.ProgramControl).NullSafeTrimToUpper();
            if (NotRequiredPanelJurorStatus.Contains(panelJurorStatus))
            {
                return PanelReportingStatus.NotRequired;
            }
            if (panelJurorStatus == "NOSHOW")
            {
                return PanelReportingStatus.FailedToAppear;
            }
            if (panelGraceTime.HasValue && DateTime.Now > start.Add(panelGraceTime.Value))
            {
                return PanelReportingStatus.Passed;
            }

            var panelStatus = (panelStatuses?.FirstOrDefault(t => t.Id == panel.PanelStatusId.GetValueOrDefault())?.ProgramControl).NullSafeTrimToUpper();
            switch (panelStatus)
            {
                case "SEATED":
                    return PanelReportingStatus.Passed;
                case "NOTREQUIRED":
                    return PanelReportingStatus.NotRequired;
                case "CANCELLED":
                    return PanelReportingStatus.Cancelled;
                case "REQUIRED":
                    if (RequiredPanelJurorStatus.Contains(panelJurorStatus))
                    {
                        return PanelReportingStatus.RequiredToAppear;
                    }
                    break;
            }

            var cutoff = CheckBackCutoff(start, officeCloseTime);
            if (cutoff.HasValue && DateTime.Now >= cutoff.Value)
            {
                return PanelReportingStatus.RequiredToAppear;
            }
            return PanelReportingStatus.CheckBack;
        }

        /// <summary>
        /// The status message for the source, with {appearancedate} replaced by the panel's start
        /// and {aftertime} by the time to check back.
        /// </summary>
        public static string GetPanelReportingMessage(PanelReportingSource source, PoolJuror poolJuror, PanelJuror panelJuror, Panel panel, Juror juror, List<PanelStatus> panelStatuses, List<PanelJurorStatus> panelJurorStatuses, Setting.Retriever settings, LookupListRetriever lookups)
        {
            var status = GetPanelReportingStatus(poolJuror, panelJuror, panel, panelStatuses, panelJurorStatuses, settings?.OfficeCloseTimeValue, settings?.PanelGraceTimeValue);
            var statusName = StatusName(status);
            var message = lookups?.GetByNameAndValue(ListName(source), statusName)?.Description;
            if (string.IsNullOrWhiteSpace(message))
            {
                message = DefaultMessage(source, status);
            }

            if (panel != null && panel.StartDate.HasValue)
            {
                var start = panel.StartDate.Value;
                var cutoff = CheckBackCutoff(start, settings?.OfficeCloseTimeValue) ?? start;
                message = message.Replace("{appearancedate}", FormatDate(start)).Replace("{aftertime}", FormatDate(cutoff));
            }
            return message;
        }

        /// <summary>
        /// Gives output like "March 21st 2025, 05:30 PM"; 11, 12 and 13 take "th". Pass time:
        /// false to drop the time part.
        /// </summary>
        public static string FormatDate(DateTime dt, bool time = true)
        {
            string suffix;
            if (dt.Day == 11 || dt.Day == 12 || dt.Day == 13)
            {
                suffix = "th";
            }
            else
            {
                switch (dt.Day % 10)
                {
                    case 1: suffix = "st"; break;
                    case 2: suffix = "nd"; break;
                    case 3: suffix = "rd"; break;
                    default: suffix = "th"; break;
                }
            }
            return $"{dt:MMMM} {dt.Day}{suffix} {dt:yyyy}" + (time ? $", {dt:hh}:{dt:mm} {dt:tt}" : "");
        }

        /// <summary>
        /// Office close on the last weekday before the start (Friday for a Monday panel); null
        /// without an office close time.
        /// </summary>
        private static DateTime? CheckBackCutoff(DateTime start, TimeSpan? officeCloseTime)
        {
            if (!officeCloseTime.HasValue)
            {
                return null;
            }
            var day = start.Date.AddDays(-1);
            while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
            {
                day = day.AddDays(-1);
            }
            return day.Add(officeCloseTime.Value);
        }

        private static string ListName(PanelReportingSource source)
        {
            switch (source)
            {
                case PanelReportingSource.IVR: return "IVR";
                case PanelReportingSource.EmailSubJect: return "EmailSubJect";
                case PanelReportingSource.EmailBody: return "EmailBody";
                case PanelReportingSource.Text: return "Text";
                default: return "WebReportingStatus";
            }
        }

        private static string StatusName(PanelReportingStatus status)
        {
            switch (status)
            {
                case PanelReportingStatus.NotRequired: return "NotRequired";
                case PanelReportingStatus.RequiredToAppear: return "RequiredToAppear";
                case PanelReportingStatus.Excused: return "Excused";
                case PanelReportingStatus.Passed: return "Passed";
                case PanelReportingStatus.FailedToAppear: return "FailedToAppear";
                case PanelReportingStatus.Cancelled: return "Cancelled";
                case PanelReportingStatus.Dismissed: return "Dismissed";
                default: return "CheckBack";
            }
        }

        private static string DefaultMessage(PanelReportingSource source, PanelReportingStatus status)
        {
            if (source == PanelReportingSource.EmailSubJect)
            {
                return "Reporting Status";
            }
            switch (status)
            {
                case PanelReportingStatus.Excused:
                    return "You are excused from jury duty at this time. No further action is required on your part.";
                case PanelReportingStatus.RequiredToAppear:
                    return "You are required to appear on {appearancedate}";
                case PanelReportingStatus.Passed:
                    return "This appearance date has passed. If you require additional information about your service, please contact the jury office.";
                case PanelReportingStatus.FailedToAppear:
                    return "Our records indicate that your appearance date has passed and you failed to appear.";
                case PanelReportingStatus.CheckBack:
                    return "You are not required to report at this time. Check back later.";
                default:
                    return "You are not required to report at this time.";
            }
        }
    }
}
