/*
 * Declares MainModuleServiceClient, the WCF proxy for IMainModuleService, with its constructors
 * and the remaining operations. The constructors decide how ClientBase finds its endpoint: from
 * configuration, from a named endpoint element with an optional address override, or from a
 * binding and address given in code. Every other method passes its arguments straight to the
 * same-named operation on base.Channel and returns the result. Each operation has a blocking form
 * and a Task form, and both share the one channel this instance owns, which should be closed when
 * finished or aborted after a fault. DebuggerStepThrough makes the debugger step over these
 * one-line bodies.
 */
namespace Jury.ServiceAgent {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MainModuleServiceClient : global::System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        /// <summary>
        /// Uses the single endpoint configured for IMainModuleService in the application
        /// configuration. ClientBase throws if it finds no such endpoint, or more than one, so a
        /// configuration with several endpoints for this contract needs the named constructor
        /// below.
        /// </summary>
        public MainModuleServiceClient() {
        }
        
        /// <summary>
        /// Picks the endpoint element whose name attribute equals endpointConfigurationName, taking
        /// its binding, address and behaviours from configuration. An unknown name throws at
        /// construction, before any call is made.
        /// </summary>
        public MainModuleServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Takes the binding and behaviours from the named endpoint element but sends to
        /// remoteAddress in place of the configured address. The string is turned into an
        /// EndpointAddress, so it must be an absolute URI or construction fails.
        /// </summary>
        public MainModuleServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string-address constructor, but the caller supplies an EndpointAddress. That
        /// object can also carry an identity or headers that a plain URI string cannot express.
        /// </summary>
        public MainModuleServiceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Builds the client entirely from code. The binding fixes transport, encoding and
        /// timeouts, and the address fixes the destination, with no endpoint read from
        /// configuration.
        /// </summary>
        public MainModuleServiceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Fetches one Pool by Id. The loadLevel value is forwarded unchanged, and how much of the
        /// pool comes back depends on how the service treats it; the proxy does not trim or expand
        /// the result.
        /// </summary>
        public Jury.Domain.Entities.Pool GetPool(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return base.Channel.GetPool(securityToken, userName, Id, loadLevel);
        }
        
        /// <summary>
        /// Task twin of GetPool; the loadLevel is captured when the request is built.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return base.Channel.GetPoolAsync(securityToken, userName, Id, loadLevel);
        }
        
        /// <summary>
        /// The whole PaymentBatch object is serialized into the request, not just an identifier, so
        /// a batch holding large child collections produces a larger message. The returned pools
        /// are new instances from the reply.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.Pool> GetPoolsByPaymentBatch(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return base.Channel.GetPoolsByPaymentBatch(securityToken, userName, paymentBatch, loadLevel);
        }
        
        /// <summary>
        /// Task twin of GetPoolsByPaymentBatch.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.Pool>> GetPoolsByPaymentBatchAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return base.Channel.GetPoolsByPaymentBatchAsync(securityToken, userName, paymentBatch, loadLevel);
        }
        
        /// <summary>
        /// Sends the OutstandingPaymentFilter together with the load level. Filtering is performed
        /// by the service, since this method only forwards the filter.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.Pool> GetPoolsByPaymentFilter(string securityToken, string userName, Jury.Domain.Entities.OutstandingPaymentFilter filter, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return base.Channel.GetPoolsByPaymentFilter(securityToken, userName, filter, loadLevel);
        }
        
        /// <summary>
        /// Task twin of GetPoolsByPaymentFilter.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.Pool>> GetPoolsByPaymentFilterAsync(string securityToken, string userName, Jury.Domain.Entities.OutstandingPaymentFilter filter, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return base.Channel.GetPoolsByPaymentFilterAsync(securityToken, userName, filter, loadLevel);
        }
        
        /// <summary>
        /// panelId and seat are forwarded unchecked. A seat that no juror holds is handled, or not,
        /// by the service, and the caller should be ready for whatever value comes back.
        /// </summary>
        public Jury.Domain.Entities.PanelJuror GetPanelJurorByPanelAndSeat(string securityToken, string userName, long panelId, int seat) {
            return base.Channel.GetPanelJurorByPanelAndSeat(securityToken, userName, panelId, seat);
        }
        
        /// <summary>
        /// Task twin of GetPanelJurorByPanelAndSeat.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> GetPanelJurorByPanelAndSeatAsync(string securityToken, string userName, long panelId, int seat) {
            return base.Channel.GetPanelJurorByPanelAndSeatAsync(securityToken, userName, panelId, seat);
        }
        
        /// <summary>
        /// Sends the caller's entire PoolJuror list and receives a single long. The list is
        /// serialized, so the service works on a copy and the caller's list is not changed by the
        /// call.
        /// </summary>
        public long GetCurrentPoolJuror(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> pjs) {
            return base.Channel.GetCurrentPoolJuror(securityToken, userName, pjs);
        }
        
        /// <summary>
        /// Task twin of GetCurrentPoolJuror; the long result is available once the task completes.
        /// </summary>
        public global::System.Threading.Tasks.Task<long> GetCurrentPoolJurorAsync(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> pjs) {
            return base.Channel.GetCurrentPoolJurorAsync(securityToken, userName, pjs);
        }
        
        /// <summary>
        /// Looks up PoolJuror records for one jurorID and returns them as a fresh list.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> GetLastPoolJurorsForJuror(string securityToken, string userName, long jurorID) {
            return base.Channel.GetLastPoolJurorsForJuror(securityToken, userName, jurorID);
        }
        
        /// <summary>
        /// Task twin of GetLastPoolJurorsForJuror.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> GetLastPoolJurorsForJurorAsync(string securityToken, string userName, long jurorID) {
            return base.Channel.GetLastPoolJurorsForJurorAsync(securityToken, userName, jurorID);
        }
        
        /// <summary>
        /// Passes the ExcuseQueueFilter to the service and returns the matching ExcuseQueueItem
        /// list. A null filter is sent as null, with no default applied here.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.ExcuseQueueItem> GetItemsInExcuseQueue(string securityToken, string userName, Jury.Domain.Entities.ExcuseQueueFilter filter) {
            return base.Channel.GetItemsInExcuseQueue(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Task twin of GetItemsInExcuseQueue.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.ExcuseQueueItem>> GetItemsInExcuseQueueAsync(string securityToken, string userName, Jury.Domain.Entities.ExcuseQueueFilter filter) {
            return base.Channel.GetItemsInExcuseQueueAsync(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Search runs on the service with the given JurorSearchFilter. The result list can be
        /// large, and its size is limited by the binding's message quotas, not by anything here.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.Juror> GetJurorsBySearchFilter(string securityToken, string userName, Jury.Domain.Entities.JurorSearchFilter filter) {
            return base.Channel.GetJurorsBySearchFilter(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Task twin of GetJurorsBySearchFilter.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.Juror>> GetJurorsBySearchFilterAsync(string securityToken, string userName, Jury.Domain.Entities.JurorSearchFilter filter) {
            return base.Channel.GetJurorsBySearchFilterAsync(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Saves a Juror and returns the service's copy. Because the argument travels as serialized
        /// data, use the returned Juror to see what was stored.
        /// </summary>
        public Jury.Domain.Entities.Juror SaveJuror(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            return base.Channel.SaveJuror(securityToken, userName, juror);
        }
        
        /// <summary>
        /// Task twin of SaveJuror.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> SaveJurorAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            return base.Channel.SaveJurorAsync(securityToken, userName, juror);
        }
        
        /// <summary>
        /// Sends a Juror for the AddHistory operation and returns nothing, so only an exception
        /// signals failure.
        /// </summary>
        public void AddHistory(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            base.Channel.AddHistory(securityToken, userName, juror);
        }
        
        /// <summary>
        /// Task twin of AddHistory.
        /// </summary>
        public global::System.Threading.Tasks.Task AddHistoryAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            return base.Channel.AddHistoryAsync(securityToken, userName, juror);
        }
        
        /// <summary>
        /// Forwards the Report together with the emailed flag. The proxy does not interpret the
        /// flag; it is sent as the caller set it.
        /// </summary>
        public void ReportWasEmailedorPrinted(string securityToken, string userName, Jury.Domain.Entities.Report report, bool emailed) {
            base.Channel.ReportWasEmailedorPrinted(securityToken, userName, report, emailed);
        }
        
        /// <summary>
        /// Task twin of ReportWasEmailedorPrinted.
        /// </summary>
        public global::System.Threading.Tasks.Task ReportWasEmailedorPrintedAsync(string securityToken, string userName, Jury.Domain.Entities.Report report, bool emailed) {
            return base.Channel.ReportWasEmailedorPrintedAsync(securityToken, userName, report, emailed);
        }
        
        /// <summary>
        /// Sends the whole Pool for the UpdateLastSummonedDate operation; nothing is returned, so
        /// the caller's Pool is not refreshed.
        /// </summary>
        public void UpdateLastSummonedDate(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            base.Channel.UpdateLastSummonedDate(securityToken, userName, pool);
        }
        
        /// <summary>
        /// Task twin of UpdateLastSummonedDate.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateLastSummonedDateAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return base.Channel.UpdateLastSummonedDateAsync(securityToken, userName, pool);
        }
        
        /// <summary>
        /// Sends the whole Panel for UpdateLastServedDate, returning void.
        /// </summary>
        public void UpdateLastServedDate(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            base.Channel.UpdateLastServedDate(securityToken, userName, panel);
        }
        
        /// <summary>
        /// Task twin of UpdateLastServedDate.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateLastServedDateAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            return base.Channel.UpdateLastServedDateAsync(securityToken, userName, panel);
        }
        
        /// <summary>
        /// MessageSid and SmsStatus are forwarded as plain strings, with no trimming, null check or
        /// case change.
        /// </summary>
        public void UpdateTextStatus(string securityToken, string userName, string MessageSid, string SmsStatus) {
            base.Channel.UpdateTextStatus(securityToken, userName, MessageSid, SmsStatus);
        }
        
        /// <summary>
        /// Task twin of UpdateTextStatus.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateTextStatusAsync(string securityToken, string userName, string MessageSid, string SmsStatus) {
            return base.Channel.UpdateTextStatusAsync(securityToken, userName, MessageSid, SmsStatus);
        }
        
        /// <summary>
        /// Runs a search with a PaymentBatchSearchFilter and returns PaymentBatch records.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> SearchPaymentBatches(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return base.Channel.SearchPaymentBatches(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Task twin of SearchPaymentBatches.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> SearchPaymentBatchesAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return base.Channel.SearchPaymentBatchesAsync(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Takes the same filter type as SearchPaymentBatches, so one filter object can drive both
        /// searches, but this operation returns PaymentCheck records instead.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> SearchPaymentChecks(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return base.Channel.SearchPaymentChecks(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Task twin of SearchPaymentChecks.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> SearchPaymentChecksAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return base.Channel.SearchPaymentChecksAsync(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Sends a PaymentBatch to be processed and returns a PaymentBatch from the reply. Use the
        /// returned instance afterwards, since the argument is not updated.
        /// </summary>
        public Jury.Domain.Entities.PaymentBatch ProcessPaymentBatch(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch) {
            return base.Channel.ProcessPaymentBatch(securityToken, userName, paymentBatch);
        }
        
        /// <summary>
        /// Task twin of ProcessPaymentBatch.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> ProcessPaymentBatchAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch) {
            return base.Channel.ProcessPaymentBatchAsync(securityToken, userName, paymentBatch);
        }
        
        /// <summary>
        /// Sends a list of ImportCheck and gets a list of the same type back. The returned list is
        /// a separate object, so results have to be read from it, not from the input.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> ImportChecks(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> checks) {
            return base.Channel.ImportChecks(securityToken, userName, checks);
        }
        
        /// <summary>
        /// Task twin of ImportChecks.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck>> ImportChecksAsync(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> checks) {
            return base.Channel.ImportChecksAsync(securityToken, userName, checks);
        }
        
        /// <summary>
        /// List in, list out, just like ImportChecks: the BankReconcile list is serialized, and a
        /// new list is returned.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> Reconcile(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> checks) {
            return base.Channel.Reconcile(securityToken, userName, checks);
        }
        
        /// <summary>
        /// Task twin of Reconcile.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile>> ReconcileAsync(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> checks) {
            return base.Channel.ReconcileAsync(securityToken, userName, checks);
        }
        
        /// <summary>
        /// Applies the UnclaimedChecksFilter on the service side and returns UnclaimedCheck
        /// records.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.UnclaimedCheck> SearchUnclaimedChecks(string securityToken, string userName, Jury.Domain.Entities.UnclaimedChecksFilter filter) {
            return base.Channel.SearchUnclaimedChecks(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Task twin of SearchUnclaimedChecks.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.UnclaimedCheck>> SearchUnclaimedChecksAsync(string securityToken, string userName, Jury.Domain.Entities.UnclaimedChecksFilter filter) {
            return base.Channel.SearchUnclaimedChecksAsync(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Sends cashierId and a DateTime and returns a long. The DateTime is passed exactly as
        /// given, including its time part, and is not truncated or converted here.
        /// </summary>
        public long GetCloseOutId(string securityToken, string userName, long cashierId, global::System.DateTime date) {
            return base.Channel.GetCloseOutId(securityToken, userName, cashierId, date);
        }
        
        /// <summary>
        /// Task twin of GetCloseOutId.
        /// </summary>
        public global::System.Threading.Tasks.Task<long> GetCloseOutIdAsync(string securityToken, string userName, long cashierId, global::System.DateTime date) {
            return base.Channel.GetCloseOutIdAsync(securityToken, userName, cashierId, date);
        }
        
        /// <summary>
        /// Returns the CloseOut list for the given DateTime, which is forwarded without adjustment.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> GetCloseOuts(string securityToken, string userName, global::System.DateTime date) {
            return base.Channel.GetCloseOuts(securityToken, userName, date);
        }
        
        /// <summary>
        /// Task twin of GetCloseOuts.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> GetCloseOutsAsync(string securityToken, string userName, global::System.DateTime date) {
            return base.Channel.GetCloseOutsAsync(securityToken, userName, date);
        }
        
        /// <summary>
        /// Sends a CloseOut and returns a CloseOutReturn, a different type from the argument.
        /// </summary>
        public Jury.Domain.Entities.CloseOutReturn GetCloseOutPayments(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return base.Channel.GetCloseOutPayments(securityToken, userName, closeout);
        }
        
        /// <summary>
        /// Task twin of GetCloseOutPayments.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOutReturn> GetCloseOutPaymentsAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return base.Channel.GetCloseOutPaymentsAsync(securityToken, userName, closeout);
        }
        
        /// <summary>
        /// Sends a CloseOut and returns a CloseOut; the returned instance holds the service's
        /// result.
        /// </summary>
        public Jury.Domain.Entities.CloseOut SetSystemPaymentsForCloseout(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return base.Channel.SetSystemPaymentsForCloseout(securityToken, userName, closeout);
        }
        
        /// <summary>
        /// Task twin of SetSystemPaymentsForCloseout.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetSystemPaymentsForCloseoutAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return base.Channel.SetSystemPaymentsForCloseoutAsync(securityToken, userName, closeout);
        }
        
        /// <summary>
        /// Like SetSystemPaymentsForCloseout but also sends a caller-built list of CloseOutPayment,
        /// which is serialized with the request.
        /// </summary>
        public Jury.Domain.Entities.CloseOut SetSystemPaymentsForCloseout2(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, global::System.Collections.Generic.List<Jury.Domain.Entities.CloseOutPayment> payments) {
            return base.Channel.SetSystemPaymentsForCloseout2(securityToken, userName, closeout, payments);
        }
        
        /// <summary>
        /// Task twin of SetSystemPaymentsForCloseout2.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetSystemPaymentsForCloseout2Async(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, global::System.Collections.Generic.List<Jury.Domain.Entities.CloseOutPayment> payments) {
            return base.Channel.SetSystemPaymentsForCloseout2Async(securityToken, userName, closeout, payments);
        }
        
        /// <summary>
        /// The reconciled and isSupervisor flags are both forwarded unchanged; nothing in the proxy
        /// derives or checks them.
        /// </summary>
        public Jury.Domain.Entities.CloseOut SetCloseoutReconciled(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, bool reconciled, bool isSupervisor) {
            return base.Channel.SetCloseoutReconciled(securityToken, userName, closeout, reconciled, isSupervisor);
        }
        
        /// <summary>
        /// Task twin of SetCloseoutReconciled.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetCloseoutReconciledAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, bool reconciled, bool isSupervisor) {
            return base.Channel.SetCloseoutReconciledAsync(securityToken, userName, closeout, reconciled, isSupervisor);
        }
        
        /// <summary>
        /// Sends a whole list of JurorStage in one message and returns nothing. A large list is
        /// bounded by the binding's message-size quota.
        /// </summary>
        public void ImportJurors(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurorStages) {
            base.Channel.ImportJurors(securityToken, userName, jurorStages);
        }
        
        /// <summary>
        /// Task twin of ImportJurors.
        /// </summary>
        public global::System.Threading.Tasks.Task ImportJurorsAsync(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurorStages) {
            return base.Channel.ImportJurorsAsync(securityToken, userName, jurorStages);
        }
        
        /// <summary>
        /// limit is forwarded as an int with no check for zero or negative values; how such a value
        /// is treated depends on the service.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> GetStageJurors(string securityToken, string userName, int limit) {
            return base.Channel.GetStageJurors(securityToken, userName, limit);
        }
        
        /// <summary>
        /// Task twin of GetStageJurors.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> GetStageJurorsAsync(string securityToken, string userName, int limit) {
            return base.Channel.GetStageJurorsAsync(securityToken, userName, limit);
        }
        
        /// <summary>
        /// Single-record form of ImportJurors, sending one JurorStage per round trip.
        /// </summary>
        public void ImportJuror(string securityToken, string userName, Jury.Domain.Entities.JurorStage jurorStage) {
            base.Channel.ImportJuror(securityToken, userName, jurorStage);
        }
        
        /// <summary>
        /// Task twin of ImportJuror.
        /// </summary>
        public global::System.Threading.Tasks.Task ImportJurorAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage jurorStage) {
            return base.Channel.ImportJurorAsync(securityToken, userName, jurorStage);
        }
        
        /// <summary>
        /// Sends an ImportSubmission and returns the service's ImportSubmission, which is the copy
        /// to keep.
        /// </summary>
        public Jury.Domain.Entities.ImportSubmission ImportJurorsWithSubmission(string securityToken, string userName, Jury.Domain.Entities.ImportSubmission importSubmission) {
            return base.Channel.ImportJurorsWithSubmission(securityToken, userName, importSubmission);
        }
        
        /// <summary>
        /// Task twin of ImportJurorsWithSubmission.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.ImportSubmission> ImportJurorsWithSubmissionAsync(string securityToken, string userName, Jury.Domain.Entities.ImportSubmission importSubmission) {
            return base.Channel.ImportJurorsWithSubmissionAsync(securityToken, userName, importSubmission);
        }
        
        /// <summary>
        /// Sends only the credentials and no other argument, so the proxy gives the caller no way
        /// to narrow what this operation affects.
        /// </summary>
        public void DeleteAllJurorStages(string securityToken, string userName) {
            base.Channel.DeleteAllJurorStages(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of DeleteAllJurorStages.
        /// </summary>
        public global::System.Threading.Tasks.Task DeleteAllJurorStagesAsync(string securityToken, string userName) {
            return base.Channel.DeleteAllJurorStagesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns LogInfo entries matching the FilterLogInfo sent with the request.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> GetImportLogInfo(string securityToken, string userName, Jury.Domain.Entities.FilterLogInfo filter) {
            return base.Channel.GetImportLogInfo(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Task twin of GetImportLogInfo.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> GetImportLogInfoAsync(string securityToken, string userName, Jury.Domain.Entities.FilterLogInfo filter) {
            return base.Channel.GetImportLogInfoAsync(securityToken, userName, filter);
        }
        
        /// <summary>
        /// Sends a list of JurorStage and returns void; an exception is the only sign of failure.
        /// </summary>
        public void AddToJurorStage(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurors) {
            base.Channel.AddToJurorStage(securityToken, userName, jurors);
        }
        
        /// <summary>
        /// Task twin of AddToJurorStage.
        /// </summary>
        public global::System.Threading.Tasks.Task AddToJurorStageAsync(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurors) {
            return base.Channel.AddToJurorStageAsync(securityToken, userName, jurors);
        }
        
        /// <summary>
        /// Returns a single Seeds object, taking no arguments beyond the credentials.
        /// </summary>
        public Jury.Domain.Entities.Seeds GetSeeds(string securityToken, string userName) {
            return base.Channel.GetSeeds(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetSeeds.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.Seeds> GetSeedsAsync(string securityToken, string userName) {
            return base.Channel.GetSeedsAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns the Questionnaire list, with no filter argument.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> GetQuestionnaires(string securityToken, string userName) {
            return base.Channel.GetQuestionnaires(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetQuestionnaires.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> GetQuestionnairesAsync(string securityToken, string userName) {
            return base.Channel.GetQuestionnairesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The long id is forwarded unchecked, and the matching QuestionnaireItem list comes back
        /// from the service.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> GetQuestionnaireItems(string securityToken, string userName, long id) {
            return base.Channel.GetQuestionnaireItems(securityToken, userName, id);
        }
        
        /// <summary>
        /// Task twin of GetQuestionnaireItems.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> GetQuestionnaireItemsAsync(string securityToken, string userName, long id) {
            return base.Channel.GetQuestionnaireItemsAsync(securityToken, userName, id);
        }
        
        /// <summary>
        /// Saves a whole list of QuestionnaireResponse in one request, instead of one call per
        /// response.
        /// </summary>
        public void SaveQuestionnaireResponses(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> responses) {
            base.Channel.SaveQuestionnaireResponses(securityToken, userName, responses);
        }
        
        /// <summary>
        /// Task twin of SaveQuestionnaireResponses.
        /// </summary>
        public global::System.Threading.Tasks.Task SaveQuestionnaireResponsesAsync(string securityToken, string userName, global::System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> responses) {
            return base.Channel.SaveQuestionnaireResponsesAsync(securityToken, userName, responses);
        }
        
        /// <summary>
        /// Calls DoWork with only the credentials and returns nothing.
        /// </summary>
        public void DoWork(string securityToken, string userName) {
            base.Channel.DoWork(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of DoWork.
        /// </summary>
        public global::System.Threading.Tasks.Task DoWorkAsync(string securityToken, string userName) {
            return base.Channel.DoWorkAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends the whole Pool for SendAttendanceLetterToJurors; returns void.
        /// </summary>
        public void SendAttendanceLetterToJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            base.Channel.SendAttendanceLetterToJurors(securityToken, userName, pool);
        }
        
        /// <summary>
        /// Task twin of SendAttendanceLetterToJurors.
        /// </summary>
        public global::System.Threading.Tasks.Task SendAttendanceLetterToJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return base.Channel.SendAttendanceLetterToJurorsAsync(securityToken, userName, pool);
        }
        
        /// <summary>
        /// Sends the whole Pool for SendReportingStatus; returns void.
        /// </summary>
        public void SendReportingStatus(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            base.Channel.SendReportingStatus(securityToken, userName, pool);
        }
        
        /// <summary>
        /// Task twin of SendReportingStatus.
        /// </summary>
        public global::System.Threading.Tasks.Task SendReportingStatusAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return base.Channel.SendReportingStatusAsync(securityToken, userName, pool);
        }
        
        /// <summary>
        /// The method argument is an arbitrary string forwarded unchanged. The proxy neither checks
        /// it nor maps it to an operation; that happens, if at all, on the service.
        /// </summary>
        public void RunServiceMethod(string securityToken, string userName, string method) {
            base.Channel.RunServiceMethod(securityToken, userName, method);
        }
        
        /// <summary>
        /// Task twin of RunServiceMethod.
        /// </summary>
        public global::System.Threading.Tasks.Task RunServiceMethodAsync(string securityToken, string userName, string method) {
            return base.Channel.RunServiceMethodAsync(securityToken, userName, method);
        }
        
        /// <summary>
        /// ZipCode operations follow the per-entity pattern used for the other entities. This list
        /// call sends only the credentials.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.ZipCode> ZipCodeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.ZipCodeGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ZipCodeGetAllAndUpdateDBCopy.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.ZipCode>> ZipCodeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.ZipCodeGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The returned ZipCode is the updated copy; the argument is not changed.
        /// </summary>
        public Jury.Domain.Entities.ZipCode ZipCodeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ZipCodeModifyAndUpdateDBCopy.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for ZipCode, with the same arguments and return type as the operation
        /// above.
        /// </summary>
        public Jury.Domain.Entities.ZipCode ZipCodeModify(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ZipCodeModify.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Void delete that sends the whole ZipCode.
        /// </summary>
        public void ZipCodeDelete(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            base.Channel.ZipCodeDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ZipCodeDelete.
        /// </summary>
        public global::System.Threading.Tasks.Task ZipCodeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Values the service assigns on add appear on the returned ZipCode only.
        /// </summary>
        public Jury.Domain.Entities.ZipCode ZipCodeAdd(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ZipCodeAdd.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeAddAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return base.Channel.ZipCodeAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Id forwarded without validation.
        /// </summary>
        public Jury.Domain.Entities.ZipCode ZipCodeById(string securityToken, string userName, long Id) {
            return base.Channel.ZipCodeById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of ZipCodeById.
        /// </summary>
        public global::System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.ZipCodeByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init call carrying loggedinUserId.
        /// </summary>
        public void ZipCodeInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.ZipCodeInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of ZipCodeInit.
        /// </summary>
        public global::System.Threading.Tasks.Task ZipCodeInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.ZipCodeInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Returns the string the service reports, unparsed. Any comparison against a client-side
        /// value is up to the caller.
        /// </summary>
        public string GetWCFSiteVersion(string securityToken, string userName) {
            return base.Channel.GetWCFSiteVersion(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetWCFSiteVersion.
        /// </summary>
        public global::System.Threading.Tasks.Task<string> GetWCFSiteVersionAsync(string securityToken, string userName) {
            return base.Channel.GetWCFSiteVersionAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a CaseFee for the CheckCaseFee operation. It returns void, so a failure can
        /// surface only as an exception, typically a FaultException from the service.
        /// </summary>
        public void CheckCaseFee(string securityToken, string userName, Jury.Domain.Entities.CaseFee fee) {
            base.Channel.CheckCaseFee(securityToken, userName, fee);
        }
        
        /// <summary>
        /// Task twin of CheckCaseFee.
        /// </summary>
        public global::System.Threading.Tasks.Task CheckCaseFeeAsync(string securityToken, string userName, Jury.Domain.Entities.CaseFee fee) {
            return base.Channel.CheckCaseFeeAsync(securityToken, userName, fee);
        }
        
        /// <summary>
        /// Sends a whole Case for UpdateCaseFees and returns nothing, so the caller's Case is not
        /// refreshed.
        /// </summary>
        public void UpdateCaseFees(string securityToken, string userName, Jury.Domain.Entities.Case caseitem) {
            base.Channel.UpdateCaseFees(securityToken, userName, caseitem);
        }
        
        /// <summary>
        /// Task twin of UpdateCaseFees.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateCaseFeesAsync(string securityToken, string userName, Jury.Domain.Entities.Case caseitem) {
            return base.Channel.UpdateCaseFeesAsync(securityToken, userName, caseitem);
        }
        
        /// <summary>
        /// Like UpdateCaseFees but names one CaseFee along with the Case; both objects are
        /// serialized into the request.
        /// </summary>
        public void UpdateCaseFee(string securityToken, string userName, Jury.Domain.Entities.Case caseitem, Jury.Domain.Entities.CaseFee caseFee) {
            base.Channel.UpdateCaseFee(securityToken, userName, caseitem, caseFee);
        }
        
        /// <summary>
        /// Task twin of UpdateCaseFee.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateCaseFeeAsync(string securityToken, string userName, Jury.Domain.Entities.Case caseitem, Jury.Domain.Entities.CaseFee caseFee) {
            return base.Channel.UpdateCaseFeeAsync(securityToken, userName, caseitem, caseFee);
        }
        
        /// <summary>
        /// Sends a FeeDTO from Jury.Domain.DTOs together with the importGLs flag, both forwarded
        /// unchanged.
        /// </summary>
        public void ImportFee(string securityToken, string userName, Jury.Domain.DTOs.FeeDTO dto, bool importGLs) {
            base.Channel.ImportFee(securityToken, userName, dto, importGLs);
        }
        
        /// <summary>
        /// Task twin of ImportFee.
        /// </summary>
        public global::System.Threading.Tasks.Task ImportFeeAsync(string securityToken, string userName, Jury.Domain.DTOs.FeeDTO dto, bool importGLs) {
            return base.Channel.ImportFeeAsync(securityToken, userName, dto, importGLs);
        }
        
        /// <summary>
        /// Calls Refresh with only the credentials; nothing local is refreshed by this method.
        /// </summary>
        public void Refresh(string securityToken, string userName) {
            base.Channel.Refresh(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of Refresh.
        /// </summary>
        public global::System.Threading.Tasks.Task RefreshAsync(string securityToken, string userName) {
            return base.Channel.RefreshAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns the Fee list with no filter.
        /// </summary>
        public global::System.Collections.Generic.List<Jury.Domain.Entities.Fee> GetFees(string securityToken, string userName) {
            return base.Channel.GetFees(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of GetFees.
        /// </summary>
        public global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Jury.Domain.Entities.Fee>> GetFeesAsync(string securityToken, string userName) {
            return base.Channel.GetFeesAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The whole image comes back as a single byte[] in one message, so the binding's
        /// message-size and array-length quotas set the largest image that can be received.
        /// </summary>
        public byte[] GetImageByDocumentImage(string securityToken, string userName, Jury.Domain.Entities.DocumentImage image) {
            return base.Channel.GetImageByDocumentImage(securityToken, userName, image);
        }
        
        /// <summary>
        /// Task twin of GetImageByDocumentImage.
        /// </summary>
        public global::System.Threading.Tasks.Task<byte[]> GetImageByDocumentImageAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage image) {
            return base.Channel.GetImageByDocumentImageAsync(securityToken, userName, image);
        }
        
        /// <summary>
        /// image is typed object, so its runtime type must be one the contract's serializer can
        /// handle, such as a registered known type. Otherwise writing the request fails, and the
        /// exception is thrown from this call.
        /// </summary>
        public byte[] GetImageByInterface(string securityToken, string userName, object image) {
            return base.Channel.GetImageByInterface(securityToken, userName, image);
        }
        
        /// <summary>
        /// Task twin of GetImageByInterface, with the same known-type requirement on image.
        /// </summary>
        public global::System.Threading.Tasks.Task<byte[]> GetImageByInterfaceAsync(string securityToken, string userName, object image) {
            return base.Channel.GetImageByInterfaceAsync(securityToken, userName, image);
        }
        
        /// <summary>
        /// Sends a Juror for SaveDocumentImagesByCase and returns void.
        /// </summary>
        public void SaveDocumentImagesByCase(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            base.Channel.SaveDocumentImagesByCase(securityToken, userName, juror);
        }
        
        /// <summary>
        /// Task twin of SaveDocumentImagesByCase.
        /// </summary>
        public global::System.Threading.Tasks.Task SaveDocumentImagesByCaseAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            return base.Channel.SaveDocumentImagesByCaseAsync(securityToken, userName, juror);
        }
        
        /// <summary>
        /// Sends a Document for SaveDocumentImagesByDocument and returns void.
        /// </summary>
        public void SaveDocumentImagesByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            base.Channel.SaveDocumentImagesByDocument(securityToken, userName, doc);
        }
        
        /// <summary>
        /// Task twin of SaveDocumentImagesByDocument.
        /// </summary>
        public global::System.Threading.Tasks.Task SaveDocumentImagesByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            return base.Channel.SaveDocumentImagesByDocumentAsync(securityToken, userName, doc);
        }
        
        /// <summary>
        /// The bytes travel in the same message as docImage, so the binding's quotas on message
        /// size and array length limit how large an update can be.
        /// </summary>
        public void UpdateImageByByteArray(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, byte[] bytes) {
            base.Channel.UpdateImageByByteArray(securityToken, userName, docImage, bytes);
        }
        
        /// <summary>
        /// Task twin of UpdateImageByByteArray.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateImageByByteArrayAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, byte[] bytes) {
            return base.Channel.UpdateImageByByteArrayAsync(securityToken, userName, docImage, bytes);
        }
        
        /// <summary>
        /// The @ lets the parameter be named file. Only the string is sent; this method does not
        /// open or read any file.
        /// </summary>
        public void UpdateImageByFile(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, string @file) {
            base.Channel.UpdateImageByFile(securityToken, userName, docImage, @file);
        }
        
        /// <summary>
        /// Task twin of UpdateImageByFile.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateImageByFileAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, string @file) {
            return base.Channel.UpdateImageByFileAsync(securityToken, userName, docImage, @file);
        }
        
        /// <summary>
        /// Object-typed docImage together with raw bytes. The known-type requirement of
        /// GetImageByInterface applies to docImage here as well.
        /// </summary>
        public void UpdateImageByInterfaceBA(string securityToken, string userName, object docImage, byte[] bytes) {
            base.Channel.UpdateImageByInterfaceBA(securityToken, userName, docImage, bytes);
        }
        
        /// <summary>
        /// Task twin of UpdateImageByInterfaceBA.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateImageByInterfaceBAAsync(string securityToken, string userName, object docImage, byte[] bytes) {
            return base.Channel.UpdateImageByInterfaceBAAsync(securityToken, userName, docImage, bytes);
        }
        
        /// <summary>
        /// Object-typed docImage plus a file string; the string is forwarded and not read locally.
        /// </summary>
        public void UpdateImageByInterfaceFile(string securityToken, string userName, object docImage, string @file) {
            base.Channel.UpdateImageByInterfaceFile(securityToken, userName, docImage, @file);
        }
        
        /// <summary>
        /// Task twin of UpdateImageByInterfaceFile.
        /// </summary>
        public global::System.Threading.Tasks.Task UpdateImageByInterfaceFileAsync(string securityToken, string userName, object docImage, string @file) {
            return base.Channel.UpdateImageByInterfaceFileAsync(securityToken, userName, docImage, @file);
        }
        
        /// <summary>
        /// Returns the document's content as one byte[]; doc is object-typed and must be
        /// serializable as a known type, and the reply size is bounded by binding quotas.
        /// </summary>
        public byte[] GetPDFByInterface(string securityToken, string userName, object doc) {
            return base.Channel.GetPDFByInterface(securityToken, userName, doc);
        }
        
        /// <summary>
        /// Task twin of GetPDFByInterface.
        /// </summary>
        public global::System.Threading.Tasks.Task<byte[]> GetPDFByInterfaceAsync(string securityToken, string userName, object doc) {
            return base.Channel.GetPDFByInterfaceAsync(securityToken, userName, doc);
        }
    }
}
