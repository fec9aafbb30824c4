/*
 * Turns a flat list of Setting rows into typed values for the rest of the program. The Retriever
 * keeps the supplied list and, on every typed property read, finds one row by key through GetPref
 * and GetPreference, then converts its text with a small set of private parsers for switches,
 * whole numbers, ids, dates, times of day and enum members. Nothing is cached: each read scans the
 * list again, so edits to the list or its rows show on the next read. The parsers use TryParse or
 * catch the format error, so unreadable text yields a default, and callers can only tell missing
 * from unreadable through GetPref or GetPreference. A few members combine rows or parse structured
 * text, such as per-weekday limits, deferred days, selection-year dates and the mail server
 * settings.
 */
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
            /// <summary>
            /// The one store every member reads from. It is set in the constructor and never
            /// reassigned, but it holds the caller's list itself, so rows added, removed or edited
            /// through that list or through Prefs change what later reads return.
            /// </summary>
            private readonly List<Setting> _settings;

            /// <summary>
            /// Takes the rows to read from and does no lookups itself, so a list with duplicate or
            /// unexpected keys is accepted as is and only matters when a property is read.
            /// </summary>
            public Retriever(List<Setting> settings)
            {
                // A null list becomes an empty one, so every later read finds no row and returns
                // its default (false, 0, DateTime.MinValue, null and so on) instead of failing on
                // a null list.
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
                // Both the stored key and the requested key go through CompareValue and the
                // results are compared with ordinal string equality, so the two must come out as
                // the same text. When several rows share a key, the earliest in list order wins
                // and the rest are never seen.
                return _settings.FirstOrDefault(t => t.SettingKey.CompareValue() == key.CompareValue());
            }

            /// <summary>
            /// The stored text of the key, or null when there is no such row.
            /// </summary>
            public string GetPreference(string key)
            {
                // The null-conditional gives null both when no row matches and when the matching
                // row's SettingValue is itself null, so the two cases look the same here; GetPref
                // tells them apart.
                return GetPref(key)?.SettingValue;
            }

            /// <summary>
            /// Shared by every switch property and by GetSMTPSettings for SMTPEnableSSL; a missing
            /// row reads exactly like one set to false.
            /// </summary>
            private bool GetBool(string key)
            {
                // Only the four listed spellings count as on; anything else, including a missing
                // row, an empty value, "on" or "2", falls to the default branch and reads as
                // false. The case labels are lowercase and the switch compares exactly, so
                // matching depends on CompareValue returning lowercase text.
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

            /// <summary>
            /// Backs the Numbers region and the SMTP port.
            /// </summary>
            private int GetInt(string key)
            {
                int value;
                // The return value of TryParse is not checked; a failed parse leaves value at 0.
                // So "12" gives 12, while "12.5", "abc" and "3000000000" (past the int range) all
                // give 0. A leading minus sign is accepted, so negative numbers pass through.
                int.TryParse(GetPreference(key).NullSafeTrim(), out value);
                return value;
            }

            /// <summary>
            /// Backs the Ids region.
            /// </summary>
            private long GetLong(string key)
            {
                long value;
                // Same rules as GetInt but with the long range, so an id such as 3000000000 that
                // GetInt would turn into 0 is read correctly here; failed text still gives 0.
                long.TryParse(GetPreference(key).NullSafeTrim(), out value);
                return value;
            }

            private DateTime GetDateTime(string key)
            {
                DateTime value;
                // DateTime.TryParse reads the text with the current culture, so the order of
                // numeric day and month follows the machine's culture settings. A time alone, such
                // as "8:00 AM", parses as that time on today's date.
                if (!DateTime.TryParse(GetPreference(key).NullSafeTrim(), out value))
                {
                    // This is the same DateTime.MinValue a failed TryParse leaves in value;
                    // callers test for MinValue to detect a missing or unreadable date.
                    return DateTime.MinValue;
                }
                return value;
            }

            /// <summary>
            /// A time of day stored as "17:00" or "5:00 PM"; null when blank or unreadable.
            /// </summary>
            private TimeSpan? GetTime(string key)
            {
                // Every time-of-day setting goes through ParseTime, so the office hours, same-day
                // reporting time and panel grace time accept the same forms.
                return ParseTime(GetPreference(key));
            }

            /// <summary>
            /// Static and taking text rather than a key, so KioskRestartTimeSpans can apply it to
            /// each piece of a split list.
            /// </summary>
            private static TimeSpan? ParseTime(string text)
            {
                // Trimming first means " 17:00 " reads like "17:00" and a value of only spaces
                // counts as blank.
                text = text.NullSafeTrim();
                if (text.IsEmpty())
                {
                    return null;
                }
                TimeSpan span;
                // TimeSpan is tried first, so "17:00" gives 17 hours and "8:30" gives 8.5 hours.
                // TimeSpan also accepts a bare whole number as a count of days and a day part such
                // as "1.02:00", and such text keeps that meaning here and never reaches the
                // DateTime branch.
                if (TimeSpan.TryParse(text, out span))
                {
                    return span;
                }
                DateTime date;
                // Only text TimeSpan rejects reaches here: "5:00 PM" parses as today at 17:00 and
                // TimeOfDay keeps just 17:00. A full date with a time keeps only the time, and a
                // date alone gives midnight, TimeSpan.Zero.
                if (DateTime.TryParse(text, out date))
                {
                    return date.TimeOfDay;
                }
                // Text neither parser reads gives null, the same as a blank value, so callers
                // cannot tell the two apart.
                return null;
            }

            /// <summary>
            /// The member stored by number or by name; the member numbered 0 when missing or unknown.
            /// </summary>
            private T GetEnum<T>(string key) where T : struct
            {
                T value;
                // ignoreCase is true, so member names match in any letter case, and a
                // comma-separated list of names is combined as flags. A number is accepted even
                // when no member carries it, so "7" comes back as that value cast to T rather than
                // as the 0 member. On a failed parse value is default(T), numerically 0.
                Enum.TryParse(GetPreference(key).NullSafeTrim(), true, out value);
                return value;
            }

            /// <summary>
            /// "5:00 PM" style; empty when the time is not set.
            /// </summary>
            private static string FormatTime(TimeSpan? time)
            {
                // Returning empty text rather than null lets ShortOfficeCloseTime call Replace on
                // the result and lets callers concatenate it without a null check.
                if (!time.HasValue)
                {
                    return "";
                }
                // Adding the span to today's midnight turns it into a clock time, and
                // InvariantCulture fixes the AM/PM markers whatever the machine's culture. 17:00
                // gives "5:00 PM", 0:00 gives "12:00 AM", and a span past 24 hours wraps into the
                // next day, so 25:00 shows as "1:00 AM".
                return DateTime.Today.Add(time.Value).ToString("h:mm tt", CultureInfo.InvariantCulture);
            }

            #region Switches
            /// <summary>
            /// Each switch reads, through GetBool on every access, the row named exactly like the
            /// property; renaming a property changes the key it reads, so names such as
            /// DefaultHideInAcitveJurors must stay letter for letter as the stored keys are.
            /// </summary>
            public bool AllowCashPayments => GetBool(nameof(AllowCashPayments));
            public bool AllowDigitalPayments => GetBool(nameof(AllowDigitalPayments));
            public bool AllowIVRPostponements => GetBool(nameof(AllowIVRPostponements));
            public bool AllowJurorsToMailChecksToAltAddress => GetBool(nameof(AllowJurorsToMailChecksToAltAddress));
            public bool AllowMultipleExcuseDates => GetBool(nameof(AllowMultipleExcuseDates));
            public bool AllowNonCheckedInJurorsOnPanel => GetBool(nameof(AllowNonCheckedInJurorsOnPanel));
            public bool AllowPartialDayAttendance => GetBool(nameof(AllowPartialDayAttendance));
            public bool AllowPayWithDebitCard => GetBool(nameof(AllowPayWithDebitCard));
            public bool AutoImageCashReceipt => GetBool(nameof(AutoImageCashReceipt));
            public bool AutoImageExcusalLetter => GetBool(nameof(AutoImageExcusalLetter));
            public bool AutoMoveRescheduleJurorsWhenPoolExists => GetBool(nameof(AutoMoveRescheduleJurorsWhenPoolExists));
            public bool AutoPrintCashReceipt => GetBool(nameof(AutoPrintCashReceipt));
            public bool AutoPrintExcusalLetter => GetBool(nameof(AutoPrintExcusalLetter));
            public bool BarCodeStatusUpdateUseIndivJurorPoolDates => GetBool(nameof(BarCodeStatusUpdateUseIndivJurorPoolDates));
            public bool ByPassSynchingSeatedJurorAttendance => GetBool(nameof(ByPassSynchingSeatedJurorAttendance));
            public bool CheckinLookupUseJurorId => GetBool(nameof(CheckinLookupUseJurorId));
            public bool ClearJurorExcuseWhenAddedToPool => GetBool(nameof(ClearJurorExcuseWhenAddedToPool));
            public bool ConfirmDigitalPaymentBatch => GetBool(nameof(ConfirmDigitalPaymentBatch));
            public bool DPVLookupActive => GetBool(nameof(DPVLookupActive));
            public bool DateLastServedUpdatedCheckedInORCalledOffJurors => GetBool(nameof(DateLastServedUpdatedCheckedInORCalledOffJurors));
            public bool DateLastServedUpdatedForSeatedJurors => GetBool(nameof(DateLastServedUpdatedForSeatedJurors));
            public bool DefaultHideExcusedJurors => GetBool(nameof(DefaultHideExcusedJurors));
            public bool DefaultHideInAcitveJurors => GetBool(nameof(DefaultHideInAcitveJurors));
            public bool DefaultHideNonCheckedInJurors => GetBool(nameof(DefaultHideNonCheckedInJurors));
            public bool DefaultJurorStatusPermForBarCodeStatusUpdate => GetBool(nameof(DefaultJurorStatusPermForBarCodeStatusUpdate));
            public bool DefaultPartialDayPanel => GetBool(nameof(DefaultPartialDayPanel));
            public bool DefaultPartialDayPool => GetBool(nameof(DefaultPartialDayPool));
            public bool DefaultPoolReschedulesOn => GetBool(nameof(DefaultPoolReschedulesOn));
            public bool EnableCheckinKiosk => GetBool(nameof(EnableCheckinKiosk));
            public bool EnableMasterAndServicePools => GetBool(nameof(EnableMasterAndServicePools));
            public bool FTACheckForceEndDateToFriday => GetBool(nameof(FTACheckForceEndDateToFriday));
            public bool FindCurrentPoolJurorUsingPoolStartDate => GetBool(nameof(FindCurrentPoolJurorUsingPoolStartDate));
            public bool HideCalledOffJurors => GetBool(nameof(HideCalledOffJurors));
            public bool HideCountyLabel => GetBool(nameof(HideCountyLabel));
            public bool HideLastServedDate => GetBool(nameof(HideLastServedDate));
            public bool HideLastSummonedDate => GetBool(nameof(HideLastSummonedDate));
            public bool HoldPanelPayForSeatedAndNotDismissedJurorsOnly => GetBool(nameof(HoldPanelPayForSeatedAndNotDismissedJurorsOnly));
            public bool HoldPanelPayForSeatedJurorsOnly => GetBool(nameof(HoldPanelPayForSeatedJurorsOnly));
            public bool ImportantLogging => GetBool(nameof(ImportantLogging));
            public bool IncludeFTAsInPostponeCount => GetBool(nameof(IncludeFTAsInPostponeCount));
            public bool IncludeTimeOnPanelDates => GetBool(nameof(IncludeTimeOnPanelDates));
            public bool JurorExistsOnPoolCheck => GetBool(nameof(JurorExistsOnPoolCheck));
            public bool JurorIDsContainLargeGaps => GetBool(nameof(JurorIDsContainLargeGaps));
            public bool JurorsFromSameHouseholdCheck => GetBool(nameof(JurorsFromSameHouseholdCheck));
            public bool KeepPostponementsInSamePoolType => GetBool(nameof(KeepPostponementsInSamePoolType));
            public bool LimitPaymentSearchToChecksOnly => GetBool(nameof(LimitPaymentSearchToChecksOnly));
            public bool LoadPoolAndPanelScreensFaster => GetBool(nameof(LoadPoolAndPanelScreensFaster));
            public bool NCOABadAddressPermanent => GetBool(nameof(NCOABadAddressPermanent));
            public bool NoLogging => GetBool(nameof(NoLogging));
            public bool NotifyJurorExcusalStatus => GetBool(nameof(NotifyJurorExcusalStatus));
            public bool NotifyJurorReportingStatus => GetBool(nameof(NotifyJurorReportingStatus));
            public bool OneStepSummoning => GetBool(nameof(OneStepSummoning));
            public bool OnlyPullQualifiedJurorsForServicePool => GetBool(nameof(OnlyPullQualifiedJurorsForServicePool));
            public bool OnlySearchCashPaymentsForCurrentPool => GetBool(nameof(OnlySearchCashPaymentsForCurrentPool));
            public bool PanelOptionShowMoveToOtherPanel => GetBool(nameof(PanelOptionShowMoveToOtherPanel));
            public bool PanelOptionShowRecycle => GetBool(nameof(PanelOptionShowRecycle));
            public bool PanelOptionShowRelease => GetBool(nameof(PanelOptionShowRelease));
            public bool PanelOptionShowRemoveFromPanel => GetBool(nameof(PanelOptionShowRemoveFromPanel));
            public bool PanelOptionShowSetStatus => GetBool(nameof(PanelOptionShowSetStatus));
            public bool PromptForCaseEventWhenCreatingPanel => GetBool(nameof(PromptForCaseEventWhenCreatingPanel));
            public bool PromptForEmployerPaidAtCheckin => GetBool(nameof(PromptForEmployerPaidAtCheckin));
            public bool PromptToNotifyJurorsForExcusals => GetBool(nameof(PromptToNotifyJurorsForExcusals));
            public bool RecaptchaRequired => GetBool(nameof(RecaptchaRequired));
            public bool RequirePaymentBatchApproval => GetBool(nameof(RequirePaymentBatchApproval));
            public bool RescheduleSelectedOnlyDayPriorToPool => GetBool(nameof(RescheduleSelectedOnlyDayPriorToPool));
            public bool RunServiceCheckForFTAs => GetBool(nameof(RunServiceCheckForFTAs));
            public bool RunServiceNCOACheck => GetBool(nameof(RunServiceNCOACheck));
            public bool RunServiceNotifications => GetBool(nameof(RunServiceNotifications));
            public bool SKipFillinginactivePanelJurorSeatsAtEndOfPanel => GetBool(nameof(SKipFillinginactivePanelJurorSeatsAtEndOfPanel));
            public bool SendEmailsUsingService => GetBool(nameof(SendEmailsUsingService));
            public bool ShowAddJurorManual => GetBool(nameof(ShowAddJurorManual));
            public bool ShowAdditionalPanelFields => GetBool(nameof(ShowAdditionalPanelFields));
            public bool ShowAgeInGrids => GetBool(nameof(ShowAgeInGrids));
            public bool ShowAltKioskView => GetBool(nameof(ShowAltKioskView));
            public bool ShowBarCodeColumn => GetBool(nameof(ShowBarCodeColumn));
            public bool ShowBarcodeStatusUpdate => GetBool(nameof(ShowBarcodeStatusUpdate));
            public bool ShowBig2KioskView => GetBool(nameof(ShowBig2KioskView));
            public bool ShowBig3KioskView => GetBool(nameof(ShowBig3KioskView));
            public bool ShowBigKioskView => GetBool(nameof(ShowBigKioskView));
            public bool ShowCaseEvents => GetBool(nameof(ShowCaseEvents));
            public bool ShowCashedCheckColumn => GetBool(nameof(ShowCashedCheckColumn));
            public bool ShowCheckoutDate => GetBool(nameof(ShowCheckoutDate));
            public bool ShowCreateRandomGroups => GetBool(nameof(ShowCreateRandomGroups));
            public bool ShowDonatePay => GetBool(nameof(ShowDonatePay));
            public bool ShowDonatePayTo => GetBool(nameof(ShowDonatePayTo));
            public bool ShowEmployerPaid => GetBool(nameof(ShowEmployerPaid));
            public bool ShowEmployerPaidDays => GetBool(nameof(ShowEmployerPaidDays));
            public bool ShowEmployerPaidInPoolWorkspace => GetBool(nameof(ShowEmployerPaidInPoolWorkspace));
            public bool ShowExtraPaymentFieldsForPools => GetBool(nameof(ShowExtraPaymentFieldsForPools));
            public bool ShowFailedToAppearCount => GetBool(nameof(ShowFailedToAppearCount));
            public bool ShowHoldPanelPayOption => GetBool(nameof(ShowHoldPanelPayOption));
            public bool ShowImageExcusalLetterOption => GetBool(nameof(ShowImageExcusalLetterOption));
            public bool ShowJuorExcusedByColumnInPoolWorkspace => GetBool(nameof(ShowJuorExcusedByColumnInPoolWorkspace));
            public bool ShowJurisdiction => GetBool(nameof(ShowJurisdiction));
            public bool ShowJurorIdentifiesAsHispanic => GetBool(nameof(ShowJurorIdentifiesAsHispanic));
            public bool ShowJurorOccupation => GetBool(nameof(ShowJurorOccupation));
            public bool ShowKioskDonatePay => GetBool(nameof(ShowKioskDonatePay));
            public bool ShowKioskDonatePayList => GetBool(nameof(ShowKioskDonatePayList));
            public bool ShowKioskEmployeerPays => GetBool(nameof(ShowKioskEmployeerPays));
            public bool ShowKioskEmployeerPaysList => GetBool(nameof(ShowKioskEmployeerPaysList));
            public bool ShowKioskInCompleteQuestionnaireScreen => GetBool(nameof(ShowKioskInCompleteQuestionnaireScreen));
            public bool ShowKioskOptionEmailPhone => GetBool(nameof(ShowKioskOptionEmailPhone));
            public bool ShowLodging => GetBool(nameof(ShowLodging));
            public bool ShowMeals => GetBool(nameof(ShowMeals));
            public bool ShowMiles => GetBool(nameof(ShowMiles));
            public bool ShowMilesInPoolWorkspace => GetBool(nameof(ShowMilesInPoolWorkspace));
            public bool ShowMiscFee => GetBool(nameof(ShowMiscFee));
            public bool ShowNotifyByColumninPoolAndPanelGrids => GetBool(nameof(ShowNotifyByColumninPoolAndPanelGrids));
            public bool ShowOMRSummonsWorkspace => GetBool(nameof(ShowOMRSummonsWorkspace));
            public bool ShowOnlineCheckin => GetBool(nameof(ShowOnlineCheckin));
            public bool ShowOptionToWaivePayment => GetBool(nameof(ShowOptionToWaivePayment));
            public bool ShowOverridePayOption => GetBool(nameof(ShowOverridePayOption));
            public bool ShowPanelDescriptionInGrid => GetBool(nameof(ShowPanelDescriptionInGrid));
            public bool ShowPanelManualAddJurors => GetBool(nameof(ShowPanelManualAddJurors));
            public bool ShowParking => GetBool(nameof(ShowParking));
            public bool ShowPoolDescriptionInGrid => GetBool(nameof(ShowPoolDescriptionInGrid));
            public bool ShowPostPonedCount => GetBool(nameof(ShowPostPonedCount));
            public bool ShowQuestionnaireReturned => GetBool(nameof(ShowQuestionnaireReturned));
            public bool ShowResidentialAddressFields => GetBool(nameof(ShowResidentialAddressFields));
            public bool ShowUnclaimedFunds => GetBool(nameof(ShowUnclaimedFunds));
            public bool ShowUpdateMiles => GetBool(nameof(ShowUpdateMiles));
            public bool ShowVoucher => GetBool(nameof(ShowVoucher));
            public bool ShowVoucherLastUsedNumber => GetBool(nameof(ShowVoucherLastUsedNumber));
            public bool ShowWaivePayInPoolWorkspace => GetBool(nameof(ShowWaivePayInPoolWorkspace));
            public bool SkipDebitCardReadIfEmployeerPaid => GetBool(nameof(SkipDebitCardReadIfEmployeerPaid));
            public bool SkipKioskPayQuestionsIfJurorAnsweredPreviously => GetBool(nameof(SkipKioskPayQuestionsIfJurorAnsweredPreviously));
            public bool SkipPanelDateRestrictions => GetBool(nameof(SkipPanelDateRestrictions));
            public bool SystemGeneratesCheckNumber => GetBool(nameof(SystemGeneratesCheckNumber));
            public bool TextingLookupByJurorID => GetBool(nameof(TextingLookupByJurorID));
            public bool UpdateTextStatus => GetBool(nameof(UpdateTextStatus));
            public bool UseAltCheckhistoryWording => GetBool(nameof(UseAltCheckhistoryWording));
            public bool UseAltCrystalPrintDialog => GetBool(nameof(UseAltCrystalPrintDialog));
            public bool UseJurorSelectionDate => GetBool(nameof(UseJurorSelectionDate));
            public bool UserEntersCheckNumber => GetBool(nameof(UserEntersCheckNumber));
            public bool WebQuestionnairePhoneNumberAddress => GetBool(nameof(WebQuestionnairePhoneNumberAddress));
            public bool WebRequireEmailAddress => GetBool(nameof(WebRequireEmailAddress));
            public bool WebResubmitQuestionnaire => GetBool(nameof(WebResubmitQuestionnaire));
            public bool WebShowReportingGroups => GetBool(nameof(WebShowReportingGroups));
            public bool WebSkipQuestionnaireAppearanceValidation => GetBool(nameof(WebSkipQuestionnaireAppearanceValidation));
            #endregion

            #region Numbers
            /// <summary>
            /// Whole-number settings through GetInt: missing or unreadable text gives 0, so code
            /// using these as limits, counts, intervals or sizes gets 0 rather than an error when a
            /// row is absent.
            /// </summary>
            public int CheckinReportFirstRunDelay => GetInt(nameof(CheckinReportFirstRunDelay));
            public int DaysBeforePanelDateExcuseRequestAllowed => GetInt(nameof(DaysBeforePanelDateExcuseRequestAllowed));
            public int DaysBeforePoolDateExcuseRequestAllowed => GetInt(nameof(DaysBeforePoolDateExcuseRequestAllowed));
            public int DefaultEmployerPaidDays => GetInt(nameof(DefaultEmployerPaidDays));
            public int DefaultPanelSearchMonths => GetInt(nameof(DefaultPanelSearchMonths));
            public int DefaultPanelSeatedJurorsOnly => GetInt(nameof(DefaultPanelSeatedJurorsOnly));
            public int DefaultPaymentSearchMonths => GetInt(nameof(DefaultPaymentSearchMonths));
            public int DefaultPoolSearchMonths => GetInt(nameof(DefaultPoolSearchMonths));
            public int FTACheckDaysBuffer => GetInt(nameof(FTACheckDaysBuffer));
            public int FTACheckDaysToRun => GetInt(nameof(FTACheckDaysToRun));
            public int FailedToAppearPrevMonths => GetInt(nameof(FailedToAppearPrevMonths));
            public int JurorAgeThatCanBeExcused => GetInt(nameof(JurorAgeThatCanBeExcused));
            public int JurorReportLogging => GetInt(nameof(JurorReportLogging));
            public int JurorRoomScreenCyclesToRefresh => GetInt(nameof(JurorRoomScreenCyclesToRefresh));
            public int JurorRoomScreenGridRowCount => GetInt(nameof(JurorRoomScreenGridRowCount));
            public int JurorRoomScreenPagingDelaySconds => GetInt(nameof(JurorRoomScreenPagingDelaySconds));
            public int JurorStageListLimit => GetInt(nameof(JurorStageListLimit));
            public int KioskImageHeight => GetInt(nameof(KioskImageHeight));
            public int KioskImageWidth => GetInt(nameof(KioskImageWidth));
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
            public int PanelAttendanceWarningCount => GetInt(nameof(PanelAttendanceWarningCount));
            public int PanelSeatedAttendanceMonthsCheck => GetInt(nameof(PanelSeatedAttendanceMonthsCheck));
            public int PaymentSearchLevelLimit => GetInt(nameof(PaymentSearchLevelLimit));
            public int PoolAttendanceMonthsCheck => GetInt(nameof(PoolAttendanceMonthsCheck));
            public int PoolCalledOffMonthsCheck => GetInt(nameof(PoolCalledOffMonthsCheck));
            public int PoolSummonedMonthsCheck => GetInt(nameof(PoolSummonedMonthsCheck));
            public int PostponePrevMonths => GetInt(nameof(PostponePrevMonths));
            public int RandomSeeds => GetInt(nameof(RandomSeeds));
            public int ReportGridPrintPreview => GetInt(nameof(ReportGridPrintPreview));
            public int TextReportingStatusNumDaysAhead => GetInt(nameof(TextReportingStatusNumDaysAhead));
            public int WebNotificationOption => GetInt(nameof(WebNotificationOption));
            #endregion

            #region Ids
            /// <summary>
            /// Id settings use GetLong, so stored ids beyond the int range still read correctly; a
            /// missing id reads as 0.
            /// </summary>
            public long DefaultJurorStatusForBarCodeStatusUpdate => GetLong(nameof(DefaultJurorStatusForBarCodeStatusUpdate));
            public long DefaultJurorStatusID => GetLong(nameof(DefaultJurorStatusID));
            public long DefaultPanelJurorStatusID => GetLong(nameof(DefaultPanelJurorStatusID));
            public long DefaultPanelTypeId => GetLong(nameof(DefaultPanelTypeId));
            public long DefaultPoolTypeID => GetLong(nameof(DefaultPoolTypeID));
            public long NCOAStartingPoolID => GetLong(nameof(NCOAStartingPoolID));
            #endregion

            #region Dates and run times
            /// <summary>
            /// Date settings through GetDateTime; DateTime.MinValue stands for missing or
            /// unreadable text, so a last-run date that was never stored compares as earlier than
            /// any real date.
            /// </summary>
            public DateTime FTACheckLastRunDate => GetDateTime(nameof(FTACheckLastRunDate));
            public DateTime NCOACheckLastRunDate => GetDateTime(nameof(NCOACheckLastRunDate));
            public DateTime NotificationsLastRunDate => GetDateTime(nameof(NotificationsLastRunDate));
            public DateTime TextReportingStatusLastRunDate => GetDateTime(nameof(TextReportingStatusLastRunDate));
            /// <summary>
            /// A time alone stored here comes back on today's date, so the date part changes from
            /// one day to the next.
            /// </summary>
            public DateTime WebReportingTime => GetDateTime(nameof(WebReportingTime));
            #endregion

            #region Text
            /// <summary>
            /// Text settings return the stored value untouched: null when the row is missing, and
            /// surrounding spaces kept, except for the four trimmed ones at the end of this region.
            /// </summary>
            public string CaseEventModifyAlertEmailList => GetPreference(nameof(CaseEventModifyAlertEmailList));
            public string CheckInAutoReport => GetPreference(nameof(CheckInAutoReport));
            public string CheckinMessage => GetPreference(nameof(CheckinMessage));
            public string CheckinOnlineMessage => GetPreference(nameof(CheckinOnlineMessage));
            public string CountyClerk => GetPreference(nameof(CountyClerk));
            public string CountyFullAddressLine => GetPreference(nameof(CountyFullAddressLine));
            public string CountyName => GetPreference(nameof(CountyName));
            public string CountyPhone => GetPreference(nameof(CountyPhone));
            public string CountyTitle => GetPreference(nameof(CountyTitle));
            public string CustomLabel1 => GetPreference(nameof(CustomLabel1));
            public string CustomLabel2 => GetPreference(nameof(CustomLabel2));
            public string CustomLabel3 => GetPreference(nameof(CustomLabel3));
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
            public string IVRServiceURL => GetPreference(nameof(IVRServiceURL));
            public string JurorMapAddress => GetPreference(nameof(JurorMapAddress));
            public string JurorMapAddressDefaultStart => GetPreference(nameof(JurorMapAddressDefaultStart));
            public string JurorWebReport => GetPreference(nameof(JurorWebReport));
            public string KioskCheckInAutoReport => GetPreference(nameof(KioskCheckInAutoReport));
            public string KioskCheckInAutoReport2 => GetPreference(nameof(KioskCheckInAutoReport2));
            public string KioskDonatePayText => GetPreference(nameof(KioskDonatePayText));
            public string KioskFont => GetPreference(nameof(KioskFont));
            public string KioskInCompleteQuestionnaireVerbiageLine1 => GetPreference(nameof(KioskInCompleteQuestionnaireVerbiageLine1));
            public string KioskInCompleteQuestionnaireVerbiageLine2 => GetPreference(nameof(KioskInCompleteQuestionnaireVerbiageLine2));
            public string KioskInCompleteQuestionnaireVerbiageLine3 => GetPreference(nameof(KioskInCompleteQuestionnaireVerbiageLine3));
            public string KioskJurorForeColor => GetPreference(nameof(KioskJurorForeColor));
            public string KioskPanelBackColor => GetPreference(nameof(KioskPanelBackColor));
            public string KioskPanelForeColor => GetPreference(nameof(KioskPanelForeColor));
            public string KioskWindowBackColor => GetPreference(nameof(KioskWindowBackColor));
            public string NCOAAddressMovedStatusCodes => GetPreference(nameof(NCOAAddressMovedStatusCodes));
            public string NCOABadAddressErrorCodes => GetPreference(nameof(NCOABadAddressErrorCodes));
            public string NCOAEndpoint => GetPreference(nameof(NCOAEndpoint));
            public string NCOAJobKey => GetPreference(nameof(NCOAJobKey));
            public string NCOALicenseKey => GetPreference(nameof(NCOALicenseKey));
            public string NCOALookupEndpoint => GetPreference(nameof(NCOALookupEndpoint));
            public string NCOANoAddressChangeStatusCodes => GetPreference(nameof(NCOANoAddressChangeStatusCodes));
            public string OMRBounds => GetPreference(nameof(OMRBounds));
            public string OMRBoxSize => GetPreference(nameof(OMRBoxSize));
            public string OfficeSameDayReportingTime => GetPreference(nameof(OfficeSameDayReportingTime));
            public string RecaptchaSecretKey => GetPreference(nameof(RecaptchaSecretKey));
            public string RecaptchaSiteKey => GetPreference(nameof(RecaptchaSiteKey));
            public string ReconcileFileSummaryPath => GetPreference(nameof(ReconcileFileSummaryPath));
            public string ReportingCancelledMessage => GetPreference(nameof(ReportingCancelledMessage));
            public string ReportingCheckBackMessage => GetPreference(nameof(ReportingCheckBackMessage));
            public string ReportingRequiredMessage => GetPreference(nameof(ReportingRequiredMessage));
            public string SMTPServer => GetPreference(nameof(SMTPServer));
            public string TextingPassword => GetPreference(nameof(TextingPassword));
            public string TextingPhoneNumber => GetPreference(nameof(TextingPhoneNumber));
            public string TextingSubAccountID => GetPreference(nameof(TextingSubAccountID));
            public string TextingUserName => GetPreference(nameof(TextingUserName));
            public string TextingVoice => GetPreference(nameof(TextingVoice));
            public string TextingVoiceLanguage => GetPreference(nameof(TextingVoiceLanguage));
            public string UCFVoidPrefix => GetPreference(nameof(UCFVoidPrefix));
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
            // Empty rather than null when missing: their readers take the text apart.
            public string BankReconcileAccountNumbers => GetPreference(nameof(BankReconcileAccountNumbers)).NullSafeTrim();
            public string CheckAssignOrder => GetPreference(nameof(CheckAssignOrder)).NullSafeTrim();
            public string CheckinNotMeMessage => GetPreference(nameof(CheckinNotMeMessage)).NullSafeTrim();
            public string OCRBlackList => GetPreference(nameof(OCRBlackList)).NullSafeTrim();
            #endregion

            #region Office hours
            /// <summary>
            /// Reads the row keyed "OfficeOpenTime", the same row the OfficeOpenTime string
            /// property below reformats; null when blank or unreadable.
            /// </summary>
            public TimeSpan? OfficeOpenTimeValue => GetTime("OfficeOpenTime");
            /// <summary>
            /// Keyed "OfficeCloseTime" and read on every access; OfficeCloseLessOpenHours,
            /// OfficeCloseTime and ShortOfficeCloseTime all go through it.
            /// </summary>
            public TimeSpan? OfficeCloseTimeValue => GetTime("OfficeCloseTime");
            /// <summary>
            /// Returns a reformatted time rather than the stored text: a stored "17:00" comes back
            /// as "5:00 PM", and a missing or unreadable value as "".
            /// </summary>
            public string OfficeOpenTime => FormatTime(OfficeOpenTimeValue);
            /// <summary>
            /// Also feeds ShortOfficeCloseTime, whose Replace removes every ":00", so "12:00 PM"
            /// becomes "12 PM" and an empty value stays empty.
            /// </summary>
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
            /// <summary>
            /// Formats the same row as the raw OfficeSameDayReportingTime text, so a stored "13:30"
            /// becomes "1:30 PM"; it is empty when the time cannot be read even if the raw text is
            /// not empty.
            /// </summary>
            public string OfficeSameDayReportingTimeTime => FormatTime(OfficeSameDayReportingTimeTimeValue);
            /// <summary>
            /// How long after a panel's start time it still counts as under way.
            /// </summary>
            public TimeSpan? PanelGraceTimeValue => GetTime("PanelGraceTime");
            /// <summary>
            /// A case event's block on the calendar: it starts at the open time and lasts until
            /// the close time, in hours.
            /// </summary>
            public double OfficeOpenHours => OfficeOpenTimeValue.GetValueOrDefault().TotalHours;
            /// <summary>
            /// Missing times count as zero through GetValueOrDefault, here and in OfficeOpenHours:
            /// open 8:00 and close 17:00 give 8.0 and 9.0 hours, but with only the open time set
            /// this gives 0 - 8 = -8, and with only the close time set it gives the close hour
            /// itself.
            /// </summary>
            public double OfficeCloseLessOpenHours => (OfficeCloseTimeValue.GetValueOrDefault() - OfficeOpenTimeValue.GetValueOrDefault()).TotalHours;
            /// <summary>
            /// Times of day at which a check-in station restarts as the kiosk, separated by bars
            /// or commas, e.g. "4:00|12:30 PM"; unreadable times are skipped.
            /// </summary>
            public List<TimeSpan> KioskRestartTimeSpans => GetPreference(nameof(KioskRestartTimeSpans)).NullSafeTrim().Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(ParseTime).Where(t => t.HasValue).Select(t => t.Value).ToList();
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
                // A null poolType, or one whose HasDeferredDays is false, falls back to this
                // class's AllowedDeferredDays setting; a pool type with HasDeferredDays true uses
                // its own text even when that text is empty or null, which then allows no day.
                var days = (poolType != null && poolType.HasDeferredDays) ? poolType.AllowedDeferredDays : AllowedDeferredDays;
                // DayOfWeek numbers Sunday as 0, so the cast indexes the letter string: Sunday
                // picks 'n', Monday 'm', Thursday 'r'. With days "mwf", Wednesday finds 'w' and
                // returns true, while Sunday looks for 'n' and returns false. The match is on
                // exact characters, so capital letters never match, and a null value becomes empty
                // and rejects every day.
                return (days ?? "").Contains("nmtwrfs"[(int)dow]);
            }

            /// <summary>
            /// The setting lists the maximum number of reschedules per day Sunday first, separated
            /// by commas or bars, e.g. "0,10,10,10,10,10,0"; a single number applies to every day.
            /// 0 means no limit.
            /// </summary>
            public int MaxRescheduleCountPerDayOfWeekForDay(DayOfWeek dow)
            {
                // The pieces are split without dropping empty ones so each keeps its weekday
                // position: in "0,,10" the empty Monday slot reads as 0. Commas and bars may be
                // mixed in one value.
                var parts = GetPreference("MaxRescheduleCountPerDayOfWeek").NullSafeTrim().Split(new[] { ',', '|' });
                // One piece applies to all days, so "5" gives 5 every day, and an empty setting
                // splits into one empty piece and thus 0. With several pieces the weekday number
                // picks one, and a list shorter than seven leaves the later days empty: "0,10,10"
                // gives Saturday 0. With "0,10,10,10,10,10,0", Monday takes index 1 and gets 10.
                var part = parts.Length == 1 ? parts[0] : (parts.Length > (int)dow ? parts[(int)dow] : "");
                int value;
                // Unreadable or out-of-range pieces leave value at 0, which the method's contract
                // treats as no limit.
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
                // The text is parsed with the current culture: "07/01" is the first of July where
                // month comes first but the seventh of January where day comes first. Only the
                // month and day of the parsed value are used, so any year in the text is ignored.
                var text = GetPreference("JurorSelectionDate").NullSafeTrim();
                DateTime selection;
                if (!DateTime.TryParse(text, out selection))
                {
                    // Callers must check for DateTime.MinValue; no selection year is assumed when
                    // the text is missing or unreadable.
                    return DateTime.MinValue;
                }
                // Places the month and day in the pool's year, capping the day at that month's
                // length, so a February 29 selection becomes February 28 in a year without it.
                var result = new DateTime(poolStartDate.Year, selection.Month, Math.Min(selection.Day, DateTime.DaysInMonth(poolStartDate.Year, selection.Month)));
                // Compares against the pool date's midnight, so a pool starting on the selection
                // day itself keeps this year: with a July 1 selection, a pool starting July 1 of
                // year Y gives July 1 of Y, while one starting March 10 of Y gives July 1 of Y-1.
                if (result > poolStartDate.Date)
                {
                    // AddYears keeps the month and day, except that February 29 becomes February
                    // 28 in a year without it.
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
            public JurorWebSiteValiationMethods WebJurorValidationMethod => GetEnum<JurorWebSiteValiationMethods>(nameof(WebJurorValidation));

            /// <summary>
            /// Casts the enum read back to its number. WebJurorValidationMethod names this property
            /// with nameof only to build its key, so the two read the same row without calling each
            /// other, and a stored member name comes back here as that member's number.
            /// </summary>
            public int WebJurorValidation => (int)WebJurorValidationMethod;

            /// <summary>
            /// Reads the row keyed "AttendanceExcuseType"; a missing or unknown name gives the 0
            /// member.
            /// </summary>
            public AttendanceExcuseType AttendanceExcuseTypeEnum => GetEnum<AttendanceExcuseType>("AttendanceExcuseType");
            /// <summary>
            /// Keyed by the name of the int property below, CheckInCalledOffGroupValidation, rather
            /// than this property's own name; that int property casts this result back, so both
            /// views always agree.
            /// </summary>
            public CheckInCalledOffGroupCheckType CheckInCalledOffGroupValidationType => GetEnum<CheckInCalledOffGroupCheckType>(nameof(CheckInCalledOffGroupValidation));
            /// <summary>
            /// The same setting as a number; above 0 the called-off check is on.
            /// </summary>
            public int CheckInCalledOffGroupValidation => (int)CheckInCalledOffGroupValidationType;
            /// <summary>
            /// Unlike the called-off pair, this key keeps the Type suffix, so the stored row must
            /// be named CheckInExcuseValidationType; the same holds for
            /// CheckInMovedToValidationType on the next line.
            /// </summary>
            public CheckInExcuseCheckType CheckInExcuseValidationType => GetEnum<CheckInExcuseCheckType>(nameof(CheckInExcuseValidationType));
            public CheckInMovedToCheckType CheckInMovedToValidationType => GetEnum<CheckInMovedToCheckType>(nameof(CheckInMovedToValidationType));

            /// <summary>
            /// The county logo, stored base64 in CountyLogo by the preferences screen; null when
            /// blank or unreadable.
            /// </summary>
            public byte[] GetCountyLogoBytes()
            {
                // Trimming first keeps surrounding whitespace from counting as content.
                var text = GetPreference("CountyLogo").NullSafeTrim();
                // Blank text returns null without trying to decode it.
                if (text.IsEmpty())
                {
                    return null;
                }
                try
                {
                    // Convert.FromBase64String throws FormatException for characters outside the
                    // base64 alphabet or a length that does not fit base64; only that exception is
                    // turned into null, and any other exception is not caught here.
                    return Convert.FromBase64String(text);
                }
                catch (FormatException)
                {
                    return null;
                }
            }

            /// <summary>
            /// The week number of "yyyyww" pool and panel descriptions: weeks start on Sunday and
            /// week 1 holds January 1, as the job numbers of the address checks count them.
            /// </summary>
            public int GetWeekOfYear(DateTime date)
            {
                // Uses the current culture's calendar with the FirstDay rule, so week 1 is the
                // partial week holding January 1 and each Sunday starts a new week: if January 1
                // falls on a Saturday it is week 1 and the next day is week 2. Late December can
                // reach week 53, or 54 in a leap year that starts on a Saturday.
                return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            }

            /// <summary>
            /// The mail server settings, read from the SMTP* keys.
            /// </summary>
            public SMTPSettings GetSMTPSettings()
            {
                // Builds a new object from the current rows on each call, as a snapshot, so later
                // changes to the list do not reach an SMTPSettings already returned. Server goes
                // through SMTPServer and reads the same key; a missing port reads as 0, and SSL is
                // off unless SMTPEnableSSL holds one of GetBool's true spellings.
                return new SMTPSettings
                {
                    Server = SMTPServer,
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
