#pragma warning disable 1591

namespace Jury.ServiceAgent {
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<ServiceAgent.IMainModuleService>, ServiceAgent.IMainModuleService {
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives. The first access to Channel on this
        /// client creates the channel, and WCF opens it automatically if the client was not opened
        /// beforehand, so the first call of any method here also pays the connection setup.
        /// </summary>
        public void JudgeInit(string securityToken, string userName, long loggedinUserId) {
            // With a void result, the caller learns of failure only through an exception from the
            // channel. That can be a FaultException carrying a service error, or a
            // CommunicationException or TimeoutException from the transport.
            base.Channel.JudgeInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Hands back the channel's Task as is instead of awaiting it, so no extra async state
        /// machine is created here. A fault only becomes visible when the caller awaits or inspects
        /// the returned task.
        /// </summary>
        public System.Threading.Tasks.Task JudgeInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.JudgeInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Sends just the security token and user name. The list is built from the reply and
        /// returned untouched, so its order, its contents and whether it can be null are all set by
        /// the service.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser> JudgeUserGetAll(string securityToken, string userName) {
            return base.Channel.JudgeUserGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Task-based twin of JudgeUserGetAll: same arguments and same kind of operation, with the
        /// list delivered as the task's result once the reply is deserialized.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser>> JudgeUserGetAllAsync(string securityToken, string userName) {
            return base.Channel.JudgeUserGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Takes the same inputs and returns the same result type as JudgeUserGetAll. On this side
        /// the only difference is which contract operation is invoked, so whatever distinguishes
        /// the two results is decided by the service.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser> JudgeUserGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.JudgeUserGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Async form of the call above. Because the task is returned without awaiting, a caller
        /// that discards it will never observe a fault raised by the service.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser>> JudgeUserGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.JudgeUserGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// The entity travels through the channel as a serialized parameter, not by reference. Any
        /// change the service applies to it reaches the caller only through the returned JudgeUser.
        /// </summary>
        public Jury.Domain.Entities.JudgeUser JudgeUserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task-returning form of JudgeUserModifyAndUpdateDBCopy. The entity as the service sent it
        /// back is the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Has the same signature as JudgeUserModifyAndUpdateDBCopy but is bound to a separate
        /// contract operation. Choosing between the two is up to the caller, since nothing here
        /// routes one to the other.
        /// </summary>
        public Jury.Domain.Entities.JudgeUser JudgeUserModify(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async variant of JudgeUserModify. The caller passes the same kind of entity it would
        /// pass to the blocking call and reads the reply from the task.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletion is requested with a whole JudgeUser rather than an Id, so the caller must hold
        /// an entity instance. Which of its fields the service uses to find the record is not
        /// decided here.
        /// </summary>
        public void JudgeUserDelete(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            base.Channel.JudgeUserDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Completes with no value. A task that finishes without an exception is the only sign that
        /// the service accepted the deletion.
        /// </summary>
        public System.Threading.Tasks.Task JudgeUserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the JudgeUser from the reply rather than the argument. Values the service fills
        /// in during creation, such as a key if it assigns one, appear only on the returned object.
        /// </summary>
        public Jury.Domain.Entities.JudgeUser JudgeUserAdd(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JudgeUserAdd; the created entity arrives as the task result.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserAddAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return base.Channel.JudgeUserAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The Id is a 64-bit value forwarded without any range check, so zero or a negative number
        /// is sent as is. What comes back for an unknown Id, whether null or a fault, depends on
        /// the service.
        /// </summary>
        public Jury.Domain.Entities.JudgeUser JudgeUserById(string securityToken, string userName, long Id) {
            return base.Channel.JudgeUserById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-based lookup by Id, with the same lack of local validation as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.JudgeUserByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Carries loggedinUserId alongside userName. Both go to the service unchanged, and this
        /// proxy does not check that they describe the same user.
        /// </summary>
        public void JudgeUserInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.JudgeUserInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async form of JudgeUserInit. The task has no result, so completing without a fault is
        /// the only outcome to observe.
        /// </summary>
        public System.Threading.Tasks.Task JudgeUserInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.JudgeUserInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Jurisdiction gets the same eight operations as JudgeUser, each in a blocking and a Task
        /// form. This list call forwards only the credentials and returns the reply's list
        /// unchanged, including an empty or null one.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction> JurisdictionGetAll(string securityToken, string userName) {
            return base.Channel.JurisdictionGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// The signature takes no CancellationToken, so a pending call can only be bounded by the
        /// binding's configured timeouts or by aborting the client.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction>> JurisdictionGetAllAsync(string securityToken, string userName) {
            return base.Channel.JurisdictionGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Returns the same List of Jurisdiction as JurisdictionGetAll, but through a different
        /// contract operation on the channel.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction> JurisdictionGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.JurisdictionGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the DBCopy list call. The list is available only after the task completes
        /// successfully.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction>> JurisdictionGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.JurisdictionGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends the Jurisdiction and returns the service's version of it, which is the object to
        /// read after the call.
        /// </summary>
        public Jury.Domain.Entities.Jurisdiction JurisdictionModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async counterpart of JurisdictionModifyAndUpdateDBCopy, with the same argument and
        /// result types.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain modify for Jurisdiction. It takes and returns the same type as the DBCopy variant,
        /// yet the two are separate operations on the channel.
        /// </summary>
        public Jury.Domain.Entities.Jurisdiction JurisdictionModify(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JurisdictionModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking delete by entity. Returning without an exception is the only confirmation the
        /// caller receives.
        /// </summary>
        public void JurisdictionDelete(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            base.Channel.JurisdictionDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async delete; a faulted task carries any service or transport error.
        /// </summary>
        public System.Threading.Tasks.Task JurisdictionDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The returned Jurisdiction is the one the service sent back, and that is where any values
        /// set during creation can be read.
        /// </summary>
        public Jury.Domain.Entities.Jurisdiction JurisdictionAdd(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurisdictionAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionAddAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return base.Channel.JurisdictionAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Looks up one Jurisdiction by a long Id, with no local validation of the value.
        /// </summary>
        public Jury.Domain.Entities.Jurisdiction JurisdictionById(string securityToken, string userName, long Id) {
            return base.Channel.JurisdictionById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the Jurisdiction lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.JurisdictionByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init for Jurisdiction takes the logged-in user's id rather than an entity and returns
        /// nothing.
        /// </summary>
        public void JurisdictionInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.JurisdictionInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async form of JurisdictionInit with no result value.
        /// </summary>
        public System.Threading.Tasks.Task JurisdictionInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.JurisdictionInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Juror list retrieval. The token and user name are forwarded unchanged, so an empty or
        /// null token is not rejected here; any refusal comes back from the service as an
        /// exception.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Juror> JurorGetAll(string securityToken, string userName) {
            return base.Channel.JurorGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async Juror list call; exceptions surface through the returned task.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> JurorGetAllAsync(string securityToken, string userName) {
            return base.Channel.JurorGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy variant of the Juror list call, differing from JurorGetAll only in the operation
        /// it names on the channel.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Juror> JurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.JurorGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the Juror DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> JurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.JurorGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a Juror and returns the Juror the service replies with, not the instance that was
        /// passed in.
        /// </summary>
        public Jury.Domain.Entities.Juror JurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurorModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain modify for Juror. Its parameter list matches JurorModifyAndUpdateDBCopy exactly,
        /// so calling the wrong one of the two still compiles; check which operation is intended
        /// when editing callers.
        /// </summary>
        public Jury.Domain.Entities.Juror JurorModify(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JurorModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Juror deletion by entity instance, with no returned confirmation beyond the absence of
        /// an exception.
        /// </summary>
        public void JurorDelete(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            base.Channel.JurorDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async Juror deletion; the task has no result.
        /// </summary>
        public System.Threading.Tasks.Task JurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Creates a Juror through the service and returns the reply's Juror.
        /// </summary>
        public Jury.Domain.Entities.Juror JurorAdd(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurorAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return base.Channel.JurorAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Juror lookup by Id. The parameter is named Id with a capital letter, unlike the other
        /// parameters, which matters only for callers that use named arguments.
        /// </summary>
        public Jury.Domain.Entities.Juror JurorById(string securityToken, string userName, long Id) {
            return base.Channel.JurorById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the Juror lookup by Id.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.JurorByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Juror Init forwards the logged-in user's id together with the credentials and returns
        /// nothing.
        /// </summary>
        public void JurorInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.JurorInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of JurorInit.
        /// </summary>
        public System.Threading.Tasks.Task JurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.JurorInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// JurorStage list retrieval, using the same security token and user name pair that every
        /// operation in this class takes first.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> JurorStageGetAll(string securityToken, string userName) {
            return base.Channel.JurorStageGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async JurorStage list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> JurorStageGetAllAsync(string securityToken, string userName) {
            return base.Channel.JurorStageGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for JurorStage, invoking its own contract operation with the same
        /// arguments as JurorStageGetAll.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> JurorStageGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.JurorStageGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the JurorStage DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> JurorStageGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.JurorStageGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a JurorStage and returns the service's reply entity.
        /// </summary>
        public Jury.Domain.Entities.JurorStage JurorStageModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurorStageModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain modify for JurorStage, separate on the channel from the DBCopy variant despite the
        /// identical signature.
        /// </summary>
        public Jury.Domain.Entities.JurorStage JurorStageModify(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JurorStageModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a JurorStage given the entity; completion without an exception means the service
        /// accepted it.
        /// </summary>
        public void JurorStageDelete(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            base.Channel.JurorStageDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async JurorStage deletion.
        /// </summary>
        public System.Threading.Tasks.Task JurorStageDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a JurorStage and returns the instance from the reply, which carries any values the
        /// service set.
        /// </summary>
        public Jury.Domain.Entities.JurorStage JurorStageAdd(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurorStageAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageAddAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return base.Channel.JurorStageAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// JurorStage lookup by long Id, forwarded without checks.
        /// </summary>
        public Jury.Domain.Entities.JurorStage JurorStageById(string securityToken, string userName, long Id) {
            return base.Channel.JurorStageById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the JurorStage lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.JurorStageByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// JurorStage Init with the logged-in user's id and no result.
        /// </summary>
        public void JurorStageInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.JurorStageInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of JurorStageInit.
        /// </summary>
        public System.Threading.Tasks.Task JurorStageInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.JurorStageInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// JurorStatus list retrieval; the list comes straight from the reply with no local
        /// filtering.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> JurorStatusGetAll(string securityToken, string userName) {
            return base.Channel.JurorStatusGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async JurorStatus list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus>> JurorStatusGetAllAsync(string securityToken, string userName) {
            return base.Channel.JurorStatusGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for JurorStatus, distinct only by the contract operation it invokes.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> JurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.JurorStatusGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the JurorStatus DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus>> JurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.JurorStatusGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a JurorStatus and returns the one the service sent back.
        /// </summary>
        public Jury.Domain.Entities.JurorStatus JurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurorStatusModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain JurorStatus modify, a separate operation from the DBCopy variant.
        /// </summary>
        public Jury.Domain.Entities.JurorStatus JurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JurorStatusModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a JurorStatus given the entity, with no return value.
        /// </summary>
        public void JurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            base.Channel.JurorStatusDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async JurorStatus deletion.
        /// </summary>
        public System.Threading.Tasks.Task JurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a JurorStatus; read created values from the returned entity.
        /// </summary>
        public Jury.Domain.Entities.JurorStatus JurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of JurorStatusAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return base.Channel.JurorStatusAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// JurorStatus lookup by Id, sent as given.
        /// </summary>
        public Jury.Domain.Entities.JurorStatus JurorStatusById(string securityToken, string userName, long Id) {
            return base.Channel.JurorStatusById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the JurorStatus lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.JurorStatusByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// JurorStatus Init with the logged-in user's id.
        /// </summary>
        public void JurorStatusInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.JurorStatusInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of JurorStatusInit.
        /// </summary>
        public System.Threading.Tasks.Task JurorStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.JurorStatusInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// LogInfo list retrieval; like the other entity lists, it is returned exactly as
        /// deserialized.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> LogInfoGetAll(string securityToken, string userName) {
            return base.Channel.LogInfoGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async LogInfo list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> LogInfoGetAllAsync(string securityToken, string userName) {
            return base.Channel.LogInfoGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for LogInfo.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> LogInfoGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.LogInfoGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the LogInfo DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> LogInfoGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.LogInfoGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a LogInfo and returns the reply's LogInfo.
        /// </summary>
        public Jury.Domain.Entities.LogInfo LogInfoModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of LogInfoModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain LogInfo modify, separate from the DBCopy variant on the channel.
        /// </summary>
        public Jury.Domain.Entities.LogInfo LogInfoModify(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of LogInfoModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoModifyAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a LogInfo given the entity.
        /// </summary>
        public void LogInfoDelete(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            base.Channel.LogInfoDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async LogInfo deletion.
        /// </summary>
        public System.Threading.Tasks.Task LogInfoDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a LogInfo and returns the service's copy of it.
        /// </summary>
        public Jury.Domain.Entities.LogInfo LogInfoAdd(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of LogInfoAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoAddAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return base.Channel.LogInfoAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// LogInfo lookup by long Id.
        /// </summary>
        public Jury.Domain.Entities.LogInfo LogInfoById(string securityToken, string userName, long Id) {
            return base.Channel.LogInfoById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the LogInfo lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.LogInfoByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// LogInfo Init with the logged-in user's id.
        /// </summary>
        public void LogInfoInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.LogInfoInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of LogInfoInit.
        /// </summary>
        public System.Threading.Tasks.Task LogInfoInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.LogInfoInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// LookupList list retrieval with the credential pair only.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.LookupList> LookupListGetAll(string securityToken, string userName) {
            return base.Channel.LookupListGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async LookupList list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LookupList>> LookupListGetAllAsync(string securityToken, string userName) {
            return base.Channel.LookupListGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for LookupList.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.LookupList> LookupListGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.LookupListGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the LookupList DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LookupList>> LookupListGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.LookupListGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a LookupList and returns the reply's entity.
        /// </summary>
        public Jury.Domain.Entities.LookupList LookupListModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of LookupListModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain LookupList modify, a separate contract operation.
        /// </summary>
        public Jury.Domain.Entities.LookupList LookupListModify(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of LookupListModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListModifyAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a LookupList given the entity.
        /// </summary>
        public void LookupListDelete(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            base.Channel.LookupListDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async LookupList deletion.
        /// </summary>
        public System.Threading.Tasks.Task LookupListDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a LookupList and returns the created entity from the reply.
        /// </summary>
        public Jury.Domain.Entities.LookupList LookupListAdd(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of LookupListAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListAddAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return base.Channel.LookupListAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// LookupList lookup by Id.
        /// </summary>
        public Jury.Domain.Entities.LookupList LookupListById(string securityToken, string userName, long Id) {
            return base.Channel.LookupListById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the LookupList lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.LookupListByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// LookupList Init with the logged-in user's id.
        /// </summary>
        public void LookupListInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.LookupListInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of LookupListInit.
        /// </summary>
        public System.Threading.Tasks.Task LookupListInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.LookupListInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Note list retrieval; the result is passed back unchanged from the channel.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Note> NoteGetAll(string securityToken, string userName) {
            return base.Channel.NoteGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async Note list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Note>> NoteGetAllAsync(string securityToken, string userName) {
            return base.Channel.NoteGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for Note.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Note> NoteGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.NoteGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the Note DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Note>> NoteGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.NoteGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends a Note and returns the Note from the reply.
        /// </summary>
        public Jury.Domain.Entities.Note NoteModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of NoteModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain Note modify, distinct on the channel from the DBCopy variant.
        /// </summary>
        public Jury.Domain.Entities.Note NoteModify(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of NoteModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a Note given the entity; no confirmation is returned.
        /// </summary>
        public void NoteDelete(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            base.Channel.NoteDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async Note deletion.
        /// </summary>
        public System.Threading.Tasks.Task NoteDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a Note and returns the service's version with any values it assigned.
        /// </summary>
        public Jury.Domain.Entities.Note NoteAdd(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of NoteAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteAddAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return base.Channel.NoteAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Note lookup by long Id.
        /// </summary>
        public Jury.Domain.Entities.Note NoteById(string securityToken, string userName, long Id) {
            return base.Channel.NoteById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of the Note lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.NoteByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Note Init with the logged-in user's id.
        /// </summary>
        public void NoteInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.NoteInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of NoteInit.
        /// </summary>
        public System.Threading.Tasks.Task NoteInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.NoteInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Notification retrieval here consists of the GetAll and GetAllAndUpdateDBCopy pair, both
        /// taking just the credentials.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Notification> NotificationGetAll(string securityToken, string userName) {
            return base.Channel.NotificationGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async Notification list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Notification>> NotificationGetAllAsync(string securityToken, string userName) {
            return base.Channel.NotificationGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for Notification, invoking its own operation with the same
        /// arguments.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Notification> NotificationGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.NotificationGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the Notification DBCopy list call.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Notification>> NotificationGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.NotificationGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// AddressCheck, like Notification, appears here through GetAll and GetAllAndUpdateDBCopy
        /// in blocking and Task forms.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressCheckGetAll(string securityToken, string userName) {
            return base.Channel.AddressCheckGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Async AddressCheck list call; the list is the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> AddressCheckGetAllAsync(string securityToken, string userName) {
            return base.Channel.AddressCheckGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// DBCopy list variant for AddressCheck, differing from AddressCheckGetAll only in the
        /// operation named on the channel.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressCheckGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.AddressCheckGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the AddressCheck DBCopy list call; as with the other Task methods here, a
        /// fault is seen only when the task is awaited or inspected.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> AddressCheckGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.AddressCheckGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
    }
}
#pragma warning restore 1591
