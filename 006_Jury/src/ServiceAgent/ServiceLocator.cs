/*
 * Static access point for every application service. Each property asks Provider for its service,
 * and Provider picks a WCF-based or a direct provider from the WCFConnection flag of the active
 * connection held by ConnectionSingleton. Provider builds a new provider object on each access and
 * nothing is cached here, so a change of active connection takes effect at the next property read.
 * Logon instead chooses from the connection passed to it, so it does not depend on the active
 * connection. Connections exposes the shared connection list.
 */
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.ServiceAgent.Providers;


namespace Jury.ServiceAgent
{
    /// <summary>
    /// Holds no state of its own; each member is static and reads through to Provider or
    /// ConnectionSingleton.
    /// </summary>
    public class ServiceLocator
    {
        /// <summary>
        /// Every read evaluates Provider anew. For example, if the active connection switches from
        /// a WCF connection to a direct one between two reads of AuditService, the first read
        /// yields a service from WCFConnectionProvider and the second one from
        /// DirectConnectionProvider. A reference kept from the first read still uses the old
        /// provider.
        /// </summary>
        public static IAddressCheckService AddressCheckService { get { return Provider.AddressCheckService; } }
        public static IAuditService AuditService { get { return Provider.AuditService; } }
        public static ICaseEventService CaseEventService { get { return Provider.CaseEventService; } }
        public static ICloseOutService CloseOutService { get { return Provider.CloseOutService; } }
        public static ICourtRoomService CourtRoomService { get { return Provider.CourtRoomService; } }
        public static IDocumentService DocumentService { get { return Provider.DocumentService; } }
        public static IDocumentImageService DocumentImageService { get { return Provider.DocumentImageService; } }
        public static IDocumentTypeService DocumentTypeService { get { return Provider.DocumentTypeService; } }
        public static IFeeService FeeService { get { return Provider.FeeService; } }
        public static IFeeDisbursementService FeeDisbursementService { get { return Provider.FeeDisbursementService; } }
        public static IGLNumberService GLNumberService { get { return Provider.GLNumberService; } }
        public static IHistoryService HistoryService { get { return Provider.HistoryService; } }
        public static IJudgeService JudgeService { get { return Provider.JudgeService; } }
        public static IJudgeUserService JudgeUserService { get { return Provider.JudgeUserService; } }
        public static IJurisdictionService JurisdictionService { get { return Provider.JurisdictionService; } }
        public static IJurorService JurorService { get { return Provider.JurorService; } }
        public static IJurorStageService JurorStageService { get { return Provider.JurorStageService; } }
        public static IJurorStatusService JurorStatusService { get { return Provider.JurorStatusService; } }
        public static ILogInfoService LogInfoService { get { return Provider.LogInfoService; } }
        public static ILookupListService LookupListService { get { return Provider.LookupListService; } }
        public static INoteService NoteService { get { return Provider.NoteService; } }
        public static INotificationService NotificationService { get { return Provider.NotificationService; } }
        public static IPanelService PanelService { get { return Provider.PanelService; } }
        public static IPanelAttendanceService PanelAttendanceService { get { return Provider.PanelAttendanceService; } }
        public static IPanelAttendanceJurorService PanelAttendanceJurorService { get { return Provider.PanelAttendanceJurorService; } }
        public static IPanelJurorService PanelJurorService { get { return Provider.PanelJurorService; } }
        public static IPanelJurorStatusService PanelJurorStatusService { get { return Provider.PanelJurorStatusService; } }
        public static IPanelStatusService PanelStatusService { get { return Provider.PanelStatusService; } }
        public static IPanelTypeService PanelTypeService { get { return Provider.PanelTypeService; } }
        public static IPaymentBatchService PaymentBatchService { get { return Provider.PaymentBatchService; } }
        public static IPaymentCheckService PaymentCheckService { get { return Provider.PaymentCheckService; } }
        /// <summary>
        /// Pool-related services resolve the same way as every other entry, with no per-service
        /// handling.
        /// </summary>
        public static IPoolService PoolService { get { return Provider.PoolService; } }
        public static IPoolAttendanceService PoolAttendanceService { get { return Provider.PoolAttendanceService; } }
        public static IPoolAttendanceJurorService PoolAttendanceJurorService { get { return Provider.PoolAttendanceJurorService; } }
        public static IPoolGroupService PoolGroupService { get { return Provider.PoolGroupService; } }
        public static IPoolJurorService PoolJurorService { get { return Provider.PoolJurorService; } }
        public static IPoolJurorStatusService PoolJurorStatusService { get { return Provider.PoolJurorStatusService; } }
        public static IPoolTypeService PoolTypeService { get { return Provider.PoolTypeService; } }
        public static IQuestionnaireService QuestionnaireService { get { return Provider.QuestionnaireService; } }
        public static IQuestionnaireItemService QuestionnaireItemService { get { return Provider.QuestionnaireItemService; } }
        public static IQuestionnaireResponseService QuestionnaireResponseService { get { return Provider.QuestionnaireResponseService; } }
        public static IReportService ReportService { get { return Provider.ReportService; } }
        public static IReportParameterService ReportParameterService { get { return Provider.ReportParameterService; } }
        public static IRightService RightService { get { return Provider.RightService; } }
        public static IRoleService RoleService { get { return Provider.RoleService; } }
        public static IRoleRightService RoleRightService { get { return Provider.RoleRightService; } }
        public static IRoleUserService RoleUserService { get { return Provider.RoleUserService; } }
        public static ISequenceNumberService SequenceNumberService { get { return Provider.SequenceNumberService; } }
        public static ISettingService SettingService { get { return Provider.SettingService; } }
        public static IUserService UserService { get { return Provider.UserService; } }
        public static IUserPreferenceService UserPreferenceService { get { return Provider.UserPreferenceService; } }
        public static IVersionInfoService VersionInfoService { get { return Provider.VersionInfoService; } }
        public static IWorkStationService WorkStationService { get { return Provider.WorkStationService; } }
        /// <summary>
        /// Last of the entity services; the custom services further down use the same Provider
        /// lookup.
        /// </summary>
        public static IZipCodeService ZipCodeService { get { return Provider.ZipCodeService; } }


        /// <summary>
        /// The first read anywhere loads the list through ReLoadConnections; later reads return the
        /// same JuryConnections object.
        /// </summary>
        public static JuryConnections Connections { get { return ConnectionSingleton.Instance.Connections; } }

        /// <summary>
        /// Start-up of a program: builds the container, registering every connection of the
        /// connection file, so a faulty file shows at once rather than at the first service call.
        /// </summary>
        public static class Bootstrapper
        {
            public static void InitializeIoc()
            {
                // The local is not read afterwards, so the method's whole effect is whatever
                // evaluating IOC.IoCFactory.Instance.CurrentContainer does.
                var container = IOC.IoCFactory.Instance.CurrentContainer;
            }
        }
        /// <summary>
        /// Reads ActiveConnection on every call. On first use this loads the connection list and
        /// takes its default connection, so at least one connection must exist, or ActiveConnection
        /// must have been set, before any service is requested.
        /// </summary>
        private static IServiceLocatorProvider Provider
        {
            get
            {
                // WCFConnection true gives WCFConnectionProvider and false gives
                // DirectConnectionProvider. Because a fresh instance is built on each call, no
                // state held by a provider carries over between service reads.
                if (ConnectionSingleton.Instance.ActiveConnection.WCFConnection)
                    return new WCFConnectionProvider();
                else
                    return new DirectConnectionProvider();
            }
        }

        /// <summary>
        /// Chooses the provider from the argument rather than ActiveConnection, so it can run
        /// before any connection is active. It returns whatever that provider's Logon returns,
        /// which need not be the same object as the connection passed in.
        /// </summary>
        public static JuryConnection Logon(JuryConnection connection)
        {
            if (connection.WCFConnection)
                return new WCFConnectionProvider().Logon(connection);
            else
                return new DirectConnectionProvider().Logon(connection);
        }

        /// <summary>
        /// A special case because there is no way to bypass this call.
        /// </summary>
        public static string WCFVersion()
        {
            // Goes through the active connection's provider, so on a direct connection the value
            // comes from DirectConnectionProvider.GetWCFVersion.
            return Provider.GetWCFVersion();
        }

        public static void LogOff()
        {
            // Runs on a freshly built provider chosen from the active connection; this method
            // itself leaves ConnectionSingleton unchanged.
            Provider.LogOff();
        }


        #region Custom Services

        /// <summary>
        /// Resolved exactly like the services above, through a new provider on each read.
        /// </summary>
        public static IFeeCalculationService FeeCalculationService { get { return Provider.FeeCalculationService; } }
        public static IImageManagementService ImageManagementService { get { return Provider.ImageManagementService; } }
        /// <summary>
        /// Reached through Provider, so unlike the static Logon it needs an active or default
        /// connection first.
        /// </summary>
        public static ILogonService LogonService { get { return Provider.LogonService; } }
        public static IPermissionService PermissionService { get { return Provider.PermissionService; } }
        public static IReportRunnerService ReportRunnerService { get { return Provider.ReportRunnerService; } }
        public static IUserPreferenceManagementService UserPreferenceManagementService { get { return Provider.UserPreferenceManagementService; } }
        public static IVenireService VenireService { get { return Provider.VenireService; } }
        public static ICheckinService CheckinService { get { return Provider.CheckinService; } }
        public static IPanelManagementService PanelManagementService { get { return Provider.PanelManagementService; } }
        public static IJurorManagementService JurorManagementService { get { return Provider.JurorManagementService; } }
        /// <summary>
        /// Like every property here, this returns whichever provider's service matches the
        /// connection active at the moment of the read.
        /// </summary>
        public static IPaymentService PaymentService { get { return Provider.PaymentService; } }
        public static IImportService ImportService { get { return Provider.ImportService; } }
        public static IRandomService RandomService { get { return Provider.RandomService; } }
        public static IQuestionnaireManagementService QuestionnaireManagementService { get { return Provider.QuestionnaireManagementService; } }
        /// <summary>
        /// Last custom service; it also goes through Provider, so it follows the WCFConnection flag
        /// of the active connection.
        /// </summary>
        public static IJuryWindowsService JuryWindowsService { get { return Provider.JuryWindowsService; } }
        #endregion
    }
}
