/*
 * Client-side calls for fee, fee disbursement and GL number operations, plus the error contract a
 * service can return. Each method hands its arguments unchanged to base.Channel, the channel that
 * ClientBase opens for IMainModuleService, and returns what that channel returns. All transport,
 * serialization and fault behaviour therefore comes from the channel and the binding configured
 * for the client. Operations come in pairs: a blocking call and an Async twin returning a Task.
 * ServiceError carries one message string and keeps unknown incoming members through
 * IExtensibleDataObject.
 */
namespace Jury.ServiceAgent {
    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
        /// <summary>
        /// The task is returned without being awaited, so the caller observes its completion and
        /// any failure by awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.FeeByIdAsync(securityToken, userName, Id);
        }
        /// <summary>
        /// securityToken and userName lead every operation and pass through as given; this class
        /// checks neither of them. The synchronous form blocks the calling thread until the channel
        /// call returns.
        /// </summary>
        public void FeeInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.FeeInit(securityToken, userName, loggedinUserId);
        }
        public System.Threading.Tasks.Task FeeInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.FeeInitAsync(securityToken, userName, loggedinUserId);
        }
        /// <summary>
        /// The whole list arrives in one reply, so its size is bounded by the message size limits
        /// of the binding.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementGetAll(string securityToken, string userName) {
            return base.Channel.FeeDisbursementGetAll(securityToken, userName);
        }
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement>> FeeDisbursementGetAllAsync(string securityToken, string userName) {
            return base.Channel.FeeDisbursementGetAllAsync(securityToken, userName);
        }
        /// <summary>
        /// Same signature as FeeDisbursementGetAll. The client treats both alike, so any difference
        /// lies in the service operation each one reaches.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.FeeDisbursementGetAllAndUpdateDBCopy(securityToken, userName);
        }
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement>> FeeDisbursementGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.FeeDisbursementGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        /// <summary>
        /// The entity is serialized into the request, and the returned FeeDisbursement is a new
        /// object read from the reply rather than the instance passed in. Changes made by the
        /// service show only in the return value.
        /// </summary>
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        /// <summary>
        /// Differs from the AndUpdateDBCopy variant only in the operation name sent over the
        /// channel.
        /// </summary>
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementModify(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementModify(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementModifyAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementModifyAsync(securityToken, userName, entity);
        }
        /// <summary>
        /// Takes the whole entity rather than an Id, so the full object is serialized for the
        /// request.
        /// </summary>
        public void FeeDisbursementDelete(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            base.Channel.FeeDisbursementDelete(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task FeeDisbursementDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementDeleteAsync(securityToken, userName, entity);
        }
        /// <summary>
        /// Like Modify, the added entity comes back as a separate deserialized object, so any
        /// values filled in by the service appear only on the returned instance.
        /// </summary>
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementAdd(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementAdd(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementAddAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return base.Channel.FeeDisbursementAddAsync(securityToken, userName, entity);
        }
        /// <summary>
        /// Id is sent as given; the client does not check for zero or negative values.
        /// </summary>
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementById(string securityToken, string userName, long Id) {
            return base.Channel.FeeDisbursementById(securityToken, userName, Id);
        }
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementByIdAsync(string securityToken, string userName, long Id) {
            return base.Channel.FeeDisbursementByIdAsync(securityToken, userName, Id);
        }
        /// <summary>
        /// loggedinUserId travels alongside the token and user name; nothing is returned to the
        /// caller.
        /// </summary>
        public void FeeDisbursementInit(string securityToken, string userName, long loggedinUserId) {
            base.Channel.FeeDisbursementInit(securityToken, userName, loggedinUserId);
        }
        public System.Threading.Tasks.Task FeeDisbursementInitAsync(string securityToken, string userName, long loggedinUserId) {
            return base.Channel.FeeDisbursementInitAsync(securityToken, userName, loggedinUserId);
        }
        /// <summary>
        /// The GL number calls follow the same forwarding pattern as the fee disbursement calls,
        /// with GLNumber entities in place of FeeDisbursement.
        /// </summary>
        public System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> GLNumberGetAll(string securityToken, string userName) {
            return base.Channel.GLNumberGetAll(securityToken, userName);
        }
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.GLNumber>> GLNumberGetAllAsync(string securityToken, string userName) {
            return base.Channel.GLNumberGetAllAsync(securityToken, userName);
        }
        public System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> GLNumberGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return base.Channel.GLNumberGetAllAndUpdateDBCopy(securityToken, userName);
        }
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.GLNumber>> GLNumberGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return base.Channel.GLNumberGetAllAndUpdateDBCopyAsync(securityToken, userName);
        }
        /// <summary>
        /// Returns the GLNumber read from the reply, not the argument object.
        /// </summary>
        public Jury.Domain.Entities.GLNumber GLNumberModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberModifyAndUpdateDBCopy(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberModifyAndUpdateDBCopyAsync(securityToken, userName, entity);
        }
        public Jury.Domain.Entities.GLNumber GLNumberModify(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberModify(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberModifyAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberModifyAsync(securityToken, userName, entity);
        }
        /// <summary>
        /// As with FeeDisbursementDelete, the complete entity is serialized for the request.
        /// </summary>
        public void GLNumberDelete(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            base.Channel.GLNumberDelete(securityToken, userName, entity);
        }
        public System.Threading.Tasks.Task GLNumberDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return base.Channel.GLNumberDeleteAsync(securityToken, userName, entity);
        }
    }
}
namespace FENRIZA.DistributedServices.Core.ErrorHandlers {
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceError", Namespace="FENRIZA.DistributedServices.Core.ErrorHandlers")]
    public partial class ServiceError : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Holds any members of an incoming ServiceError that this class does not declare, so they
        /// are written back if the object is serialized again. The explicit Name and Namespace on
        /// the data contract fix its wire identity apart from the CLR type name.
        /// </summary>
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Backing field for ErrorMessage, the one declared data member.
        /// </summary>
        private string ErrorMessageField;
        
        /// <summary>
        /// Not marked as a data member; DataContractSerializer fills and writes it through the
        /// IExtensibleDataObject interface.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// If the reply carries no ErrorMessage element, this stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
    }
}
