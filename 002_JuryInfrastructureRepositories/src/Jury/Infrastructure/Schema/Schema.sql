-- The jury database, version 1: one table per entity, named after it.
-- Applied by DBChangesRepository.MakeDBChanges on a database that has no VersionInfo yet.

CREATE TABLE [AddressCheck] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [JurorID] bigint NULL,
    [PoolJurorID] bigint NULL,
    [JobStatus] int NULL,
    [JobError] nvarchar(max) NULL,
    [JobID] nvarchar(max) NULL,
    [InputName] nvarchar(max) NULL,
    [InputAddress1] nvarchar(max) NULL,
    [InputAddress2] nvarchar(max) NULL,
    [InputCity] nvarchar(max) NULL,
    [InputState] nvarchar(max) NULL,
    [InputZip] nvarchar(max) NULL,
    [StandardizedAddress1] nvarchar(max) NULL,
    [StandardizedAddress2] nvarchar(max) NULL,
    [StandardizedCity] nvarchar(max) NULL,
    [StandardizedState] nvarchar(max) NULL,
    [StandardizedZip] nvarchar(max) NULL,
    [StandardizedUSPSFootNotes] nvarchar(max) NULL,
    [NCOAMatchName] nvarchar(max) NULL,
    [NCOAMatchAddress1] nvarchar(max) NULL,
    [NCOAMatchAddress2] nvarchar(max) NULL,
    [NCOAMatchCity] nvarchar(max) NULL,
    [NCOAMatchState] nvarchar(max) NULL,
    [NCOAMatchZip] nvarchar(max) NULL,
    [NCOAMatchCarrierRoute] nvarchar(max) NULL,
    [NCOAMatchBarcodeDigits] nvarchar(max) NULL,
    [NCOAMatchCOAFound] nvarchar(max) NULL,
    [NCOAReturnCode] nvarchar(max) NULL,
    [NCOAReturnCodeDesc] nvarchar(max) NULL,
    [NCOAExtendedReturnCodes] nvarchar(max) NULL,
    [DiagnosticsReliability] nvarchar(max) NULL,
    [DiagnosticsServiceFlags] nvarchar(max) NULL,
    [DiagnosticsDiscountCode] nvarchar(max) NULL,
    [DiagnosticsDiscountDescription] nvarchar(max) NULL,
    [DiagnosticsStatusCode] nvarchar(max) NULL,
    [DiagnosticsStatusDescription] nvarchar(max) NULL,
    [DiagnosticsStatusLongDescription] nvarchar(max) NULL,
    [AddressResultType] nvarchar(max) NULL,
    [ErrorType] nvarchar(max) NULL,
    [ErrorTypeCode] nvarchar(max) NULL,
    [ErrorDesc] nvarchar(max) NULL,
    [ErrorDescCode] nvarchar(max) NULL,
    [ErrorDescription] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DPVAddress1] nvarchar(max) NULL,
    [DPVAddress2] nvarchar(max) NULL,
    [DPVCity] nvarchar(max) NULL,
    [DPVState] nvarchar(max) NULL,
    [DPVZip] nvarchar(max) NULL,
    [DPVBarcodeDigits] nvarchar(max) NULL,
    [CarrierRoute] nvarchar(max) NULL,
    [CongressCode] nvarchar(max) NULL,
    [CountyCode] nvarchar(max) NULL,
    [CountyName] nvarchar(max) NULL,
    [FragmentHouse] nvarchar(max) NULL,
    [FragmentPreDir] nvarchar(max) NULL,
    [FragmentStreet] nvarchar(max) NULL,
    [FragmentSuffix] nvarchar(max) NULL,
    [FragmentPostDir] nvarchar(max) NULL,
    [FragmentUnit] nvarchar(max) NULL,
    [Fragment] nvarchar(max) NULL,
    [FragmentPMBPrefix] nvarchar(max) NULL,
    [FragmentPMBNumber] nvarchar(max) NULL,
    [DPV] nvarchar(max) NULL,
    [DPVDesc] nvarchar(max) NULL,
    [DPVNotes] nvarchar(max) NULL,
    [DPVNotesDesc] nvarchar(max) NULL,
    [Corrections] nvarchar(max) NULL,
    [CorrectionsDesc] nvarchar(max) NULL,
    [Debug] nvarchar(max) NULL,
    [DPVErrorType] nvarchar(max) NULL,
    [DPVErrorTypeCode] nvarchar(max) NULL,
    [DPVErrorDesc] nvarchar(max) NULL,
    [DPVErrorDescCode] nvarchar(max) NULL,
    [DPVErrorDescription] nvarchar(max) NULL,
    [DPVStatus] int NULL,
    [DPVError] nvarchar(max) NULL
)
GO

CREATE TABLE [Audit] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [TableName] nvarchar(max) NULL,
    [TableId] bigint NULL,
    [FieldName] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [OldValue] nvarchar(max) NULL,
    [NewValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [CaseEvent] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [EventType] nvarchar(max) NULL,
    [EventDate] datetime NULL,
    [JurorsRequested] int NULL,
    [PanelTypeId] bigint NULL,
    [JudgeId] bigint NULL,
    [CourtRoomId] bigint NULL,
    [CaseNumber] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Cancelled] bit NULL,
    [PoolId] bigint NULL,
    [PanelId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [JurorsSupplied] int NULL,
    [CancelledDate] datetime NULL,
    [Approved] bit NULL
)
GO

CREATE TABLE [CloseOut] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [CashierUserId] bigint NULL,
    [CloseoutDate] datetime NULL,
    [CloseoutSequence] int NULL,
    [StartingCash] decimal(18,2) NULL,
    [EndingCash] decimal(18,2) NULL,
    [TotalCash] decimal(18,2) NULL,
    [SystemCash] decimal(18,2) NULL,
    [CashOverShort] decimal(18,2) NULL,
    [CheckCount] int NULL,
    [TotalChecks] decimal(18,2) NULL,
    [SystemChecks] decimal(18,2) NULL,
    [ChecksOverShort] decimal(18,2) NULL,
    [CashierReconciled] bit NULL,
    [CashierReconciledDate] datetime NULL,
    [CashierComments] nvarchar(max) NULL,
    [SupervisorUserId] bigint NULL,
    [SupervisorReconciled] bit NULL,
    [SupervisorReconciledDate] datetime NULL,
    [SupervisorComments] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Location] nvarchar(max) NULL
)
GO

CREATE TABLE [CourtRoom] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [Document] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [JurorId] bigint NULL,
    [Description] nvarchar(max) NULL,
    [Sequence] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PoolJurorId] bigint NULL,
    [DocumentTypeId] bigint NULL,
    [PaymentBatchId] bigint NULL
)
GO

CREATE TABLE [DocumentImage] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [DocumentId] bigint NOT NULL,
    [ImageType] nvarchar(max) NULL,
    [ImageSequence] int NULL,
    [ImageShare] nvarchar(max) NULL,
    [ImagePath] nvarchar(max) NULL,
    [ImageExtension] nvarchar(max) NULL,
    [ImageBytes] varbinary(max) NULL,
    [Security] int NULL,
    [HideFromWeb] bit NULL,
    [Deleted] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [DocumentType] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [Fee] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [FeeBasedOn] nvarchar(max) NULL,
    [RoundToNearest] int NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CalcLog] nvarchar(max) NULL,
    [TotalAmount] decimal(18,2) NOT NULL,
    [DisburseAmount] decimal(18,2) NOT NULL,
    [ReceiptAmount] decimal(18,2) NOT NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Sequence] decimal(18,2) NULL,
    [AddWithNewCase] bit NULL,
    [Active] bit NULL,
    [Surplus] bit NULL,
    [PaidOutofDeposit] bit NULL,
    [NewCaseAmount] decimal(18,2) NULL,
    [ReportCategory] nvarchar(max) NULL
)
GO

CREATE TABLE [FeeDisbursement] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [FeeId] bigint NULL,
    [GLNumberId] bigint NULL,
    [StartDate] datetime NOT NULL,
    [EndDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [VariableName] nvarchar(max) NULL,
    [BaseValue] decimal(18,2) NOT NULL,
    [DateVariable] datetime NOT NULL,
    [FormulaFunction] nvarchar(max) NULL,
    [CalcBasedOn] nvarchar(max) NULL,
    [VariableType] int NOT NULL,
    [CalculatedAmount] decimal(18,2) NOT NULL,
    [OverridenAmount] decimal(18,2) NOT NULL,
    [Overriden] bit NOT NULL,
    [MinAmount] decimal(18,2) NOT NULL,
    [MaxAmount] decimal(18,2) NOT NULL,
    [AddToTotal] bit NOT NULL,
    [Disburse] bit NOT NULL,
    [ShowToUser] bit NOT NULL,
    [DisplayOrder] int NOT NULL,
    [CalculationDetail] nvarchar(max) NULL,
    [ReportCategory] nvarchar(max) NULL
)
GO

CREATE TABLE [GLNumber] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [GLNumber] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ReportCategory] nvarchar(max) NULL,
    [DonateAccount] bit NULL,
    [DonationName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL
)
GO

CREATE TABLE [History] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [JurorId] bigint NULL,
    [ActivityDate] datetime NULL,
    [Description] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Notes] nvarchar(max) NULL,
    [ActivityUserId] bigint NULL,
    [PoolJurorId] bigint NULL,
    [PaymentBatchId] bigint NULL,
    [JurorStatusId] bigint NULL
)
GO

CREATE TABLE [Judge] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [JudgeName] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [JudgeUser] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [JudgeId] bigint NOT NULL,
    [UserId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [Jurisdiction] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [Juror] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [Suffix] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [DOB] datetime NULL,
    [Race] nvarchar(max) NULL,
    [Gender] nvarchar(max) NULL,
    [DLNumber] nvarchar(max) NULL,
    [SSN] nvarchar(max) NULL,
    [JurorStatusId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Active] bit NULL,
    [DateLastSummoned] datetime NULL,
    [DateLastServed] datetime NULL,
    [ReScheduleDate] datetime NULL,
    [ExcusePermanently] bit NULL,
    [Phone] nvarchar(max) NULL,
    [TextingNumber] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [VoterCrossRefNum] nvarchar(max) NULL,
    [DataSource] nvarchar(max) NULL,
    [LoadStatus] nvarchar(max) NULL,
    [ExcuseStartDate] datetime NULL,
    [ExcuseEndDate] datetime NULL,
    [DateRanges] nvarchar(max) NULL,
    [NotificationLevel] int NULL,
    [District] nvarchar(max) NULL,
    [NCOAUpdateDate] datetime NULL,
    [SequencePosition] bigint NULL,
    [DOD] datetime NULL,
    [WorkPhone] nvarchar(max) NULL,
    [PhoneNumberType] int NULL,
    [Occupation] nvarchar(max) NULL,
    [IdentifiesAsHispanic] nvarchar(max) NULL,
    [ResidentialAddress1] nvarchar(max) NULL,
    [ResidentialAddress2] nvarchar(max) NULL,
    [ResidentialCity] nvarchar(max) NULL,
    [ResidentialState] nvarchar(max) NULL,
    [ResidentialZip] nvarchar(max) NULL
)
GO

CREATE TABLE [JurorStage] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [Suffix] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [DOB] datetime NULL,
    [Race] nvarchar(max) NULL,
    [Gender] nvarchar(max) NULL,
    [DLNumber] nvarchar(max) NULL,
    [SSN] nvarchar(max) NULL,
    [JurorStatusId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Active] bit NULL,
    [DateLastSummoned] datetime NULL,
    [DateLastServed] datetime NULL,
    [ReScheduleDate] datetime NULL,
    [ExcusePermanently] bit NULL,
    [Phone] nvarchar(max) NULL,
    [TextingNumber] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [VoterCrossRefNum] nvarchar(max) NULL,
    [DataSource] nvarchar(max) NULL,
    [JurorId] bigint NULL,
    [District] nvarchar(max) NULL,
    [DOD] datetime NULL,
    [Occupation] nvarchar(max) NULL,
    [IdentifiesAsHispanic] nvarchar(max) NULL,
    [WorkPhone] nvarchar(max) NULL,
    [PhoneNumberType] int NULL,
    [ResidentialAddress1] nvarchar(max) NULL,
    [ResidentialAddress2] nvarchar(max) NULL,
    [ResidentialCity] nvarchar(max) NULL,
    [ResidentialState] nvarchar(max) NULL,
    [ResidentialZip] nvarchar(max) NULL
)
GO

CREATE TABLE [JurorStatus] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Code] nvarchar(max) NULL,
    [StatusType] nvarchar(max) NULL,
    [Days] int NULL,
    [AvailableForService] bit NULL,
    [PaidExcuse] bit NULL,
    [Reschedule] bit NULL,
    [ShowOnWeb] bit NULL,
    [WebGroupDescription] nvarchar(max) NULL,
    [WebItemDescription] nvarchar(max) NULL,
    [WebSequenceOrder] int NULL,
    [WebRequireExtraInfo] bit NULL,
    [WebShowExcusePermanant] bit NULL,
    [OMRLocation] nvarchar(max) NULL,
    [OMRPermanentOptionLocation] nvarchar(max) NULL,
    [WebRequireDocument] bit NULL
)
GO

CREATE TABLE [LogInfo] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [LogTime] datetime NULL,
    [LogCategory] nvarchar(max) NULL,
    [LogMessage] nvarchar(max) NULL,
    [LogType] nvarchar(max) NULL,
    [LogStack] nvarchar(max) NULL,
    [LogSource] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [WorkstationName] nvarchar(max) NULL
)
GO

CREATE TABLE [LookupList] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [ListName] nvarchar(max) NULL,
    [ListValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Description] nvarchar(max) NULL,
    [StringValue] nvarchar(max) NULL,
    [IntegerValue] int NULL,
    [DateValue] datetime NULL,
    [DisplayOrder] int NULL,
    [Active] bit NULL
)
GO

CREATE TABLE [Note] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [JurorId] bigint NULL,
    [NoteDate] datetime NULL,
    [Description] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PoolJurorId] bigint NULL,
    [ExcuseQueue] bit NULL,
    [ExcuseStatus] int NULL,
    [LockDate] datetime NULL,
    [LockByUserId] bigint NULL,
    [PaymentBatchId] bigint NULL,
    [JurorStatusId] bigint NULL,
    [PostponeDate] datetime NULL,
    [ExcusePermanent] bit NULL,
    [ExcuseSource] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL
)
GO

CREATE TABLE [Notification] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [EmailToName] nvarchar(max) NULL,
    [EmailToEmail] nvarchar(max) NULL,
    [EmailSubject] nvarchar(max) NULL,
    [EmailBody] nvarchar(max) NULL,
    [EmailBodyIsHtml] bit NULL,
    [TextNumber] nvarchar(max) NULL,
    [TextMessage] nvarchar(max) NULL,
    [EmailStatus] int NULL,
    [TextStatus] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Attachment] varbinary(max) NULL,
    [AttachmentName] nvarchar(max) NULL,
    [EmailError] nvarchar(max) NULL,
    [TextError] nvarchar(max) NULL,
    [EmailFrom] nvarchar(max) NULL,
    [EmailFromName] nvarchar(max) NULL
)
GO

CREATE TABLE [Panel] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [StartDate] datetime NULL,
    [EndDate] datetime NULL,
    [PoolTypeId] bigint NULL,
    [PanelTypeId] bigint NULL,
    [Description] nvarchar(max) NULL,
    [Size] int NULL,
    [JudgeId] bigint NULL,
    [CourtRoomId] bigint NULL,
    [CaseNumber] nvarchar(max) NULL,
    [VoireDireBeginDate] datetime NULL,
    [TrialBeginDate] datetime NULL,
    [PanelStatusId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Seed1] bigint NULL,
    [Seed2] bigint NULL,
    [Seed3] bigint NULL,
    [Seed4] bigint NULL,
    [PoolId] bigint NULL,
    [MasterPanelId] bigint NULL,
    [Seeds] nvarchar(max) NULL,
    [VoireDireEndDate] datetime NULL,
    [Disposition] nvarchar(max) NULL,
    [TrialEndDate] datetime NULL,
    [DaysJuryAbsent] int NULL,
    [DatesJuryAbsent] nvarchar(max) NULL,
    [DateAlternativesExcused] datetime NULL,
    [AccusedName] nvarchar(max) NULL,
    [SequestrationDates] nvarchar(max) NULL,
    [DeliberationDates] nvarchar(max) NULL,
    [HoldPayment] bit NULL,
    [QuestionnaireId] bigint NULL
)
GO

CREATE TABLE [PanelAttendance] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PanelId] bigint NULL,
    [AttendanceDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PartialDay] bit NULL
)
GO

CREATE TABLE [PanelAttendanceJuror] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PanelAttendanceId] bigint NULL,
    [PanelJurorId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PartialDay] bit NULL,
    [PaymentCheckId] bigint NULL,
    [Miles] int NULL,
    [Parking] decimal(18,2) NULL,
    [Meals] decimal(18,2) NULL,
    [Lodging] decimal(18,2) NULL,
    [MiscFee] decimal(18,2) NULL,
    [Seated] bit NULL,
    [UVPaymentCheckId] bigint NULL,
    [Perday0] int NULL,
    [Perday15] int NULL,
    [Perday30] int NULL,
    [UCFCheckId] bigint NULL,
    [OrigCheckId] bigint NULL,
    [OverridePay] bit NULL
)
GO

CREATE TABLE [PanelJuror] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PanelId] bigint NULL,
    [JurorId] bigint NULL,
    [PanelJurorStatusId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Seat] int NULL
)
GO

CREATE TABLE [PanelJurorStatus] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [PanelStatus] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [PanelType] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DefaultQuestionaireId] bigint NULL
)
GO

CREATE TABLE [PaymentBatch] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [BatchDate] datetime NULL,
    [PoolId] bigint NULL,
    [Status] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [TotalAmount] decimal(18,2) NULL,
    [Description] nvarchar(max) NULL,
    [PanelId] bigint NULL,
    [PaymentType] int NULL,
    [CloseOutId] bigint NULL,
    [CashierID] bigint NULL,
    [Location] nvarchar(max) NULL,
    [ApprovedById] bigint NULL,
    [ApprovedDate] datetime NULL,
    [Unclaimedfunds] bit NULL
)
GO

CREATE TABLE [PaymentCheck] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PaymentBatchId] bigint NULL,
    [PoolJurorId] bigint NULL,
    [JurorId] bigint NULL,
    [Amount] decimal(18,2) NULL,
    [CalcLog] nvarchar(max) NULL,
    [CheckNumber] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [EmployeerTotalPaidDays] int NULL,
    [PoolFullDays] int NULL,
    [PoolFullAdjustedDays] int NULL,
    [PoolPartialDays] int NULL,
    [PoolPartialAdjustedDays] int NULL,
    [PanelFullDays] int NULL,
    [PanelFullAdjustedDays] int NULL,
    [PanelPartialDays] int NULL,
    [PanelPartialAdjustedDays] int NULL,
    [VoucherNumber] bigint NULL,
    [PoolFullDaysPaid] int NULL,
    [PoolFullAdjustedDaysPaid] int NULL,
    [PoolPartialDaysPaid] int NULL,
    [PoolPartialAdjustedDaysPaid] int NULL,
    [PanelFullDaysPaid] int NULL,
    [PanelFullAdjustedDaysPaid] int NULL,
    [PanelPartialDaysPaid] int NULL,
    [PanelPartialAdjustedDaysPaid] int NULL,
    [Miles] int NULL,
    [MilesAmount] decimal(18,2) NULL,
    [ServiceAmount] decimal(18,2) NULL,
    [Parking] decimal(18,2) NULL,
    [Meals] decimal(18,2) NULL,
    [Lodging] decimal(18,2) NULL,
    [MiscFee] decimal(18,2) NULL,
    [UVAmount] decimal(18,2) NULL,
    [VoidDate] datetime NULL,
    [VoidByUserId] bigint NULL,
    [ExcludeFromCCOCReport] bit NULL,
    [PaymentDate] datetime NULL,
    [CheckPreFix] nvarchar(max) NULL,
    [Cashed] bit NULL,
    [Unclaimedfunds] bit NULL,
    [UCFCheckId] bigint NULL,
    [UVAttendanceCountCheck] bigint NULL,
    [ReconcileDate] datetime NULL,
    [ClearedDate] datetime NULL,
    [ReconciledByUserId] bigint NULL,
    [RefNumber] nvarchar(max) NULL,
    [ProcessResult] nvarchar(max) NULL
)
GO

CREATE TABLE [Pool] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PoolTypeId] bigint NULL,
    [Description] nvarchar(max) NULL,
    [StartDate] datetime NULL,
    [EndDate] datetime NULL,
    [Size] int NULL,
    [PullFromReScheduledJurors] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Seed1] bigint NULL,
    [Seed2] bigint NULL,
    [Seed3] bigint NULL,
    [Seed4] bigint NULL,
    [MasterPoolId] bigint NULL,
    [JurisdictionId] bigint NULL,
    [Seeds] nvarchar(max) NULL,
    [QuestionnaireId] bigint NULL
)
GO

CREATE TABLE [PoolAttendance] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PoolId] bigint NULL,
    [AttendanceDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PartialDay] bit NULL
)
GO

CREATE TABLE [PoolAttendanceJuror] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PoolAttendanceId] bigint NULL,
    [PoolJurorId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PartialDay] bit NULL,
    [PaymentCheckId] bigint NULL,
    [Miles] int NULL,
    [Parking] decimal(18,2) NULL,
    [Meals] decimal(18,2) NULL,
    [Lodging] decimal(18,2) NULL,
    [MiscFee] decimal(18,2) NULL,
    [UVPaymentCheckId] bigint NULL,
    [Perday0] int NULL,
    [Perday15] int NULL,
    [Perday30] int NULL,
    [UCFCheckId] bigint NULL,
    [OrigCheckId] bigint NULL,
    [CheckoutDate] datetime NULL,
    [OverridePay] bit NULL
)
GO

CREATE TABLE [PoolGroup] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PoolId] bigint NULL,
    [GroupNumber] int NULL,
    [AppearanceDate] datetime NULL,
    [CalledOffByPhone] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [PoolJuror] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [PoolId] bigint NULL,
    [JurorId] bigint NULL,
    [EmployeerPaid] bit NULL,
    [CheckedIn] bit NULL,
    [PoolJurorStatusId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [JurorNumber] int NULL,
    [GroupNumber] int NULL,
    [EmployeerPaidDays] int NULL,
    [DonatePay] bit NULL,
    [DonatePayToId] bigint NULL,
    [Active] bit NULL,
    [ReturnedAndQualified] bit NULL,
    [MovedToPoolId] bigint NULL,
    [MovedFromPoolId] bigint NULL,
    [Excused] bit NULL,
    [ExcusedNotPaid] bit NULL,
    [ExcuseDesc] nvarchar(max) NULL,
    [Resummoned] bit NULL,
    [DoesNotWantToReceivePayment] bit NULL,
    [NotWantedPaymentAmount] decimal(18,2) NULL,
    [OnlineCheckedIn] bit NULL,
    [CheckoutDate] datetime NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [SentToAddressCheck] bit NULL,
    [OrigPoolId] bigint NULL,
    [SkipFTA] bit NULL,
    [PanelMove] bit NULL,
    [MileStatus] nvarchar(max) NULL,
    [MileXML] nvarchar(max) NULL,
    [MilesAway] int NULL,
    [QuestionnaireReturned] bit NULL,
    [DebitCardID] nvarchar(max) NULL,
    [SkipDigitalPayment] bit NULL,
    [Custom1] bit NULL,
    [Custom2] bit NULL,
    [Custom3] bit NULL
)
GO

CREATE TABLE [PoolJurorStatus] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [PoolType] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Description] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [FeeId] bigint NULL,
    [JurisdictionId] bigint NULL,
    [Title1] nvarchar(max) NULL,
    [Title2] nvarchar(max) NULL,
    [Title3] nvarchar(max) NULL,
    [Title4] nvarchar(max) NULL,
    [JuryCommisioner] nvarchar(max) NULL,
    [JuryCommisionerTitle] nvarchar(max) NULL,
    [Signer] nvarchar(max) NULL,
    [SignerTitle] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Fax] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [DefaultEndTime] nvarchar(max) NULL,
    [DefaultStartTime] nvarchar(max) NULL,
    [PoolDescriptionFormat] nvarchar(max) NULL,
    [PanelDescriptionFormat] nvarchar(max) NULL,
    [MasterPoolEndDateDefault] nvarchar(max) NULL,
    [ServicePoolEndDateDefault] nvarchar(max) NULL,
    [PanelEndDateDefault] nvarchar(max) NULL,
    [District] nvarchar(max) NULL,
    [DefaultQuestionaireId] bigint NULL,
    [AllowedDeferredDays] nvarchar(max) NULL
)
GO

CREATE TABLE [Questionnaire] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Name] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyByUserId] bigint NULL
)
GO

CREATE TABLE [QuestionnaireItem] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [QuestionnaireId] bigint NOT NULL,
    [Question] nvarchar(max) NULL,
    [DataType] nvarchar(max) NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Required] bit NULL,
    [Order] int NULL,
    [ComboList] nvarchar(max) NULL,
    [AlternateQuestion] nvarchar(max) NULL
)
GO

CREATE TABLE [QuestionnaireResponse] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [QuestionnaireItemId] bigint NOT NULL,
    [Response] nvarchar(max) NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PoolJurorId] bigint NULL,
    [PanelJurorId] bigint NULL
)
GO

CREATE TABLE [Report] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [ReportType] nvarchar(max) NULL,
    [ReportText] nvarchar(max) NULL,
    [ReportGroup] nvarchar(max) NULL,
    [RightName] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [ReportParameter] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [ReportId] bigint NULL,
    [Parameter] nvarchar(max) NULL,
    [Prompt] nvarchar(max) NULL,
    [ParameterType] nvarchar(max) NULL,
    [Required] bit NULL,
    [ComboListValue] nvarchar(max) NULL,
    [DefaultValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [Right] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [RightName] nvarchar(max) NULL,
    [RightDescription] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [Role] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [RoleName] nvarchar(max) NULL,
    [RoleDescription] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [RoleRight] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [RoleId] bigint NOT NULL,
    [RightId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [RoleUser] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [RoleId] bigint NOT NULL,
    [UserId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [SequenceNumber] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [Code] nvarchar(max) NULL,
    [SeqNumber] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [BigSeq] decimal(18,2) NULL
)
GO

CREATE TABLE [Setting] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [SettingKey] nvarchar(max) NULL,
    [SettingValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Category] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL
)
GO

CREATE TABLE [User] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [UserName] nvarchar(max) NULL,
    [PasswordHash] nvarchar(max) NULL,
    [FullName] nvarchar(max) NULL,
    [AgentId] bigint NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Signature] varbinary(max) NULL,
    [Email] nvarchar(max) NULL
)
GO

CREATE TABLE [UserPreference] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [UserId] bigint NOT NULL,
    [SettingKey] nvarchar(max) NULL,
    [SettingValue] nvarchar(max) NULL,
    [Category] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

CREATE TABLE [VersionInfo] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [DBVersion] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [WindowsVersion] nvarchar(max) NULL
)
GO

CREATE TABLE [WorkStation] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [ApplicationLoginID] bigint NULL,
    [ApplicationLoginUser] nvarchar(max) NULL,
    [ApplicationLoginFullName] nvarchar(max) NULL,
    [ApplicationVersion] nvarchar(max) NULL,
    [WorkstationName] nvarchar(max) NULL,
    [NetworkDomain] nvarchar(max) NULL,
    [NetworkLogin] nvarchar(max) NULL,
    [OSName] nvarchar(max) NULL,
    [OSEdition] nvarchar(max) NULL,
    [OSServicePack] nvarchar(max) NULL,
    [OSVersion] nvarchar(max) NULL,
    [OSBits] nvarchar(max) NULL,
    [ProcessorBits] nvarchar(max) NULL,
    [ProgramBits] nvarchar(max) NULL,
    [NETFrameWorkVersion] nvarchar(max) NULL,
    [ScreenResolution] nvarchar(max) NULL,
    [AvailableMemory] nvarchar(max) NULL,
    [TotalMemory] nvarchar(max) NULL,
    [InstallPath] nvarchar(max) NULL,
    [ApplicationMemoryUsage] nvarchar(max) NULL,
    [TotalHardDriveSpace] nvarchar(max) NULL,
    [AvailableHardDriveSpace] nvarchar(max) NULL,
    [FirstLogon] datetime NULL,
    [LastLogon] datetime NULL,
    [LastLogoff] datetime NULL,
    [LoggedOn] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CrystalViewerVersion] nvarchar(max) NULL,
    [CPU] nvarchar(max) NULL,
    [GraphicsCard] nvarchar(max) NULL
)
GO

CREATE TABLE [ZipCode] (
    [Id] bigint IDENTITY(1,1) PRIMARY KEY,
    [ZipCode] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [County] nvarchar(max) NULL,
    [JurisdictionId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL
)
GO

-- The juror import. Staged rows (JurorStage) are matched to the jurors on file by points for the
-- fields they share (the MatchPoint_* settings); a staged row whose points reach
-- MatchPoint_MatchScore matches. MatchPoint_MatchingLogic 0 matches on last name, first name and
-- date of birth alone instead. Race and gender only add points to a juror found by a name, a
-- number or the date of birth.

-- Trims the staged values as the load compares them and clears the matches of an earlier load.
-- Every import type is cleaned alike.
CREATE PROCEDURE [CleanStageData]
    @ImportType INT
AS
BEGIN
    SET NOCOUNT ON

    UPDATE JurorStage
    SET FirstName = LTRIM(RTRIM(FirstName)),
        MiddleName = LTRIM(RTRIM(MiddleName)),
        LastName = LTRIM(RTRIM(LastName)),
        Suffix = LTRIM(RTRIM(Suffix)),
        Address1 = LTRIM(RTRIM(Address1)),
        Address2 = LTRIM(RTRIM(Address2)),
        City = LTRIM(RTRIM(City)),
        State = LTRIM(RTRIM(State)),
        Zip = LTRIM(RTRIM(Zip)),
        Race = LTRIM(RTRIM(Race)),
        Gender = LTRIM(RTRIM(Gender)),
        DLNumber = LTRIM(RTRIM(DLNumber)),
        SSN = LTRIM(RTRIM(SSN)),
        VoterCrossRefNum = LTRIM(RTRIM(VoterCrossRefNum)),
        District = LTRIM(RTRIM(District)),
        JurorId = NULL
END
GO

-- The jurors on file that match one person, best match first, with the points each scored as
-- MatchScore.
CREATE PROCEDURE [JurorMatch]
    @FirstName NVARCHAR(255),
    @MiddleName NVARCHAR(255),
    @LastName NVARCHAR(255),
    @Suffix NVARCHAR(50),
    @DateOfBirth DATETIME,
    @Race NVARCHAR(50),
    @Gender NVARCHAR(50),
    @DLNumber NVARCHAR(50),
    @SSN NVARCHAR(50),
    @VoterCrossRefNum NVARCHAR(50),
    @MatchScore INT,
    @UseNewLogic INT,
    @MatchPoint_LastFirstMiddle INT,
    @MatchPoint_LastFirstSuffix INT,
    @MatchPoint_LastFirst INT,
    @MatchPoint_Last INT,
    @MatchPoint_SSN INT,
    @MatchPoint_VoterCrossRefNum INT,
    @MatchPoint_DLNumber INT,
    @MatchPoint_Race INT,
    @MatchPoint_Gender INT,
    @MatchPoint_DOB INT
AS
BEGIN
    SET NOCOUNT ON

    SELECT m.*
    FROM (
        SELECT j.*,
            CASE
                WHEN @LastName <> '' AND j.LastName = @LastName AND @FirstName <> '' AND j.FirstName = @FirstName
                     AND @MiddleName <> '' AND j.MiddleName = @MiddleName THEN @MatchPoint_LastFirstMiddle
                WHEN @LastName <> '' AND j.LastName = @LastName AND @FirstName <> '' AND j.FirstName = @FirstName
                     AND @Suffix <> '' AND j.Suffix = @Suffix THEN @MatchPoint_LastFirstSuffix
                WHEN @LastName <> '' AND j.LastName = @LastName AND @FirstName <> '' AND j.FirstName = @FirstName THEN @MatchPoint_LastFirst
                WHEN @LastName <> '' AND j.LastName = @LastName THEN @MatchPoint_Last
                ELSE 0
            END
            + CASE WHEN @SSN <> '' AND j.SSN = @SSN THEN @MatchPoint_SSN ELSE 0 END
            + CASE WHEN @VoterCrossRefNum <> '' AND j.VoterCrossRefNum = @VoterCrossRefNum THEN @MatchPoint_VoterCrossRefNum ELSE 0 END
            + CASE WHEN @DLNumber <> '' AND j.DLNumber = @DLNumber THEN @MatchPoint_DLNumber ELSE 0 END
            + CASE WHEN @Race <> '' AND j.Race = @Race THEN @MatchPoint_Race ELSE 0 END
            + CASE WHEN @Gender <> '' AND j.Gender = @Gender THEN @MatchPoint_Gender ELSE 0 END
            + CASE WHEN j.DOB = @DateOfBirth THEN @MatchPoint_DOB ELSE 0 END AS MatchScore
        FROM Juror j
        WHERE (@LastName <> '' AND j.LastName = @LastName)
           OR (@SSN <> '' AND j.SSN = @SSN)
           OR (@DLNumber <> '' AND j.DLNumber = @DLNumber)
           OR (@VoterCrossRefNum <> '' AND j.VoterCrossRefNum = @VoterCrossRefNum)
           OR j.DOB = @DateOfBirth
    ) m
    WHERE (@UseNewLogic = 0 AND m.LastName = @LastName AND m.FirstName = @FirstName AND m.DOB = @DateOfBirth)
       OR (@UseNewLogic > 0 AND m.MatchScore >= @MatchScore)
    ORDER BY m.MatchScore DESC, m.Id DESC
END
GO

-- Loads the staged jurors of one import (@ImportType 0 regular, 1 felon, 2 deceased), as
-- ImportService.ImportJuror does for one: a staged row with one match updates that juror; with
-- several, MatchPoint_MatchingLogic 2 takes the best score (the newest juror on a tie), 3 the best
-- score when no other juror has it, and 0 and 1 none. A matched juror gets the staged address
-- (with an 'Address Changed' history entry when it differs) and district; a felon or deceased
-- import also sets the juror's status and excuses the juror permanently. A staged row without a
-- match becomes a new juror with the default status (felon or deceased status for those
-- imports). With @RemoveJurorsNotLoaded a regular import marks every juror it did not load, and
-- that was not created by hand, REMOVED and inactive. Progress goes to LogInfo under the source
-- IMPORT for the workstation that started the import.
CREATE PROCEDURE [LoadJurors]
    @ImportType INT,
    @JurorImportUserId BIGINT,
    @workstationName NVARCHAR(255),
    @RemoveJurorsNotLoaded BIT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Count INT
    DECLARE @LastJurorId BIGINT
    DECLARE @StatusId BIGINT
    DECLARE @MatchingLogic INT
    DECLARE @MatchScore INT
    DECLARE @MatchPoint_LastFirstMiddle INT
    DECLARE @MatchPoint_LastFirstSuffix INT
    DECLARE @MatchPoint_LastFirst INT
    DECLARE @MatchPoint_Last INT
    DECLARE @MatchPoint_SSN INT
    DECLARE @MatchPoint_VoterCrossRefNum INT
    DECLARE @MatchPoint_DLNumber INT
    DECLARE @MatchPoint_Race INT
    DECLARE @MatchPoint_Gender INT
    DECLARE @MatchPoint_DOB INT
    DECLARE @match TABLE (
        JurorStageId BIGINT
        ,JurorId BIGINT
        ,MatchScore INT
        )

    INSERT INTO LogInfo (LogTime, LogCategory, LogMessage, LogType, LogStack, LogSource, CreateByUserId, CreateDate, WorkstationName)
    VALUES (GETDATE(), 'INFO', 'Import Started', '', '', 'IMPORT', @JurorImportUserId, GETDATE(), @workstationName)

    EXEC [CleanStageData] @ImportType = @ImportType

    SET @MatchingLogic = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_MatchingLogic'), 0)
    SET @MatchScore = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_MatchScore'), 0)
    SET @MatchPoint_LastFirstMiddle = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_LastFirstMiddle'), 0)
    SET @MatchPoint_LastFirstSuffix = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_LastFirstSuffix'), 0)
    SET @MatchPoint_LastFirst = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_LastFirst'), 0)
    SET @MatchPoint_Last = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_Last'), 0)
    SET @MatchPoint_SSN = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_SSN'), 0)
    SET @MatchPoint_VoterCrossRefNum = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_VoterCrossRefNum'), 0)
    SET @MatchPoint_DLNumber = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_DLNumber'), 0)
    SET @MatchPoint_Race = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_Race'), 0)
    SET @MatchPoint_Gender = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_Gender'), 0)
    SET @MatchPoint_DOB = ISNULL((SELECT TOP 1 CAST(SettingValue AS INT) FROM Setting WHERE SettingKey = 'MatchPoint_DOB'), 0)

    IF @ImportType = 1
        SET @StatusId = (SELECT TOP 1 Id FROM JurorStatus WHERE LOWER(LTRIM(RTRIM(ProgramControl))) = 'convictedfelon')
    ELSE IF @ImportType = 2
        SET @StatusId = (SELECT TOP 1 Id FROM JurorStatus WHERE LOWER(LTRIM(RTRIM(ProgramControl))) = 'decs')
    ELSE
        SET @StatusId = ISNULL((SELECT TOP 1 Id FROM JurorStatus WHERE Id = (SELECT TOP 1 CAST(SettingValue AS BIGINT) FROM Setting WHERE SettingKey = 'DefaultJurorStatusID')), 0)

    IF @RemoveJurorsNotLoaded = 1 AND @ImportType = 0
        UPDATE Juror SET LoadStatus = 'LOADING' WHERE LoadStatus <> 'CREATED'

    -- Every juror that matches a staged row, with its points.
    INSERT INTO @match (JurorStageId, JurorId, MatchScore)
    SELECT m.JurorStageId, m.JurorId, m.MatchScore
    FROM (
        SELECT s.Id AS JurorStageId, j.Id AS JurorId,
            CASE
                WHEN s.LastName <> '' AND j.LastName = s.LastName AND s.FirstName <> '' AND j.FirstName = s.FirstName
                     AND s.MiddleName <> '' AND j.MiddleName = s.MiddleName THEN @MatchPoint_LastFirstMiddle
                WHEN s.LastName <> '' AND j.LastName = s.LastName AND s.FirstName <> '' AND j.FirstName = s.FirstName
                     AND s.Suffix <> '' AND j.Suffix = s.Suffix THEN @MatchPoint_LastFirstSuffix
                WHEN s.LastName <> '' AND j.LastName = s.LastName AND s.FirstName <> '' AND j.FirstName = s.FirstName THEN @MatchPoint_LastFirst
                WHEN s.LastName <> '' AND j.LastName = s.LastName THEN @MatchPoint_Last
                ELSE 0
            END
            + CASE WHEN s.SSN <> '' AND j.SSN = s.SSN THEN @MatchPoint_SSN ELSE 0 END
            + CASE WHEN s.VoterCrossRefNum <> '' AND j.VoterCrossRefNum = s.VoterCrossRefNum THEN @MatchPoint_VoterCrossRefNum ELSE 0 END
            + CASE WHEN s.DLNumber <> '' AND j.DLNumber = s.DLNumber THEN @MatchPoint_DLNumber ELSE 0 END
            + CASE WHEN s.Race <> '' AND j.Race = s.Race THEN @MatchPoint_Race ELSE 0 END
            + CASE WHEN s.Gender <> '' AND j.Gender = s.Gender THEN @MatchPoint_Gender ELSE 0 END
            + CASE WHEN j.DOB = s.DOB THEN @MatchPoint_DOB ELSE 0 END AS MatchScore,
            CASE WHEN j.LastName = s.LastName AND j.FirstName = s.FirstName AND j.DOB = s.DOB THEN 1 ELSE 0 END AS NameAndBirthMatch
        FROM JurorStage s
        INNER JOIN Juror j ON (s.LastName <> '' AND j.LastName = s.LastName)
            OR (s.SSN <> '' AND j.SSN = s.SSN)
            OR (s.DLNumber <> '' AND j.DLNumber = s.DLNumber)
            OR (s.VoterCrossRefNum <> '' AND j.VoterCrossRefNum = s.VoterCrossRefNum)
            OR j.DOB = s.DOB
    ) m
    WHERE (@MatchingLogic = 0 AND m.NameAndBirthMatch = 1)
       OR (@MatchingLogic > 0 AND m.MatchScore >= @MatchScore)

    -- The juror each staged row loads into.
    UPDATE JurorStage
    SET JurorId = (SELECT TOP 1 m.JurorId FROM @match m WHERE m.JurorStageId = JurorStage.Id ORDER BY m.MatchScore DESC, m.JurorId DESC)
    WHERE (SELECT COUNT(*) FROM @match m WHERE m.JurorStageId = JurorStage.Id) = 1
       OR (@MatchingLogic = 2 AND EXISTS (SELECT 1 FROM @match m WHERE m.JurorStageId = JurorStage.Id))
       OR (@MatchingLogic = 3 AND (SELECT COUNT(*) FROM @match m
                                   WHERE m.JurorStageId = JurorStage.Id
                                     AND m.MatchScore = (SELECT MAX(x.MatchScore) FROM @match x WHERE x.JurorStageId = JurorStage.Id)) = 1)

    IF @ImportType IN (1, 2)
    BEGIN
        INSERT INTO History (JurorId, ActivityDate, Description, Notes, ActivityUserId, PoolJurorId, PaymentBatchId, JurorStatusId, CreateByUserId, CreateDate, ModifyByUserId, ModifyDate)
        SELECT j.Id, GETDATE(),
            CASE WHEN @ImportType = 1 THEN 'Updated Status To Felon By Import' ELSE 'Updated Status To Deceased By Import' END,
            j.DataSource, @JurorImportUserId, 0, 0, 0, @JurorImportUserId, GETDATE(), @JurorImportUserId, GETDATE()
        FROM Juror j
        WHERE j.Id IN (SELECT s.JurorId FROM JurorStage s)
          AND (j.JurorStatusId IS NULL OR j.JurorStatusId <> @StatusId)

        UPDATE Juror
        SET JurorStatusId = @StatusId, ExcusePermanently = 1
        WHERE Id IN (SELECT s.JurorId FROM JurorStage s)
          AND (JurorStatusId IS NULL OR JurorStatusId <> @StatusId)
    END

    INSERT INTO History (JurorId, ActivityDate, Description, Notes, ActivityUserId, PoolJurorId, PaymentBatchId, JurorStatusId, CreateByUserId, CreateDate, ModifyByUserId, ModifyDate)
    SELECT j.Id, GETDATE(), 'Address Changed',
        'OLD Address:' + CHAR(13) + CHAR(10)
        + LTRIM(RTRIM(ISNULL(j.Address1, '') + ' ' + ISNULL(j.Address2, ''))) + CHAR(13) + CHAR(10)
        + LTRIM(RTRIM(ISNULL(j.City, '') + ISNULL(', ' + NULLIF(LTRIM(RTRIM(j.State)), ''), '') + ' ' + ISNULL(j.Zip, '')))
        + CHAR(13) + CHAR(10) + CHAR(13) + CHAR(10) + 'NEW Address:' + CHAR(13) + CHAR(10)
        + LTRIM(RTRIM(ISNULL(s.Address1, '') + ' ' + ISNULL(s.Address2, ''))) + CHAR(13) + CHAR(10)
        + LTRIM(RTRIM(ISNULL(s.City, '') + ISNULL(', ' + NULLIF(LTRIM(RTRIM(s.State)), ''), '') + ' ' + ISNULL(s.Zip, ''))),
        @JurorImportUserId, 0, 0, 0, @JurorImportUserId, GETDATE(), @JurorImportUserId, GETDATE()
    FROM Juror j
    INNER JOIN JurorStage s ON s.JurorId = j.Id
    WHERE LOWER(LTRIM(RTRIM(ISNULL(j.Address1, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.Address1, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.Address2, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.Address2, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.City, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.City, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.State, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.State, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.Zip, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.Zip, ''))))

    UPDATE j
    SET Address1 = s.Address1, Address2 = s.Address2, City = s.City, State = s.State, Zip = s.Zip
    FROM Juror j
    INNER JOIN JurorStage s ON s.JurorId = j.Id
    WHERE LOWER(LTRIM(RTRIM(ISNULL(j.Address1, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.Address1, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.Address2, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.Address2, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.City, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.City, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.State, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.State, ''))))
       OR LOWER(LTRIM(RTRIM(ISNULL(j.Zip, '')))) <> LOWER(LTRIM(RTRIM(ISNULL(s.Zip, ''))))

    UPDATE j
    SET District = s.District, LoadStatus = 'UPDATED', ModifyByUserId = @JurorImportUserId, ModifyDate = GETDATE()
    FROM Juror j
    INNER JOIN JurorStage s ON s.JurorId = j.Id
    SET @Count = @@ROWCOUNT

    INSERT INTO LogInfo (LogTime, LogCategory, LogMessage, LogType, LogStack, LogSource, CreateByUserId, CreateDate, WorkstationName)
    VALUES (GETDATE(), 'INFO', 'Updated ' + CAST(@Count AS NVARCHAR(20)) + ' Jurors', '', '', 'IMPORT', @JurorImportUserId, GETDATE(), @workstationName)

    SET @LastJurorId = ISNULL((SELECT MAX(Id) FROM Juror), 0)

    INSERT INTO Juror (FirstName, MiddleName, LastName, Suffix, Address1, Address2, City, State, Zip, DOB, Race, Gender, DLNumber, SSN,
        VoterCrossRefNum, DataSource, District, Phone, TextingNumber, Email, JurorStatusId, Active, ExcusePermanently, NotificationLevel,
        LoadStatus, CreateByUserId, CreateDate, ModifyByUserId, ModifyDate)
    SELECT s.FirstName, s.MiddleName, s.LastName, s.Suffix, s.Address1, s.Address2, s.City, s.State, s.Zip, s.DOB, s.Race, s.Gender, s.DLNumber, s.SSN,
        s.VoterCrossRefNum, s.DataSource, s.District, s.Phone, s.TextingNumber, s.Email, @StatusId, 1, CASE WHEN @ImportType IN (1, 2) THEN 1 ELSE 0 END, 0,
        'ADDED', @JurorImportUserId, GETDATE(), @JurorImportUserId, GETDATE()
    FROM JurorStage s
    WHERE s.JurorId IS NULL
    ORDER BY s.Id
    SET @Count = @@ROWCOUNT

    INSERT INTO History (JurorId, ActivityDate, Description, Notes, ActivityUserId, PoolJurorId, PaymentBatchId, JurorStatusId, CreateByUserId, CreateDate, ModifyByUserId, ModifyDate)
    SELECT j.Id, GETDATE(),
        CASE WHEN @ImportType = 1 THEN 'Added By Felon Import' WHEN @ImportType = 2 THEN 'Added By Deceased Import' ELSE 'Added By Import' END,
        j.DataSource, @JurorImportUserId, 0, 0, 0, @JurorImportUserId, GETDATE(), @JurorImportUserId, GETDATE()
    FROM Juror j
    WHERE j.Id > @LastJurorId

    INSERT INTO LogInfo (LogTime, LogCategory, LogMessage, LogType, LogStack, LogSource, CreateByUserId, CreateDate, WorkstationName)
    VALUES (GETDATE(), 'INFO', 'Added ' + CAST(@Count AS NVARCHAR(20)) + ' Jurors', '', '', 'IMPORT', @JurorImportUserId, GETDATE(), @workstationName)

    IF @RemoveJurorsNotLoaded = 1 AND @ImportType = 0
    BEGIN
        INSERT INTO History (JurorId, ActivityDate, Description, CreateByUserId, CreateDate, ModifyByUserId, ModifyDate, Notes, ActivityUserId, PoolJurorId)
        SELECT Id, GETDATE(), 'Removed From Load', @JurorImportUserId, GETDATE(), @JurorImportUserId, GETDATE(), 'Marked InActive - No Match Found', @JurorImportUserId, 0
        FROM Juror
        WHERE LoadStatus = 'LOADING'

        UPDATE Juror SET LoadStatus = 'REMOVED', Active = 0 WHERE LoadStatus = 'LOADING'
        SET @Count = @@ROWCOUNT

        INSERT INTO LogInfo (LogTime, LogCategory, LogMessage, LogType, LogStack, LogSource, CreateByUserId, CreateDate, WorkstationName)
        VALUES (GETDATE(), 'INFO', 'Removed ' + CAST(@Count AS NVARCHAR(20)) + ' Jurors', '', '', 'IMPORT', @JurorImportUserId, GETDATE(), @workstationName)
    END

    INSERT INTO LogInfo (LogTime, LogCategory, LogMessage, LogType, LogStack, LogSource, CreateByUserId, CreateDate, WorkstationName)
    VALUES (GETDATE(), 'INFO', 'Import Finished', '', '', 'IMPORT', @JurorImportUserId, GETDATE(), @workstationName)
END
GO
