/*
 * Forwards pool, panel, juror, payment, close-out, import, seed and background-job requests to a
 * remote main module service, attaching the active session's security token and user name to each
 * call. Most methods follow one sequence: get a client from GetMainModuleService for
 * ConnectionSingleton.Instance.ActiveConnection, call InitWithEndpoint on it with the session's
 * token, user name, user ID and image service endpoint address, then call the matching remote
 * operation and return its result unchanged. The only shared state is the singleton's active
 * connection, which each call reads afresh rather than caching. The properties that return this
 * expose the same object through narrower service interfaces.
 */
using System;
using System.Collections.Generic;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.ServiceAgent.Providers;
using Jury.Application.CRUD;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService,
                                     IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService,
                                     IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService,
                                     IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService,
                                     IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService,
                                     IVersionInfoService, IWorkStationService, IZipCodeService
    {
        #region Pool Services

        // Gets the pools linked to a payment batch. paymentBatch and loadLevel go to the service
        // as given, and the returned list reaches the caller with no filtering, copying or null
        // check here.
        public List<Pool> GetPoolsByPaymentBatch(PaymentBatch paymentBatch, PoolLoadLevel loadLevel)
        {
            // Each call asks GetMainModuleService for a new client, using whatever connection the
            // singleton holds at that moment. No client is kept between calls here, so a change to
            // ActiveConnection takes effect on the next request.
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint must run before the operation so the client carries the session's
            // token, user name, user ID and image service endpoint address. Every method that
            // calls through passes these same four values.
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The token and user name go again as the first two arguments of the operation, ahead
            // of the method's own arguments. There is no try/catch, so a failure in any of the
            // three steps reaches the caller as an exception.
            return client.GetPoolsByPaymentBatch(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, paymentBatch,  loadLevel);
        }


        // Uses the same three steps as the batch lookup, but picks pools by an outstanding-payment
        // filter. The filter is passed through untouched, so the service, not this code, decides
        // what defaults or empty criteria mean.
        public List<Pool> GetPoolsByPaymentFilter(OutstandingPaymentFilter filter, PoolLoadLevel loadLevel)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetPoolsByPaymentFilter(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter, loadLevel);
        }
        #endregion

        #region Panel Services
        // Looks up the juror in a given seat of a panel. panelId and seat are forwarded exactly,
        // with no range check, so a seat of 0 or a negative panelId is sent as is and the service
        // decides the outcome.
        public PanelJuror GetPanelJurorByPanelAndSeat(long panelId, int seat)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetPanelJurorByPanelAndSeat(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, panelId, seat);
        }
        #endregion

        #region Juror Services

        public PanelJuror GetPanelJurorByDLNumber(string dlnumber)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return null;
        }

        // Returns this instance typed as IJurorManagementService. Callers holding the juror
        // interface reach the same object and connection as every other member here, and no
        // separate service object is created.
        public IJurorManagementService JurorManagementService
        {
            get { return this; }
        }

        // Sends the whole list of pool jurors and returns the single long that the service picks.
        // An empty or null list is not checked here and goes to the service unchanged.
        public long GetCurrentPoolJuror(List<PoolJuror> pjs)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetCurrentPoolJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,  pjs);
        }
        // Passes a message identifier and status string to the service to record a text message
        // status. The parameters keep their capitalised names from the interface. Nothing is
        // returned, so success shows only as the absence of an exception.
        public void UpdateTextStatus(string MessageSid, string SmsStatus)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.UpdateTextStatus(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, MessageSid, SmsStatus);
        }

        // Forwards jurorID unchanged and returns the service's list of pool jurors as received.
        public List<PoolJuror> GetLastPoolJurorsForJuror(long jurorID)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetLastPoolJurorsForJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurorID);
        }

        // Fetches excuse queue entries that match the filter and returns the service's list
        // directly.
        public List<ExcuseQueueItem> GetItemsInExcuseQueue(ExcuseQueueFilter filter)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetItemsInExcuseQueue(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        // The juror search runs entirely on the service side. This method only adds the session
        // credentials to the filter.
        public List<Juror> GetJurorsBySearchFilter(JurorSearchFilter filter)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetJurorsBySearchFilter(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        // The juror passed in is not modified here. Callers should use the returned Juror, which
        // is whatever the service sends back after saving, rather than assume the argument was
        // updated.
        public Juror SaveJuror(Juror juror)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SaveJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, juror);
        }

        // Records a history entry for the juror through the service. The method is void, so the
        // only confirmation is that the call completes without an exception.
        public void AddHistory(Juror juror)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.AddHistory(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, juror);
        }
        #endregion

        #region Other Support
        // Passes the emailed flag with the report so the service can tell an emailed report from a
        // printed one: true for emailed, false otherwise. There is no further logic here.
        public void ReportWasEmailedorPrinted(Report report, bool emailed)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.ReportWasEmailedorPrinted(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, report, emailed);
        }

        // Forwards the pool so the service can update its last-summoned date. The date value
        // itself is not computed in this code.
        public void UpdateLastSummonedDate(Pool pool)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.UpdateLastSummonedDate(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        // Works like the pool version, but for a panel and its last-served date.
        public void UpdateLastServedDate(Panel panel)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.UpdateLastServedDate(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, panel);
        }
        #endregion


        #region Payment Services
        // Exposes this instance as IPaymentService. The payment operations below share the
        // connection handling of all other members.
        public IPaymentService PaymentService
        {
            get { return this; }
        }

        // The batch search and the check search both take a PaymentBatchSearchFilter, so one
        // filter built by a caller can drive either search.
        public List<PaymentBatch> SearchPaymentBatches(PaymentBatchSearchFilter filter)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SearchPaymentBatches(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        // Returns the checks that match the batch search filter, exactly as the service delivers
        // them.
        public List<PaymentCheck> SearchPaymentChecks(PaymentBatchSearchFilter filter)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SearchPaymentChecks(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        // Unclaimed checks use their own filter type. The filter is forwarded and the result is
        // returned without change.
        public List<UnclaimedCheck> SearchUnclaimedChecks(UnclaimedChecksFilter filter)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SearchUnclaimedChecks(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        // Sends the batch for processing and returns the batch the service hands back, which may
        // differ from the one passed in. Callers should continue with the returned object.
        public PaymentBatch ProcessPaymentBatch(PaymentBatch paymentBatch)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.ProcessPaymentBatch(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, paymentBatch);
        }

        // Sends the list of import checks to the service and returns a list of the same element
        // type. The service decides what the returned entries hold after the import.
        public List<ImportCheck> ImportChecks(List<ImportCheck> checks)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.ImportChecks(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, checks);
        }

        // Sends bank reconcile entries as a list and returns the service's list of the same type.
        // No matching or comparison happens here.
        public List<BankReconcile> Reconcile(List<BankReconcile> checks)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.Reconcile(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, checks);
        }

        // Passes the cashier ID and the full DateTime, including any time of day, to the service.
        // This method does not truncate the date, so a value at 14:30 is sent with its 14:30 time.
        public long GetCloseOutId(long cashierId, DateTime date)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetCloseOutId(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, cashierId, date);
        }

        // Returns the close-outs for the given date. As with the close-out ID lookup, the DateTime
        // is forwarded with no adjustment.
        public List<CloseOut> GetCloseOuts(DateTime date)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetCloseOuts(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, date);
        }

        // Sends a close-out and returns the CloseOutReturn that the service builds for its
        // payments. The close-out passed in is not changed here.
        public CloseOutReturn GetCloseOutPayments(CloseOut closeout)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetCloseOutPayments(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, closeout);
        }

        // This one-argument overload maps to the remote SetSystemPaymentsForCloseout operation and
        // sends the close-out alone.
        public CloseOut SetSystemPaymentsForCloseout(CloseOut closeout)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SetSystemPaymentsForCloseout(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, closeout);
        }

        // This two-argument overload shares the local name but maps to the remote
        // SetSystemPaymentsForCloseout2 operation, which also takes an explicit list of close-out
        // payments. The client exposes the two operations under different names, so keep this
        // mapping when changing either overload.
        public CloseOut SetSystemPaymentsForCloseout(CloseOut closeout, List<CloseOutPayment> payments)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SetSystemPaymentsForCloseout2(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, closeout, payments);
        }

        // Forwards the reconciled and isSupervisor flags as given. This code does no permission
        // check of its own, so the service enforces any rule tied to the supervisor flag.
        public CloseOut SetCloseoutReconciled(CloseOut closeout, bool reconciled, bool isSupervisor)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.SetCloseoutReconciled(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, closeout, reconciled, isSupervisor);
        }
        #endregion

        #region Import Services
        // Exposes this instance as IImportService for the staging and import operations below.
        public IImportService ImportService
        {
            get { return this; }
        }

        // Forwards limit with no range check: a limit of 500 is sent as 500. The service decides
        // whether 0 or a negative number means none or all.
        public List<JurorStage> GetStageJurors(int limit)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetStageJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, limit);
        }

        // Clears the staged juror records through the service. It takes no arguments besides the
        // session credentials, so it cannot be narrowed to a subset here.
        public void DeleteAllJurorStages()
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.DeleteAllJurorStages(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        // This list overload of ImportJurors is void, unlike the ImportSubmission overload, which
        // returns the service's updated submission.
        public void ImportJurors(List<JurorStage> jurorStages)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.ImportJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurorStages);
        }

        // Single-record counterpart of the list import. Each call repeats the full client setup,
        // so importing many records one at a time repeats that setup once per record.
        public void ImportJuror(JurorStage jurorStage)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.ImportJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurorStage);
        }

        // Shares its local name with the list import but maps to the remote
        // ImportJurorsWithSubmission operation. The returned ImportSubmission is the service's
        // version and should replace the one passed in.
        public ImportSubmission ImportJurors(ImportSubmission importSubmission)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.ImportJurorsWithSubmission(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, importSubmission);
        }

        // Returns the import log entries that match the filter, exactly as the service delivers
        // them.
        public List<LogInfo> GetImportLogInfo(FilterLogInfo filter)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetImportLogInfo(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        // Adds the given jurors to the staging set through the service. Together with
        // GetStageJurors and DeleteAllJurorStages, this forms the staging side of the import, and
        // the caller decides the order of these calls.
        public void AddToJurorStage(List<JurorStage> jurors)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.AddToJurorStage(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurors);
        }
        #endregion

        #region Random Service

        // Exposes this instance as IRandomService.
        public IRandomService RandomService
        {
            get { return this; }
        }

        // The seeds come from the service. This method only forwards the session credentials and
        // returns the Seeds object unchanged.
        public Seeds GetSeeds()
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return client.GetSeeds(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        #endregion

        #region Jury Windows Service

        // Exposes this instance as IJuryWindowsService for the background-job operations below.
        public IJuryWindowsService JuryWindowsService
        {
            get { return this; }
        }

        // Triggers the service's DoWork operation with only the session credentials. Nothing is
        // returned.
        public void DoWork()
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.DoWork(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        // Passes the pool to the service, which sends attendance letters to its jurors. No letter
        // content is built here.
        public void SendAttendanceLetterToJurors(Pool pool)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.SendAttendanceLetterToJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        // Passes the pool so the service can send its reporting status. Like the other job
        // triggers, it returns nothing.
        public void SendReportingStatus(Pool pool)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.SendReportingStatus(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }


        // Forwards the method name string verbatim, with no validation or lookup here. The service
        // decides how to handle a name it does not recognise.
        public void RunServiceMethod(string method)
        {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.RunServiceMethod(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, method);
        }

        #endregion

        #region Questionnaire Service

        // Exposes this instance as IQuestionnaireManagementService, so questionnaire callers share
        // the same object and active connection as the other interfaces.
        public IQuestionnaireManagementService QuestionnaireManagementService
        {
            get { return this; }
        }
        #endregion

    }
}
