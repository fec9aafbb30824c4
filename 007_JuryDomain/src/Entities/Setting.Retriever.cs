using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;

namespace Jury.Domain.Entities
{
    public partial class Setting
    {
        /// <summary>
        /// Reads typed settings from a list of Setting rows supplied once. Every property reads the
        /// row whose SettingKey is the property's name (case and surrounding spaces ignored), so
        /// JuryCache can pass nameof(Settings.X) to GetPreference. A missing or unreadable value
        /// gives false, 0, DateTime.MinValue or null.
        /// </summary>
        public class Retriever
        {
            private readonly List<Setting> _settings;

            public Retriever(List<Setting> settings)
            {
                _settings = settings ?? new List<Setting>();
            }

            /// <summary>
            /// The rows as supplied; the list is not copied.
            /// </summary>
            public List<Setting> Prefs { get { return _settings; } }

            /// <summary>
            /// The first row with the key, or null.
            /// </summary>
            public Setting GetPref(string key)
            {
                return _settings.FirstOrDefault(t => t.SettingKey.CompareValue() == key.CompareValue());
            }

            /// <summary>
            /// The stored text of the key, or null when there is no such row.
            /// </summary>
            public string GetPreference(string key)
            {
                return GetPref(key)?.SettingValue;
            }

            private bool GetBool(string key)
            {
                switch (GetPreference(key).CompareValue())
                {
                    case "true":
                    case "1":
                    case "yes":
                    case "y":
                        return true;
                    default:
                        return false;
                }
            }

            private int GetInt(string key)
            {
                int value;
                int.TryParse(GetPreference(key).NullSafeTrim(), out value);
                return value;
            }

            private long GetLong(string key)
            {
                long value;
                long.TryParse(GetPreference(key).NullSafeTrim(), out value);
                return value;
            }

            private DateTime GetDateTime(string key)
            {
                DateTime value;
                if (!DateTime.TryParse(GetPreference(key).NullSafeTrim(), out value))
                {
                    return DateTime.MinValue;
                }
                return value;
            }

            /// <summary>
            /// A time of day stored as "17:00" or "5:00 PM"; null when blank or unreadable.
            /// </summary>
            private TimeSpan? GetTime(string key)
            {
                var text = GetPreference(key).NullSafeTrim();
                if (text.IsEmpty())
                {
                    return null;
                }
                TimeSpan span;
                if (TimeSpan.TryParse(text, out span))
                {
                    return span;
                }
                DateTime date;
                if (DateTime.TryParse(text, out date))
                {
                    return date.TimeOfDay;
                }
                return null;
            }

            /// <summary>
            /// "5:00 PM" style; empty when the time is not set.
            /// </summary>
            private static string FormatTime(TimeSpan? time)
            {
                if (!time.HasValue)
                {
                    return "";
                }
                return DateTime.Today.Add(time.Value).ToString("h:mm tt", CultureInfo.InvariantCulture);
            }

            #region Switches
            public bool AllowDigitalPayments => GetBool(nameof(AllowDigitalPayments));
            public bool AllowIVRPostponements => GetBool(nameof(AllowIVRPostponements));
            public bool AllowNonCheckedInJurorsOnPanel => GetBool(nameof(AllowNonCheckedInJurorsOnPanel));
            public bool AutoMoveRescheduleJurorsWhenPoolExists => GetBool(nameof(AutoMoveRescheduleJurorsWhenPoolExists));
            public bool ClearJurorExcuseWhenAddedToPool => GetBool(nameof(ClearJurorExcuseWhenAddedToPool));
            public bool DPVLookupActive => GetBool(nameof(DPVLookupActive));
            public bool EnableMasterAndServicePools => GetBool(nameof(EnableMasterAndServicePools));
            public bool FTACheckForceEndDateToFriday => GetBool(nameof(FTACheckForceEndDateToFriday));
            public bool FindCurrentPoolJurorUsingPoolStartDate => GetBool(nameof(FindCurrentPoolJurorUsingPoolStartDate));
            public bool ImportantLogging => GetBool(nameof(ImportantLogging));
            public bool IncludeFTAsInPostponeCount => GetBool(nameof(IncludeFTAsInPostponeCount));
            public bool JurorExistsOnPoolCheck => GetBool(nameof(JurorExistsOnPoolCheck));
            public bool JurorIDsContainLargeGaps => GetBool(nameof(JurorIDsContainLargeGaps));
            public bool JurorsFromSameHouseholdCheck => GetBool(nameof(JurorsFromSameHouseholdCheck));
            public bool KeepPostponementsInSamePoolType => GetBool(nameof(KeepPostponementsInSamePoolType));
            public bool LoadPoolAndPanelScreensFaster => GetBool(nameof(LoadPoolAndPanelScreensFaster));
            public bool NCOABadAddressPermanent => GetBool(nameof(NCOABadAddressPermanent));
            public bool NoLogging => GetBool(nameof(NoLogging));
            public bool NotifyJurorExcusalStatus => GetBool(nameof(NotifyJurorExcusalStatus));
            public bool NotifyJurorReportingStatus => GetBool(nameof(NotifyJurorReportingStatus));
            public bool OneStepSummoning => GetBool(nameof(OneStepSummoning));
            public bool OnlyPullQualifiedJurorsForServicePool => GetBool(nameof(OnlyPullQualifiedJurorsForServicePool));
            public bool RecaptchaRequired => GetBool(nameof(RecaptchaRequired));
            public bool RescheduleSelectedOnlyDayPriorToPool => GetBool(nameof(RescheduleSelectedOnlyDayPriorToPool));
            public bool RunServiceCheckForFTAs => GetBool(nameof(RunServiceCheckForFTAs));
            public bool RunServiceNCOACheck => GetBool(nameof(RunServiceNCOACheck));
            public bool RunServiceNotifications => GetBool(nameof(RunServiceNotifications));
            public bool SKipFillinginactivePanelJurorSeatsAtEndOfPanel => GetBool(nameof(SKipFillinginactivePanelJurorSeatsAtEndOfPanel));
            public bool SendEmailsUsingService => GetBool(nameof(SendEmailsUsingService));
            public bool ShowPanelDescriptionInGrid => GetBool(nameof(ShowPanelDescriptionInGrid));
            public bool ShowPoolDescriptionInGrid => GetBool(nameof(ShowPoolDescriptionInGrid));
            public bool ShowResidentialAddressFields => GetBool(nameof(ShowResidentialAddressFields));
            public bool TextingLookupByJurorID => GetBool(nameof(TextingLookupByJurorID));
            public bool UseAltCheckhistoryWording => GetBool(nameof(UseAltCheckhistoryWording));
            public bool UseJurorSelectionDate => GetBool(nameof(UseJurorSelectionDate));
            public bool WebQuestionnairePhoneNumberAddress => GetBool(nameof(WebQuestionnairePhoneNumberAddress));
            public bool WebRequireEmailAddress => GetBool(nameof(WebRequireEmailAddress));
            public bool WebResubmitQuestionnaire => GetBool(nameof(WebResubmitQuestionnaire));
            public bool WebShowReportingGroups => GetBool(nameof(WebShowReportingGroups));
            public bool WebSkipQuestionnaireAppearanceValidation => GetBool(nameof(WebSkipQuestionnaireAppearanceValidation));
            #endregion

            #region Numbers
            public int DaysBeforePanelDateExcuseRequestAllowed => GetInt(nameof(DaysBeforePanelDateExcuseRequestAllowed));
            public int DaysBeforePoolDateExcuseRequestAllowed => GetInt(nameof(DaysBeforePoolDateExcuseRequestAllowed));
            public int DefaultEmployerPaidDays => GetInt(nameof(DefaultEmployerPaidDays));
            public int FTACheckDaysBuffer => GetInt(nameof(FTACheckDaysBuffer));
            public int FTACheckDaysToRun => GetInt(nameof(FTACheckDaysToRun));
            public int JurorAgeThatCanBeExcused => GetInt(nameof(JurorAgeThatCanBeExcused));
            public int MatchPoint_DLNumber => GetInt(nameof(MatchPoint_DLNumber));
            public int MatchPoint_DOB => GetInt(nameof(MatchPoint_DOB));
            public int MatchPoint_Gender => GetInt(nameof(MatchPoint_Gender));
            public int MatchPoint_Last => GetInt(nameof(MatchPoint_Last));
            public int MatchPoint_LastFirst => GetInt(nameof(MatchPoint_LastFirst));
            public int MatchPoint_LastFirstMiddle => GetInt(nameof(MatchPoint_LastFirstMiddle));
            public int MatchPoint_LastFirstSuffix => GetInt(nameof(MatchPoint_LastFirstSuffix));
            public int MatchPoint_MatchScore => GetInt(nameof(MatchPoint_MatchScore));
            public int MatchPoint_MatchingLogic => GetInt(nameof(MatchPoint_MatchingLogic));
            public int MatchPoint_Race => GetInt(nameof(MatchPoint_Race));
            public int MatchPoint_SSN => GetInt(nameof(MatchPoint_SSN));
            public int MatchPoint_VoterCrossRefNum => GetInt(nameof(MatchPoint_VoterCrossRefNum));
            public int MaxPostPonedToSelect => GetInt(nameof(MaxPostPonedToSelect));
            public int MaxPostponeCount => GetInt(nameof(MaxPostponeCount));
            public int MaxPostponeMonths => GetInt(nameof(MaxPostponeMonths));
            public int MinPostponeWeeks => GetInt(nameof(MinPostponeWeeks));
            public int MinPostponeWeeksWarning => GetInt(nameof(MinPostponeWeeksWarning));
            public int NCOABadAddressMonthsToExtendEndDate => GetInt(nameof(NCOABadAddressMonthsToExtendEndDate));
            public int NCOACheckInterval => GetInt(nameof(NCOACheckInterval));
            public int NotificationsCheckInterval => GetInt(nameof(NotificationsCheckInterval));
            public int PanelAttendanceMonthsCheck => GetInt(nameof(PanelAttendanceMonthsCheck));
            public int PanelSeatedAttendanceMonthsCheck => GetInt(nameof(PanelSeatedAttendanceMonthsCheck));
            public int PaymentSearchLevelLimit => GetInt(nameof(PaymentSearchLevelLimit));
            public int PoolAttendanceMonthsCheck => GetInt(nameof(PoolAttendanceMonthsCheck));
            public int PoolCalledOffMonthsCheck => GetInt(nameof(PoolCalledOffMonthsCheck));
            public int PoolSummonedMonthsCheck => GetInt(nameof(PoolSummonedMonthsCheck));
            public int PostponePrevMonths => GetInt(nameof(PostponePrevMonths));
            public int RandomSeeds => GetInt(nameof(RandomSeeds));
            public int TextReportingStatusNumDaysAhead => GetInt(nameof(TextReportingStatusNumDaysAhead));
            public int WebNotificationOption => GetInt(nameof(WebNotificationOption));
            #endregion

            #region Ids
            public long DefaultJurorStatusID => GetLong(nameof(DefaultJurorStatusID));
            public long DefaultPanelJurorStatusID => GetLong(nameof(DefaultPanelJurorStatusID));
            public long NCOAStartingPoolID => GetLong(nameof(NCOAStartingPoolID));
            #endregion

            #region Dates and run times
            public DateTime FTACheckLastRunDate => GetDateTime(nameof(FTACheckLastRunDate));
            public DateTime NCOACheckLastRunDate => GetDateTime(nameof(NCOACheckLastRunDate));
            public DateTime NotificationsLastRunDate => GetDateTime(nameof(NotificationsLastRunDate));
            public DateTime TextReportingStatusLastRunDate => GetDateTime(nameof(TextReportingStatusLastRunDate));
            public DateTime WebReportingTime => GetDateTime(nameof(WebReportingTime));
            #endregion

            #region Text
            public string CaseEventModifyAlertEmailList => GetPreference(nameof(CaseEventModifyAlertEmailList));
            public string CountyFullAddressLine => GetPreference(nameof(CountyFullAddressLine));
            public string CountyName => GetPreference(nameof(CountyName));
            public string CountyPhone => GetPreference(nameof(CountyPhone));
            public string DPVEndpoint => GetPreference(nameof(DPVEndpoint));
            public string DPVJobKey => GetPreference(nameof(DPVJobKey));
            public string DPVLicenseKey => GetPreference(nameof(DPVLicenseKey));
            public string DPVLookupEndpoint => GetPreference(nameof(DPVLookupEndpoint));
            public string DebitCardAgentANI => GetPreference(nameof(DebitCardAgentANI));
            public string DebitCardAgentAccountNumber => GetPreference(nameof(DebitCardAgentAccountNumber));
            public string DebitCardAgentCardProfileId => GetPreference(nameof(DebitCardAgentCardProfileId));
            public string DebitCardAppAuthPassword => GetPreference(nameof(DebitCardAppAuthPassword));
            public string DebitCardAppAuthUsername => GetPreference(nameof(DebitCardAppAuthUsername));
            public string DebitCardAppClientAccess => GetPreference(nameof(DebitCardAppClientAccess));
            public string DebitCardAppClientID => GetPreference(nameof(DebitCardAppClientID));
            public string DebitCardClientID => GetPreference(nameof(DebitCardClientID));
            public string DebitCardDescription1 => GetPreference(nameof(DebitCardDescription1));
            public string DebitCardDescription2 => GetPreference(nameof(DebitCardDescription2));
            public string DebitCardURL => GetPreference(nameof(DebitCardURL));
            public string ExcusalRequestCutOffMessage => GetPreference(nameof(ExcusalRequestCutOffMessage));
            public string GoogleAPIKey => GetPreference(nameof(GoogleAPIKey));
            public string HomeParkingInformation => GetPreference(nameof(HomeParkingInformation));
            public string JurorMapAddress => GetPreference(nameof(JurorMapAddress));
            public string JurorMapAddressDefaultStart => GetPreference(nameof(JurorMapAddressDefaultStart));
            public string JurorWebReport => GetPreference(nameof(JurorWebReport));
            public string NCOAAddressMovedStatusCodes => GetPreference(nameof(NCOAAddressMovedStatusCodes));
            public string NCOABadAddressErrorCodes => GetPreference(nameof(NCOABadAddressErrorCodes));
            public string NCOAEndpoint => GetPreference(nameof(NCOAEndpoint));
            public string NCOAJobKey => GetPreference(nameof(NCOAJobKey));
            public string NCOALicenseKey => GetPreference(nameof(NCOALicenseKey));
            public string NCOALookupEndpoint => GetPreference(nameof(NCOALookupEndpoint));
            public string NCOANoAddressChangeStatusCodes => GetPreference(nameof(NCOANoAddressChangeStatusCodes));
            public string OfficeSameDayReportingTime => GetPreference(nameof(OfficeSameDayReportingTime));
            public string RecaptchaSecretKey => GetPreference(nameof(RecaptchaSecretKey));
            public string RecaptchaSiteKey => GetPreference(nameof(RecaptchaSiteKey));
            public string ReportingCancelledMessage => GetPreference(nameof(ReportingCancelledMessage));
            public string ReportingCheckBackMessage => GetPreference(nameof(ReportingCheckBackMessage));
            public string ReportingRequiredMessage => GetPreference(nameof(ReportingRequiredMessage));
            public string TextingPassword => GetPreference(nameof(TextingPassword));
            public string TextingPhoneNumber => GetPreference(nameof(TextingPhoneNumber));
            public string TextingSubAccountID => GetPreference(nameof(TextingSubAccountID));
            public string TextingUserName => GetPreference(nameof(TextingUserName));
            public string TextingVoice => GetPreference(nameof(TextingVoice));
            public string TextingVoiceLanguage => GetPreference(nameof(TextingVoiceLanguage));
            public string WebAttendanceButtonText => GetPreference(nameof(WebAttendanceButtonText));
            public string WebAttendancePageBody => GetPreference(nameof(WebAttendancePageBody));
            public string WebAttendancePageHeading => GetPreference(nameof(WebAttendancePageHeading));
            public string WebCalendarButtonText => GetPreference(nameof(WebCalendarButtonText));
            public string WebCalendarPageBody => GetPreference(nameof(WebCalendarPageBody));
            public string WebCalendarPageHeading => GetPreference(nameof(WebCalendarPageHeading));
            public string WebDirectionsButtonText => GetPreference(nameof(WebDirectionsButtonText));
            public string WebDirectionsPageBody => GetPreference(nameof(WebDirectionsPageBody));
            public string WebDirectionsPageHeading => GetPreference(nameof(WebDirectionsPageHeading));
            public string WebExcusalButtonText => GetPreference(nameof(WebExcusalButtonText));
            public string WebExcusalPageBody => GetPreference(nameof(WebExcusalPageBody));
            public string WebExcusalPageHeading => GetPreference(nameof(WebExcusalPageHeading));
            public string WebExcusalRequestButtonText => GetPreference(nameof(WebExcusalRequestButtonText));
            public string WebExcusalStatusButtonText => GetPreference(nameof(WebExcusalStatusButtonText));
            public string WebExcuseSwearLabel => GetPreference(nameof(WebExcuseSwearLabel));
            public string WebExecusalRequestPageBody => GetPreference(nameof(WebExecusalRequestPageBody));
            public string WebExecusalRequestPageHeading => GetPreference(nameof(WebExecusalRequestPageHeading));
            public string WebExecusalRequestPageSubmit => GetPreference(nameof(WebExecusalRequestPageSubmit));
            public string WebExecusalRequestPageUpload => GetPreference(nameof(WebExecusalRequestPageUpload));
            public string WebFAQButtonText => GetPreference(nameof(WebFAQButtonText));
            public string WebFAQPageBody => GetPreference(nameof(WebFAQPageBody));
            public string WebFAQPageHeading => GetPreference(nameof(WebFAQPageHeading));
            public string WebFeedbackButtonText => GetPreference(nameof(WebFeedbackButtonText));
            public string WebFeedbackPageBody => GetPreference(nameof(WebFeedbackPageBody));
            public string WebFeedbackPageHeading => GetPreference(nameof(WebFeedbackPageHeading));
            public string WebFeedbackToEmailAddress => GetPreference(nameof(WebFeedbackToEmailAddress));
            public string WebFooter => GetPreference(nameof(WebFooter));
            public string WebHeader => GetPreference(nameof(WebHeader));
            public string WebHomeButtonText => GetPreference(nameof(WebHomeButtonText));
            public string WebHomeHomeButtonText => GetPreference(nameof(WebHomeHomeButtonText));
            public string WebHomePageBody => GetPreference(nameof(WebHomePageBody));
            public string WebHomePageHeading => GetPreference(nameof(WebHomePageHeading));
            public string WebInvalidValidationMessage => GetPreference(nameof(WebInvalidValidationMessage));
            public string WebJurorNumberLabel => GetPreference(nameof(WebJurorNumberLabel));
            public string WebLoginButtonText => GetPreference(nameof(WebLoginButtonText));
            public string WebLoginPageBody => GetPreference(nameof(WebLoginPageBody));
            public string WebLoginPageHeading => GetPreference(nameof(WebLoginPageHeading));
            public string WebPrimaryColor => GetPreference(nameof(WebPrimaryColor));
            public string WebQuestionnaireAlreadySubmittedMessage => GetPreference(nameof(WebQuestionnaireAlreadySubmittedMessage));
            public string WebQuestionnaireButtonText => GetPreference(nameof(WebQuestionnaireButtonText));
            public string WebQuestionnairePageBody => GetPreference(nameof(WebQuestionnairePageBody));
            public string WebQuestionnairePageHeading => GetPreference(nameof(WebQuestionnairePageHeading));
            public string WebQuestionnaireQuestionsBody => GetPreference(nameof(WebQuestionnaireQuestionsBody));
            public string WebQuestionnaireQuestionsHeading => GetPreference(nameof(WebQuestionnaireQuestionsHeading));
            public string WebReportingButtonText => GetPreference(nameof(WebReportingButtonText));
            public string WebReportingPageBody => GetPreference(nameof(WebReportingPageBody));
            public string WebReportingPageHeading => GetPreference(nameof(WebReportingPageHeading));
            public string WebSecondaryColor => GetPreference(nameof(WebSecondaryColor));
            public string WebSubmitQuestionnaireMessage => GetPreference(nameof(WebSubmitQuestionnaireMessage));
            public string WebSubscriptionButtonText => GetPreference(nameof(WebSubscriptionButtonText));
            public string WebSubscriptionPageBody => GetPreference(nameof(WebSubscriptionPageBody));
            public string WebSubscriptionPageHeading => GetPreference(nameof(WebSubscriptionPageHeading));
            #endregion

            #region Office hours
            public TimeSpan? OfficeOpenTimeValue => GetTime("OfficeOpenTime");
            public TimeSpan? OfficeCloseTimeValue => GetTime("OfficeCloseTime");
            public string OfficeOpenTime => FormatTime(OfficeOpenTimeValue);
            public string OfficeCloseTime => FormatTime(OfficeCloseTimeValue);
            /// <summary>
            /// The close time without whole-hour minutes, e.g. "5 PM" or "4:30 PM", for messages.
            /// </summary>
            public string ShortOfficeCloseTime => OfficeCloseTime.Replace(":00", "");
            /// <summary>
            /// The time on the appearance day after which same-day reporting applies; the raw
            /// OfficeSameDayReportingTime text says whether it is set at all.
            /// </summary>
            public TimeSpan? OfficeSameDayReportingTimeTimeValue => GetTime(nameof(OfficeSameDayReportingTime));
            public string OfficeSameDayReportingTimeTime => FormatTime(OfficeSameDayReportingTimeTimeValue);
            /// <summary>
            /// How long after a panel's start time it still counts as under way.
            /// </summary>
            public TimeSpan? PanelGraceTimeValue => GetTime("PanelGraceTime");
            #endregion

            #region Postponement and selection
            /// <summary>
            /// Day letters n, m, t, w, r, f, s (Sunday to Saturday), e.g. "mwf".
            /// </summary>
            public string AllowedDeferredDays => GetPreference(nameof(AllowedDeferredDays)).NullSafeTrim();

            /// <summary>
            /// A pool type with its own deferred days uses those; otherwise AllowedDeferredDays.
            /// </summary>
            public bool AllowDeferredDay(DayOfWeek dow, PoolType poolType)
            {
                var days = (poolType != null && poolType.HasDeferredDays) ? poolType.AllowedDeferredDays : AllowedDeferredDays;
                return (days ?? "").Contains("nmtwrfs"[(int)dow]);
            }

            /// <summary>
            /// The setting lists the maximum number of reschedules per day Sunday first, separated
            /// by commas or bars, e.g. "0,10,10,10,10,10,0"; a single number applies to every day.
            /// 0 means no limit.
            /// </summary>
            public int MaxRescheduleCountPerDayOfWeekForDay(DayOfWeek dow)
            {
                var parts = GetPreference("MaxRescheduleCountPerDayOfWeek").NullSafeTrim().Split(new[] { ',', '|' });
                var part = parts.Length == 1 ? parts[0] : (parts.Length > (int)dow ? parts[(int)dow] : "");
                int value;
                int.TryParse(part.Trim(), out value);
                return value;
            }

            /// <summary>
            /// Postponements to dates on or before this day are past the next summons run: today
            /// plus MinPostponeWeeksWarning weeks.
            /// </summary>
            public DateTime PostponeWarningStartDate => DateTime.Today.AddDays(7 * MinPostponeWeeksWarning);

            /// <summary>
            /// JurorSelectionDate gives the month and day the selection year starts on (e.g.
            /// "07/01"); the result is the latest such day on or before the pool's start.
            /// </summary>
            public DateTime JurorSelectionDateValueForPool(DateTime poolStartDate)
            {
                var text = GetPreference("JurorSelectionDate").NullSafeTrim();
                DateTime selection;
                if (!DateTime.TryParse(text, out selection))
                {
                    return DateTime.MinValue;
                }
                var result = new DateTime(poolStartDate.Year, selection.Month, Math.Min(selection.Day, DateTime.DaysInMonth(poolStartDate.Year, selection.Month)));
                if (result > poolStartDate.Date)
                {
                    result = result.AddYears(-1);
                }
                return result;
            }
            #endregion

            #region Lists and choices
            /// <summary>
            /// Check-in locations, separated by bars or commas.
            /// </summary>
            public List<string> Locations => GetPreference(nameof(Locations)).NullSafeTrim().Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Where(t => t.Length > 0).ToList();

            /// <summary>
            /// How jurors identify themselves on the web site, stored as the number or the name of
            /// a JurorWebSiteValiationMethods member.
            /// </summary>
            public JurorWebSiteValiationMethods WebJurorValidationMethod
            {
                get
                {
                    JurorWebSiteValiationMethods method;
                    if (Enum.TryParse(GetPreference(nameof(WebJurorValidation)).NullSafeTrim(), true, out method))
                    {
                        return method;
                    }
                    return JurorWebSiteValiationMethods.NONE;
                }
            }

            public int WebJurorValidation => (int)WebJurorValidationMethod;

            /// <summary>
            /// The mail server settings, read from the SMTP* keys.
            /// </summary>
            public SMTPSettings GetSMTPSettings()
            {
                return new SMTPSettings
                {
                    Server = GetPreference("SMTPServer"),
                    Port = GetInt("SMTPPort"),
                    EnableSSL = GetBool("SMTPEnableSSL"),
                    UserName = GetPreference("SMTPUserName"),
                    Password = GetPreference("SMTPPassword"),
                    FromEmailAddress = GetPreference("SMTPFromEmailAddress"),
                    FromEmailName = GetPreference("SMTPFromEmailName")
                };
            }
            #endregion
        }
    }
}
