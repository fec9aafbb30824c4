/*
 * Gathers session control and service access behind one interface: Logon and LogOff bracket a
 * session, GetWCFVersion returns a version string, and each service contract is exposed as a
 * get-only property. Code holding this interface reaches services by property name instead of
 * constructing them, so each implementation decides how instances are produced. No order of calls
 * is enforced here, so whether a property can be read before Logon depends on the implementation.
 */
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent.Providers
{
    /// <summary>
    /// Adding a member here obliges every implementing class to supply it, so a new service needs a
    /// property added on each implementation.
    /// </summary>
    public interface IServiceLocatorProvider
    {
        /// <summary>
        /// Returns a JuryConnection rather than void, so the logon result reaches the caller
        /// through the returned object; whether the argument itself changes is up to the
        /// implementation.
        /// </summary>
        JuryConnection Logon(JuryConnection connection);
        /// <summary>
        /// Takes no arguments, so any session state it ends has to be kept by the implementing
        /// object between Logon and LogOff.
        /// </summary>
        void LogOff();
        string GetWCFVersion();

        /// <summary>
        /// Properties have no setters, so a caller cannot swap a service through this interface;
        /// whether a getter returns a shared or a new instance is left to the implementation.
        /// </summary>
        IFeeCalculationService FeeCalculationService { get; }
        IImageManagementService ImageManagementService { get; }
        ILogonService LogonService { get; }
        IPermissionService PermissionService { get; }
        IReportRunnerService ReportRunnerService { get; }
        IUserPreferenceManagementService UserPreferenceManagementService { get; }
        IVenireService VenireService { get; }
        ICheckinService CheckinService { get; }
        IPanelManagementService PanelManagementService { get; }
        IJurorManagementService JurorManagementService { get; }
        IPaymentService PaymentService { get; }
        IImportService ImportService { get; }
        IRandomService RandomService { get; }
        IQuestionnaireManagementService QuestionnaireManagementService { get; }
        IJuryWindowsService JuryWindowsService { get; }

        /// <summary>
        /// From here most properties are named after a single record type, such as Juror, Panel or
        /// Pool, and a blank line sets them apart from the task-level services above.
        /// </summary>
        IAddressCheckService AddressCheckService { get; }
        IAuditService AuditService { get; }
        ICaseEventService CaseEventService { get; }
        ICloseOutService CloseOutService { get; }
        ICourtRoomService CourtRoomService { get; }
        IDocumentService DocumentService { get; }
        IDocumentImageService DocumentImageService { get; }
        IDocumentTypeService DocumentTypeService { get; }
        IFeeService FeeService { get; }
        IFeeDisbursementService FeeDisbursementService { get; }
        IGLNumberService GLNumberService { get; }
        IHistoryService HistoryService { get; }
        IJudgeService JudgeService { get; }
        IJudgeUserService JudgeUserService { get; }
        IJurisdictionService JurisdictionService { get; }
        IJurorService JurorService { get; }
        IJurorStageService JurorStageService { get; }
        IJurorStatusService JurorStatusService { get; }
        ILogInfoService LogInfoService { get; }
        ILookupListService LookupListService { get; }
        INoteService NoteService { get; }
        INotificationService NotificationService { get; }
        IPanelService PanelService { get; }
        IPanelAttendanceService PanelAttendanceService { get; }
        IPanelAttendanceJurorService PanelAttendanceJurorService { get; }
        IPanelJurorService PanelJurorService { get; }
        IPanelJurorStatusService PanelJurorStatusService { get; }
        IPanelStatusService PanelStatusService { get; }
        IPanelTypeService PanelTypeService { get; }
        IPaymentBatchService PaymentBatchService { get; }
        IPaymentCheckService PaymentCheckService { get; }
        IPoolService PoolService { get; }
        IPoolAttendanceService PoolAttendanceService { get; }
        IPoolAttendanceJurorService PoolAttendanceJurorService { get; }
        IPoolGroupService PoolGroupService { get; }
        IPoolJurorService PoolJurorService { get; }
        IPoolJurorStatusService PoolJurorStatusService { get; }
        IPoolTypeService PoolTypeService { get; }
        IQuestionnaireService QuestionnaireService { get; }
        IQuestionnaireItemService QuestionnaireItemService { get; }
        IQuestionnaireResponseService QuestionnaireResponseService { get; }
        IReportService ReportService { get; }
        IReportParameterService ReportParameterService { get; }
        IRightService RightService { get; }
        IRoleService RoleService { get; }
        IRoleRightService RoleRightService { get; }
        IRoleUserService RoleUserService { get; }
        ISequenceNumberService SequenceNumberService { get; }
        ISettingService SettingService { get; }
        IUserService UserService { get; }
        IUserPreferenceService UserPreferenceService { get; }
        IVersionInfoService VersionInfoService { get; }
        IWorkStationService WorkStationService { get; }
        IZipCodeService ZipCodeService { get; }
    }
}
