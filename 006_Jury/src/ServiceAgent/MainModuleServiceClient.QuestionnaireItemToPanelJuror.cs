#pragma warning disable 1591

namespace Jury.ServiceAgent {
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Jury.ServiceAgent.IMainModuleService>, Jury.ServiceAgent.IMainModuleService {
        
        /// <summary>
        /// The channel's Task is returned without being awaited, so nothing in this method runs
        /// after the call completes. An error raised while reading Channel or while starting the
        /// call is thrown from this method itself. An error from the remote call surfaces only when
        /// the caller awaits the task. loggedinUserId is sent exactly as passed; zero and negative
        /// values are not checked here.
        /// </summary>
        public System.Threading.Tasks.Task QuestionnaireInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.QuestionnaireInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives or the binding's send timeout expires;
        /// on timeout WCF throws TimeoutException. The list is built by deserializing the reply,
        /// and this method adds no null or empty handling. Callers therefore receive whatever the
        /// service sent.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemGetAll(string securityToken, string userName) {
            return base.Channel.QuestionnaireItemGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// The list is available only when the task completes, and the calling thread is not held
        /// while the reply is pending. Awaiting the task twice gives the same list instance,
        /// because the proxy makes only one request per call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> QuestionnaireItemGetAllAsync(string securityToken, string userName) {
            return base.Channel.QuestionnaireItemGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Has the same parameters and return type as QuestionnaireItemGetAll but invokes a
        /// different service operation. Nothing in this proxy changes or compares the two results.
        /// Choosing between them therefore depends only on what each service operation does.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.QuestionnaireItemGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the call above. Just as with the other async methods here, this method
        /// issues one request and does not retry if the task faults.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> QuestionnaireItemGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.QuestionnaireItemGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The entity travels to the service as serialized data. Any change the service makes
        /// therefore reaches the caller only through the returned QuestionnaireItem, never through
        /// the instance that was passed in, so callers should keep the return value. A null entity
        /// is not rejected here and is sent as it is.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Once awaited, the task's result is a newly deserialized QuestionnaireItem, separate from
        /// the argument object. Code that keeps a reference to the argument after the call will not
        /// see any service-side changes.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Has the same shape as QuestionnaireItemModifyAndUpdateDBCopy but calls the plain Modify
        /// operation. The proxy treats the two identically, so any difference in their effect comes
        /// from the service.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemModify(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the channel's Task unawaited. A failure on the channel side therefore reaches
        /// the caller through the task rather than as a thrown exception, unless it happens before
        /// the request is started.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemModifyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns nothing, so the only sign of failure is an exception. A service fault arrives as
        /// a FaultException, or as FaultException&lt;T&gt; for faults the contract declares.
        /// Communication problems arrive as CommunicationException or TimeoutException and leave
        /// the channel unusable.
        /// </summary>
        public void QuestionnaireItemDelete(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            base.Channel.QuestionnaireItemDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The task carries no value, so awaiting it is the only way to find out whether the delete
        /// failed. If the task is discarded without being awaited, a failure goes unnoticed.
        /// </summary>
        public System.Threading.Tasks.Task QuestionnaireItemDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Values the service fills in while adding the entity appear only on the returned
        /// QuestionnaireItem. The argument object stays as the caller built it, so later Modify or
        /// Delete calls should pass the returned instance.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemAdd(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of QuestionnaireItemAdd. Starting several of these before awaiting any of them
        /// puts all the requests on the same channel, and they complete independently.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemAddAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return base.Channel.QuestionnaireItemAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The Id is forwarded as a long with no check for zero or negative values. What comes back
        /// for an Id that matches nothing is decided by the service.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemById(string securityToken, string userName, long Id) {
            return base.Channel.QuestionnaireItemById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// The Id is captured when the request is built at call time, so changing the caller's
        /// variable afterwards does not change the request.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.QuestionnaireItemByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Takes the logged-in user's id in addition to the token and user name that every call
        /// carries. Because it returns void, only an exception tells the caller that the call
        /// failed.
        /// </summary>
        public void QuestionnaireItemInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.QuestionnaireItemInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Same request as QuestionnaireItemInit, with completion and failure reported through the
        /// returned Task.
        /// </summary>
        public System.Threading.Tasks.Task QuestionnaireItemInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.QuestionnaireItemInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Each call here is a separate round trip with no batching or caching in between. Calling
        /// GetAll twice in a row fetches the full list twice.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseGetAll(string securityToken, string userName) {
            return base.Channel.QuestionnaireResponseGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// The proxy keeps no fields of its own. The securityToken and userName supplied on each
        /// call are the only credentials sent, and a changed token takes effect on the very next
        /// request.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse>> QuestionnaireResponseGetAllAsync(string securityToken, string userName) {
            return base.Channel.QuestionnaireResponseGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns the same element type as QuestionnaireResponseGetAll. Whatever distinguishes the
        /// two operations happens on the service side; no difference is added here.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.QuestionnaireResponseGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the call above. Its list is deserialized fresh for this request and shares
        /// no instances with lists from earlier calls.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse>> QuestionnaireResponseGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.QuestionnaireResponseGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// As with the QuestionnaireItem modify calls, the returned QuestionnaireResponse is the
        /// authoritative copy after the round trip. The entity passed in is not updated.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// If the caller awaits this on a UI thread, the continuation resumes there; the proxy
        /// itself adds no ConfigureAwait or thread switching.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The entity may be null, since no guard exists in the proxy. What a null produces is
        /// determined by serialization and the service.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseModify(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task-returning Modify for QuestionnaireResponse, with the same rule about keeping the
        /// returned instance.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseModifyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocks until the delete call completes. A fault during the call leaves the shared
        /// channel faulted only for communication errors; a FaultException from the service does
        /// not fault it.
        /// </summary>
        public void QuestionnaireResponseDelete(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            base.Channel.QuestionnaireResponseDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Awaiting the task is required to observe a failed delete.
        /// </summary>
        public System.Threading.Tasks.Task QuestionnaireResponseDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Values the service sets while adding appear on the returned QuestionnaireResponse, not
        /// on the argument.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseAdd(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of QuestionnaireResponseAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseAddAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return base.Channel.QuestionnaireResponseAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The long Id is forwarded as is; an Id of zero or a negative Id is sent like any other
        /// value.
        /// </summary>
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseById(string securityToken, string userName, long Id) {
            return base.Channel.QuestionnaireResponseById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of QuestionnaireResponseById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.QuestionnaireResponseByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Forwards the logged-in user's id alongside the credentials. The proxy does not check
        /// that this id belongs to userName.
        /// </summary>
        public void QuestionnaireResponseInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.QuestionnaireResponseInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of QuestionnaireResponseInit.
        /// </summary>
        public System.Threading.Tasks.Task QuestionnaireResponseInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.QuestionnaireResponseInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// The List&lt;Report&gt; is deserialized afresh on every call, so two GetAll results never
        /// share object instances, even when they describe the same records. Comparing reports
        /// across calls therefore needs value comparison, not reference comparison.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Report> ReportGetAll(string securityToken, string userName) {
            return base.Channel.ReportGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ReportGetAll.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> ReportGetAllAsync(string securityToken, string userName) {
            return base.Channel.ReportGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The service operation of the same name is invoked with only the two credential strings;
        /// no entity or filter is sent.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Report> ReportGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.ReportGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ReportGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> ReportGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.ReportGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The returned Report replaces the caller's copy; edits made by the service are not
        /// written back into the argument.
        /// </summary>
        public Jury.Domain.Entities.Report ReportModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ReportModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Forwards to Modify rather than ModifyAndUpdateDBCopy. The arguments and return type are
        /// identical, so swapping one call for the other changes only which service operation runs.
        /// </summary>
        public Jury.Domain.Entities.Report ReportModify(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ReportModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Void delete; success means no exception was raised by the channel call.
        /// </summary>
        public void ReportDelete(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            base.Channel.ReportDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ReportDelete; await it to see failures.
        /// </summary>
        public System.Threading.Tasks.Task ReportDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Keep the returned Report, because values filled in by the service exist only there.
        /// </summary>
        public Jury.Domain.Entities.Report ReportAdd(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ReportAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportAddAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return base.Channel.ReportAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The Id is sent unchecked; the service decides the result for an unknown Id.
        /// </summary>
        public Jury.Domain.Entities.Report ReportById(string securityToken, string userName, long Id) {
            return base.Channel.ReportById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of ReportById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.ReportByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Forwards loggedinUserId with the credentials and returns nothing.
        /// </summary>
        public void ReportInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.ReportInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of ReportInit.
        /// </summary>
        public System.Threading.Tasks.Task ReportInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.ReportInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Fetches every ReportParameter the service returns, with no filter argument; any
        /// narrowing to one report has to happen after the list arrives.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter> ReportParameterGetAll(string securityToken, string userName) {
            return base.Channel.ReportParameterGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ReportParameterGetAll.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter>> ReportParameterGetAllAsync(string securityToken, string userName) {
            return base.Channel.ReportParameterGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same signature as ReportParameterGetAll, routed to the other operation name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter> ReportParameterGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.ReportParameterGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of ReportParameterGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter>> ReportParameterGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.ReportParameterGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The returned ReportParameter is a new instance from the reply; use it in place of the
        /// argument.
        /// </summary>
        public Jury.Domain.Entities.ReportParameter ReportParameterModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return base.Channel.ReportParameterModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ReportParameterModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return base.Channel.ReportParameterModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for ReportParameter; the argument is serialized and the reply deserialized,
        /// with nothing shared between them.
        /// </summary>
        public Jury.Domain.Entities.ReportParameter ReportParameterModify(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return base.Channel.ReportParameterModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of ReportParameterModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterModifyAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return base.Channel.ReportParameterModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Notification calls start with the modify operations; the entity is sent whole and the
        /// returned Notification is the copy to keep.
        /// </summary>
        public Jury.Domain.Entities.Notification NotificationModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of NotificationModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for Notification, identical in shape to the operation above.
        /// </summary>
        public Jury.Domain.Entities.Notification NotificationModify(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of NotificationModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Void delete for Notification; any failure surfaces as an exception thrown here.
        /// </summary>
        public void NotificationDelete(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            base.Channel.NotificationDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of NotificationDelete.
        /// </summary>
        public System.Threading.Tasks.Task NotificationDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Values the service assigns on add appear on the returned Notification only.
        /// </summary>
        public Jury.Domain.Entities.Notification NotificationAdd(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of NotificationAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationAddAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return base.Channel.NotificationAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Looks up a Notification by a long Id sent without validation.
        /// </summary>
        public Jury.Domain.Entities.Notification NotificationById(string securityToken, string userName, long Id) {
            return base.Channel.NotificationById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of NotificationById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.NotificationByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Sends loggedinUserId with the credentials; returns void.
        /// </summary>
        public void NotificationInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.NotificationInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of NotificationInit.
        /// </summary>
        public System.Threading.Tasks.Task NotificationInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.NotificationInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Panel operations follow the same eight-operation pattern: two list fetches, two
        /// modifies, then delete, add, by-id and init, each with a Task twin.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Panel> PanelGetAll(string securityToken, string userName) {
            return base.Channel.PanelGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelGetAll.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> PanelGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same inputs and output as PanelGetAll, but calls the other operation name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Panel> PanelGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> PanelGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns the Panel as the service sends it back; the passed Panel is not updated.
        /// </summary>
        public Jury.Domain.Entities.Panel PanelModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for Panel.
        /// </summary>
        public Jury.Domain.Entities.Panel PanelModify(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes by sending the whole Panel entity, not just its Id, so the full serialized
        /// object goes over the wire.
        /// </summary>
        public void PanelDelete(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            base.Channel.PanelDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelDelete.
        /// </summary>
        public System.Threading.Tasks.Task PanelDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Keep the returned Panel after adding.
        /// </summary>
        public Jury.Domain.Entities.Panel PanelAdd(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelAddAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return base.Channel.PanelAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Id forwarded unchecked.
        /// </summary>
        public Jury.Domain.Entities.Panel PanelById(string securityToken, string userName, long Id) {
            return base.Channel.PanelById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of PanelById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init call carrying the logged-in user's id.
        /// </summary>
        public void PanelInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of PanelInit.
        /// </summary>
        public System.Threading.Tasks.Task PanelInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// PanelAttendance operations repeat the Panel set with their own entity type; each is a
        /// single channel call.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance> PanelAttendanceGetAll(string securityToken, string userName) {
            return base.Channel.PanelAttendanceGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceGetAll.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance>> PanelAttendanceGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelAttendanceGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same signature as PanelAttendanceGetAll, calling the other operation.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance> PanelAttendanceGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelAttendanceGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance>> PanelAttendanceGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelAttendanceGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The returned PanelAttendance is the updated copy to keep.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for PanelAttendance.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceModify(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Void delete that sends the full entity.
        /// </summary>
        public void PanelAttendanceDelete(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            base.Channel.PanelAttendanceDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceDelete.
        /// </summary>
        public System.Threading.Tasks.Task PanelAttendanceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Values assigned on add are on the return value only.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceAdd(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return base.Channel.PanelAttendanceAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Id forwarded without a range check.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceById(string securityToken, string userName, long Id) {
            return base.Channel.PanelAttendanceById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelAttendanceByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init call with loggedinUserId; returns nothing.
        /// </summary>
        public void PanelAttendanceInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelAttendanceInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceInit.
        /// </summary>
        public System.Threading.Tasks.Task PanelAttendanceInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelAttendanceInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// PanelAttendanceJuror uses the same operation set. The list comes back deserialized with
        /// no filtering done here.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorGetAll(string securityToken, string userName) {
            return base.Channel.PanelAttendanceJurorGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorGetAll.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror>> PanelAttendanceJurorGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelAttendanceJurorGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same signature as the plain GetAll, calling the other operation.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelAttendanceJurorGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror>> PanelAttendanceJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelAttendanceJurorGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Keep the returned PanelAttendanceJuror rather than the argument.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for PanelAttendanceJuror.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorModify(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Void delete; no exception means the call completed.
        /// </summary>
        public void PanelAttendanceJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            base.Channel.PanelAttendanceJurorDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorDelete.
        /// </summary>
        public System.Threading.Tasks.Task PanelAttendanceJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The returned entity carries any values the service filled in on add.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return base.Channel.PanelAttendanceJurorAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Id sent unchecked; the result for a missing Id comes from the service.
        /// </summary>
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorById(string securityToken, string userName, long Id) {
            return base.Channel.PanelAttendanceJurorById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelAttendanceJurorByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init call forwarding loggedinUserId.
        /// </summary>
        public void PanelAttendanceJurorInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelAttendanceJurorInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task twin of PanelAttendanceJurorInit.
        /// </summary>
        public System.Threading.Tasks.Task PanelAttendanceJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelAttendanceJurorInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// PanelJuror operations, the last group, with the same pass-through behaviour.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror> PanelJurorGetAll(string securityToken, string userName) {
            return base.Channel.PanelJurorGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelJurorGetAll.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror>> PanelJurorGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelJurorGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same signature as PanelJurorGetAll, calling the other operation.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror> PanelJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelJurorGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task twin of PanelJurorGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror>> PanelJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelJurorGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The returned PanelJuror holds the service's result; the argument is left as it was.
        /// </summary>
        public Jury.Domain.Entities.PanelJuror PanelJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelJurorModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Modify for PanelJuror.
        /// </summary>
        public Jury.Domain.Entities.PanelJuror PanelJurorModify(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelJurorModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Void delete sending the whole PanelJuror.
        /// </summary>
        public void PanelJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            base.Channel.PanelJurorDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task twin of PanelJurorDelete.
        /// </summary>
        public System.Threading.Tasks.Task PanelJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a PanelJuror and returns the service's copy, which is the instance to use
        /// afterwards.
        /// </summary>
        public Jury.Domain.Entities.PanelJuror PanelJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorAdd(securityToken, userName, entity);
        }
    }
}

#pragma warning restore 1591
