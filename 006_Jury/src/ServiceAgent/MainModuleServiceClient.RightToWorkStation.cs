namespace Jury.ServiceAgent
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Jury.Domain.Entities;
    
    
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        
        
        /// <summary>
        /// Each member forwards its arguments unchanged to base.Channel, so this class adds no
        /// checks. A null or empty securityToken, userName or entity is sent to the service as it
        /// is, and any rejection comes back from the remote side. The async variants return the
        /// channel's task without awaiting it, so failures surface where the caller awaits. The
        /// returned Right is deserialized from the reply. It is a separate object from the entity
        /// passed in, so edits the service makes are seen only through the return value.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return base.Channel.RightModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// This is a blocking remote call that returns nothing, so success is known only from the
        /// absence of an exception. A fault raised by the service arrives as a FaultException. A
        /// transport failure arrives as a CommunicationException or TimeoutException. Either can
        /// leave the client channel faulted, after which this ClientBase instance cannot be reused
        /// and has to be aborted and recreated.
        /// </summary>
        public void RightDelete(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            base.Channel.RightDelete(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The returned Task completes when the reply arrives. If it is not awaited or observed, a
        /// service fault is lost and the caller cannot tell whether the delete happened.
        /// </summary>
        public System.Threading.Tasks.Task RightDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return base.Channel.RightDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The entity is serialized as a data contract. Only its serialized members reach the
        /// service, so client-side state outside the contract does not travel. Read the result from
        /// the returned object, not from the argument.
        /// </summary>
        public Jury.Domain.Entities.Right RightAdd(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return base.Channel.RightAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightAddAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return base.Channel.RightAddAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Id is a 64-bit key passed straight through. Zero, negative or unknown values are not
        /// screened here, and what comes back for them is up to the service.
        /// </summary>
        public Jury.Domain.Entities.Right RightById(string securityToken, string userName, long Id) {
            return base.Channel.RightById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.RightByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// loggedinUserId is sent in addition to userName, and the two are not checked against each
        /// other on this side. The caller has to keep them consistent for the same session.
        /// </summary>
        public void RightInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.RightInit(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Like RightInit, but non-blocking. Nothing here orders this call against other calls on
        /// the same client, so a caller that needs Init to finish first must await this task before
        /// issuing further requests.
        /// </summary>
        public System.Threading.Tasks.Task RightInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.RightInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// The whole list comes back in one reply message, so a large result is bounded by the
        /// binding's message and buffer size limits. Exceeding them fails the call rather than
        /// returning a partial list.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Role> RoleGetAll(string securityToken, string userName) {
            return base.Channel.RoleGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Role>> RoleGetAllAsync(string securityToken, string userName) {
            return base.Channel.RoleGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Shares its signature and return type with RoleGetAll but is a distinct service
        /// operation. Swapping one for the other changes which operation runs on the service even
        /// though the compiler accepts either.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Role> RoleGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.RoleGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Role>> RoleGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.RoleGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same shape as RoleModify but a separate operation, so the two are not interchangeable.
        /// Any extra effect is decided by the service, not by this proxy.
        /// </summary>
        public Jury.Domain.Entities.Role RoleModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.Role RoleModify(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Delete sends the whole entity rather than an Id. Whatever members the service uses to
        /// locate the record must therefore be populated on the object passed in.
        /// </summary>
        public void RoleDelete(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            base.Channel.RoleDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task RoleDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleDeleteAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// As with the other Add methods, the returned Role is a fresh deserialized instance. Keep
        /// it rather than the argument if later calls depend on what the service stored.
        /// </summary>
        public Jury.Domain.Entities.Role RoleAdd(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleAddAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return base.Channel.RoleAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.Role RoleById(string securityToken, string userName, long Id) {
            return base.Channel.RoleById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.RoleByIdAsync(securityToken, userName, Id);
        }
        
        public void RoleInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.RoleInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RoleInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.RoleInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// RoleRight members follow the same pattern as Role. GetAll, GetAllAndUpdateDBCopy,
        /// Modify, ModifyAndUpdateDBCopy, Delete, Add, ById and Init each map one-to-one onto a
        /// service operation.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleRight> RoleRightGetAll(string securityToken, string userName) {
            return base.Channel.RoleRightGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleRight>> RoleRightGetAllAsync(string securityToken, string userName) {
            return base.Channel.RoleRightGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleRight> RoleRightGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.RoleRightGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleRight>> RoleRightGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.RoleRightGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Separate from RoleRightModify. Pick the operation by name, since the signatures are
        /// identical.
        /// </summary>
        public Jury.Domain.Entities.RoleRight RoleRightModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightModify(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightModifyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// The record to delete is identified from the entity's serialized contents, so an entity
        /// missing its key members reaches the service without any local error.
        /// </summary>
        public void RoleRightDelete(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            base.Channel.RoleRightDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task RoleRightDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightAdd(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightAddAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return base.Channel.RoleRightAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightById(string securityToken, string userName, long Id) {
            return base.Channel.RoleRightById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.RoleRightByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Blocks until the service finishes initialising. A timeout here says nothing about
        /// whether the service-side work completed.
        /// </summary>
        public void RoleRightInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.RoleRightInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RoleRightInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.RoleRightInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// RoleUser members mirror the RoleRight ones. Each forwards directly with no local
        /// caching, so two calls can return different data if the service changed in between.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleUser> RoleUserGetAll(string securityToken, string userName) {
            return base.Channel.RoleUserGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleUser>> RoleUserGetAllAsync(string securityToken, string userName) {
            return base.Channel.RoleUserGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleUser> RoleUserGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.RoleUserGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleUser>> RoleUserGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.RoleUserGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Identical signature to RoleUserModify but a different remote operation. Changing the
        /// call changes the behaviour on the service.
        /// </summary>
        public Jury.Domain.Entities.RoleUser RoleUserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserModify(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Returns nothing. A missing record shows up only if the service reports a fault for it.
        /// </summary>
        public void RoleUserDelete(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            base.Channel.RoleUserDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task RoleUserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserAdd(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserAddAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return base.Channel.RoleUserAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserById(string securityToken, string userName, long Id) {
            return base.Channel.RoleUserById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.RoleUserByIdAsync(securityToken, userName, Id);
        }
        
        public void RoleUserInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.RoleUserInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RoleUserInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.RoleUserInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// SequenceNumber calls are plain pass-throughs. Values read by GetAll are a snapshot of
        /// one reply and are not held or reserved by this client, so a later Modify can race with
        /// other clients.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber> SequenceNumberGetAll(string securityToken, string userName) {
            return base.Channel.SequenceNumberGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber>> SequenceNumberGetAllAsync(string securityToken, string userName) {
            return base.Channel.SequenceNumberGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber> SequenceNumberGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.SequenceNumberGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber>> SequenceNumberGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.SequenceNumberGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same shape as SequenceNumberModify but a separate remote operation.
        /// </summary>
        public Jury.Domain.Entities.SequenceNumber SequenceNumberModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberModify(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberModifyAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberModifyAsync(securityToken, userName, entity);
        }
        
        public void SequenceNumberDelete(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            base.Channel.SequenceNumberDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task SequenceNumberDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberAdd(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberAddAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return base.Channel.SequenceNumberAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberById(string securityToken, string userName, long Id) {
            return base.Channel.SequenceNumberById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.SequenceNumberByIdAsync(securityToken, userName, Id);
        }
        
        /// <summary>
        /// Init uses the supplied loggedinUserId as given, and no check on this side ties it to the
        /// token.
        /// </summary>
        public void SequenceNumberInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.SequenceNumberInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task SequenceNumberInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.SequenceNumberInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// Setting members follow the same forwarding pattern. The list reflects one reply and is
        /// not refreshed automatically.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.Setting> SettingGetAll(string securityToken, string userName) {
            return base.Channel.SettingGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Setting>> SettingGetAllAsync(string securityToken, string userName) {
            return base.Channel.SettingGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Setting> SettingGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.SettingGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Setting>> SettingGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.SettingGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Separate operation from SettingModify, with the same signature.
        /// </summary>
        public Jury.Domain.Entities.Setting SettingModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.Setting SettingModify(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingModifyAsync(securityToken, userName, entity);
        }
        
        public void SettingDelete(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            base.Channel.SettingDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task SettingDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.Setting SettingAdd(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingAddAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return base.Channel.SettingAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.Setting SettingById(string securityToken, string userName, long Id) {
            return base.Channel.SettingById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.SettingByIdAsync(securityToken, userName, Id);
        }
        
        public void SettingInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.SettingInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task SettingInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.SettingInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// User members forward the caller's token and name. The entity list returned may be empty,
        /// and the call fails with an exception rather than returning a partial list.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.User> UserGetAll(string securityToken, string userName) {
            return base.Channel.UserGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.User>> UserGetAllAsync(string securityToken, string userName) {
            return base.Channel.UserGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.User> UserGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.UserGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.User>> UserGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.UserGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Same shape as UserModify but a different operation on the service.
        /// </summary>
        public Jury.Domain.Entities.User UserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.User UserModify(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserModifyAsync(securityToken, userName, entity);
        }
        
        /// <summary>
        /// Deletion is identified by the serialized User passed in, not by a separate Id argument.
        /// </summary>
        public void UserDelete(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            base.Channel.UserDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task UserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.User UserAdd(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserAddAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return base.Channel.UserAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.User UserById(string securityToken, string userName, long Id) {
            return base.Channel.UserById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.UserByIdAsync(securityToken, userName, Id);
        }
        
        public void UserInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.UserInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task UserInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.UserInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// UserPreference members are direct forwards. Nothing here filters the results by
        /// userName, so any scoping is the service's.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.UserPreference> UserPreferenceGetAll(string securityToken, string userName) {
            return base.Channel.UserPreferenceGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UserPreference>> UserPreferenceGetAllAsync(string securityToken, string userName) {
            return base.Channel.UserPreferenceGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.UserPreference> UserPreferenceGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.UserPreferenceGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UserPreference>> UserPreferenceGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.UserPreferenceGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Distinct from UserPreferenceModify even though the signature matches.
        /// </summary>
        public Jury.Domain.Entities.UserPreference UserPreferenceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceModify(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceModifyAsync(securityToken, userName, entity);
        }
        
        public void UserPreferenceDelete(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            base.Channel.UserPreferenceDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task UserPreferenceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceAdd(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceAddAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return base.Channel.UserPreferenceAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceById(string securityToken, string userName, long Id) {
            return base.Channel.UserPreferenceById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.UserPreferenceByIdAsync(securityToken, userName, Id);
        }
        
        public void UserPreferenceInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.UserPreferenceInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task UserPreferenceInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.UserPreferenceInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// VersionInfo members follow the same pattern and keep no local state between calls.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo> VersionInfoGetAll(string securityToken, string userName) {
            return base.Channel.VersionInfoGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo>> VersionInfoGetAllAsync(string securityToken, string userName) {
            return base.Channel.VersionInfoGetAllAsync(securityToken, userName);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo> VersionInfoGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.VersionInfoGetAllAndUpdateDBCopy(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo>> VersionInfoGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.VersionInfoGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Separate operation from VersionInfoModify, with the same signature.
        /// </summary>
        public Jury.Domain.Entities.VersionInfo VersionInfoModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoModify(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoModify(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoModifyAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoModifyAsync(securityToken, userName, entity);
        }
        
        public void VersionInfoDelete(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            base.Channel.VersionInfoDelete(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task VersionInfoDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoDeleteAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoAdd(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoAdd(securityToken, userName, entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoAddAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return base.Channel.VersionInfoAddAsync(securityToken, userName, entity);
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoById(string securityToken, string userName, long Id) {
            return base.Channel.VersionInfoById(securityToken, userName, Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.VersionInfoByIdAsync(securityToken, userName, Id);
        }
        
        public void VersionInfoInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.VersionInfoInit(securityToken, userName, loggedinUserId);
        }
        
        public System.Threading.Tasks.Task VersionInfoInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.VersionInfoInitAsync(securityToken, userName, loggedinUserId);
        }
        
        /// <summary>
        /// WorkStation listing. The whole result comes in one message and is subject to the
        /// binding's size limits.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.WorkStation> WorkStationGetAll(string securityToken, string userName) {
            return base.Channel.WorkStationGetAll(securityToken, userName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.WorkStation>> WorkStationGetAllAsync(string securityToken, string userName) {
            return base.Channel.WorkStationGetAllAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Distinct operation from WorkStationGetAll with the same signature. Choose it by name.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.WorkStation> WorkStationGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.WorkStationGetAllAndUpdateDBCopy(securityToken, userName);
        }
    }
}
