/*
 * Forwards workstation, zip code, pool, pool attendance, pool group, pool juror, pool juror
 * status, pool type and questionnaire operations to a remote WCF service through the Channel proxy
 * that ClientBase supplies. Every method passes its arguments unchanged to the same-named
 * operation on that channel and returns the channel's result, adding no checks, caching or
 * conversion of its own. Most operations come as a blocking form and an Async form returning a
 * Task, and every entity group follows the same order: listing, listing with the AndUpdateDBCopy
 * variant, the two modify operations, delete, add, lookup by Id and Init. Every call carries
 * securityToken and userName first, so callers must hold both before using any operation. This
 * part of the class declares no fields, so any state lives in the ClientBase instance or on the
 * service.
 */
namespace Jury.ServiceAgent
{
    using System.Threading.Tasks;
    using Jury.Domain.Entities;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ServiceModel;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        /// <summary>
        /// Only the Async form of this listing appears in this part of the class. It returns the
        /// channel's Task without awaiting it, so a remote fault, a timeout or a communication
        /// error surfaces where the caller awaits. The AndUpdateDBCopy name selects a distinct
        /// service operation from a plain listing, and the service alone decides what it does with
        /// any database copy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.WorkStation>> WorkStationGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.WorkStationGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives. The entity is serialized into the
        /// request, so any changes the service makes reach the caller only through the returned
        /// WorkStation, never through the argument object.
        /// </summary>
        public Jury.Domain.Entities.WorkStation WorkStationModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Invokes the same remote operation as the blocking form above. Awaiting the Task yields
        /// the WorkStation that the service sends back.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Calls a different service operation from ModifyAndUpdateDBCopy, even though both take
        /// the same arguments. Swapping one for the other changes which server-side path runs, so
        /// it is not a purely local change.
        /// </summary>
        public Jury.Domain.Entities.WorkStation WorkStationModify(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the channel's Task directly. A caller that discards the Task without awaiting it
        /// never observes whether the modification failed.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationModifyAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Has no return value, so an exception from the channel is the only sign of failure. WCF
        /// raises FaultException for errors the service reports and CommunicationException or
        /// TimeoutException for transport problems.
        /// </summary>
        public void WorkStationDelete(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            base.Channel.WorkStationDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns a non-generic Task, and nothing is produced on completion. The Task completing
        /// is the caller's only confirmation that the delete call finished.
        /// </summary>
        public System.Threading.Tasks.Task WorkStationDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Sends a new WorkStation to the service. Callers that need the stored state must keep the
        /// returned object, because the argument travels as a serialized copy and is not updated in
        /// place.
        /// </summary>
        public Jury.Domain.Entities.WorkStation WorkStationAdd(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async partner of the add call above. The awaited result is the service's WorkStation,
        /// not the instance that was passed in.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationAddAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return base.Channel.WorkStationAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Forwards the long Id untouched. For example, WorkStationById(token, user, 42) sends
        /// exactly token, user and 42, and returns whatever WorkStation the reply holds. Whether an
        /// unknown Id yields null or a fault is decided by the service.
        /// </summary>
        public Jury.Domain.Entities.WorkStation WorkStationById(string securityToken, string userName, long Id) {
            return base.Channel.WorkStationById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Non-blocking lookup by Id. The same Id passed to the blocking form would produce an
        /// identical request to the service.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.WorkStationByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Passes loggedinUserId next to the token and user name. With a void result, any setup the
        /// service performs stays on the service side, and failure appears only as an exception.
        /// </summary>
        public void WorkStationInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.WorkStationInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task-returning form of the workstation Init call. Callers that depend on the setup being
        /// complete must await it before issuing further workstation calls.
        /// </summary>
        public System.Threading.Tasks.Task WorkStationInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.WorkStationInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Zip codes are exposed here only as a listing, with no modify, add, delete, Id lookup or
        /// Init operations like the other groups. The list is whatever the service returns for the
        /// given token and user name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.ZipCode> ZipCodeGetAll(string securityToken, string userName) {
            return base.Channel.ZipCodeGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous zip code listing. It forwards the same two arguments as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ZipCode>> ZipCodeGetAllAsync(string securityToken, string userName) {
            return base.Channel.ZipCodeGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Pool itself has only the Init pair in this file. Records tied to pools are reached
        /// through the PoolAttendance, PoolGroup, PoolJuror, PoolJurorStatus and PoolType groups
        /// that follow.
        /// </summary>
        public void PoolInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async Init for pools. The loggedinUserId is forwarded exactly as the blocking form does.
        /// </summary>
        public System.Threading.Tasks.Task PoolInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the pool attendance group, which follows the same order of operations as each
        /// group below, with an Async partner for every one. This plain listing returns the
        /// service's list without asking for the AndUpdateDBCopy behaviour.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> PoolAttendanceGetAll(string securityToken, string userName) {
            return base.Channel.PoolAttendanceGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Returns the channel's Task for the attendance listing. The list becomes available when
        /// the caller awaits it.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> PoolAttendanceGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolAttendanceGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Shares its argument list with the plain GetAll. The two are told apart only by the
        /// operation the caller picks, so choosing the wrong one silently runs the other
        /// server-side path.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> PoolAttendanceGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolAttendanceGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking counterpart of the AndUpdateDBCopy listing for attendance records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> PoolAttendanceGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolAttendanceGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends the edited attendance record and returns the service's version of it. Keep the
        /// returned object rather than the argument if later calls must see server-side changes.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of the attendance ModifyAndUpdateDBCopy call. It forwards the entity
        /// reference as given.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain modify for attendance records. This is a separate remote operation from the
        /// AndUpdateDBCopy form above, although the signatures match.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceModify(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task-returning plain modify. Awaiting it yields the PoolAttendance from the reply.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes by sending the whole entity rather than an Id. Which of its fields the service
        /// uses to find the record is not decided in this class.
        /// </summary>
        public void PoolAttendanceDelete(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            base.Channel.PoolAttendanceDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async delete for attendance records. Completion of the Task is the only result.
        /// </summary>
        public System.Threading.Tasks.Task PoolAttendanceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds an attendance record. The returned PoolAttendance is the service's answer and is a
        /// separate object from the argument.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceAdd(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous attendance add. It forwards the same three arguments as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return base.Channel.PoolAttendanceAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Fetches one attendance record by its long Id. No range or sign check is done here, so
        /// zero or negative values reach the service unchanged.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceById(string securityToken, string userName, long Id) {
            return base.Channel.PoolAttendanceById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Non-blocking Id lookup for attendance records.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolAttendanceByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Attendance Init forwards loggedinUserId. It returns nothing, so callers learn of failure
        /// only from an exception.
        /// </summary>
        public void PoolAttendanceInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolAttendanceInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async attendance Init. The Task carries no value.
        /// </summary>
        public System.Threading.Tasks.Task PoolAttendanceInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolAttendanceInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the pool attendance juror group. Its shape matches the attendance group exactly,
        /// with PoolAttendanceJuror in place of PoolAttendance.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorGetAll(string securityToken, string userName) {
            return base.Channel.PoolAttendanceJurorGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> PoolAttendanceJurorGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolAttendanceJurorGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Listing variant that selects the AndUpdateDBCopy service operation for attendance
        /// jurors.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolAttendanceJurorGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the AndUpdateDBCopy listing for attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> PoolAttendanceJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolAttendanceJurorGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Modifies an attendance juror through the AndUpdateDBCopy operation and returns the
        /// service's copy of the entity.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async counterpart of the call above. It returns the channel's Task unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain modify for attendance jurors. It differs from the AndUpdateDBCopy form only in the
        /// remote operation it names.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorModify(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking plain modify for attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Removes an attendance juror by sending the entity. With no return value, success is
        /// shown only by the call returning without an exception.
        /// </summary>
        public void PoolAttendanceJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            base.Channel.PoolAttendanceJurorDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async delete for attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task PoolAttendanceJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds an attendance juror and returns the object the service replies with.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous add for attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return base.Channel.PoolAttendanceJurorAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Looks up an attendance juror by its long Id, with no local validation of the Id.
        /// </summary>
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorById(string securityToken, string userName, long Id) {
            return base.Channel.PoolAttendanceJurorById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-returning lookup by Id for attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolAttendanceJurorByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init for attendance jurors. It forwards loggedinUserId together with the credentials.
        /// </summary>
        public void PoolAttendanceJurorInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolAttendanceJurorInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async Init for attendance jurors.
        /// </summary>
        public System.Threading.Tasks.Task PoolAttendanceJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolAttendanceJurorInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the pool group operations. The list returned is the service's, and this method
        /// neither filters nor sorts it.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup> PoolGroupGetAll(string securityToken, string userName) {
            return base.Channel.PoolGroupGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous pool group listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup>> PoolGroupGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolGroupGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Selects the AndUpdateDBCopy listing for pool groups instead of the plain one directly
        /// above.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup> PoolGroupGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolGroupGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the pool group AndUpdateDBCopy listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup>> PoolGroupGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolGroupGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends the edited pool group through the AndUpdateDBCopy operation. The caller should
        /// continue with the returned PoolGroup.
        /// </summary>
        public Jury.Domain.Entities.PoolGroup PoolGroupModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of the pool group ModifyAndUpdateDBCopy call.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain modify for pool groups, a separate remote operation from the one above.
        /// </summary>
        public Jury.Domain.Entities.PoolGroup PoolGroupModify(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking plain modify for pool groups.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a pool group by passing the full entity to the service.
        /// </summary>
        public void PoolGroupDelete(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            base.Channel.PoolGroupDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async pool group delete. Await it to learn whether the call failed.
        /// </summary>
        public System.Threading.Tasks.Task PoolGroupDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a pool group and returns the service's reply object.
        /// </summary>
        public Jury.Domain.Entities.PoolGroup PoolGroupAdd(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous pool group add.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return base.Channel.PoolGroupAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Fetches a pool group by its long Id.
        /// </summary>
        public Jury.Domain.Entities.PoolGroup PoolGroupById(string securityToken, string userName, long Id) {
            return base.Channel.PoolGroupById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-returning pool group lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolGroupByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Pool group Init. It has a void result and takes loggedinUserId.
        /// </summary>
        public void PoolGroupInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolGroupInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async pool group Init.
        /// </summary>
        public System.Threading.Tasks.Task PoolGroupInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolGroupInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the pool juror group, which has the same operations as the groups above with
        /// PoolJuror as the entity.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> PoolJurorGetAll(string securityToken, string userName) {
            return base.Channel.PoolJurorGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous pool juror listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> PoolJurorGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolJurorGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// AndUpdateDBCopy listing for pool jurors. Only the operation name differs from the plain
        /// listing.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> PoolJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolJurorGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the pool juror AndUpdateDBCopy listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> PoolJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolJurorGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Modifies a pool juror through the AndUpdateDBCopy operation and returns the service's
        /// PoolJuror.
        /// </summary>
        public Jury.Domain.Entities.PoolJuror PoolJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async counterpart for the pool juror ModifyAndUpdateDBCopy call.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain pool juror modify, a different remote operation from the AndUpdateDBCopy form.
        /// </summary>
        public Jury.Domain.Entities.PoolJuror PoolJurorModify(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking plain pool juror modify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a pool juror. A remote error arrives as an exception, because there is no return
        /// value to inspect.
        /// </summary>
        public void PoolJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            base.Channel.PoolJurorDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async pool juror delete.
        /// </summary>
        public System.Threading.Tasks.Task PoolJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a pool juror. The result is the service's object, not the argument.
        /// </summary>
        public Jury.Domain.Entities.PoolJuror PoolJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous pool juror add.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return base.Channel.PoolJurorAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Pool juror lookup by Id. For example, PoolJurorById(token, user, 7) sends exactly token,
        /// user and 7 to the service and returns whatever PoolJuror the reply holds.
        /// </summary>
        public Jury.Domain.Entities.PoolJuror PoolJurorById(string securityToken, string userName, long Id) {
            return base.Channel.PoolJurorById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-returning pool juror lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolJurorByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Pool juror Init, forwarding loggedinUserId.
        /// </summary>
        public void PoolJurorInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolJurorInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async pool juror Init.
        /// </summary>
        public System.Threading.Tasks.Task PoolJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolJurorInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the pool juror status group. These are listed and edited with the same operations
        /// as every other pool entity.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusGetAll(string securityToken, string userName) {
            return base.Channel.PoolJurorStatusGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous pool juror status listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus>> PoolJurorStatusGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolJurorStatusGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// AndUpdateDBCopy listing for pool juror statuses.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolJurorStatusGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the status AndUpdateDBCopy listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus>> PoolJurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolJurorStatusGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Modifies a status through the AndUpdateDBCopy operation. The caller receives the
        /// service's copy of the status.
        /// </summary>
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async form of the status ModifyAndUpdateDBCopy call.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain status modify, which runs a separate remote operation from the one above.
        /// </summary>
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking plain status modify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a status by sending the entity itself.
        /// </summary>
        public void PoolJurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            base.Channel.PoolJurorStatusDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async status delete.
        /// </summary>
        public System.Threading.Tasks.Task PoolJurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a status and returns the service's PoolJurorStatus.
        /// </summary>
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous status add.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return base.Channel.PoolJurorStatusAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Status lookup by its long Id.
        /// </summary>
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusById(string securityToken, string userName, long Id) {
            return base.Channel.PoolJurorStatusById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-returning status lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolJurorStatusByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Status Init, which takes loggedinUserId and returns nothing.
        /// </summary>
        public void PoolJurorStatusInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolJurorStatusInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async status Init.
        /// </summary>
        public System.Threading.Tasks.Task PoolJurorStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolJurorStatusInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the pool type group, shaped like the groups before it.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolType> PoolTypeGetAll(string securityToken, string userName) {
            return base.Channel.PoolTypeGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous pool type listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolType>> PoolTypeGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolTypeGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// AndUpdateDBCopy listing for pool types.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolType> PoolTypeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolTypeGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the pool type AndUpdateDBCopy listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolType>> PoolTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolTypeGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Modifies a pool type through the AndUpdateDBCopy operation and returns the service's
        /// reply.
        /// </summary>
        public Jury.Domain.Entities.PoolType PoolTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async pool type ModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain pool type modify, a separate operation with the same arguments as the one above.
        /// </summary>
        public Jury.Domain.Entities.PoolType PoolTypeModify(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking plain pool type modify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a pool type by passing the entity.
        /// </summary>
        public void PoolTypeDelete(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            base.Channel.PoolTypeDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async pool type delete.
        /// </summary>
        public System.Threading.Tasks.Task PoolTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a pool type and returns the service's object.
        /// </summary>
        public Jury.Domain.Entities.PoolType PoolTypeAdd(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous pool type add.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return base.Channel.PoolTypeAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Pool type lookup by its long Id.
        /// </summary>
        public Jury.Domain.Entities.PoolType PoolTypeById(string securityToken, string userName, long Id) {
            return base.Channel.PoolTypeById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-returning pool type lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolTypeByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Pool type Init, forwarding loggedinUserId.
        /// </summary>
        public void PoolTypeInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PoolTypeInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Async pool type Init.
        /// </summary>
        public System.Threading.Tasks.Task PoolTypeInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PoolTypeInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Opens the questionnaire group. This listing forwards the same two arguments as every
        /// other listing and returns the service's list as received.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> QuestionnaireGetAll(string securityToken, string userName) {
            return Channel.QuestionnaireGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous questionnaire listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> QuestionnaireGetAllAsync(string securityToken, string userName) {
            return base.Channel.QuestionnaireGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// AndUpdateDBCopy listing for questionnaires.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> QuestionnaireGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.QuestionnaireGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the questionnaire AndUpdateDBCopy listing.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> QuestionnaireGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.QuestionnaireGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Modifies a questionnaire through the AndUpdateDBCopy operation and returns the service's
        /// Questionnaire.
        /// </summary>
        public Jury.Domain.Entities.Questionnaire QuestionnaireModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async questionnaire ModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Plain questionnaire modify, distinct on the service from the AndUpdateDBCopy form.
        /// </summary>
        public Jury.Domain.Entities.Questionnaire QuestionnaireModify(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking plain questionnaire modify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes a questionnaire. Failure appears only as an exception from the channel.
        /// </summary>
        public void QuestionnaireDelete(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            base.Channel.QuestionnaireDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Async questionnaire delete.
        /// </summary>
        public System.Threading.Tasks.Task QuestionnaireDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Adds a questionnaire. Keep the returned object if the service's stored state is needed.
        /// </summary>
        public Jury.Domain.Entities.Questionnaire QuestionnaireAdd(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Asynchronous questionnaire add.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireAddAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return base.Channel.QuestionnaireAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Questionnaire lookup by its long Id, which is forwarded without checks.
        /// </summary>
        public Jury.Domain.Entities.Questionnaire QuestionnaireById(string securityToken, string userName, long Id) {
            return base.Channel.QuestionnaireById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task-returning questionnaire lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.QuestionnaireByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Questionnaire Init, the last operation here, appears only in blocking form. It holds the
        /// calling thread until the service replies, and any failure shows up as an exception.
        /// </summary>
        public void QuestionnaireInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.QuestionnaireInit(securityToken, userName, loggedinUserId);
        }
    }
}
