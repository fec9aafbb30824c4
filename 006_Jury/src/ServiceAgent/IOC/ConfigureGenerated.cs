/*
 * Fills one keyed scope of an IIOCContainer with the application's data-access and CRUD service
 * mappings. Each entity gets its repository interface mapped to its Infrastructure implementation,
 * followed by its service interface mapped to the Application.CRUD implementation. Configure only
 * records mappings; nothing is constructed until something later resolves a contract under the
 * same key. With the UnityIOCContainer in this document, the key selects a separate Unity
 * container, so the same set of mappings can exist side by side under several keys. The
 * SimpleIoCContaier rejects keyed registration, so passing one makes the first Register call throw
 * NotSupportedException.
 */
namespace Jury.ServiceAgent.IOC
{
    using Jury.Application.CRUD;
    using Jury.Domain.Repositories;
    using Jury.Infrastructure.Repositories;
    
    
    /// <summary>
    /// Holds only a static method and no state, so it never needs an instance.
    /// </summary>
    public class ConfigureGenerated
    {
    
        /// <summary>
        /// Makes 108 Register calls, 54 repository/service pairs, all under the given key. That key
        /// must be the one later passed to Resolve: with UnityIOCContainer, resolving under a key
        /// that was never configured throws KeyNotFoundException. Calling Configure twice with the
        /// same key registers each contract again in the same Unity container, where the later
        /// mapping for a contract takes the place of the earlier one.
        /// </summary>
        public static void Configure(IIOCContainer ioc, string key)
        {
            // Each pair lists the repository before the service. Order does not affect resolution,
            // because Unity builds objects only at Resolve time, after every mapping here is in
            // place. If a service constructor asks for one of these repository interfaces, Unity
            // can supply it only because that interface is registered in the same keyed container.
            ioc.Register<IAddressCheckRepository, AddressCheckRepository>(key);
            ioc.Register<IAddressCheckService, AddressCheckService>(key);
            ioc.Register<IAuditRepository, AuditRepository>(key);
            ioc.Register<IAuditService, AuditService>(key);
            ioc.Register<ICaseEventRepository, CaseEventRepository>(key);
            ioc.Register<ICaseEventService, CaseEventService>(key);
            ioc.Register<ICloseOutRepository, CloseOutRepository>(key);
            ioc.Register<ICloseOutService, CloseOutService>(key);
            ioc.Register<ICourtRoomRepository, CourtRoomRepository>(key);
            ioc.Register<ICourtRoomService, CourtRoomService>(key);
            // Document, its images and its types are three separate contracts. Adding an entity
            // here means adding both its repository line and its service line with the same key;
            // otherwise resolving the missing interface fails.
            ioc.Register<IDocumentRepository, DocumentRepository>(key);
            ioc.Register<IDocumentService, DocumentService>(key);
            ioc.Register<IDocumentImageRepository, DocumentImageRepository>(key);
            ioc.Register<IDocumentImageService, DocumentImageService>(key);
            ioc.Register<IDocumentTypeRepository, DocumentTypeRepository>(key);
            ioc.Register<IDocumentTypeService, DocumentTypeService>(key);
            ioc.Register<IFeeRepository, FeeRepository>(key);
            ioc.Register<IFeeService, FeeService>(key);
            ioc.Register<IFeeDisbursementRepository, FeeDisbursementRepository>(key);
            ioc.Register<IFeeDisbursementService, FeeDisbursementService>(key);
            ioc.Register<IGLNumberRepository, GLNumberRepository>(key);
            ioc.Register<IGLNumberService, GLNumberService>(key);
            ioc.Register<IHistoryRepository, HistoryRepository>(key);
            ioc.Register<IHistoryService, HistoryService>(key);
            ioc.Register<IJudgeRepository, JudgeRepository>(key);
            ioc.Register<IJudgeService, JudgeService>(key);
            ioc.Register<IJudgeUserRepository, JudgeUserRepository>(key);
            ioc.Register<IJudgeUserService, JudgeUserService>(key);
            ioc.Register<IJurisdictionRepository, JurisdictionRepository>(key);
            ioc.Register<IJurisdictionService, JurisdictionService>(key);
            // With UnityIOCContainer, every mapping here gets its own PerResolveLifetimeManager. A
            // repository requested twice while building one service graph is therefore created
            // once and shared only within that single Resolve call.
            ioc.Register<IJurorRepository, JurorRepository>(key);
            ioc.Register<IJurorService, JurorService>(key);
            ioc.Register<IJurorStageRepository, JurorStageRepository>(key);
            ioc.Register<IJurorStageService, JurorStageService>(key);
            ioc.Register<IJurorStatusRepository, JurorStatusRepository>(key);
            ioc.Register<IJurorStatusService, JurorStatusService>(key);
            ioc.Register<ILogInfoRepository, LogInfoRepository>(key);
            ioc.Register<ILogInfoService, LogInfoService>(key);
            ioc.Register<ILookupListRepository, LookupListRepository>(key);
            ioc.Register<ILookupListService, LookupListService>(key);
            ioc.Register<INoteRepository, NoteRepository>(key);
            ioc.Register<INoteService, NoteService>(key);
            ioc.Register<INotificationRepository, NotificationRepository>(key);
            ioc.Register<INotificationService, NotificationService>(key);
            // Panel comes with attendance, attendance-juror, juror, juror-status, status and type
            // mappings. The Pool block below has attendance, attendance-juror, group, juror,
            // juror-status and type, but no plain status mapping.
            ioc.Register<IPanelRepository, PanelRepository>(key);
            ioc.Register<IPanelService, PanelService>(key);
            ioc.Register<IPanelAttendanceRepository, PanelAttendanceRepository>(key);
            ioc.Register<IPanelAttendanceService, PanelAttendanceService>(key);
            ioc.Register<IPanelAttendanceJurorRepository, PanelAttendanceJurorRepository>(key);
            ioc.Register<IPanelAttendanceJurorService, PanelAttendanceJurorService>(key);
            ioc.Register<IPanelJurorRepository, PanelJurorRepository>(key);
            ioc.Register<IPanelJurorService, PanelJurorService>(key);
            ioc.Register<IPanelJurorStatusRepository, PanelJurorStatusRepository>(key);
            ioc.Register<IPanelJurorStatusService, PanelJurorStatusService>(key);
            ioc.Register<IPanelStatusRepository, PanelStatusRepository>(key);
            ioc.Register<IPanelStatusService, PanelStatusService>(key);
            ioc.Register<IPanelTypeRepository, PanelTypeRepository>(key);
            ioc.Register<IPanelTypeService, PanelTypeService>(key);
            // The list is ordered alphabetically by entity name, which is where a new entity's
            // pair can go without affecting behavior.
            ioc.Register<IPaymentBatchRepository, PaymentBatchRepository>(key);
            ioc.Register<IPaymentBatchService, PaymentBatchService>(key);
            ioc.Register<IPaymentCheckRepository, PaymentCheckRepository>(key);
            ioc.Register<IPaymentCheckService, PaymentCheckService>(key);
            ioc.Register<IPoolRepository, PoolRepository>(key);
            ioc.Register<IPoolService, PoolService>(key);
            ioc.Register<IPoolAttendanceRepository, PoolAttendanceRepository>(key);
            ioc.Register<IPoolAttendanceService, PoolAttendanceService>(key);
            ioc.Register<IPoolAttendanceJurorRepository, PoolAttendanceJurorRepository>(key);
            ioc.Register<IPoolAttendanceJurorService, PoolAttendanceJurorService>(key);
            ioc.Register<IPoolGroupRepository, PoolGroupRepository>(key);
            ioc.Register<IPoolGroupService, PoolGroupService>(key);
            ioc.Register<IPoolJurorRepository, PoolJurorRepository>(key);
            ioc.Register<IPoolJurorService, PoolJurorService>(key);
            ioc.Register<IPoolJurorStatusRepository, PoolJurorStatusRepository>(key);
            ioc.Register<IPoolJurorStatusService, PoolJurorStatusService>(key);
            ioc.Register<IPoolTypeRepository, PoolTypeRepository>(key);
            ioc.Register<IPoolTypeService, PoolTypeService>(key);
            ioc.Register<IQuestionnaireRepository, QuestionnaireRepository>(key);
            ioc.Register<IQuestionnaireService, QuestionnaireService>(key);
            ioc.Register<IQuestionnaireItemRepository, QuestionnaireItemRepository>(key);
            ioc.Register<IQuestionnaireItemService, QuestionnaireItemService>(key);
            ioc.Register<IQuestionnaireResponseRepository, QuestionnaireResponseRepository>(key);
            ioc.Register<IQuestionnaireResponseService, QuestionnaireResponseService>(key);
            ioc.Register<IReportRepository, ReportRepository>(key);
            ioc.Register<IReportService, ReportService>(key);
            ioc.Register<IReportParameterRepository, ReportParameterRepository>(key);
            ioc.Register<IReportParameterService, ReportParameterService>(key);
            // Right, Role, RoleRight and RoleUser are four independent mappings. The container
            // knows nothing of how they relate, so each must be registered on its own.
            ioc.Register<IRightRepository, RightRepository>(key);
            ioc.Register<IRightService, RightService>(key);
            ioc.Register<IRoleRepository, RoleRepository>(key);
            ioc.Register<IRoleService, RoleService>(key);
            ioc.Register<IRoleRightRepository, RoleRightRepository>(key);
            ioc.Register<IRoleRightService, RoleRightService>(key);
            ioc.Register<IRoleUserRepository, RoleUserRepository>(key);
            ioc.Register<IRoleUserService, RoleUserService>(key);
            ioc.Register<ISequenceNumberRepository, SequenceNumberRepository>(key);
            ioc.Register<ISequenceNumberService, SequenceNumberService>(key);
            ioc.Register<ISettingRepository, SettingRepository>(key);
            ioc.Register<ISettingService, SettingService>(key);
            ioc.Register<IUserRepository, UserRepository>(key);
            ioc.Register<IUserService, UserService>(key);
            ioc.Register<IUserPreferenceRepository, UserPreferenceRepository>(key);
            ioc.Register<IUserPreferenceService, UserPreferenceService>(key);
            ioc.Register<IVersionInfoRepository, VersionInfoRepository>(key);
            ioc.Register<IVersionInfoService, VersionInfoService>(key);
            ioc.Register<IWorkStationRepository, WorkStationRepository>(key);
            ioc.Register<IWorkStationService, WorkStationService>(key);
            // After the last pair, Configure returns without resolving anything, so an error in an
            // implementation's constructor surfaces only at the first Resolve.
            ioc.Register<IZipCodeRepository, ZipCodeRepository>(key);
            ioc.Register<IZipCodeService, ZipCodeService>(key);
        }
    }
}
