namespace Jury.Domain.Entities
{
  /// <summary>
  /// Explicit numbers keep the integer values stable if members are reordered, for example
  /// ManuallyAddAllJurors stays 3.
  /// </summary>
  public enum AttendanceExcuseType
  {
    DontAddJurorsWithAnyExcuse = 0,
    DontAddJurorsWithNonPaidExcuse = 1,
    AddJurorsWithExcuse = 2,
    ManuallyAddAllJurors = 3,
    /// <summary>
    /// The attendance screen's name: excuses are settled at payment, so staff pick who attended.
    /// </summary>
    ExcuseOnPay = ManuallyAddAllJurors
  }

  public enum CaseEventAppovedType
  {
    All,
    Approved,
    NotApproved
  }

  /// <summary>
  /// Three-level check: 0 does nothing, 1 warns, 2 blocks. The two enums that follow use the same
  /// numbers.
  /// </summary>
  public enum CheckInCalledOffGroupCheckType
  {
    None = 0,
    Warning = 1,
    Prevent = 2,
    // The check-in screen's and the kiosk's names for the same levels.
    Warn = Warning,
    Reject = Prevent,
    Soft = Warning,
    Hard = Prevent
  }

  public enum CheckInExcuseCheckType
  {
    None = 0,
    Warning = 1,
    Prevent = 2,
    // The check-in screen's and the kiosk's names for the same levels.
    Warn = Warning,
    Reject = Prevent,
    Soft = Warning,
    Hard = Prevent
  }

  public enum CheckInMovedToCheckType
  {
    None = 0,
    Warning = 1,
    Prevent = 2,
    // The check-in screen's and the kiosk's names for the same levels.
    Warn = Warning,
    Reject = Prevent,
    Soft = Warning,
    Hard = Prevent
  }

  public enum EmailMessages
  {
    EmailFooter,
    ExcuseSubmittedSubject,
    ExcuseSubmittedBody,
    ExcuseApprovedSubject,
    ExcuseApprovedBody,
    ExcuseDeniedSubject,
    ExcuseDeniedBody,
    ExcuseClearedSubject,
    ExcuseClearedBody,
    ReportingRequiredToReportSubject,
    ReportingRequiredToReportBody,
    ReportingOnCallSubject,
    ReportingOnCallBody,
    ReportingServiceExcusedSubject,
    ReportingServiceExcusedBody,
    PostponementApprovedSubject,
    PostponementApprovedBody,
    ExcuseApprovedByMessage,
    // Looked up by name in the "email" lookup list, so each needs a name of its own.
    Footer,
    ApplicationFooter,
    Standard,
    ReportOK,
    ReportOKStatus,
    ReportUnsure,
    ReportUnsureStatus,
    DontReport,
    DontReportStatus,
    ExcuseEmail,
    ExcuseEmailWithHistory,
    PostponeEmail,
    PostponeEmailWithHistory,
    // The excusal screen's notices: subject, then body ("...Notification").
    ExcuseApprovedReschedulePending,
    ExcuseApprovedReschedulePendingNotification,
    ExcuseApprovedRescheduleCompleted,
    ExcuseApprovedRescheduleCompletedNotification,
    ExcuseDeniedReschedulePending,
    ExcuseDeniedReschedulePendingNotification,
    ExcuseCleared,
    ExcuseClearedNotification,
    ExcuseRescheduleApprovedPartial
  }

  public enum ExcuseStatusType
  {
    NA,
    Submitted,
    Approved,
    Denied,
    /// <summary>
    /// A submitted excuse waits in the excuse queue.
    /// </summary>
    Queue = Submitted,
    None = NA
  }

  /// <summary>
  /// Names of fee controls. ESCROWDEPOSITREFUNDFEE also appears in OverageShortage, but the two
  /// enums have unrelated values.
  /// </summary>
  public enum FeeProgramControl
  {
    DOCSTAMPSDEED,
    RECORDING,
    INDEX,
    CHECKREFUNDWRITINGFEE,
    OVERPAYMENTFEE,
    CASHREFUNDFEE,
    CHECKREFUNDFEE,
    ESCROWDEPOSITREFUNDFEE
  };

  public enum OverageShortage
  {
    CheckRefundFee,
    CheckRefundWritingFee,
    OverPaymentFee,
    CashRefundFee,
    ShortagePayment,
    CashRefundPayment,
    DayOverShortFee,
    DayOverShortPayment,
    CopyFee,
    ESCROWDEPOSITREFUNDFEE,
    Escrow,
    CheckRequest
  }

  public enum JurorExcuseAction
  {
    Clear,
    Approve,
    Deny,
    Cleared = Clear,
    Approved = Approve,
    Denied = Deny
  }

  public enum JurorNotificationLevel
  {
    NONE,
    Email,
    Text,
    EmailAndText
  }

  public enum JurorReportingStatus
  {
    RequiredToReport,
    OnCall,
    ServiceExcused,
    Report = RequiredToReport,
    Maybe = OnCall,
    NoReport = ServiceExcused
  }

  public enum JurorSearchType
  {
    LastName,
    FirstName,
    DLNumber,
    ID,
    DOB,
    JurorID = ID,
    ById = ID,
    DL = DLNumber,
    /// <summary>
    /// The search matches the start of the last name, as LastName does.
    /// </summary>
    LastNameEquals = LastName
  }

  /// <summary>
  /// Implicit values run from 0 to 7, so Cancelled is 6 here.
  /// </summary>
  public enum PanelReportingStatus
  {
    CheckBack,
    NotRequired,
    RequiredToAppear,
    Excused,
    Passed,
    FailedToAppear,
    Cancelled,
    Dismissed,
    // The phone line's names for the same states.
    excused = Excused,
    notrequired = NotRequired,
    passed = Passed,
    excusedfta = FailedToAppear,
    required = RequiredToAppear
  }
  /// <summary>
  /// Cancelled is 3 here but 6 in PanelReportingStatus, so casting between the two enums by integer
  /// gives the wrong member.
  /// </summary>
  public enum PanelReportingStatus_PanelStatus
  {
    CheckBack = 0,
    NotRequired = 1,
    RequiredToAppear = 2,
    Cancelled = 3
  }

  /// <summary>
  /// FailedToAppear is 2 here but 5 in PanelReportingStatus. Convert between the enums by name, not
  /// by number.
  /// </summary>
  public enum PanelReportingStatus_PanelJurorStatus
  {
    NotRequired = 0,
    RequiredToAppear = 1,
    FailedToAppear = 2
  }


  public enum PanelTypeEnum
  {
    Petit,
    Grand,
    Custom
  }

  /// <summary>
  /// Operations on a payment batch. Appending new members keeps the existing values unchanged.
  /// </summary>
  public enum PaymentBatchOperation
  {
    PostChecks,
    DeleteBatch,
    AssignCheckNumbers,
    VoidChecks,
    UnVoidChecks,
    UpdateAttendanceDates,
    CreateUnclaimedFundsCheck,
    VoidUnclaimedFundsCheck,
    UnVoidUnclaimedFundsCheck,
    LoadCommonAttendanceRecords,
    FundDebitCard,
    // The names PaymentService.ProcessPaymentBatch uses for the same operations.
    SavePayments = PostChecks,
    DeletePayments = DeleteBatch,
    AssignCheckIdentifiers = AssignCheckNumbers,
    UnvoidChecks = UnVoidChecks,
    CalculateAttendanceFees = UpdateAttendanceDates,
    SaveUCFPayments = CreateUnclaimedFundsCheck,
    VoidUCFChecks = VoidUnclaimedFundsCheck,
    UnvoidUCFChecks = UnVoidUnclaimedFundsCheck,
    FetchAttendanceFees = LoadCommonAttendanceRecords,
    FundDebitCards = FundDebitCard,
    // The names the desktop client's payment screens use for the same operations.
    DetermineIfSavesNeededVenireCourtMileage = UpdateAttendanceDates,
    Open = LoadCommonAttendanceRecords,
    Delete = DeleteBatch,
    AssginingChecks = AssignCheckNumbers,
    PostingDebitCards = FundDebitCard,
    VoidPayment = VoidChecks,
    Unvoid = UnVoidChecks,
    UnclaimedFunds = CreateUnclaimedFundsCheck,
    VoidCheck = VoidUnclaimedFundsCheck,
    UnVoidUCF = UnVoidUnclaimedFundsCheck
  }

  /// <summary>
  /// The values of PaymentBatch.PaymentType: 0 check, 1 cash, 2 debit card.
  /// </summary>
  public enum PaymentBatchType
  {
    Check,
    Cash,
    DebitCard,
    CHECK = Check,
    CASH = Cash,
    DEBITCARD = DebitCard
  }

  public enum PoolLoadLevel
  {
    Basic,
    WithJurorStatus,
    WithPanels,
    LoadJurors = WithJurorStatus,
    LoadJurorsAndPanels = WithPanels,
    /// <summary>
    /// The pool with its jurors, and where else each juror serves (PoolJuror.JurorStatus).
    /// </summary>
    LoadPoolJurorsOnly = WithJurorStatus,
    Detail = WithJurorStatus,
    Full = WithJurorStatus,
    /// <summary>
    /// The pool with its jurors, nothing more.
    /// </summary>
    Light = Basic,
    Shallow = Basic,
    ExcludeAll = Basic,
    Empty = Basic,
    PoolOnly = Basic,
    SummaryOnly = Basic
  }

  /// <summary>
  /// Explicit values: PetitGrand is 0 and Custom is 1.
  /// </summary>
  public enum PoolTypeEnum
  {
    PetitGrand = 0,
    Custom = 1
  }

  public enum PanelReportingSource
  {
    WebReportingStatus,
    IVR,
    EmailSubJect,
    EmailBody,
    Text,
    Web = WebReportingStatus,
    ivr = IVR,
    /// <summary>
    /// The reporting-status email's subject line.
    /// </summary>
    EmailOK = EmailSubJect,
    /// <summary>
    /// The reporting-status email's body.
    /// </summary>
    EmailFailed = EmailBody
  }

  /// <summary>
  /// Permission codes. Members marked WebRight are mixed in with desktop rights, and inserting a
  /// member in the middle shifts every value after it.
  /// </summary>
  public enum RightConstants
  {
    VenireWorkspace,
    CheckinWorkspace,
    PanelsWorkspace,
    ExcusalsWorkspace,
    PaymentsWorkspace,
    ImportWorkspace,
    ReportsWorkspace,
    PreferencesWorkspace,
    AdministrationWorkspace,
    Admin_Settings,
    Admin_Users,
    Admin_Rights,
    Admin_Roles,
    Admin_SequenceNumbers,
    Admin_Reports,
    Admin_LoadTests,
    Admin_Fees,
    Admin_GLNumbers,
    Admin_Jurors,
    Admin_Judges,
    Admin_CourtRooms,
    Admin_JurorStatuses,
    Admin_PanelStatuses,
    Admin_PoolJurorStatuses,
    Admin_PanelJurorStatuses,
    Admin_PoolType,
    Admin_PanelType,
    Admin_LookupList,
    Admin_Questionnaires,
    RedactDocument,
    CountyLogo,
    UserSignatureUpload,
    AttendanceWorkspace,
    Admin_Jurisdiction,
    Admin_ZipCode,
    CanModifyPoolAfterJurorsAdded,
    Admin_DocumentType,
    DeleteAndReplaceImage,
    AddPool,
    DeletePool,
    EditPoolJurors,
    EditPoolGroups,
    IssueCheckPayment,
    IssueCashPayment,
    VoidCheckPayment,
    UnVoidCheckPayment,
    VoidCashPayment,
    UnVoidCashPayment,
    EditJurorHistory,
    CloseoutWorkspace,
    IsChiefCashiers,
    AddCustomHistory,
    AddJuror,
    CaseEventsWorkspace,
    ApproveCheckBatch,
    OMRSummonsWorkspace,
    /// <summary>
    /// Marked with WebRight, unlike its neighbours.
    /// </summary>
    [WebRight] WebCalendar,
    [WebRight] WebAdmin,
    Reconcile,
    BarscanStatusUpdateWorkspace,
    EditJurorDateofDeath,
    CreateCheckBatch,
    AssignCheckNumbers,
    [WebRight] WebSubmittedQuestionnaire,
    IssueDebitCardPayment,
    VoidDebitCardPayment,
    UnVoidDebitCardPayment,
    [WebRight] WebResubmitQuestionnaire,
    [WebRight] Lobby,
    [WebRight] ManageWeb,
    [WebRight] ManageAttendance,
    [WebRight] Settings,
    [WebRight] AllowCalendarModification,
    // The desktop screens' rights. A check looks the Right row up by the member's name
    // (ToString), and an alias's ToString may give any name of its value, so each name the screens
    // check is a member of its own.
    ViewOther,
    VenirePermission,
    CheckInPermission,
    PanelPermission,
    ExcusalPermission,
    PaymentPermission,
    ImportPermission,
    ReportPermission,
    PreferencesPermission,
    AdminPermission,
    User,
    Rights,
    Roles,
    ADMINISTRATION_ROLES,
    Administration_Roles,
    ReadOnlyAccess_AdministrativeAccess,
    FeeMaintenance,
    GLNumber,
    Juror,
    JurorMaintenance,
    Judges,
    CourtRoomMaintenance,
    JurorStatusMaintenance,
    PanelStatusMaintenance,
    VenireStatusMaintenance,
    PanelJurorStatusMaintenance,
    Admin_PoolTypesMaintenance,
    Admin_PanelTypesMaintenance,
    Admin_LookupLists,
    QuestionnaireMaintenance,
    ChangeImage,
    UploadCountyLogo,
    UploadSignature,
    Attendance,
    Admin_DocumentTypesMaintenance,
    PoolModifyAfterJurors,
    ReplaceAllImages,
    AdminDeleteDocument,
    PoolAdd,
    PoolDelete,
    PoolEdit,
    ChangePoolNumbers,
    PoolGroupEdit,
    ChangeGroupNumber,
    IssueCheck,
    IssueChecks,
    IssuePaySingle,
    IssueCash,
    IssueCashSingle,
    OverridePaymentManage,
    UnVoidCheck,
    OverrideCashPayment,
    UnVoidCash,
    System_Admin,
    CashierJSPPayment,
    ChiefCashier,
    AddCustomJurorHistory,
    AccessJurorInquiryAddCustomJuryHistory,
    JurorHistory_Activity,
    Juror_Add,
    CaseEvents,
    ApprovePaymentChecks,
    OMR_Summons,
    GeneratePayment,
    BarscanStatusUpdate,
    Juror_EditDateOfDeath,
    CreateCheckBatches,
    AssignPaymentChecks,
    IssueDebitCard,
    DebitCards,
    OverrideDebitCardPayment,
    UnVoidDebitCard
  }

  public enum ReportParamType
  {
    None,
    Pool,
    Panel,
    Juror,
    Payment
  }

  public enum ReportingRequiredType
  {
    Required,
    None = Required,
    CheckBack,
    Cancelled
  }

  /// <summary>
  /// Keys for text-message templates, parallel to EmailMessages but with a separate set of values.
  /// </summary>
  public enum TextMessages
  {
    TextingMessageFooter,
    ExcuseSubmittedMessage,
    ExcuseApprovedMessage,
    ExcuseDeniedMessage,
    ExcuseClearedMessage,
    ReportingRequiredToReport,
    ReportingOnCall,
    ReportingServiceExcused,
    PostponementApprovedMessage,
    ExcuseApprovedByMessage,
    // Looked up by name in the "text" lookup list, so each needs a name of its own.
    Footer,
    AppendToAllMessages,
    Standard,
    ReportOK,
    ReportUnsure,
    DontReport,
    ExcuseText,
    PostponeText,
    // The excusal screen's notices.
    ExcuseApproved,
    ExcuseApprovedReschedulePending,
    ExcuseDenied,
    ExcuseCleared,
    ExcuseRescheduleApprovedPartial
  }
}
