/*
 * Forwards add, modify, delete, look-up, list and Init requests for a range of domain entities
 * over a WCF channel, with one blocking method and one task-returning method for each operation.
 * Each method hands its arguments unchanged to the matching IMainModuleService operation on
 * base.Channel, the channel that ClientBase manages, and returns the service's answer untouched.
 * Nothing is validated, cached or retried on the client side. Every call carries a security token
 * and a user name as its first two arguments. All calls on one instance share its single channel,
 * so once that channel has faulted or been closed, every later call on the instance fails until a
 * new client is created.
 */
namespace Jury.ServiceAgent {
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Jury.ServiceAgent.IMainModuleService>, Jury.ServiceAgent.IMainModuleService {

        /// <summary>
        /// Sends the AddressCheck to the service's ModifyAndUpdateDBCopy operation and blocks the
        /// calling thread until the reply arrives or the binding's send timeout expires, which
        /// surfaces as a TimeoutException. The returned AddressCheck is what the service sent back.
        /// This method writes nothing into the entity argument, so callers should keep the result
        /// rather than rely on the object they passed in.
        /// </summary>
        public Jury.Domain.Entities.AddressCheck AddressCheckModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            // Reading base.Channel gives the proxy that ClientBase built for IMainModuleService.
            // Errors raised by the service come back as FaultException and transport failures as
            // CommunicationException, and neither is caught here.
            return base.Channel.AddressCheckModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        /// <summary>
        /// Takes the same arguments and yields the same kind of result as the blocking method
        /// above, but leaves the calling thread free while the request is in flight.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            // The channel's task is returned directly rather than awaited, so this method adds no
            // state machine and no ConfigureAwait, and the caller's await decides which context
            // continues. Because the method is not async, an exception raised while reaching the
            // channel is thrown here at once. A failure of the remote call itself appears only
            // when the task is awaited.
            return base.Channel.AddressCheckModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Differs from AddressCheckModifyAndUpdateDBCopy only in the contract operation it
        /// invokes. The arguments and the result type are identical, so the client gives no hint
        /// which of the two forms a caller needs.
        /// </summary>
        public Jury.Domain.Entities.AddressCheck AddressCheckModify(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return base.Channel.AddressCheckModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckModifyAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return base.Channel.AddressCheckModifyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Delete returns nothing, so success shows only as the call returning without an
        /// exception. It takes the entity object rather than an id.
        /// </summary>
        public void AddressCheckDelete(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            base.Channel.AddressCheckDelete(securityToken, userName, entity);
        }

        /// <summary>
        /// Yields a non-generic Task that completes when the delete reply arrives. Awaiting it is
        /// the only way to learn whether the delete failed.
        /// </summary>
        public System.Threading.Tasks.Task AddressCheckDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return base.Channel.AddressCheckDeleteAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Add hands back an AddressCheck from the service. Any values the service fills in are
        /// visible only on that returned object, because nothing here copies them into the entity
        /// argument.
        /// </summary>
        public Jury.Domain.Entities.AddressCheck AddressCheckAdd(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return base.Channel.AddressCheckAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckAddAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return base.Channel.AddressCheckAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// The Id is forwarded as a 64-bit value with no range check, so zero or negative numbers
        /// reach the service unchanged. What comes back for an id that matches nothing is decided
        /// by the service, not here.
        /// </summary>
        public Jury.Domain.Entities.AddressCheck AddressCheckById(string securityToken, string userName, long Id) {
            return base.Channel.AddressCheckById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.AddressCheckByIdAsync(securityToken, userName, Id);
        }

        /// <summary>
        /// Init takes a loggedinUserId in place of an entity and returns nothing. That id travels
        /// alongside, and independently of, the userName string, and the client does not check that
        /// the two refer to the same user.
        /// </summary>
        public void AddressCheckInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.AddressCheckInit(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// Completes with no result, and a fault from the service is rethrown when the task is
        /// awaited.
        /// </summary>
        public System.Threading.Tasks.Task AddressCheckInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.AddressCheckInitAsync(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// The list from the channel is passed back as received. This method neither copies,
        /// filters nor orders it, so any ordering is whatever the service produced.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Audit> AuditGetAll(string securityToken, string userName) {
            return base.Channel.AuditGetAll(securityToken, userName);
        }

        /// <summary>
        /// Awaiting yields the same List&lt;Audit&gt; that the blocking AuditGetAll would return.
        /// The two differ only in whether the calling thread waits for the reply.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> AuditGetAllAsync(string securityToken, string userName) {
            return base.Channel.AuditGetAllAsync(securityToken, userName);
        }

        /// <summary>
        /// Has the same signature as AuditGetAll but invokes the AndUpdateDBCopy operation. The
        /// caller cannot tell the two apart from their results, so the choice between them rests
        /// entirely with the caller.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Audit> AuditGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.AuditGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> AuditGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.AuditGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        public Jury.Domain.Entities.Audit AuditModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// A null entity is not stopped here. It is sent as null, and any rejection arrives as an
        /// exception from the channel.
        /// </summary>
        public Jury.Domain.Entities.Audit AuditModify(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditModifyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// With a void return, a caller that swallows exceptions cannot tell a removed record from
        /// a failed request.
        /// </summary>
        public void AuditDelete(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            base.Channel.AuditDelete(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task AuditDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditDeleteAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Calling Add twice with the same Audit sends two separate requests, because no duplicate
        /// check exists on this side.
        /// </summary>
        public Jury.Domain.Entities.Audit AuditAdd(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditAddAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return base.Channel.AuditAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// A blocking single-record fetch: the caller's thread is held for the full round trip to
        /// the service.
        /// </summary>
        public Jury.Domain.Entities.Audit AuditById(string securityToken, string userName, long Id) {
            return base.Channel.AuditById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.AuditByIdAsync(securityToken, userName, Id);
        }

        public void AuditInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.AuditInit(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// The Task carries no result. A caller that needs to confirm Init ran can rely only on the
        /// task finishing without a fault.
        /// </summary>
        public System.Threading.Tasks.Task AuditInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.AuditInitAsync(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// The token and the user name are passed on each call rather than read from the client.
        /// One instance can therefore issue requests for different users by varying these two
        /// arguments.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEventGetAll(string securityToken, string userName) {
            return base.Channel.CaseEventGetAll(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> CaseEventGetAllAsync(string securityToken, string userName) {
            return base.Channel.CaseEventGetAllAsync(securityToken, userName);
        }

        /// <summary>
        /// The DBCopy variant of the CaseEvent list call. Like every GetAll here it takes no
        /// filter, so any narrowing of the result has to happen after the list is received.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEventGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.CaseEventGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> CaseEventGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.CaseEventGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        public Jury.Domain.Entities.CaseEvent CaseEventModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// The plain Modify path for CaseEvent. The caller's object is sent in whatever state it is
        /// in, because the client tracks no changed fields.
        /// </summary>
        public Jury.Domain.Entities.CaseEvent CaseEventModify(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventModifyAsync(securityToken, userName, entity);
        }

        public void CaseEventDelete(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            base.Channel.CaseEventDelete(securityToken, userName, entity);
        }

        /// <summary>
        /// If the caller never awaits or observes this task, a failed delete goes unnoticed because
        /// the exception stays inside the task.
        /// </summary>
        public System.Threading.Tasks.Task CaseEventDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventDeleteAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.CaseEvent CaseEventAdd(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventAddAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return base.Channel.CaseEventAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// On a UI thread this blocking lookup freezes the interface for the whole round trip.
        /// CaseEventByIdAsync avoids that while sending the same three arguments.
        /// </summary>
        public Jury.Domain.Entities.CaseEvent CaseEventById(string securityToken, string userName, long Id) {
            return base.Channel.CaseEventById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.CaseEventByIdAsync(securityToken, userName, Id);
        }

        public void CaseEventInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.CaseEventInit(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// Sends only the token, the user name and loggedinUserId, and no CaseEvent is involved in
        /// the call.
        /// </summary>
        public System.Threading.Tasks.Task CaseEventInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.CaseEventInitAsync(securityToken, userName, loggedinUserId);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> CloseOutGetAll(string securityToken, string userName) {
            return base.Channel.CloseOutGetAll(securityToken, userName);
        }

        /// <summary>
        /// The task completes with the whole CloseOut list in one reply. If that reply exceeds the
        /// binding's receive quota, the awaited task fails instead of returning a partial list.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> CloseOutGetAllAsync(string securityToken, string userName) {
            return base.Channel.CloseOutGetAllAsync(securityToken, userName);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> CloseOutGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.CloseOutGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> CloseOutGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.CloseOutGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        /// <summary>
        /// The client keeps no record of edits, so the service gets the CloseOut exactly as the
        /// caller left it, with edited fields and untouched ones alike.
        /// </summary>
        public Jury.Domain.Entities.CloseOut CloseOutModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.CloseOut CloseOutModify(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutModifyAsync(securityToken, userName, entity);
        }

        public void CloseOutDelete(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            base.Channel.CloseOutDelete(securityToken, userName, entity);
        }

        /// <summary>
        /// There is no CancellationToken parameter, so once started the delete cannot be cancelled
        /// through this method. The caller can only await the outcome or ignore it.
        /// </summary>
        public System.Threading.Tasks.Task CloseOutDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutDeleteAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.CloseOut CloseOutAdd(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutAddAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return base.Channel.CloseOutAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// An Id beyond the int range, such as 9000000000, is still carried intact because the
        /// parameter stays long all the way to the channel call.
        /// </summary>
        public Jury.Domain.Entities.CloseOut CloseOutById(string securityToken, string userName, long Id) {
            return base.Channel.CloseOutById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.CloseOutByIdAsync(securityToken, userName, Id);
        }

        public void CloseOutInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.CloseOutInit(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// Returns the channel's Task unchanged. If later CloseOut calls depend on Init having
        /// finished, the caller must await this first, because the client does not enforce that
        /// order.
        /// </summary>
        public System.Threading.Tasks.Task CloseOutInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.CloseOutInitAsync(securityToken, userName, loggedinUserId);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom> CourtRoomGetAll(string securityToken, string userName) {
            return base.Channel.CourtRoomGetAll(securityToken, userName);
        }

        /// <summary>
        /// Several list tasks like this one can be started and awaited together later, so the
        /// caller does not block between them.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom>> CourtRoomGetAllAsync(string securityToken, string userName) {
            return base.Channel.CourtRoomGetAllAsync(securityToken, userName);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom> CourtRoomGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.CourtRoomGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom>> CourtRoomGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.CourtRoomGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        /// <summary>
        /// An empty or stale security token is forwarded as is, and only the service can refuse it.
        /// The client adds no check of its own before the modify goes out.
        /// </summary>
        public Jury.Domain.Entities.CourtRoom CourtRoomModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.CourtRoom CourtRoomModify(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomModifyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Because delete works on an entity rather than an Id, the caller needs a CourtRoom object
        /// first. CourtRoomById or CourtRoomGetAll in this client can supply one.
        /// </summary>
        public void CourtRoomDelete(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            base.Channel.CourtRoomDelete(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task CourtRoomDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomDeleteAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.CourtRoom CourtRoomAdd(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomAddAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return base.Channel.CourtRoomAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// The result type is a single CourtRoom, so at most one object comes back for an id and
        /// this call cannot report several matches.
        /// </summary>
        public Jury.Domain.Entities.CourtRoom CourtRoomById(string securityToken, string userName, long Id) {
            return base.Channel.CourtRoomById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.CourtRoomByIdAsync(securityToken, userName, Id);
        }

        public void CourtRoomInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.CourtRoomInit(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// Returns as soon as the request is handed to the channel, and the work it asks for is
        /// finished only when the task completes.
        /// </summary>
        public System.Threading.Tasks.Task CourtRoomInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.CourtRoomInitAsync(securityToken, userName, loggedinUserId);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.Document> DocumentGetAll(string securityToken, string userName) {
            return base.Channel.DocumentGetAll(securityToken, userName);
        }

        /// <summary>
        /// The calling thread goes on at once, and the List&lt;Document&gt; is available only after
        /// the task completes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Document>> DocumentGetAllAsync(string securityToken, string userName) {
            return base.Channel.DocumentGetAllAsync(securityToken, userName);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.Document> DocumentGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.DocumentGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Document>> DocumentGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.DocumentGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        public Jury.Domain.Entities.Document DocumentModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// The DBCopy form directly above takes the same three arguments. Swapping one call for the
        /// other therefore compiles silently while invoking a different service operation.
        /// </summary>
        public Jury.Domain.Entities.Document DocumentModify(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentModifyAsync(securityToken, userName, entity);
        }

        public void DocumentDelete(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            base.Channel.DocumentDelete(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task DocumentDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentDeleteAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Nothing here stops a Document that already exists from being passed to Add. Whether that
        /// creates a second record or fails is up to the service.
        /// </summary>
        public Jury.Domain.Entities.Document DocumentAdd(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentAddAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return base.Channel.DocumentAddAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.Document DocumentById(string securityToken, string userName, long Id) {
            return base.Channel.DocumentById(securityToken, userName, Id);
        }

        /// <summary>
        /// The Id is captured when the request is sent. Changing the caller's variable after this
        /// returns does not affect the pending lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.DocumentByIdAsync(securityToken, userName, Id);
        }

        public void DocumentInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.DocumentInit(securityToken, userName, loggedinUserId);
        }

        public System.Threading.Tasks.Task DocumentInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.DocumentInitAsync(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// DocumentImage lists travel in one reply like the other GetAll calls. With many or large
        /// items, that reply can exceed the binding's message-size quota, and the whole call then
        /// fails with a CommunicationException.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage> DocumentImageGetAll(string securityToken, string userName) {
            return base.Channel.DocumentImageGetAll(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage>> DocumentImageGetAllAsync(string securityToken, string userName) {
            return base.Channel.DocumentImageGetAllAsync(securityToken, userName);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage> DocumentImageGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.DocumentImageGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage>> DocumentImageGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.DocumentImageGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        /// <summary>
        /// The blocking version holds the thread until the modified DocumentImage comes back, so a
        /// slow service delays the caller for up to the configured send timeout.
        /// </summary>
        public Jury.Domain.Entities.DocumentImage DocumentImageModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.DocumentImage DocumentImageModify(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageModifyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageModifyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// A delete that times out leaves the outcome unknown: the service may have completed the
        /// delete even though the caller sees a TimeoutException.
        /// </summary>
        public void DocumentImageDelete(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            base.Channel.DocumentImageDelete(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task DocumentImageDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageDeleteAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.DocumentImage DocumentImageAdd(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageAddAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return base.Channel.DocumentImageAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Unlike Modify or Delete, this takes an Id instead of an entity, so it is the way to
        /// fetch a DocumentImage before editing or deleting it.
        /// </summary>
        public Jury.Domain.Entities.DocumentImage DocumentImageById(string securityToken, string userName, long Id) {
            return base.Channel.DocumentImageById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.DocumentImageByIdAsync(securityToken, userName, Id);
        }

        /// <summary>
        /// A loggedinUserId of zero or less is not rejected here, and it is forwarded to the
        /// service's Init operation as given.
        /// </summary>
        public void DocumentImageInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.DocumentImageInit(securityToken, userName, loggedinUserId);
        }

        public System.Threading.Tasks.Task DocumentImageInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.DocumentImageInitAsync(securityToken, userName, loggedinUserId);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> DocumentTypeGetAll(string securityToken, string userName) {
            return base.Channel.DocumentTypeGetAll(securityToken, userName);
        }

        /// <summary>
        /// Awaiting gives the full DocumentType list. The task exposes no progress and no partial
        /// results while the reply is pending.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentType>> DocumentTypeGetAllAsync(string securityToken, string userName) {
            return base.Channel.DocumentTypeGetAllAsync(securityToken, userName);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> DocumentTypeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.DocumentTypeGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentType>> DocumentTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.DocumentTypeGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        public Jury.Domain.Entities.DocumentType DocumentTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.DocumentType DocumentTypeModify(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeModifyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Calling this twice with the same DocumentType sends two delete requests, because the
        /// client keeps no record of what it already removed.
        /// </summary>
        public void DocumentTypeDelete(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            base.Channel.DocumentTypeDelete(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task DocumentTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeDeleteAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.DocumentType DocumentTypeAdd(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return base.Channel.DocumentTypeAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// A blocking fetch of one DocumentType. A FaultException from the service propagates
        /// straight to the caller.
        /// </summary>
        public Jury.Domain.Entities.DocumentType DocumentTypeById(string securityToken, string userName, long Id) {
            return base.Channel.DocumentTypeById(securityToken, userName, Id);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.DocumentTypeByIdAsync(securityToken, userName, Id);
        }

        public void DocumentTypeInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.DocumentTypeInit(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// Awaiting it before issuing other DocumentType calls is the only way this client offers
        /// to make sure Init has finished first.
        /// </summary>
        public System.Threading.Tasks.Task DocumentTypeInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.DocumentTypeInitAsync(securityToken, userName, loggedinUserId);
        }

        /// <summary>
        /// The List&lt;Fee&gt; returned here belongs to the caller. Changes to the list or its
        /// items stay local until they are sent back through FeeModify or FeeAdd.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Fee> FeeGetAll(string securityToken, string userName) {
            return base.Channel.FeeGetAll(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> FeeGetAllAsync(string securityToken, string userName) {
            return base.Channel.FeeGetAllAsync(securityToken, userName);
        }

        public System.Collections.Generic.List<Jury.Domain.Entities.Fee> FeeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.FeeGetAllAndUpdateDBCopy(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> FeeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.FeeGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }

        /// <summary>
        /// Like the other DBCopy modify calls, the result is the Fee the service returned, and the
        /// caller's argument is left as it was.
        /// </summary>
        public Jury.Domain.Entities.Fee FeeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeModifyAndUpdateDBCopy(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }

        public Jury.Domain.Entities.Fee FeeModify(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeModify(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeModifyAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Deleting a Fee requires the whole entity. A Fee built locally with only some fields set
        /// is sent in that state.
        /// </summary>
        public void FeeDelete(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            base.Channel.FeeDelete(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task FeeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeDeleteAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// Retrying FeeAdd after a timeout may lead to a second Fee if the service had stored the
        /// first request, because the client adds no guard against repeats.
        /// </summary>
        public Jury.Domain.Entities.Fee FeeAdd(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeAdd(securityToken, userName, entity);
        }

        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeAddAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return base.Channel.FeeAddAsync(securityToken, userName, entity);
        }

        /// <summary>
        /// A blocking fetch of one Fee by its long Id. It returns whatever the service sends,
        /// including for an unknown Id, with no client-side default.
        /// </summary>
        public Jury.Domain.Entities.Fee FeeById(string securityToken, string userName, long Id) {
            return base.Channel.FeeById(securityToken, userName, Id);
        }
    }
}
