/*
 * Gives callers one typed client for the IMainModuleService contract, covering panel jurors, panel
 * juror statuses, panel statuses, panel types, payment batches, payment checks, pools, GL numbers,
 * history records and judges. Every method is a one-line pass-through. It hands its arguments
 * unchanged to base.Channel, the proxy that ClientBase<IMainModuleService> builds for its
 * configured endpoint, and returns whatever that proxy returns. Each call carries the same
 * securityToken and userName pair ahead of its own arguments. Nothing on this side stores state
 * between calls or forces an order on them, so any sequencing rule belongs to the service.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Jury.Domain.Entities;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Jury.ServiceAgent
{
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        /// <summary>
        /// Returns the channel's task directly instead of awaiting it, so no continuation runs
        /// inside this client. The caller must await the task to get the PanelJuror the service
        /// sends back and to see any failure.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return base.Channel.PanelJurorAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives. Id is passed as a long with no range
        /// check here, so 0 or a negative value reaches the service unchanged. For example, an Id
        /// of 42 is sent as exactly 42, and what comes back for an unknown Id is decided by the
        /// service.
        /// </summary>
        public Jury.Domain.Entities.PanelJuror PanelJurorById(string securityToken, string userName, long Id) {
            return base.Channel.PanelJurorById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of PanelJurorById. Starting it does not wait for the reply, and the found
        /// entity is read from the completed task.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelJurorByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Sends loggedinUserId with the token and name. Because the method returns nothing, an
        /// exception from the channel is the only sign that the call failed.
        /// </summary>
        public void PanelJurorInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelJurorInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Returns a plain Task with no result. Awaiting it is the only way to know the service
        /// finished and to observe an error it raised.
        /// </summary>
        public System.Threading.Tasks.Task PanelJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelJurorInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Hands back the List exactly as the channel produced it. This method does not replace a
        /// null with an empty list, so callers that iterate the result should be ready for either.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusGetAll(string securityToken, string userName) {
            return base.Channel.PanelJurorStatusGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Same request as PanelJurorStatusGetAll, but it starts without blocking and delivers the
        /// list through the task.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus>> PanelJurorStatusGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelJurorStatusGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// On the client this differs from PanelJurorStatusGetAll only in the operation it names.
        /// It sends the same two arguments and returns the list in the same way, so any extra work
        /// implied by the name happens on the service side.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelJurorStatusGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of PanelJurorStatusGetAllAndUpdateDBCopy. Await it before relying on the list
        /// or on whatever the service did while producing it.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus>> PanelJurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelJurorStatusGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Passes the caller's entity object as is. This method does not check, merge or fill in
        /// any field before the call, so the object must already hold the values the service
        /// expects.
        /// </summary>
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PanelJurorStatusModifyAndUpdateDBCopy. The returned status is read from the
        /// task, and an error only appears when the task is awaited or inspected.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Takes the same route as PanelJurorStatusModifyAndUpdateDBCopy, with identical arguments.
        /// Choosing between the two depends on what each service operation does, since nothing here
        /// treats them differently.
        /// </summary>
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking form of PanelJurorStatusModify. It returns the channel's task untouched.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Takes the whole entity rather than an Id, so the caller needs an instance in hand. A
        /// null entity is not caught here and goes to the channel as given.
        /// </summary>
        public void PanelJurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            base.Channel.PanelJurorStatusDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Completes with no value. Await it before treating the status as removed, because only a
        /// completed, non-faulted task shows that the service accepted the delete.
        /// </summary>
        public System.Threading.Tasks.Task PanelJurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The result is what the service returns for the added status. Later Modify or Delete
        /// calls can be given that returned object.
        /// </summary>
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PanelJurorStatusAdd. The added status is read from the completed task.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return base.Channel.PanelJurorStatusAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Synchronous lookup by Id that returns the channel's answer unchanged.
        /// </summary>
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusById(string securityToken, string userName, long Id) {
            return base.Channel.PanelJurorStatusById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Non-blocking lookup by Id. The task's result is whatever the service returned for that
        /// Id.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelJurorStatusByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Returns nothing, so the caller learns of success only by the call returning without an
        /// exception.
        /// </summary>
        public void PanelJurorStatusInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelJurorStatusInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of PanelJurorStatusInit. The task holds no value and only reports completion
        /// or failure.
        /// </summary>
        public System.Threading.Tasks.Task PanelJurorStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelJurorStatusInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// First of the PanelStatus calls, which follow the same naming and argument shape as the
        /// PanelJurorStatus calls above. Changing one group's client code has no effect on any
        /// other group.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus> PanelStatusGetAll(string securityToken, string userName) {
            return base.Channel.PanelStatusGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Starts the PanelStatus list request without blocking and returns the channel's task
        /// directly.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus>> PanelStatusGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelStatusGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends the same token and name as PanelStatusGetAll. Any extra behaviour implied by the
        /// name is carried out only by the service operation it reaches.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus> PanelStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelStatusGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of PanelStatusGetAllAndUpdateDBCopy. The list is available once the task
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus>> PanelStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelStatusGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Forwards the caller's PanelStatus unchanged and returns the entity the service sends
        /// back.
        /// </summary>
        public Jury.Domain.Entities.PanelStatus PanelStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking form of PanelStatusModifyAndUpdateDBCopy, passing the same three arguments.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Same client path as PanelStatusModifyAndUpdateDBCopy. Only the named service operation
        /// differs.
        /// </summary>
        public Jury.Domain.Entities.PanelStatus PanelStatusModify(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PanelStatusModify. Awaiting it gives the modified entity or surfaces the
        /// service's error.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes by passing the full PanelStatus object. No Id-only overload is offered here, and
        /// null is not checked before the call.
        /// </summary>
        public void PanelStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            base.Channel.PanelStatusDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns a valueless Task. Awaiting it is the caller's only confirmation that the delete
        /// went through.
        /// </summary>
        public System.Threading.Tasks.Task PanelStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the PanelStatus the service sends back after adding it. Use that result when
        /// later calls need values the service assigned.
        /// </summary>
        public Jury.Domain.Entities.PanelStatus PanelStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PanelStatusAdd. The added entity comes from the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return base.Channel.PanelStatusAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup by Id. No local cache is consulted, so each call is a round trip to the
        /// service.
        /// </summary>
        public Jury.Domain.Entities.PanelStatus PanelStatusById(string securityToken, string userName, long Id) {
            return base.Channel.PanelStatusById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of PanelStatusById. Each call is a separate round trip.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelStatusByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Passes loggedinUserId with the shared token and name. There is no return value to check,
        /// so failure shows only as an exception.
        /// </summary>
        public void PanelStatusInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelStatusInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of PanelStatusInit that reports only completion or failure.
        /// </summary>
        public System.Threading.Tasks.Task PanelStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelStatusInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Starts the PanelType calls. Like every method in this class, it returns the channel's
        /// result without filtering or sorting it.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypeGetAll(string securityToken, string userName) {
            return base.Channel.PanelTypeGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking list request for panel types. The list is the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelType>> PanelTypeGetAllAsync(string securityToken, string userName) {
            return base.Channel.PanelTypeGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same two arguments as PanelTypeGetAll, routed to a different service operation.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PanelTypeGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of PanelTypeGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelType>> PanelTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PanelTypeGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Sends the caller's PanelType as given, with no field checks here, and returns the
        /// service's copy of the result.
        /// </summary>
        public Jury.Domain.Entities.PanelType PanelTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Non-blocking form of PanelTypeModifyAndUpdateDBCopy. Its error surfaces when the task is
        /// awaited.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Shares the client path of PanelTypeModifyAndUpdateDBCopy. Any difference lies in the
        /// operation reached.
        /// </summary>
        public Jury.Domain.Entities.PanelType PanelTypeModify(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PanelTypeModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Requires a PanelType instance rather than an Id. The entity is passed unchecked.
        /// </summary>
        public void PanelTypeDelete(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            base.Channel.PanelTypeDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Valueless task for the delete. Await it to learn the outcome.
        /// </summary>
        public System.Threading.Tasks.Task PanelTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the added PanelType as the service reports it.
        /// </summary>
        public Jury.Domain.Entities.PanelType PanelTypeAdd(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PanelTypeAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return base.Channel.PanelTypeAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup of one PanelType. The long Id is passed through without narrowing or
        /// validation.
        /// </summary>
        public Jury.Domain.Entities.PanelType PanelTypeById(string securityToken, string userName, long Id) {
            return base.Channel.PanelTypeById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of PanelTypeById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PanelTypeByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Returns nothing. The call either completes or throws whatever the channel raises.
        /// </summary>
        public void PanelTypeInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PanelTypeInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of PanelTypeInit.
        /// </summary>
        public System.Threading.Tasks.Task PanelTypeInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PanelTypeInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Starts the PaymentBatch calls. As elsewhere, the client adds no paging, so the whole
        /// list the service returns arrives in one reply.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> PaymentBatchGetAll(string securityToken, string userName) {
            return base.Channel.PaymentBatchGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking request for all payment batches. The caller awaits the task for the list.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> PaymentBatchGetAllAsync(string securityToken, string userName) {
            return base.Channel.PaymentBatchGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same arguments as PaymentBatchGetAll, routed to the operation of this name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> PaymentBatchGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PaymentBatchGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of PaymentBatchGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> PaymentBatchGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PaymentBatchGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Forwards the caller's PaymentBatch untouched. Any validation of its fields happens on
        /// the service, not here.
        /// </summary>
        public Jury.Domain.Entities.PaymentBatch PaymentBatchModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PaymentBatchModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Same client path as PaymentBatchModifyAndUpdateDBCopy, with the same arguments.
        /// </summary>
        public Jury.Domain.Entities.PaymentBatch PaymentBatchModify(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PaymentBatchModify. The modified batch is the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes by sending the whole PaymentBatch. A null argument is not intercepted here.
        /// </summary>
        public void PaymentBatchDelete(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            base.Channel.PaymentBatchDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Valueless task. Only awaiting it shows whether the delete succeeded.
        /// </summary>
        public System.Threading.Tasks.Task PaymentBatchDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the PaymentBatch the service sends back after the add.
        /// </summary>
        public Jury.Domain.Entities.PaymentBatch PaymentBatchAdd(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PaymentBatchAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchAddAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return base.Channel.PaymentBatchAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking single-batch lookup by Id.
        /// </summary>
        public Jury.Domain.Entities.PaymentBatch PaymentBatchById(string securityToken, string userName, long Id) {
            return base.Channel.PaymentBatchById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of PaymentBatchById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PaymentBatchByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Sends loggedinUserId with the shared pair and returns nothing.
        /// </summary>
        public void PaymentBatchInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PaymentBatchInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of PaymentBatchInit.
        /// </summary>
        public System.Threading.Tasks.Task PaymentBatchInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PaymentBatchInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Starts the PaymentCheck calls, which share the argument shapes of the groups above.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> PaymentCheckGetAll(string securityToken, string userName) {
            return base.Channel.PaymentCheckGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking list request for payment checks.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> PaymentCheckGetAllAsync(string securityToken, string userName) {
            return base.Channel.PaymentCheckGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same two arguments as PaymentCheckGetAll, aimed at a different service operation.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> PaymentCheckGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PaymentCheckGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of PaymentCheckGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> PaymentCheckGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PaymentCheckGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Passes the caller's PaymentCheck as is and returns the service's reply.
        /// </summary>
        public Jury.Domain.Entities.PaymentCheck PaymentCheckModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PaymentCheckModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Same client path as PaymentCheckModifyAndUpdateDBCopy.
        /// </summary>
        public Jury.Domain.Entities.PaymentCheck PaymentCheckModify(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PaymentCheckModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Takes the whole PaymentCheck. Nothing here checks it before the call.
        /// </summary>
        public void PaymentCheckDelete(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            base.Channel.PaymentCheckDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Valueless task for the delete. Await it for the outcome.
        /// </summary>
        public System.Threading.Tasks.Task PaymentCheckDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the PaymentCheck as the service reports it after adding.
        /// </summary>
        public Jury.Domain.Entities.PaymentCheck PaymentCheckAdd(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PaymentCheckAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckAddAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return base.Channel.PaymentCheckAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup by Id, passed through without a range check.
        /// </summary>
        public Jury.Domain.Entities.PaymentCheck PaymentCheckById(string securityToken, string userName, long Id) {
            return base.Channel.PaymentCheckById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of PaymentCheckById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PaymentCheckByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Returns nothing. Failure appears only as an exception from the channel.
        /// </summary>
        public void PaymentCheckInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.PaymentCheckInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of PaymentCheckInit.
        /// </summary>
        public System.Threading.Tasks.Task PaymentCheckInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.PaymentCheckInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Starts the Pool calls. The list comes back exactly as the channel delivers it.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> PoolGetAll(string securityToken, string userName) {
            return base.Channel.PoolGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking request for all pools.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> PoolGetAllAsync(string securityToken, string userName) {
            return base.Channel.PoolGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same arguments as PoolGetAll, sent to the operation of this name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> PoolGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.PoolGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of PoolGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> PoolGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.PoolGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Forwards the caller's Pool unchanged and returns the service's result.
        /// </summary>
        public Jury.Domain.Entities.Pool PoolModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PoolModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Shares its client path with PoolModifyAndUpdateDBCopy.
        /// </summary>
        public Jury.Domain.Entities.Pool PoolModify(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PoolModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes by passing the full Pool object, with no null check here.
        /// </summary>
        public void PoolDelete(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            base.Channel.PoolDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Valueless task. Only its completion confirms the delete.
        /// </summary>
        public System.Threading.Tasks.Task PoolDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the Pool the service sends back after adding it.
        /// </summary>
        public Jury.Domain.Entities.Pool PoolAdd(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of PoolAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolAddAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return base.Channel.PoolAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup of one Pool by Id.
        /// </summary>
        public Jury.Domain.Entities.Pool PoolById(string securityToken, string userName, long Id) {
            return base.Channel.PoolById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of PoolById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.PoolByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Starts the GLNumber calls, which here cover add, lookup by Id and Init. The added entity
        /// is the service's reply.
        /// </summary>
        public Jury.Domain.Entities.GLNumber GLNumberAdd(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of GLNumberAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberAddAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup of one GLNumber. The Id is sent unchanged.
        /// </summary>
        public Jury.Domain.Entities.GLNumber GLNumberById(string securityToken, string userName, long Id) {
            return base.Channel.GLNumberById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of GLNumberById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.GLNumberByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Sends loggedinUserId with the shared pair. There is no result to inspect.
        /// </summary>
        public void GLNumberInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.GLNumberInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of GLNumberInit.
        /// </summary>
        public System.Threading.Tasks.Task GLNumberInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.GLNumberInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Starts the History calls. The list is returned with no local filtering.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.History> HistoryGetAll(string securityToken, string userName) {
            return base.Channel.HistoryGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking request for all history records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.History>> HistoryGetAllAsync(string securityToken, string userName) {
            return base.Channel.HistoryGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same arguments as HistoryGetAll, reaching the operation of this name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.History> HistoryGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.HistoryGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of HistoryGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.History>> HistoryGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.HistoryGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Passes the caller's History object as given and returns the reply.
        /// </summary>
        public Jury.Domain.Entities.History HistoryModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of HistoryModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Same client path as HistoryModifyAndUpdateDBCopy.
        /// </summary>
        public Jury.Domain.Entities.History HistoryModify(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of HistoryModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryModifyAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletes by sending the whole History object. It is not checked here.
        /// </summary>
        public void HistoryDelete(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            base.Channel.HistoryDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Valueless task. Await it before relying on the deletion.
        /// </summary>
        public System.Threading.Tasks.Task HistoryDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the History record as the service reports it after the add.
        /// </summary>
        public Jury.Domain.Entities.History HistoryAdd(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of HistoryAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryAddAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return base.Channel.HistoryAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup by Id with no client-side caching.
        /// </summary>
        public Jury.Domain.Entities.History HistoryById(string securityToken, string userName, long Id) {
            return base.Channel.HistoryById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of HistoryById.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.HistoryByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Returns nothing. The call completes or throws.
        /// </summary>
        public void HistoryInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.HistoryInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Task form of HistoryInit.
        /// </summary>
        public System.Threading.Tasks.Task HistoryInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.HistoryInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Starts the Judge calls, the last group in this class. The list is passed through
        /// untouched.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Judge> JudgeGetAll(string securityToken, string userName) {
            return base.Channel.JudgeGetAll(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking request for all judges.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Judge>> JudgeGetAllAsync(string securityToken, string userName) {
            return base.Channel.JudgeGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same two arguments as JudgeGetAll, sent to the operation of this name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Judge> JudgeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.JudgeGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of JudgeGetAllAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Judge>> JudgeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.JudgeGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Forwards the caller's Judge unchanged and returns the service's result.
        /// </summary>
        public Jury.Domain.Entities.Judge JudgeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JudgeModifyAndUpdateDBCopy.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Same client path as JudgeModifyAndUpdateDBCopy.
        /// </summary>
        public Jury.Domain.Entities.Judge JudgeModify(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeModify(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JudgeModify.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Takes the full Judge object. A null argument goes to the channel as given.
        /// </summary>
        public void JudgeDelete(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            base.Channel.JudgeDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Valueless task. Awaiting it is the only confirmation of the delete.
        /// </summary>
        public System.Threading.Tasks.Task JudgeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns the Judge the service sends back after adding it.
        /// </summary>
        public Jury.Domain.Entities.Judge JudgeAdd(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeAdd(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Task form of JudgeAdd.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeAddAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return base.Channel.JudgeAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Blocking lookup of one Judge by its long Id.
        /// </summary>
        public Jury.Domain.Entities.Judge JudgeById(string securityToken, string userName, long Id) {
            return base.Channel.JudgeById(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Task form of JudgeById. The found judge is read from the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.JudgeByIdAsync(securityToken, userName, Id);
        }
    }
}
