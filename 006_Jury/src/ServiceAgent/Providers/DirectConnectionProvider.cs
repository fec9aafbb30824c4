/*
 * Hands out application services that it gets from the dependency-injection container reached
 * through IoCFactory, choosing each one by the key of the current connection. Logon resolves a
 * logon service by the key on the connection passed in and initialises it with that connection's
 * user id and image service endpoint address. Only when the returned connection reports a
 * successful attempt is it stored as the shared ActiveConnection in ConnectionSingleton. Every
 * service property, and LogOff, then reads that shared connection: its ConnectionKey picks the
 * named registration, and its UserID (plus the endpoint address for five services) goes to Init
 * before the service is returned. Nothing is cached here, so each property read repeats the
 * resolve and the Init call, and ActiveConnection must be set before any property or LogOff is
 * used.
 */
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.ServiceAgent.IOC;
using Microsoft.Practices.Unity;

namespace Jury.ServiceAgent.Providers
{
    /// <summary>
    /// Holds no fields of its own, so all the state it relies on lives in
    /// ConnectionSingleton.Instance and IoCFactory.Instance. Any two instances of this provider
    /// therefore see the same active connection and the same container.
    /// </summary>
    public class DirectConnectionProvider : IServiceLocatorProvider
    {
        /// <summary>
        /// Returns an empty string as the version for this provider, so callers that display or
        /// compare the value get no version text from here.
        /// </summary>
        public string GetWCFVersion()
        {
            return "";
        }

        /// <summary>
        /// Expects a connection that carries ConnectionKey, UserID and
        /// imageservice_endpoint_address, and returns the connection produced by the logon service,
        /// which need not be the object passed in. A null argument throws NullReferenceException on
        /// the first line, before anything is resolved.
        /// </summary>
        public JuryConnection Logon(JuryConnection connection)
        {
            // The key is taken from the incoming connection and not from ActiveConnection, because
            // Logon is what sets ActiveConnection in this class. The key chooses which named
            // registration of ILogonService the container returns. Resolve<T>(string) here is the
            // Unity extension method, which is why the Microsoft.Practices.Unity import is needed.
            ILogonService LogonService = IoCFactory.Instance.CurrentContainer.Resolve<ILogonService>(connection.ConnectionKey);
            // Init runs before Logon so that the service is set up with the user id and image
            // service endpoint address before it is asked to log on. This is the same two-argument
            // Init that the LogonService property uses further down.
            LogonService.Init(connection.UserID, connection.imageservice_endpoint_address);
            // The parameter is overwritten with the service's result, so from here on the method
            // works only with the returned connection. The caller's original object is not the one
            // that may be stored.
            connection = LogonService.Logon(connection);

            // Only a successful attempt replaces the shared connection. A failed one goes back to
            // the caller and leaves any earlier ActiveConnection, and with it every service
            // property below, pointing at the previous session.
            if (connection.LoginAttempResult)
            {
                // From here every property and LogOff resolve with this connection's ConnectionKey
                // and initialise with its UserID. For example, if its key is "K", a later read of
                // PoolService resolves the IPoolService registration named "K" and calls Init with
                // this connection's UserID.
                ConnectionSingleton.Instance.ActiveConnection = connection;
            }

            // Returned whether or not the attempt succeeded, so the caller has to check
            // LoginAttempResult itself rather than assume the connection is now active.
            return connection;
        }

        /// <summary>
        /// Ends the session through the logon service registered under the active connection's key.
        /// This method leaves ActiveConnection as it is, so the service properties keep resolving
        /// with the same key and user id afterwards unless something else replaces it.
        /// </summary>
        public void LogOff()
        {
            // Unlike Logon, the key comes from ActiveConnection. If that property is null, reading
            // ConnectionKey throws NullReferenceException before the container is reached.
            ILogonService LogonService = IoCFactory.Instance.CurrentContainer.Resolve<ILogonService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
            LogonService.LogOff();
        }

        #region Custom Services

        /// <summary>
        /// Services in this region come from Jury.Application.Custom, which is imported at the top,
        /// so their types need no namespace prefix. Each getter takes the same three steps in
        /// order: resolve by the active key, call Init, return.
        /// </summary>
        public IFeeCalculationService FeeCalculationService
        {
            get
            {
                // Resolve runs on every read of the property. Whether it yields a new object or a
                // shared one depends on how the type was registered under that key. A caller that
                // keeps the returned reference keeps a service initialised with the user id that
                // was current when it was read.
                IFeeCalculationService _FeeCalculationService = IoCFactory.Instance.CurrentContainer.Resolve<IFeeCalculationService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                // Passes only the user id. This one-argument Init is the form used by most
                // properties; five of them also pass the image service endpoint address.
                _FeeCalculationService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _FeeCalculationService;
            }
        }

        /// <summary>
        /// One of the five properties whose Init also receives imageservice_endpoint_address. A
        /// change to that address on ActiveConnection therefore takes effect on the next read, not
        /// on instances already handed out.
        /// </summary>
        public IImageManagementService ImageManagementService
        {
            get
            {
                IImageManagementService _ImageManagementService = IoCFactory.Instance.CurrentContainer.Resolve<IImageManagementService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                // Both Init arguments are read from ActiveConnection in the same statement as the
                // user id. They come from one connection as long as nothing replaces
                // ActiveConnection while the getter runs.
                _ImageManagementService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
                return _ImageManagementService;
            }
        }

        /// <summary>
        /// Exposes the same service type that Logon and LogOff resolve, but keyed and initialised
        /// from ActiveConnection. Reading it before any connection is active fails in the same way
        /// LogOff does.
        /// </summary>
        public ILogonService LogonService
        {
            get
            {
                ILogonService _LogonService = IoCFactory.Instance.CurrentContainer.Resolve<ILogonService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                // Init has the same argument order as the call in Logon, user id and then endpoint
                // address, so the instance returned is set up as it was for the logon itself.
                _LogonService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
                return _LogonService;
            }
        }

        /// <summary>
        /// Uses the one-argument Init. Every read costs a container lookup and an Init call, so a
        /// caller that needs the service several times within one operation can keep the result in
        /// a local.
        /// </summary>
        public IPermissionService PermissionService
        {
            get
            {
                IPermissionService _PermissionService = IoCFactory.Instance.CurrentContainer.Resolve<IPermissionService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                // Runs on every read, so the returned service is bound to whichever UserID is
                // active at that moment.
                _PermissionService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PermissionService;
            }
        }

        /// <summary>
        /// Another two-argument case: Init receives the endpoint address as well as the user id.
        /// </summary>
        public IReportRunnerService ReportRunnerService
        {
            get
            {
                IReportRunnerService _ReportRunnerService = IoCFactory.Instance.CurrentContainer.Resolve<IReportRunnerService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _ReportRunnerService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
                return _ReportRunnerService;
            }
        }

        /// <summary>
        /// Follows the one-argument pattern. The Services region below has a separate
        /// UserPreferenceService from the CRUD namespace, and the two are resolved independently of
        /// each other.
        /// </summary>
        public IUserPreferenceManagementService UserPreferenceManagementService
        {
            get
            {
                IUserPreferenceManagementService _UserPreferenceManagementService = IoCFactory.Instance.CurrentContainer.Resolve<IUserPreferenceManagementService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _UserPreferenceManagementService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _UserPreferenceManagementService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern. If ActiveConnection is swapped between two reads,
        /// the two services returned are bound to different keys and users.
        /// </summary>
        public IVenireService VenireService
        {
            get
            {
                IVenireService _VenireService = IoCFactory.Instance.CurrentContainer.Resolve<IVenireService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _VenireService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _VenireService;
            }
        }

        /// <summary>
        /// Uses the one-argument Init. In Unity, a failed resolution of a named registration throws
        /// instead of returning null, which is why no null check follows Resolve in any getter.
        /// </summary>
        public ICheckinService CheckinService
        {
            get
            {
                ICheckinService _CheckinService = IoCFactory.Instance.CurrentContainer.Resolve<ICheckinService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _CheckinService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _CheckinService;
            }
        }

        /// <summary>
        /// Same shape as CheckinService. The value returned is never stored by this class.
        /// </summary>
        public IPanelManagementService PanelManagementService
        {
            get
            {
                IPanelManagementService _PanelManagementService = IoCFactory.Instance.CurrentContainer.Resolve<IPanelManagementService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelManagementService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelManagementService;
            }
        }

        /// <summary>
        /// Uses the two-argument Init. The local variable's name carries an extra I, but it holds
        /// the same IJurorManagementService instance that is returned.
        /// </summary>
        public IJurorManagementService JurorManagementService
        {
            get
            {
                IJurorManagementService _IJurorManagementService = IoCFactory.Instance.CurrentContainer.Resolve<IJurorManagementService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _IJurorManagementService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
                return _IJurorManagementService;
            }
        }

        /// <summary>
        /// Uses the one-argument Init and is resolved under the active key like the rest of the
        /// region.
        /// </summary>
        public IPaymentService PaymentService
        {
            get
            {
                IPaymentService _PaymentService = IoCFactory.Instance.CurrentContainer.Resolve<IPaymentService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PaymentService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PaymentService;
            }
        }

        /// <summary>
        /// Resolved and initialised on every read, like its neighbours. It depends on
        /// ActiveConnection being set first.
        /// </summary>
        public IImportService ImportService
        {
            get
            {
                IImportService _ImportService = IoCFactory.Instance.CurrentContainer.Resolve<IImportService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _ImportService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _ImportService;
            }
        }

        /// <summary>
        /// Uses the one-argument pattern. Nothing here seeds or stores anything for this service
        /// beyond the user id passed to Init.
        /// </summary>
        public IRandomService RandomService
        {
            get
            {
                IRandomService _RandomService = IoCFactory.Instance.CurrentContainer.Resolve<IRandomService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _RandomService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _RandomService;
            }
        }

        /// <summary>
        /// The last of the five two-argument cases: Init gets both the user id and the image
        /// service endpoint address.
        /// </summary>
        public IJuryWindowsService JuryWindowsService
        {
            get
            {
                IJuryWindowsService _JuryWindowsService = IoCFactory.Instance.CurrentContainer.Resolve<IJuryWindowsService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JuryWindowsService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
                return _JuryWindowsService;
            }
        }

        /// <summary>
        /// Closes the Custom region. It uses the one-argument Init, as the CRUD services below all
        /// do.
        /// </summary>
        public IQuestionnaireManagementService QuestionnaireManagementService
        {
            get
            {
                IQuestionnaireManagementService _QuestionnaireManagementService = IoCFactory.Instance.CurrentContainer.Resolve<IQuestionnaireManagementService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _QuestionnaireManagementService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _QuestionnaireManagementService;
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// The CRUD interfaces live in Jury.Application.CRUD, which is not imported, so each type
        /// is written with its full namespace. Every getter in this region passes only UserID to
        /// Init.
        /// </summary>
        public Jury.Application.CRUD.IAddressCheckService AddressCheckService
        {
            get
            {
                Jury.Application.CRUD.IAddressCheckService _AddressCheckService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IAddressCheckService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                // Called before returning so that the caller never receives an instance that has
                // not been initialised with the active user.
                _AddressCheckService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _AddressCheckService;
            }
        }

        /// <summary>
        /// Resolved freshly on each read under the active key. This class does not tie the instance
        /// to any other service it hands out.
        /// </summary>
        public Jury.Application.CRUD.IAuditService AuditService
        {
            get
            {
                Jury.Application.CRUD.IAuditService _AuditService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IAuditService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _AuditService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _AuditService;
            }
        }

        /// <summary>
        /// Follows the region's pattern of resolve by ConnectionKey, Init with UserID, return.
        /// </summary>
        public Jury.Application.CRUD.ICaseEventService CaseEventService
        {
            get
            {
                Jury.Application.CRUD.ICaseEventService _CaseEventService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ICaseEventService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _CaseEventService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _CaseEventService;
            }
        }

        /// <summary>
        /// Reads ActiveConnection twice, once for the key and once for the user id. Both reads must
        /// find it set, or the first one throws.
        /// </summary>
        public Jury.Application.CRUD.ICloseOutService CloseOutService
        {
            get
            {
                Jury.Application.CRUD.ICloseOutService _CloseOutService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ICloseOutService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _CloseOutService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _CloseOutService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.ICourtRoomService CourtRoomService
        {
            get
            {
                Jury.Application.CRUD.ICourtRoomService _CourtRoomService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ICourtRoomService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _CourtRoomService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _CourtRoomService;
            }
        }

        /// <summary>
        /// The three document-related properties that follow each resolve their own interface. None
        /// of them shares an instance with the others through this class.
        /// </summary>
        public Jury.Application.CRUD.IDocumentService DocumentService
        {
            get
            {
                Jury.Application.CRUD.IDocumentService _DocumentService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IDocumentService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _DocumentService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _DocumentService;
            }
        }

        /// <summary>
        /// Resolved under the active key independently of DocumentService.
        /// </summary>
        public Jury.Application.CRUD.IDocumentImageService DocumentImageService
        {
            get
            {
                Jury.Application.CRUD.IDocumentImageService _DocumentImageService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IDocumentImageService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _DocumentImageService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _DocumentImageService;
            }
        }

        /// <summary>
        /// The third document-related property, resolved and initialised on its own.
        /// </summary>
        public Jury.Application.CRUD.IDocumentTypeService DocumentTypeService
        {
            get
            {
                Jury.Application.CRUD.IDocumentTypeService _DocumentTypeService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IDocumentTypeService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _DocumentTypeService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _DocumentTypeService;
            }
        }

        /// <summary>
        /// FeeService here is the CRUD interface and is distinct from FeeCalculationService in the
        /// Custom region; each is looked up separately.
        /// </summary>
        public Jury.Application.CRUD.IFeeService FeeService
        {
            get
            {
                Jury.Application.CRUD.IFeeService _FeeService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IFeeService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _FeeService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _FeeService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern; its registration is chosen by the active key.
        /// </summary>
        public Jury.Application.CRUD.IFeeDisbursementService FeeDisbursementService
        {
            get
            {
                Jury.Application.CRUD.IFeeDisbursementService _FeeDisbursementService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IFeeDisbursementService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _FeeDisbursementService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _FeeDisbursementService;
            }
        }

        /// <summary>
        /// Resolved and initialised on every read, like the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IGLNumberService GLNumberService
        {
            get
            {
                Jury.Application.CRUD.IGLNumberService _GLNumberService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IGLNumberService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _GLNumberService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _GLNumberService;
            }
        }

        /// <summary>
        /// Follows the region's pattern of key from ActiveConnection and Init with UserID.
        /// </summary>
        public Jury.Application.CRUD.IHistoryService HistoryService
        {
            get
            {
                Jury.Application.CRUD.IHistoryService _HistoryService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IHistoryService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _HistoryService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _HistoryService;
            }
        }

        /// <summary>
        /// JudgeService and JudgeUserService below are separate interfaces, each resolved by
        /// itself.
        /// </summary>
        public Jury.Application.CRUD.IJudgeService JudgeService
        {
            get
            {
                Jury.Application.CRUD.IJudgeService _JudgeService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IJudgeService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JudgeService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _JudgeService;
            }
        }

        /// <summary>
        /// Resolved independently of JudgeService under the same active key.
        /// </summary>
        public Jury.Application.CRUD.IJudgeUserService JudgeUserService
        {
            get
            {
                Jury.Application.CRUD.IJudgeUserService _JudgeUserService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IJudgeUserService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JudgeUserService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _JudgeUserService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IJurisdictionService JurisdictionService
        {
            get
            {
                Jury.Application.CRUD.IJurisdictionService _JurisdictionService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IJurisdictionService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JurisdictionService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _JurisdictionService;
            }
        }

        /// <summary>
        /// JurorService and the two juror-related properties after it resolve three different
        /// interfaces. Changing the registration of one under a key does not affect the others.
        /// </summary>
        public Jury.Application.CRUD.IJurorService JurorService
        {
            get
            {
                Jury.Application.CRUD.IJurorService _JurorService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IJurorService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JurorService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _JurorService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IJurorStageService JurorStageService
        {
            get
            {
                Jury.Application.CRUD.IJurorStageService _JurorStageService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IJurorStageService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JurorStageService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _JurorStageService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IJurorStatusService JurorStatusService
        {
            get
            {
                Jury.Application.CRUD.IJurorStatusService _JurorStatusService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IJurorStatusService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _JurorStatusService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _JurorStatusService;
            }
        }

        /// <summary>
        /// Resolved under the active key like every other getter. It gets only the user id, not the
        /// endpoint address.
        /// </summary>
        public Jury.Application.CRUD.ILogInfoService LogInfoService
        {
            get
            {
                Jury.Application.CRUD.ILogInfoService _LogInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ILogInfoService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _LogInfoService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _LogInfoService;
            }
        }

        /// <summary>
        /// Follows the region's pattern, with a fresh lookup on each read.
        /// </summary>
        public Jury.Application.CRUD.ILookupListService LookupListService
        {
            get
            {
                Jury.Application.CRUD.ILookupListService _LookupListService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ILookupListService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _LookupListService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _LookupListService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.INoteService NoteService
        {
            get
            {
                Jury.Application.CRUD.INoteService _NoteService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.INoteService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _NoteService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _NoteService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.INotificationService NotificationService
        {
            get
            {
                Jury.Application.CRUD.INotificationService _NotificationService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.INotificationService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _NotificationService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _NotificationService;
            }
        }

        /// <summary>
        /// PanelService is followed by six more panel-related properties. Each resolves its own
        /// CRUD interface, and none reuses another's instance.
        /// </summary>
        public Jury.Application.CRUD.IPanelService PanelService
        {
            get
            {
                Jury.Application.CRUD.IPanelService _PanelService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPanelAttendanceService PanelAttendanceService
        {
            get
            {
                Jury.Application.CRUD.IPanelAttendanceService _PanelAttendanceService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelAttendanceService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelAttendanceService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelAttendanceService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPanelAttendanceJurorService PanelAttendanceJurorService
        {
            get
            {
                Jury.Application.CRUD.IPanelAttendanceJurorService _PanelAttendanceJurorService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelAttendanceJurorService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelAttendanceJurorService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelAttendanceJurorService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPanelJurorService PanelJurorService
        {
            get
            {
                Jury.Application.CRUD.IPanelJurorService _PanelJurorService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelJurorService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelJurorService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelJurorService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPanelJurorStatusService PanelJurorStatusService
        {
            get
            {
                Jury.Application.CRUD.IPanelJurorStatusService _PanelJurorStatusService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelJurorStatusService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelJurorStatusService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelJurorStatusService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPanelStatusService PanelStatusService
        {
            get
            {
                Jury.Application.CRUD.IPanelStatusService _PanelStatusService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelStatusService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelStatusService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelStatusService;
            }
        }

        /// <summary>
        /// The last of the panel-related properties, resolved and initialised on its own.
        /// </summary>
        public Jury.Application.CRUD.IPanelTypeService PanelTypeService
        {
            get
            {
                Jury.Application.CRUD.IPanelTypeService _PanelTypeService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPanelTypeService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PanelTypeService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PanelTypeService;
            }
        }

        /// <summary>
        /// PaymentBatchService and PaymentCheckService come from the CRUD namespace and are
        /// separate from PaymentService in the Custom region.
        /// </summary>
        public Jury.Application.CRUD.IPaymentBatchService PaymentBatchService
        {
            get
            {
                Jury.Application.CRUD.IPaymentBatchService _PaymentBatchService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPaymentBatchService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PaymentBatchService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PaymentBatchService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPaymentCheckService PaymentCheckService
        {
            get
            {
                Jury.Application.CRUD.IPaymentCheckService _PaymentCheckService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPaymentCheckService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PaymentCheckService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PaymentCheckService;
            }
        }

        /// <summary>
        /// PoolService is followed by seven more pool-related properties, each resolved separately
        /// under the same active key.
        /// </summary>
        public Jury.Application.CRUD.IPoolService PoolService
        {
            get
            {
                Jury.Application.CRUD.IPoolService _PoolService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPoolAttendanceService PoolAttendanceService
        {
            get
            {
                Jury.Application.CRUD.IPoolAttendanceService _PoolAttendanceService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolAttendanceService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolAttendanceService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolAttendanceService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPoolAttendanceJurorService PoolAttendanceJurorService
        {
            get
            {
                Jury.Application.CRUD.IPoolAttendanceJurorService _PoolAttendanceJurorService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolAttendanceJurorService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolAttendanceJurorService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolAttendanceJurorService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPoolGroupService PoolGroupService
        {
            get
            {
                Jury.Application.CRUD.IPoolGroupService _PoolGroupService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolGroupService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolGroupService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolGroupService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPoolJurorService PoolJurorService
        {
            get
            {
                Jury.Application.CRUD.IPoolJurorService _PoolJurorService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolJurorService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolJurorService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolJurorService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IPoolJurorStatusService PoolJurorStatusService
        {
            get
            {
                Jury.Application.CRUD.IPoolJurorStatusService _PoolJurorStatusService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolJurorStatusService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolJurorStatusService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolJurorStatusService;
            }
        }

        /// <summary>
        /// The last of the pool-related properties.
        /// </summary>
        public Jury.Application.CRUD.IPoolTypeService PoolTypeService
        {
            get
            {
                Jury.Application.CRUD.IPoolTypeService _PoolTypeService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IPoolTypeService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _PoolTypeService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _PoolTypeService;
            }
        }

        /// <summary>
        /// This CRUD questionnaire interface is separate from QuestionnaireManagementService in the
        /// Custom region; the two are resolved independently.
        /// </summary>
        public Jury.Application.CRUD.IQuestionnaireService QuestionnaireService
        {
            get
            {
                Jury.Application.CRUD.IQuestionnaireService _QuestionnaireService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IQuestionnaireService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _QuestionnaireService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _QuestionnaireService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IQuestionnaireItemService QuestionnaireItemService
        {
            get
            {
                Jury.Application.CRUD.IQuestionnaireItemService _QuestionnaireItemService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IQuestionnaireItemService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _QuestionnaireItemService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _QuestionnaireItemService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IQuestionnaireResponseService QuestionnaireResponseService
        {
            get
            {
                Jury.Application.CRUD.IQuestionnaireResponseService _QuestionnaireResponseService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IQuestionnaireResponseService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _QuestionnaireResponseService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _QuestionnaireResponseService;
            }
        }

        /// <summary>
        /// ReportService here is the CRUD interface and is separate from ReportRunnerService.
        /// Unlike ReportRunnerService, it receives no endpoint address in Init.
        /// </summary>
        public Jury.Application.CRUD.IReportService ReportService
        {
            get
            {
                Jury.Application.CRUD.IReportService _ReportService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IReportService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _ReportService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _ReportService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IReportParameterService ReportParameterService
        {
            get
            {
                Jury.Application.CRUD.IReportParameterService _ReportParameterService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IReportParameterService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _ReportParameterService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _ReportParameterService;
            }
        }

        /// <summary>
        /// RightService and the three role-related properties after it each resolve their own
        /// interface under the active key.
        /// </summary>
        public Jury.Application.CRUD.IRightService RightService
        {
            get
            {
                Jury.Application.CRUD.IRightService _RightService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IRightService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _RightService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _RightService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IRoleService RoleService
        {
            get
            {
                Jury.Application.CRUD.IRoleService _RoleService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IRoleService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _RoleService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _RoleService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IRoleRightService RoleRightService
        {
            get
            {
                Jury.Application.CRUD.IRoleRightService _RoleRightService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IRoleRightService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _RoleRightService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _RoleRightService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IRoleUserService RoleUserService
        {
            get
            {
                Jury.Application.CRUD.IRoleUserService _RoleUserService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IRoleUserService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _RoleUserService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _RoleUserService;
            }
        }
        /// <summary>
        /// Resolved on every read, so two reads can return different instances if the registration
        /// under the key is not shared.
        /// </summary>
        public Jury.Application.CRUD.ISequenceNumberService SequenceNumberService
        {
            get
            {
                Jury.Application.CRUD.ISequenceNumberService _SequenceNumberService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ISequenceNumberService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _SequenceNumberService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _SequenceNumberService;
            }
        }
        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.ISettingService SettingService
        {
            get
            {
                Jury.Application.CRUD.ISettingService _SettingService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.ISettingService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _SettingService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _SettingService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IUserService UserService
        {
            get
            {
                Jury.Application.CRUD.IUserService _UserService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IUserService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _UserService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _UserService;
            }
        }

        /// <summary>
        /// This CRUD interface is separate from UserPreferenceManagementService in the Custom
        /// region; each is looked up on its own.
        /// </summary>
        public Jury.Application.CRUD.IUserPreferenceService UserPreferenceService
        {
            get
            {
                Jury.Application.CRUD.IUserPreferenceService _UserPreferenceService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IUserPreferenceService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _UserPreferenceService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _UserPreferenceService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IVersionInfoService VersionInfoService
        {
            get
            {
                Jury.Application.CRUD.IVersionInfoService _VersionInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IVersionInfoService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _VersionInfoService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _VersionInfoService;
            }
        }

        /// <summary>
        /// Uses the same one-argument pattern as the rest of the region.
        /// </summary>
        public Jury.Application.CRUD.IWorkStationService WorkStationService
        {
            get
            {
                Jury.Application.CRUD.IWorkStationService _WorkStationService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IWorkStationService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                _WorkStationService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _WorkStationService;
            }
        }

        /// <summary>
        /// The final property. Like every getter here, it needs ActiveConnection to be set and
        /// resolves under its ConnectionKey.
        /// </summary>
        public Jury.Application.CRUD.IZipCodeService ZipCodeService
        {
            get
            {
                Jury.Application.CRUD.IZipCodeService _ZipCodeService = IoCFactory.Instance.CurrentContainer.Resolve<Jury.Application.CRUD.IZipCodeService>(ConnectionSingleton.Instance.ActiveConnection.ConnectionKey);
                // Init with UserID only, matching every other property in the Services region.
                _ZipCodeService.Init(ConnectionSingleton.Instance.ActiveConnection.UserID);
                return _ZipCodeService;
            }
        }

        #endregion
    }
}
