// Generated from the IMainModuleService contract, WCFConnectionProvider (which client call each service
// member makes) and DirectConnectionProvider (how each service is resolved and initialised). Each XAsync
// member is the same operation as X (same Action) and runs it; Logon, LogOff, Init, InitWithEndpoint and
// GetWCFSiteVersion are in MainModuleService.Session.cs.
namespace Jury.MainModuleService {
    
    
    public partial class MainModuleService : Jury.ServiceAgent.IMainModuleService {
        
        public System.Collections.Generic.List<Jury.Domain.Entities.WorkStation> WorkStationGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.WorkStationService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.WorkStation>> WorkStationGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.WorkStationGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.WorkStation WorkStationModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return this.WorkStationService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return System.Threading.Tasks.Task.FromResult(this.WorkStationModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.WorkStation WorkStationModify(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return this.WorkStationService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationModifyAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return System.Threading.Tasks.Task.FromResult(this.WorkStationModify(securityToken, userName, entity));
        }
        
        public void WorkStationDelete(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            this.WorkStationService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task WorkStationDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            this.WorkStationDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.WorkStation WorkStationAdd(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return this.WorkStationService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationAddAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity) {
            return System.Threading.Tasks.Task.FromResult(this.WorkStationAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.WorkStation WorkStationById(string securityToken, string userName, long Id) {
            return this.WorkStationService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.WorkStationById(securityToken, userName, Id));
        }
        
        public void WorkStationInit(string securityToken, string userName, long loggedinUserId) {
            this.WorkStationService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task WorkStationInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.WorkStationInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ZipCode> ZipCodeGetAll(string securityToken, string userName) {
            return this.ZipCodeService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ZipCode>> ZipCodeGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.ZipCodeGetAll(securityToken, userName));
        }
        
        public void PoolInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> PoolAttendanceGetAll(string securityToken, string userName) {
            return this.PoolAttendanceService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> PoolAttendanceGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> PoolAttendanceGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolAttendanceService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> PoolAttendanceGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return this.PoolAttendanceService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceModify(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return this.PoolAttendanceService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceModify(securityToken, userName, entity));
        }
        
        public void PoolAttendanceDelete(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            this.PoolAttendanceService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolAttendanceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            this.PoolAttendanceDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceAdd(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return this.PoolAttendanceService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolAttendance PoolAttendanceById(string securityToken, string userName, long Id) {
            return this.PoolAttendanceService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceById(securityToken, userName, Id));
        }
        
        public void PoolAttendanceInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolAttendanceService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolAttendanceInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolAttendanceInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorGetAll(string securityToken, string userName) {
            return this.PoolAttendanceJurorService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> PoolAttendanceJurorGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceJurorGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolAttendanceJurorService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> PoolAttendanceJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceJurorGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return this.PoolAttendanceJurorService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceJurorModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorModify(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return this.PoolAttendanceJurorService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceJurorModify(securityToken, userName, entity));
        }
        
        public void PoolAttendanceJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            this.PoolAttendanceJurorService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolAttendanceJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            this.PoolAttendanceJurorDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return this.PoolAttendanceJurorService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceJurorAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorById(string securityToken, string userName, long Id) {
            return this.PoolAttendanceJurorService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAttendanceJurorById(securityToken, userName, Id));
        }
        
        public void PoolAttendanceJurorInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolAttendanceJurorService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolAttendanceJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolAttendanceJurorInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup> PoolGroupGetAll(string securityToken, string userName) {
            return this.PoolGroupService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup>> PoolGroupGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGroupGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup> PoolGroupGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolGroupService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup>> PoolGroupGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGroupGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PoolGroup PoolGroupModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return this.PoolGroupService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGroupModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolGroup PoolGroupModify(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return this.PoolGroupService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGroupModify(securityToken, userName, entity));
        }
        
        public void PoolGroupDelete(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            this.PoolGroupService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolGroupDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            this.PoolGroupDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PoolGroup PoolGroupAdd(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return this.PoolGroupService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGroupAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolGroup PoolGroupById(string securityToken, string userName, long Id) {
            return this.PoolGroupService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGroupById(securityToken, userName, Id));
        }
        
        public void PoolGroupInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolGroupService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolGroupInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolGroupInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> PoolJurorGetAll(string securityToken, string userName) {
            return this.PoolJurorService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> PoolJurorGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> PoolJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolJurorService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> PoolJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PoolJuror PoolJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return this.PoolJurorService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolJuror PoolJurorModify(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return this.PoolJurorService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorModify(securityToken, userName, entity));
        }
        
        public void PoolJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            this.PoolJurorService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            this.PoolJurorDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PoolJuror PoolJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return this.PoolJurorService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolJuror PoolJurorById(string securityToken, string userName, long Id) {
            return this.PoolJurorService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorById(securityToken, userName, Id));
        }
        
        public void PoolJurorInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolJurorService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolJurorInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusGetAll(string securityToken, string userName) {
            return this.PoolJurorStatusService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus>> PoolJurorStatusGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorStatusGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolJurorStatusService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus>> PoolJurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorStatusGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return this.PoolJurorStatusService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorStatusModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return this.PoolJurorStatusService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorStatusModify(securityToken, userName, entity));
        }
        
        public void PoolJurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            this.PoolJurorStatusService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolJurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            this.PoolJurorStatusDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return this.PoolJurorStatusService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorStatusAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusById(string securityToken, string userName, long Id) {
            return this.PoolJurorStatusService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolJurorStatusById(securityToken, userName, Id));
        }
        
        public void PoolJurorStatusInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolJurorStatusService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolJurorStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolJurorStatusInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolType> PoolTypeGetAll(string securityToken, string userName) {
            return this.PoolTypeService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolType>> PoolTypeGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolTypeGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolType> PoolTypeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolTypeService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolType>> PoolTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolTypeGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PoolType PoolTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return this.PoolTypeService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolTypeModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolType PoolTypeModify(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return this.PoolTypeService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolTypeModify(securityToken, userName, entity));
        }
        
        public void PoolTypeDelete(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            this.PoolTypeService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            this.PoolTypeDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PoolType PoolTypeAdd(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return this.PoolTypeService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolTypeAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PoolType PoolTypeById(string securityToken, string userName, long Id) {
            return this.PoolTypeService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolTypeById(securityToken, userName, Id));
        }
        
        public void PoolTypeInit(string securityToken, string userName, long loggedinUserId) {
            this.PoolTypeService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PoolTypeInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PoolTypeInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> QuestionnaireGetAll(string securityToken, string userName) {
            return this.QuestionnaireService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> QuestionnaireGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> QuestionnaireGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.QuestionnaireService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> QuestionnaireGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Questionnaire QuestionnaireModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return this.QuestionnaireService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Questionnaire QuestionnaireModify(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return this.QuestionnaireService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireModify(securityToken, userName, entity));
        }
        
        public void QuestionnaireDelete(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            this.QuestionnaireService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task QuestionnaireDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            this.QuestionnaireDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Questionnaire QuestionnaireAdd(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return this.QuestionnaireService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireAddAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Questionnaire QuestionnaireById(string securityToken, string userName, long Id) {
            return this.QuestionnaireService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireById(securityToken, userName, Id));
        }
        
        public void QuestionnaireInit(string securityToken, string userName, long loggedinUserId) {
            this.QuestionnaireService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task QuestionnaireInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.QuestionnaireInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public byte[] GetPDFByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            return this.ImageManagementService(securityToken, userName).GetPDF(doc);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetPDFByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            return System.Threading.Tasks.Task.FromResult(this.GetPDFByDocument(securityToken, userName, doc));
        }
        
        public byte[] GetMultiPageTiffByInterface(string securityToken, string userName, object doc) {
            return this.ImageManagementService(securityToken, userName).GetMultiPageTiff(((Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImages)doc));
        }
        
        public System.Threading.Tasks.Task<byte[]> GetMultiPageTiffByInterfaceAsync(string securityToken, string userName, object doc) {
            return System.Threading.Tasks.Task.FromResult(this.GetMultiPageTiffByInterface(securityToken, userName, doc));
        }
        
        public byte[] GetMultiPageTiffByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            return this.ImageManagementService(securityToken, userName).GetMultiPageTiff(doc);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetMultiPageTiffByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            return System.Threading.Tasks.Task.FromResult(this.GetMultiPageTiffByDocument(securityToken, userName, doc));
        }
        
        public byte[] GetFile(string securityToken, string userName, string file) {
            return this.ImageManagementService(securityToken, userName).GetFile(file);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetFileAsync(string securityToken, string userName, string file) {
            return System.Threading.Tasks.Task.FromResult(this.GetFile(securityToken, userName, file));
        }
        
        public void SaveFile(string securityToken, string userName, string share, string file, byte[] ba) {
            this.ImageManagementService(securityToken, userName).SaveFile(share, file, ba);
        }
        
        public System.Threading.Tasks.Task SaveFileAsync(string securityToken, string userName, string share, string file, byte[] ba) {
            this.SaveFile(securityToken, userName, share, file, ba);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JuryConnection> LogonAsync(string securityToken, string userName, Jury.Domain.Entities.JuryConnection connection) {
            return System.Threading.Tasks.Task.FromResult(this.Logon(securityToken, userName, connection));
        }
        
        public System.Threading.Tasks.Task LogOffAsync(string securityToken, string userName) {
            this.LogOff(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.GetUserAttempt GetUserByLoginAndPassword(string securityToken, string userName, string login, string passWord) {
            return this.LogonService(securityToken, userName).GetUserByLoginAndPassword(login, passWord);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GetUserAttempt> GetUserByLoginAndPasswordAsync(string securityToken, string userName, string login, string passWord) {
            return System.Threading.Tasks.Task.FromResult(this.GetUserByLoginAndPassword(securityToken, userName, login, passWord));
        }
        
        public void PerformDBUpdates(string securityToken, string userName) {
            this.LogonService(securityToken, userName).PerformDBUpdates();
        }
        
        public System.Threading.Tasks.Task PerformDBUpdatesAsync(string securityToken, string userName) {
            this.PerformDBUpdates(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public bool DoesHavePermissionWithLogin(string securityToken, string userName, string permission, long Login) {
            return this.PermissionService(securityToken, userName).DoesHavePermission(permission, Login);
        }
        
        public System.Threading.Tasks.Task<bool> DoesHavePermissionWithLoginAsync(string securityToken, string userName, string permission, long Login) {
            return System.Threading.Tasks.Task.FromResult(this.DoesHavePermissionWithLogin(securityToken, userName, permission, Login));
        }
        
        public bool DoesHavePermission(string securityToken, string userName, string permission) {
            return this.PermissionService(securityToken, userName).DoesHavePermission(permission);
        }
        
        public System.Threading.Tasks.Task<bool> DoesHavePermissionAsync(string securityToken, string userName, string permission) {
            return System.Threading.Tasks.Task.FromResult(this.DoesHavePermission(securityToken, userName, permission));
        }
        
        public bool DoesHavePermissionRightConstant(string securityToken, string userName, Jury.Domain.Entities.RightConstants permission) {
            return this.PermissionService(securityToken, userName).DoesHavePermission(permission);
        }
        
        public System.Threading.Tasks.Task<bool> DoesHavePermissionRightConstantAsync(string securityToken, string userName, Jury.Domain.Entities.RightConstants permission) {
            return System.Threading.Tasks.Task.FromResult(this.DoesHavePermissionRightConstant(securityToken, userName, permission));
        }
        
        public byte[] GetReportFile(string securityToken, string userName, Jury.Domain.Entities.Report report) {
            return this.ReportRunnerService(securityToken, userName).GetReportFile(report);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportFileAsync(string securityToken, string userName, Jury.Domain.Entities.Report report) {
            return System.Threading.Tasks.Task.FromResult(this.GetReportFile(securityToken, userName, report));
        }
        
        public void SaveReportFile(string securityToken, string userName, Jury.Domain.Entities.Report report, byte[] ba) {
            this.ReportRunnerService(securityToken, userName).SaveReportFile(report, ba);
        }
        
        public System.Threading.Tasks.Task SaveReportFileAsync(string securityToken, string userName, Jury.Domain.Entities.Report report, byte[] ba) {
            this.SaveReportFile(securityToken, userName, report, ba);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void ImportReport(string securityToken, string userName, Jury.Domain.DTOs.ReportDTO dto) {
            this.ReportRunnerService(securityToken, userName).ImportReport(dto);
        }
        
        public System.Threading.Tasks.Task ImportReportAsync(string securityToken, string userName, Jury.Domain.DTOs.ReportDTO dto) {
            this.ImportReport(securityToken, userName, dto);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void ImportReportFile(string securityToken, string userName, string file) {
            this.ReportRunnerService(securityToken, userName).ImportReport(file);
        }
        
        public System.Threading.Tasks.Task ImportReportFileAsync(string securityToken, string userName, string file) {
            this.ImportReportFile(securityToken, userName, file);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Report> GetReports(string securityToken, string userName) {
            return this.ReportRunnerService(securityToken, userName).GetReports();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> GetReportsAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetReports(securityToken, userName));
        }
        
        public System.Threading.Tasks.Task InitWithEndpointAsync(string securityToken, string userName, long loggedinUserId, string serviceEndPoint) {
            this.InitWithEndpoint(securityToken, userName, loggedinUserId, serviceEndPoint);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public byte[] GetReportDataTableAsBytes(string securityToken, string userName, Jury.Domain.Entities.Report report) {
            return this.ReportRunnerService(securityToken, userName).GetReportDataTableAsBytes(report);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetReportDataTableAsBytesAsync(string securityToken, string userName, Jury.Domain.Entities.Report report) {
            return System.Threading.Tasks.Task.FromResult(this.GetReportDataTableAsBytes(securityToken, userName, report));
        }
        
        public void SavePreferenceID(string securityToken, string userName, string key, string value, long userId) {
            this.UserPreferenceManagementService(securityToken, userName).SavePreference(key, value, userId);
        }
        
        public System.Threading.Tasks.Task SavePreferenceIDAsync(string securityToken, string userName, string key, string value, long userId) {
            this.SavePreferenceID(securityToken, userName, key, value, userId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public string GetPreferenceID(string securityToken, string userName, string key, long userId) {
            return this.UserPreferenceManagementService(securityToken, userName).GetPreference(key, userId);
        }
        
        public System.Threading.Tasks.Task<string> GetPreferenceIDAsync(string securityToken, string userName, string key, long userId) {
            return System.Threading.Tasks.Task.FromResult(this.GetPreferenceID(securityToken, userName, key, userId));
        }
        
        public void SavePreference(string securityToken, string userName, string key, string value) {
            this.UserPreferenceManagementService(securityToken, userName).SavePreference(key, value);
        }
        
        public System.Threading.Tasks.Task SavePreferenceAsync(string securityToken, string userName, string key, string value) {
            this.SavePreference(securityToken, userName, key, value);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void SavePreferenceCat(string securityToken, string userName, string key, string value, string category) {
            this.UserPreferenceManagementService(securityToken, userName).SavePreference(key, value, category);
        }
        
        public System.Threading.Tasks.Task SavePreferenceCatAsync(string securityToken, string userName, string key, string value, string category) {
            this.SavePreferenceCat(securityToken, userName, key, value, category);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public string GetPreference(string securityToken, string userName, string key) {
            return this.UserPreferenceManagementService(securityToken, userName).GetPreference(key);
        }
        
        public System.Threading.Tasks.Task<string> GetPreferenceAsync(string securityToken, string userName, string key) {
            return System.Threading.Tasks.Task.FromResult(this.GetPreference(securityToken, userName, key));
        }
        
        public string GetUserLocationPreference(string securityToken, string userName) {
            return this.UserPreferenceManagementService(securityToken, userName).GetUserLocationPreference();
        }
        
        public System.Threading.Tasks.Task<string> GetUserLocationPreferenceAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetUserLocationPreference(securityToken, userName));
        }
        
        public void SaveUserLocationPreference(string securityToken, string userName, string value) {
            this.UserPreferenceManagementService(securityToken, userName).SaveUserLocationPreference(value);
        }
        
        public System.Threading.Tasks.Task SaveUserLocationPreferenceAsync(string securityToken, string userName, string value) {
            this.SaveUserLocationPreference(securityToken, userName, value);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Threading.Tasks.Task InitAsync(string securityToken, string userName, long loggedinUserId) {
            this.Init(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void RenumberPoolJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.VenireService(securityToken, userName).RenumberPoolJurors(pool);
        }
        
        public System.Threading.Tasks.Task RenumberPoolJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.RenumberPoolJurors(securityToken, userName, pool);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public int GetMaxJurorNumberForPool(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return this.VenireService(securityToken, userName).GetMaxJurorNumberForPool(pool);
        }
        
        public System.Threading.Tasks.Task<int> GetMaxJurorNumberForPoolAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return System.Threading.Tasks.Task.FromResult(this.GetMaxJurorNumberForPool(securityToken, userName, pool));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Audit> GetAuditsByTableNameAndIds(string securityToken, string userName, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables) {
            return this.VenireService(securityToken, userName).GetAuditsByTableNameAndIds(tables);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> GetAuditsByTableNameAndIdsAsync(string securityToken, string userName, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables) {
            return System.Threading.Tasks.Task.FromResult(this.GetAuditsByTableNameAndIds(securityToken, userName, tables));
        }
        
        public Jury.Domain.Entities.Pool UpdateJurorMiles(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return this.VenireService(securityToken, userName).UpdateJurorMiles(pool);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> UpdateJurorMilesAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return System.Threading.Tasks.Task.FromResult(this.UpdateJurorMiles(securityToken, userName, pool));
        }
        
        public void UpdateCheckoutInfoOnJuror(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror pj) {
            this.VenireService(securityToken, userName).UpdateCheckoutInfoOnJuror(pj);
        }
        
        public System.Threading.Tasks.Task UpdateCheckoutInfoOnJurorAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror pj) {
            this.UpdateCheckoutInfoOnJuror(securityToken, userName, pj);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> GetPoolJurorsFromDebitCardId(string securityToken, string userName, string debitcardid) {
            return this.VenireService(securityToken, userName).GetPoolJurorsFromDebitCardId(debitcardid);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> GetPoolJurorsFromDebitCardIdAsync(string securityToken, string userName, string debitcardid) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolJurorsFromDebitCardId(securityToken, userName, debitcardid));
        }
        
        public bool JurorOnPanelOrRecentlyCheckedIn(string securityToken, string userName, Jury.Domain.Entities.PoolJuror pj) {
            return this.VenireService(securityToken, userName).JurorOnPanelOrRecentlyCheckedIn(pj);
        }
        
        public System.Threading.Tasks.Task<bool> JurorOnPanelOrRecentlyCheckedInAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror pj) {
            return System.Threading.Tasks.Task.FromResult(this.JurorOnPanelOrRecentlyCheckedIn(securityToken, userName, pj));
        }
        
        public bool IsPoolInJurorsJurisdictionAndDistrict(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.Juror juror) {
            return this.VenireService(securityToken, userName).IsPoolInJurorsJurisdictionAndDistrict(pool, juror);
        }
        
        public System.Threading.Tasks.Task<bool> IsPoolInJurorsJurisdictionAndDistrictAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.Juror juror) {
            return System.Threading.Tasks.Task.FromResult(this.IsPoolInJurorsJurisdictionAndDistrict(securityToken, userName, pool, juror));
        }
        
        public long GetPoolTypeFromPoolJurorID(string securityToken, string userName, long poolJurorId) {
            return this.VenireService(securityToken, userName).GetPoolTypeFromPoolJurorID(poolJurorId);
        }
        
        public System.Threading.Tasks.Task<long> GetPoolTypeFromPoolJurorIDAsync(string securityToken, string userName, long poolJurorId) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolTypeFromPoolJurorID(securityToken, userName, poolJurorId));
        }
        
        public Jury.Domain.Entities.Pool GetPoolForPanel(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, Jury.Domain.Entities.Panel panel) {
            return this.PanelManagementService(securityToken, userName).GetPool(Id, loadLevel, panel);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolForPanelAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, Jury.Domain.Entities.Panel panel) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolForPanel(securityToken, userName, Id, loadLevel, panel));
        }
        
        public void ImportQuestionnaire(string securityToken, string userName, Jury.Domain.DTOs.QuestionnaireDTO dto) {
            this.QuestionnaireManagementService(securityToken, userName).ImportQuestionnaire(dto);
        }
        
        public System.Threading.Tasks.Task ImportQuestionnaireAsync(string securityToken, string userName, Jury.Domain.DTOs.QuestionnaireDTO dto) {
            this.ImportQuestionnaire(securityToken, userName, dto);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<long> GetCheckedInJurorIds(string securityToken, string userName, Jury.Domain.Entities.Panel panel, Jury.Domain.Entities.PanelAttendance pa) {
            return this.VenireService(securityToken, userName).GetCheckedInJurorIds(panel, pa);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetCheckedInJurorIdsAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel, Jury.Domain.Entities.PanelAttendance pa) {
            return System.Threading.Tasks.Task.FromResult(this.GetCheckedInJurorIds(securityToken, userName, panel, pa));
        }
        
        public Jury.Domain.Entities.PaymentCalculationParams GetPoolJurorsForPayment(string securityToken, string userName, Jury.Domain.Entities.PaymentCalculationParams parms) {
            // The calculation reads FeeCalculation's fees, pool types and settings, which the service's Init loads.
            this.FeeCalculationService(securityToken, userName);
            return this.VenireService(securityToken, userName).GetPoolJurorsForPayment(parms);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCalculationParams> GetPoolJurorsForPaymentAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCalculationParams parms) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolJurorsForPayment(securityToken, userName, parms));
        }
        
        public Jury.Domain.Entities.PJParm GetPJInfo(string securityToken, string userName, Jury.Domain.Entities.PJParm param) {
            return this.VenireService(securityToken, userName).GetPJInfo(param);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PJParm> GetPJInfoAsync(string securityToken, string userName, Jury.Domain.Entities.PJParm param) {
            return System.Threading.Tasks.Task.FromResult(this.GetPJInfo(securityToken, userName, param));
        }
        
        public void MovePanelAttendanceDates(string securityToken, string userName, Jury.Domain.Entities.PanelJuror sourcePanelJuror, Jury.Domain.Entities.PanelJuror destinationPanelJuror) {
            this.VenireService(securityToken, userName).MovePanelAttendanceDates(sourcePanelJuror, destinationPanelJuror);
        }
        
        public System.Threading.Tasks.Task MovePanelAttendanceDatesAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror sourcePanelJuror, Jury.Domain.Entities.PanelJuror destinationPanelJuror) {
            this.MovePanelAttendanceDates(securityToken, userName, sourcePanelJuror, destinationPanelJuror);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void MoveAttendanceDates(string securityToken, string userName, Jury.Domain.Entities.PoolJuror sourcePoolJuror, Jury.Domain.Entities.PoolJuror destinationPoolJuror) {
            this.VenireService(securityToken, userName).MoveAttendanceDates(sourcePoolJuror, destinationPoolJuror);
        }
        
        public System.Threading.Tasks.Task MoveAttendanceDatesAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror sourcePoolJuror, Jury.Domain.Entities.PoolJuror destinationPoolJuror) {
            this.MoveAttendanceDates(securityToken, userName, sourcePoolJuror, destinationPoolJuror);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> GetAddressChecksForJuror(string securityToken, string userName, long jurorId) {
            return this.VenireService(securityToken, userName).GetAddressChecksForJuror(jurorId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> GetAddressChecksForJurorAsync(string securityToken, string userName, long jurorId) {
            return System.Threading.Tasks.Task.FromResult(this.GetAddressChecksForJuror(securityToken, userName, jurorId));
        }
        
        public Jury.Domain.Entities.DPVLookupResult ValidateDPVAddress(string securityToken, string userName, Jury.Domain.Entities.DPVLookupResult result) {
            return this.VenireService(securityToken, userName).ValidateDPVAddress(result);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DPVLookupResult> ValidateDPVAddressAsync(string securityToken, string userName, Jury.Domain.Entities.DPVLookupResult result) {
            return System.Threading.Tasks.Task.FromResult(this.ValidateDPVAddress(securityToken, userName, result));
        }
        
        public Jury.Domain.Entities.AddressLookupResult ValidateAddresses(string securityToken, string userName, Jury.Domain.Entities.AddressLookupResult lookup) {
            return this.VenireService(securityToken, userName).ValidateAddresses(lookup);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressLookupResult> ValidateAddressesAsync(string securityToken, string userName, Jury.Domain.Entities.AddressLookupResult lookup) {
            return System.Threading.Tasks.Task.FromResult(this.ValidateAddresses(securityToken, userName, lookup));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Juror> ValidateAddressesByJurors(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.Juror> jurors) {
            return this.VenireService(securityToken, userName).ValidateAddresses(jurors);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> ValidateAddressesByJurorsAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.Juror> jurors) {
            return System.Threading.Tasks.Task.FromResult(this.ValidateAddressesByJurors(securityToken, userName, jurors));
        }
        
        public Jury.Domain.Entities.Pool ValidateAddressesByPool(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return this.VenireService(securityToken, userName).ValidateAddresses(pool);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> ValidateAddressesByPoolAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return System.Threading.Tasks.Task.FromResult(this.ValidateAddressesByPool(securityToken, userName, pool));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup> GetReportingGroups(string securityToken, string userName) {
            return this.VenireService(securityToken, userName).GetReportingGroups();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup>> GetReportingGroupsAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetReportingGroups(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup> GetReportingGroupsAll(string securityToken, string userName) {
            return this.VenireService(securityToken, userName).GetReportingGroupsAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup>> GetReportingGroupsAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetReportingGroupsAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup> GetReportingGroupsByDate(string securityToken, string userName, System.DateTime date) {
            return this.VenireService(securityToken, userName).GetReportingGroups(date);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup>> GetReportingGroupsByDateAsync(string securityToken, string userName, System.DateTime date) {
            return System.Threading.Tasks.Task.FromResult(this.GetReportingGroupsByDate(securityToken, userName, date));
        }
        
        public Jury.Domain.Entities.Pool DrawJurors(string securityToken, string userName, Jury.Domain.Entities.Pool inPool) {
            return this.VenireService(securityToken, userName).DrawJurors(inPool);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> DrawJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool inPool) {
            return System.Threading.Tasks.Task.FromResult(this.DrawJurors(securityToken, userName, inPool));
        }
        
        public Jury.Domain.Entities.Pool LoadJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return this.VenireService(securityToken, userName).LoadJurors(pool);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> LoadJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            return System.Threading.Tasks.Task.FromResult(this.LoadJurors(securityToken, userName, pool));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> SearchPools(string securityToken, string userName, Jury.Domain.Entities.PoolSearchFilter filter) {
            return this.VenireService(securityToken, userName).SearchPools(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> SearchPoolsAsync(string securityToken, string userName, Jury.Domain.Entities.PoolSearchFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.SearchPools(securityToken, userName, filter));
        }
        
        public Jury.Domain.Entities.PoolJuror GetPoolJurorByPoolAndJurorNumber(string securityToken, string userName, long poolId, int jurorNumber) {
            return this.VenireService(securityToken, userName).GetPoolJurorByPoolAndJurorNumber(poolId, jurorNumber);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> GetPoolJurorByPoolAndJurorNumberAsync(string securityToken, string userName, long poolId, int jurorNumber) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolJurorByPoolAndJurorNumber(securityToken, userName, poolId, jurorNumber));
        }
        
        public void AddCustomHistoryForPool(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.History history) {
            this.VenireService(securityToken, userName).AddCustomHistoryForPool(pool, history);
        }
        
        public System.Threading.Tasks.Task AddCustomHistoryForPoolAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.History history) {
            this.AddCustomHistoryForPool(securityToken, userName, pool, history);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void AddCustomHistoryForJurors(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> jurors, Jury.Domain.Entities.History history) {
            this.VenireService(securityToken, userName).AddCustomHistoryForJurors(jurors, history);
        }
        
        public System.Threading.Tasks.Task AddCustomHistoryForJurorsAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> jurors, Jury.Domain.Entities.History history) {
            this.AddCustomHistoryForJurors(securityToken, userName, jurors, history);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> GetBasicAttendancesForPool(string securityToken, string userName, long poolId) {
            return this.VenireService(securityToken, userName).GetBasicAttendancesForPool(poolId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> GetBasicAttendancesForPoolAsync(string securityToken, string userName, long poolId) {
            return System.Threading.Tasks.Task.FromResult(this.GetBasicAttendancesForPool(securityToken, userName, poolId));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> GetJurorAttendancesForPool(string securityToken, string userName, long poolId, long poolJurorId) {
            return this.VenireService(securityToken, userName).GetJurorAttendancesForPool(poolId, poolJurorId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> GetJurorAttendancesForPoolAsync(string securityToken, string userName, long poolId, long poolJurorId) {
            return System.Threading.Tasks.Task.FromResult(this.GetJurorAttendancesForPool(securityToken, userName, poolId, poolJurorId));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> SearchCaseEvents(string securityToken, string userName, Jury.Domain.Entities.CaseEventFilter filter) {
            return this.VenireService(securityToken, userName).SearchCaseEvents(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> SearchCaseEventsAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEventFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.SearchCaseEvents(securityToken, userName, filter));
        }
        
        public void UpdatePanelIdOnCaseEvent(string securityToken, string userName, Jury.Domain.Entities.CaseEvent ce) {
            this.VenireService(securityToken, userName).UpdatePanelIdOnCaseEvent(ce);
        }
        
        public System.Threading.Tasks.Task UpdatePanelIdOnCaseEventAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent ce) {
            this.UpdatePanelIdOnCaseEvent(securityToken, userName, ce);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void CheckToCreateAddressCheckRecords(string securityToken, string userName) {
            this.VenireService(securityToken, userName).CheckToCreateAddressCheckRecords();
        }
        
        public System.Threading.Tasks.Task CheckToCreateAddressCheckRecordsAsync(string securityToken, string userName) {
            this.CheckToCreateAddressCheckRecords(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void SubmitAddressCheckRecordsToNCOAService(string securityToken, string userName) {
            this.VenireService(securityToken, userName).SubmitAddressCheckRecordsToNCOAService();
        }
        
        public System.Threading.Tasks.Task SubmitAddressCheckRecordsToNCOAServiceAsync(string securityToken, string userName) {
            this.SubmitAddressCheckRecordsToNCOAService(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void ProcessAddressCheckResults(string securityToken, string userName) {
            this.VenireService(securityToken, userName).ProcessAddressCheckResults();
        }
        
        public System.Threading.Tasks.Task ProcessAddressCheckResultsAsync(string securityToken, string userName) {
            this.ProcessAddressCheckResults(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void ProcesssDPVAddressCheckResults(string securityToken, string userName) {
            this.VenireService(securityToken, userName).ProcesssDPVAddressCheckResults();
        }
        
        public System.Threading.Tasks.Task ProcesssDPVAddressCheckResultsAsync(string securityToken, string userName) {
            this.ProcesssDPVAddressCheckResults(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public int GetPostPoneCountForDay(string securityToken, string userName, System.DateTime date, string excludeJurorIDs) {
            return this.VenireService(securityToken, userName).GetPostPoneCountForDay(date, excludeJurorIDs);
        }
        
        public System.Threading.Tasks.Task<int> GetPostPoneCountForDayAsync(string securityToken, string userName, System.DateTime date, string excludeJurorIDs) {
            return System.Threading.Tasks.Task.FromResult(this.GetPostPoneCountForDay(securityToken, userName, date, excludeJurorIDs));
        }
        
        public Jury.Domain.Entities.Pool GetPoolLoadFullOption(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, bool loadFullJurors) {
            return this.PanelManagementService(securityToken, userName).GetPool(Id, loadLevel, loadFullJurors);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolLoadFullOptionAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, bool loadFullJurors) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolLoadFullOption(securityToken, userName, Id, loadLevel, loadFullJurors));
        }
        
        public Jury.Domain.Entities.Pool GetPoolForJuror(string securityToken, string userName, long Id, long jurorId, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return this.PanelManagementService(securityToken, userName).GetPoolForJuror(Id, jurorId, loadLevel);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolForJurorAsync(string securityToken, string userName, long Id, long jurorId, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolForJuror(securityToken, userName, Id, jurorId, loadLevel));
        }
        
        public Jury.Domain.Entities.Panel DrawPanelJurors(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            return this.PanelManagementService(securityToken, userName).DrawJurors(panel);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> DrawPanelJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            return System.Threading.Tasks.Task.FromResult(this.DrawPanelJurors(securityToken, userName, panel));
        }
        
        public Jury.Domain.Entities.Panel LoadPanelJurors(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            return this.PanelManagementService(securityToken, userName).LoadJurors(panel);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> LoadPanelJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            return System.Threading.Tasks.Task.FromResult(this.LoadPanelJurors(securityToken, userName, panel));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Panel> SearchPanels(string securityToken, string userName, Jury.Domain.Entities.PanelSearchFilter filter) {
            return this.PanelManagementService(securityToken, userName).SearchPanels(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> SearchPanelsAsync(string securityToken, string userName, Jury.Domain.Entities.PanelSearchFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.SearchPanels(securityToken, userName, filter));
        }
        
        public void ReportParameterDelete(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            this.ReportParameterService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task ReportParameterDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            this.ReportParameterDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.ReportParameter ReportParameterAdd(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return this.ReportParameterService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterAddAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return System.Threading.Tasks.Task.FromResult(this.ReportParameterAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.ReportParameter ReportParameterById(string securityToken, string userName, long Id) {
            return this.ReportParameterService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.ReportParameterById(securityToken, userName, Id));
        }
        
        public void ReportParameterInit(string securityToken, string userName, long loggedinUserId) {
            this.ReportParameterService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task ReportParameterInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.ReportParameterInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Right> RightGetAll(string securityToken, string userName) {
            return this.RightService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Right>> RightGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RightGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Right> RightGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.RightService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Right>> RightGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RightGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Right RightModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return this.RightService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return System.Threading.Tasks.Task.FromResult(this.RightModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Right RightModify(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return this.RightService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return System.Threading.Tasks.Task.FromResult(this.RightModify(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Pool GetPool(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return this.PanelManagementService(securityToken, userName).GetPool(Id, loadLevel);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return System.Threading.Tasks.Task.FromResult(this.GetPool(securityToken, userName, Id, loadLevel));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> GetPoolsByPaymentBatch(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return this.PanelManagementService(securityToken, userName).GetPoolsByPaymentBatch(paymentBatch, loadLevel);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> GetPoolsByPaymentBatchAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolsByPaymentBatch(securityToken, userName, paymentBatch, loadLevel));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> GetPoolsByPaymentFilter(string securityToken, string userName, Jury.Domain.Entities.OutstandingPaymentFilter filter, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return this.PanelManagementService(securityToken, userName).GetPoolsByPaymentFilter(filter, loadLevel);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> GetPoolsByPaymentFilterAsync(string securityToken, string userName, Jury.Domain.Entities.OutstandingPaymentFilter filter, Jury.Domain.Entities.PoolLoadLevel loadLevel) {
            return System.Threading.Tasks.Task.FromResult(this.GetPoolsByPaymentFilter(securityToken, userName, filter, loadLevel));
        }
        
        public Jury.Domain.Entities.PanelJuror GetPanelJurorByPanelAndSeat(string securityToken, string userName, long panelId, int seat) {
            return this.PanelManagementService(securityToken, userName).GetPanelJurorByPanelAndSeat(panelId, seat);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> GetPanelJurorByPanelAndSeatAsync(string securityToken, string userName, long panelId, int seat) {
            return System.Threading.Tasks.Task.FromResult(this.GetPanelJurorByPanelAndSeat(securityToken, userName, panelId, seat));
        }
        
        public long GetCurrentPoolJuror(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> pjs) {
            return this.JurorManagementService(securityToken, userName).GetCurrentPoolJuror(pjs);
        }
        
        public System.Threading.Tasks.Task<long> GetCurrentPoolJurorAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> pjs) {
            return System.Threading.Tasks.Task.FromResult(this.GetCurrentPoolJuror(securityToken, userName, pjs));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> GetLastPoolJurorsForJuror(string securityToken, string userName, long jurorID) {
            return this.JurorManagementService(securityToken, userName).GetLastPoolJurorsForJuror(jurorID);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> GetLastPoolJurorsForJurorAsync(string securityToken, string userName, long jurorID) {
            return System.Threading.Tasks.Task.FromResult(this.GetLastPoolJurorsForJuror(securityToken, userName, jurorID));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ExcuseQueueItem> GetItemsInExcuseQueue(string securityToken, string userName, Jury.Domain.Entities.ExcuseQueueFilter filter) {
            return this.JurorManagementService(securityToken, userName).GetItemsInExcuseQueue(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ExcuseQueueItem>> GetItemsInExcuseQueueAsync(string securityToken, string userName, Jury.Domain.Entities.ExcuseQueueFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.GetItemsInExcuseQueue(securityToken, userName, filter));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Juror> GetJurorsBySearchFilter(string securityToken, string userName, Jury.Domain.Entities.JurorSearchFilter filter) {
            return this.JurorManagementService(securityToken, userName).GetJurorsBySearchFilter(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> GetJurorsBySearchFilterAsync(string securityToken, string userName, Jury.Domain.Entities.JurorSearchFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.GetJurorsBySearchFilter(securityToken, userName, filter));
        }
        
        public Jury.Domain.Entities.Juror SaveJuror(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            return this.JurorManagementService(securityToken, userName).SaveJuror(juror);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> SaveJurorAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            return System.Threading.Tasks.Task.FromResult(this.SaveJuror(securityToken, userName, juror));
        }
        
        public void AddHistory(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            this.JurorManagementService(securityToken, userName).AddHistory(juror);
        }
        
        public System.Threading.Tasks.Task AddHistoryAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            this.AddHistory(securityToken, userName, juror);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void ReportWasEmailedorPrinted(string securityToken, string userName, Jury.Domain.Entities.Report report, bool emailed) {
            this.JurorManagementService(securityToken, userName).ReportWasEmailedorPrinted(report, emailed);
        }
        
        public System.Threading.Tasks.Task ReportWasEmailedorPrintedAsync(string securityToken, string userName, Jury.Domain.Entities.Report report, bool emailed) {
            this.ReportWasEmailedorPrinted(securityToken, userName, report, emailed);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateLastSummonedDate(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.JurorManagementService(securityToken, userName).UpdateLastSummonedDate(pool);
        }
        
        public System.Threading.Tasks.Task UpdateLastSummonedDateAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.UpdateLastSummonedDate(securityToken, userName, pool);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateLastServedDate(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            this.JurorManagementService(securityToken, userName).UpdateLastServedDate(panel);
        }
        
        public System.Threading.Tasks.Task UpdateLastServedDateAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel) {
            this.UpdateLastServedDate(securityToken, userName, panel);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateTextStatus(string securityToken, string userName, string MessageSid, string SmsStatus) {
            this.JurorManagementService(securityToken, userName).UpdateTextStatus(MessageSid, SmsStatus);
        }
        
        public System.Threading.Tasks.Task UpdateTextStatusAsync(string securityToken, string userName, string MessageSid, string SmsStatus) {
            this.UpdateTextStatus(securityToken, userName, MessageSid, SmsStatus);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> SearchPaymentBatches(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return this.PaymentService(securityToken, userName).SearchPaymentBatches(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> SearchPaymentBatchesAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.SearchPaymentBatches(securityToken, userName, filter));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> SearchPaymentChecks(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return this.PaymentService(securityToken, userName).SearchPaymentChecks(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> SearchPaymentChecksAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.SearchPaymentChecks(securityToken, userName, filter));
        }
        
        public Jury.Domain.Entities.PaymentBatch ProcessPaymentBatch(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch) {
            return this.PaymentService(securityToken, userName).ProcessPaymentBatch(paymentBatch);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> ProcessPaymentBatchAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch) {
            return System.Threading.Tasks.Task.FromResult(this.ProcessPaymentBatch(securityToken, userName, paymentBatch));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> ImportChecks(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> checks) {
            return this.PaymentService(securityToken, userName).ImportChecks(checks);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck>> ImportChecksAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> checks) {
            return System.Threading.Tasks.Task.FromResult(this.ImportChecks(securityToken, userName, checks));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> Reconcile(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> checks) {
            return this.PaymentService(securityToken, userName).Reconcile(checks);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile>> ReconcileAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> checks) {
            return System.Threading.Tasks.Task.FromResult(this.Reconcile(securityToken, userName, checks));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.UnclaimedCheck> SearchUnclaimedChecks(string securityToken, string userName, Jury.Domain.Entities.UnclaimedChecksFilter filter) {
            return this.PaymentService(securityToken, userName).SearchUnclaimedChecks(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UnclaimedCheck>> SearchUnclaimedChecksAsync(string securityToken, string userName, Jury.Domain.Entities.UnclaimedChecksFilter filter) {
            return System.Threading.Tasks.Task.FromResult(this.SearchUnclaimedChecks(securityToken, userName, filter));
        }
        
        public long GetCloseOutId(string securityToken, string userName, long cashierId, System.DateTime date) {
            return this.PaymentService(securityToken, userName).GetCloseOutId(cashierId, date);
        }
        
        public System.Threading.Tasks.Task<long> GetCloseOutIdAsync(string securityToken, string userName, long cashierId, System.DateTime date) {
            return System.Threading.Tasks.Task.FromResult(this.GetCloseOutId(securityToken, userName, cashierId, date));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> GetCloseOuts(string securityToken, string userName, System.DateTime date) {
            return this.PaymentService(securityToken, userName).GetCloseOuts(date);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> GetCloseOutsAsync(string securityToken, string userName, System.DateTime date) {
            return System.Threading.Tasks.Task.FromResult(this.GetCloseOuts(securityToken, userName, date));
        }
        
        public Jury.Domain.Entities.CloseOutReturn GetCloseOutPayments(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return this.PaymentService(securityToken, userName).GetCloseOutPayments(closeout);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOutReturn> GetCloseOutPaymentsAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return System.Threading.Tasks.Task.FromResult(this.GetCloseOutPayments(securityToken, userName, closeout));
        }
        
        public Jury.Domain.Entities.CloseOut SetSystemPaymentsForCloseout(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return this.PaymentService(securityToken, userName).SetSystemPaymentsForCloseout(closeout);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetSystemPaymentsForCloseoutAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout) {
            return System.Threading.Tasks.Task.FromResult(this.SetSystemPaymentsForCloseout(securityToken, userName, closeout));
        }
        
        public Jury.Domain.Entities.CloseOut SetSystemPaymentsForCloseout2(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, System.Collections.Generic.List<Jury.Domain.Entities.CloseOutPayment> payments) {
            return this.PaymentService(securityToken, userName).SetSystemPaymentsForCloseout(closeout, payments);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetSystemPaymentsForCloseout2Async(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, System.Collections.Generic.List<Jury.Domain.Entities.CloseOutPayment> payments) {
            return System.Threading.Tasks.Task.FromResult(this.SetSystemPaymentsForCloseout2(securityToken, userName, closeout, payments));
        }
        
        public Jury.Domain.Entities.CloseOut SetCloseoutReconciled(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, bool reconciled, bool isSupervisor) {
            return this.PaymentService(securityToken, userName).SetCloseoutReconciled(closeout, reconciled, isSupervisor);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetCloseoutReconciledAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, bool reconciled, bool isSupervisor) {
            return System.Threading.Tasks.Task.FromResult(this.SetCloseoutReconciled(securityToken, userName, closeout, reconciled, isSupervisor));
        }
        
        public void ImportJurors(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurorStages) {
            this.ImportService(securityToken, userName).ImportJurors(jurorStages);
        }
        
        public System.Threading.Tasks.Task ImportJurorsAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurorStages) {
            this.ImportJurors(securityToken, userName, jurorStages);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> GetStageJurors(string securityToken, string userName, int limit) {
            return this.ImportService(securityToken, userName).GetStageJurors(limit);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> GetStageJurorsAsync(string securityToken, string userName, int limit) {
            return System.Threading.Tasks.Task.FromResult(this.GetStageJurors(securityToken, userName, limit));
        }
        
        public void ImportJuror(string securityToken, string userName, Jury.Domain.Entities.JurorStage jurorStage) {
            this.ImportService(securityToken, userName).ImportJuror(jurorStage);
        }
        
        public System.Threading.Tasks.Task ImportJurorAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage jurorStage) {
            this.ImportJuror(securityToken, userName, jurorStage);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.ImportSubmission ImportJurorsWithSubmission(string securityToken, string userName, Jury.Domain.Entities.ImportSubmission importSubmission) {
            return this.ImportService(securityToken, userName).ImportJurors(importSubmission);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ImportSubmission> ImportJurorsWithSubmissionAsync(string securityToken, string userName, Jury.Domain.Entities.ImportSubmission importSubmission) {
            return System.Threading.Tasks.Task.FromResult(this.ImportJurorsWithSubmission(securityToken, userName, importSubmission));
        }
        
        public void DeleteAllJurorStages(string securityToken, string userName) {
            this.ImportService(securityToken, userName).DeleteAllJurorStages();
        }
        
        public System.Threading.Tasks.Task DeleteAllJurorStagesAsync(string securityToken, string userName) {
            this.DeleteAllJurorStages(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> GetImportLogInfo(string securityToken, string userName, Jury.Domain.Entities.FilterLogInfo filter) {
            return this.ImportService(securityToken, userName).GetImportLogInfo(filter);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> GetImportLogInfoAsync(string securityToken, string userName, Jury.Domain.Entities.FilterLogInfo filter) {
            return System.Threading.Tasks.Task.FromResult(this.GetImportLogInfo(securityToken, userName, filter));
        }
        
        public void AddToJurorStage(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurors) {
            this.ImportService(securityToken, userName).AddToJurorStage(jurors);
        }
        
        public System.Threading.Tasks.Task AddToJurorStageAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurors) {
            this.AddToJurorStage(securityToken, userName, jurors);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Seeds GetSeeds(string securityToken, string userName) {
            return this.RandomService(securityToken, userName).GetSeeds();
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Seeds> GetSeedsAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetSeeds(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> GetQuestionnaires(string securityToken, string userName) {
            return this.QuestionnaireManagementService(securityToken, userName).GetQuestionnaires();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> GetQuestionnairesAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetQuestionnaires(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> GetQuestionnaireItems(string securityToken, string userName, long id) {
            return this.QuestionnaireManagementService(securityToken, userName).GetQuestionnaireItems(id);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> GetQuestionnaireItemsAsync(string securityToken, string userName, long id) {
            return System.Threading.Tasks.Task.FromResult(this.GetQuestionnaireItems(securityToken, userName, id));
        }
        
        public void SaveQuestionnaireResponses(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> responses) {
            this.QuestionnaireManagementService(securityToken, userName).SaveQuestionnaireResponses(responses);
        }
        
        public System.Threading.Tasks.Task SaveQuestionnaireResponsesAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> responses) {
            this.SaveQuestionnaireResponses(securityToken, userName, responses);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void DoWork(string securityToken, string userName) {
            this.JuryWindowsService(securityToken, userName).DoWork();
        }
        
        public System.Threading.Tasks.Task DoWorkAsync(string securityToken, string userName) {
            this.DoWork(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void SendAttendanceLetterToJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.JuryWindowsService(securityToken, userName).SendAttendanceLetterToJurors(pool);
        }
        
        public System.Threading.Tasks.Task SendAttendanceLetterToJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.SendAttendanceLetterToJurors(securityToken, userName, pool);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void SendReportingStatus(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.JuryWindowsService(securityToken, userName).SendReportingStatus(pool);
        }
        
        public System.Threading.Tasks.Task SendReportingStatusAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool) {
            this.SendReportingStatus(securityToken, userName, pool);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void RunServiceMethod(string securityToken, string userName, string method) {
            this.JuryWindowsService(securityToken, userName).RunServiceMethod(method);
        }
        
        public System.Threading.Tasks.Task RunServiceMethodAsync(string securityToken, string userName, string method) {
            this.RunServiceMethod(securityToken, userName, method);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ZipCode> ZipCodeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.ZipCodeService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ZipCode>> ZipCodeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.ZipCodeGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.ZipCode ZipCodeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return this.ZipCodeService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return System.Threading.Tasks.Task.FromResult(this.ZipCodeModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.ZipCode ZipCodeModify(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return this.ZipCodeService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return System.Threading.Tasks.Task.FromResult(this.ZipCodeModify(securityToken, userName, entity));
        }
        
        public void ZipCodeDelete(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            this.ZipCodeService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task ZipCodeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            this.ZipCodeDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.ZipCode ZipCodeAdd(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return this.ZipCodeService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeAddAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity) {
            return System.Threading.Tasks.Task.FromResult(this.ZipCodeAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.ZipCode ZipCodeById(string securityToken, string userName, long Id) {
            return this.ZipCodeService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.ZipCodeById(securityToken, userName, Id));
        }
        
        public void ZipCodeInit(string securityToken, string userName, long loggedinUserId) {
            this.ZipCodeService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task ZipCodeInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.ZipCodeInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Threading.Tasks.Task<string> GetWCFSiteVersionAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetWCFSiteVersion(securityToken, userName));
        }
        
        public void CheckCaseFee(string securityToken, string userName, Jury.Domain.Entities.CaseFee fee) {
            this.FeeCalculationService(securityToken, userName).CheckCaseFee(fee);
        }
        
        public System.Threading.Tasks.Task CheckCaseFeeAsync(string securityToken, string userName, Jury.Domain.Entities.CaseFee fee) {
            this.CheckCaseFee(securityToken, userName, fee);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateCaseFees(string securityToken, string userName, Jury.Domain.Entities.Case caseitem) {
            this.FeeCalculationService(securityToken, userName).UpdateCaseFees(caseitem);
        }
        
        public System.Threading.Tasks.Task UpdateCaseFeesAsync(string securityToken, string userName, Jury.Domain.Entities.Case caseitem) {
            this.UpdateCaseFees(securityToken, userName, caseitem);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateCaseFee(string securityToken, string userName, Jury.Domain.Entities.Case caseitem, Jury.Domain.Entities.CaseFee caseFee) {
            this.FeeCalculationService(securityToken, userName).UpdateCaseFee(caseitem, caseFee);
        }
        
        public System.Threading.Tasks.Task UpdateCaseFeeAsync(string securityToken, string userName, Jury.Domain.Entities.Case caseitem, Jury.Domain.Entities.CaseFee caseFee) {
            this.UpdateCaseFee(securityToken, userName, caseitem, caseFee);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void ImportFee(string securityToken, string userName, Jury.Domain.DTOs.FeeDTO dto, bool importGLs) {
            this.FeeCalculationService(securityToken, userName).ImportFee(dto, importGLs);
        }
        
        public System.Threading.Tasks.Task ImportFeeAsync(string securityToken, string userName, Jury.Domain.DTOs.FeeDTO dto, bool importGLs) {
            this.ImportFee(securityToken, userName, dto, importGLs);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void Refresh(string securityToken, string userName) {
            this.FeeCalculationService(securityToken, userName).Refresh();
        }
        
        public System.Threading.Tasks.Task RefreshAsync(string securityToken, string userName) {
            this.Refresh(securityToken, userName);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Fee> GetFees(string securityToken, string userName) {
            return this.FeeCalculationService(securityToken, userName).GetFees();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> GetFeesAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GetFees(securityToken, userName));
        }
        
        public byte[] GetImageByDocumentImage(string securityToken, string userName, Jury.Domain.Entities.DocumentImage image) {
            return this.ImageManagementService(securityToken, userName).GetImage(image);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageByDocumentImageAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage image) {
            return System.Threading.Tasks.Task.FromResult(this.GetImageByDocumentImage(securityToken, userName, image));
        }
        
        public byte[] GetImageByInterface(string securityToken, string userName, object image) {
            return this.ImageManagementService(securityToken, userName).GetImage(((Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImage)image));
        }
        
        public System.Threading.Tasks.Task<byte[]> GetImageByInterfaceAsync(string securityToken, string userName, object image) {
            return System.Threading.Tasks.Task.FromResult(this.GetImageByInterface(securityToken, userName, image));
        }
        
        public void SaveDocumentImagesByCase(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            this.ImageManagementService(securityToken, userName).SaveDocumentImages(juror);
        }
        
        public System.Threading.Tasks.Task SaveDocumentImagesByCaseAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror) {
            this.SaveDocumentImagesByCase(securityToken, userName, juror);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void SaveDocumentImagesByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            this.ImageManagementService(securityToken, userName).SaveDocumentImages(doc);
        }
        
        public System.Threading.Tasks.Task SaveDocumentImagesByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc) {
            this.SaveDocumentImagesByDocument(securityToken, userName, doc);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateImageByByteArray(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, byte[] bytes) {
            this.ImageManagementService(securityToken, userName).UpdateImage(docImage, bytes);
        }
        
        public System.Threading.Tasks.Task UpdateImageByByteArrayAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, byte[] bytes) {
            this.UpdateImageByByteArray(securityToken, userName, docImage, bytes);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateImageByFile(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, string @file) {
            this.ImageManagementService(securityToken, userName).UpdateImage(docImage, @file);
        }
        
        public System.Threading.Tasks.Task UpdateImageByFileAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, string @file) {
            this.UpdateImageByFile(securityToken, userName, docImage, @file);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateImageByInterfaceBA(string securityToken, string userName, object docImage, byte[] bytes) {
            this.ImageManagementService(securityToken, userName).UpdateImage(((Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImage)docImage), bytes);
        }
        
        public System.Threading.Tasks.Task UpdateImageByInterfaceBAAsync(string securityToken, string userName, object docImage, byte[] bytes) {
            this.UpdateImageByInterfaceBA(securityToken, userName, docImage, bytes);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void UpdateImageByInterfaceFile(string securityToken, string userName, object docImage, string @file) {
            this.ImageManagementService(securityToken, userName).UpdateImage(((Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImage)docImage), @file);
        }
        
        public System.Threading.Tasks.Task UpdateImageByInterfaceFileAsync(string securityToken, string userName, object docImage, string @file) {
            this.UpdateImageByInterfaceFile(securityToken, userName, docImage, @file);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public byte[] GetPDFByInterface(string securityToken, string userName, object doc) {
            return this.ImageManagementService(securityToken, userName).GetPDF(((Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImages)doc));
        }
        
        public System.Threading.Tasks.Task<byte[]> GetPDFByInterfaceAsync(string securityToken, string userName, object doc) {
            return System.Threading.Tasks.Task.FromResult(this.GetPDFByInterface(securityToken, userName, doc));
        }
        
        public Jury.Domain.Entities.AddressCheck AddressCheckModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return this.AddressCheckService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return System.Threading.Tasks.Task.FromResult(this.AddressCheckModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.AddressCheck AddressCheckModify(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return this.AddressCheckService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckModifyAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return System.Threading.Tasks.Task.FromResult(this.AddressCheckModify(securityToken, userName, entity));
        }
        
        public void AddressCheckDelete(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            this.AddressCheckService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task AddressCheckDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            this.AddressCheckDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.AddressCheck AddressCheckAdd(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return this.AddressCheckService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckAddAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity) {
            return System.Threading.Tasks.Task.FromResult(this.AddressCheckAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.AddressCheck AddressCheckById(string securityToken, string userName, long Id) {
            return this.AddressCheckService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.AddressCheckById(securityToken, userName, Id));
        }
        
        public void AddressCheckInit(string securityToken, string userName, long loggedinUserId) {
            this.AddressCheckService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task AddressCheckInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.AddressCheckInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Audit> AuditGetAll(string securityToken, string userName) {
            return this.AuditService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> AuditGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.AuditGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Audit> AuditGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.AuditService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> AuditGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.AuditGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Audit AuditModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return this.AuditService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return System.Threading.Tasks.Task.FromResult(this.AuditModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Audit AuditModify(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return this.AuditService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return System.Threading.Tasks.Task.FromResult(this.AuditModify(securityToken, userName, entity));
        }
        
        public void AuditDelete(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            this.AuditService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task AuditDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            this.AuditDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Audit AuditAdd(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return this.AuditService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditAddAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity) {
            return System.Threading.Tasks.Task.FromResult(this.AuditAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Audit AuditById(string securityToken, string userName, long Id) {
            return this.AuditService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.AuditById(securityToken, userName, Id));
        }
        
        public void AuditInit(string securityToken, string userName, long loggedinUserId) {
            this.AuditService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task AuditInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.AuditInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEventGetAll(string securityToken, string userName) {
            return this.CaseEventService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> CaseEventGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.CaseEventGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEventGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.CaseEventService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> CaseEventGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.CaseEventGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.CaseEvent CaseEventModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return this.CaseEventService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return System.Threading.Tasks.Task.FromResult(this.CaseEventModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.CaseEvent CaseEventModify(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return this.CaseEventService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return System.Threading.Tasks.Task.FromResult(this.CaseEventModify(securityToken, userName, entity));
        }
        
        public void CaseEventDelete(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            this.CaseEventService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task CaseEventDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            this.CaseEventDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.CaseEvent CaseEventAdd(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return this.CaseEventService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventAddAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity) {
            return System.Threading.Tasks.Task.FromResult(this.CaseEventAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.CaseEvent CaseEventById(string securityToken, string userName, long Id) {
            return this.CaseEventService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.CaseEventById(securityToken, userName, Id));
        }
        
        public void CaseEventInit(string securityToken, string userName, long loggedinUserId) {
            this.CaseEventService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task CaseEventInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.CaseEventInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> CloseOutGetAll(string securityToken, string userName) {
            return this.CloseOutService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> CloseOutGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.CloseOutGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> CloseOutGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.CloseOutService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> CloseOutGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.CloseOutGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.CloseOut CloseOutModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return this.CloseOutService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return System.Threading.Tasks.Task.FromResult(this.CloseOutModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.CloseOut CloseOutModify(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return this.CloseOutService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return System.Threading.Tasks.Task.FromResult(this.CloseOutModify(securityToken, userName, entity));
        }
        
        public void CloseOutDelete(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            this.CloseOutService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task CloseOutDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            this.CloseOutDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.CloseOut CloseOutAdd(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return this.CloseOutService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutAddAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity) {
            return System.Threading.Tasks.Task.FromResult(this.CloseOutAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.CloseOut CloseOutById(string securityToken, string userName, long Id) {
            return this.CloseOutService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.CloseOutById(securityToken, userName, Id));
        }
        
        public void CloseOutInit(string securityToken, string userName, long loggedinUserId) {
            this.CloseOutService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task CloseOutInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.CloseOutInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom> CourtRoomGetAll(string securityToken, string userName) {
            return this.CourtRoomService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom>> CourtRoomGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.CourtRoomGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom> CourtRoomGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.CourtRoomService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom>> CourtRoomGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.CourtRoomGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.CourtRoom CourtRoomModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return this.CourtRoomService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return System.Threading.Tasks.Task.FromResult(this.CourtRoomModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.CourtRoom CourtRoomModify(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return this.CourtRoomService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return System.Threading.Tasks.Task.FromResult(this.CourtRoomModify(securityToken, userName, entity));
        }
        
        public void CourtRoomDelete(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            this.CourtRoomService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task CourtRoomDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            this.CourtRoomDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.CourtRoom CourtRoomAdd(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return this.CourtRoomService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomAddAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity) {
            return System.Threading.Tasks.Task.FromResult(this.CourtRoomAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.CourtRoom CourtRoomById(string securityToken, string userName, long Id) {
            return this.CourtRoomService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.CourtRoomById(securityToken, userName, Id));
        }
        
        public void CourtRoomInit(string securityToken, string userName, long loggedinUserId) {
            this.CourtRoomService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task CourtRoomInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.CourtRoomInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Document> DocumentGetAll(string securityToken, string userName) {
            return this.DocumentService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Document>> DocumentGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Document> DocumentGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.DocumentService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Document>> DocumentGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Document DocumentModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return this.DocumentService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Document DocumentModify(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return this.DocumentService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentModify(securityToken, userName, entity));
        }
        
        public void DocumentDelete(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            this.DocumentService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task DocumentDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            this.DocumentDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Document DocumentAdd(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return this.DocumentService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentAddAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Document DocumentById(string securityToken, string userName, long Id) {
            return this.DocumentService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentById(securityToken, userName, Id));
        }
        
        public void DocumentInit(string securityToken, string userName, long loggedinUserId) {
            this.DocumentService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task DocumentInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.DocumentInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage> DocumentImageGetAll(string securityToken, string userName) {
            return this.DocumentImageService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage>> DocumentImageGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentImageGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage> DocumentImageGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.DocumentImageService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage>> DocumentImageGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentImageGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.DocumentImage DocumentImageModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return this.DocumentImageService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentImageModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.DocumentImage DocumentImageModify(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return this.DocumentImageService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageModifyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentImageModify(securityToken, userName, entity));
        }
        
        public void DocumentImageDelete(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            this.DocumentImageService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task DocumentImageDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            this.DocumentImageDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.DocumentImage DocumentImageAdd(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return this.DocumentImageService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageAddAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentImageAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.DocumentImage DocumentImageById(string securityToken, string userName, long Id) {
            return this.DocumentImageService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentImageById(securityToken, userName, Id));
        }
        
        public void DocumentImageInit(string securityToken, string userName, long loggedinUserId) {
            this.DocumentImageService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task DocumentImageInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.DocumentImageInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> DocumentTypeGetAll(string securityToken, string userName) {
            return this.DocumentTypeService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentType>> DocumentTypeGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentTypeGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> DocumentTypeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.DocumentTypeService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentType>> DocumentTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentTypeGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.DocumentType DocumentTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return this.DocumentTypeService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentTypeModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.DocumentType DocumentTypeModify(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return this.DocumentTypeService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentTypeModify(securityToken, userName, entity));
        }
        
        public void DocumentTypeDelete(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            this.DocumentTypeService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task DocumentTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            this.DocumentTypeDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.DocumentType DocumentTypeAdd(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return this.DocumentTypeService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentTypeAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.DocumentType DocumentTypeById(string securityToken, string userName, long Id) {
            return this.DocumentTypeService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.DocumentTypeById(securityToken, userName, Id));
        }
        
        public void DocumentTypeInit(string securityToken, string userName, long loggedinUserId) {
            this.DocumentTypeService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task DocumentTypeInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.DocumentTypeInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Fee> FeeGetAll(string securityToken, string userName) {
            return this.FeeService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> FeeGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.FeeGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Fee> FeeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.FeeService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> FeeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.FeeGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Fee FeeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return this.FeeService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return System.Threading.Tasks.Task.FromResult(this.FeeModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Fee FeeModify(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return this.FeeService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return System.Threading.Tasks.Task.FromResult(this.FeeModify(securityToken, userName, entity));
        }
        
        public void FeeDelete(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            this.FeeService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task FeeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            this.FeeDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Fee FeeAdd(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return this.FeeService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeAddAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity) {
            return System.Threading.Tasks.Task.FromResult(this.FeeAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Fee FeeById(string securityToken, string userName, long Id) {
            return this.FeeService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.FeeById(securityToken, userName, Id));
        }
        
        public Jury.Domain.Entities.PanelJuror PanelJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return this.PanelJurorService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelJuror PanelJurorById(string securityToken, string userName, long Id) {
            return this.PanelJurorService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorById(securityToken, userName, Id));
        }
        
        public void PanelJurorInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelJurorService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelJurorInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusGetAll(string securityToken, string userName) {
            return this.PanelJurorStatusService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus>> PanelJurorStatusGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorStatusGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelJurorStatusService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus>> PanelJurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorStatusGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return this.PanelJurorStatusService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorStatusModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return this.PanelJurorStatusService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorStatusModify(securityToken, userName, entity));
        }
        
        public void PanelJurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            this.PanelJurorStatusService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelJurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            this.PanelJurorStatusDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return this.PanelJurorStatusService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorStatusAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusById(string securityToken, string userName, long Id) {
            return this.PanelJurorStatusService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorStatusById(securityToken, userName, Id));
        }
        
        public void PanelJurorStatusInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelJurorStatusService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelJurorStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelJurorStatusInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus> PanelStatusGetAll(string securityToken, string userName) {
            return this.PanelStatusService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus>> PanelStatusGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelStatusGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus> PanelStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelStatusService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus>> PanelStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelStatusGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PanelStatus PanelStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return this.PanelStatusService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelStatusModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelStatus PanelStatusModify(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return this.PanelStatusService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelStatusModify(securityToken, userName, entity));
        }
        
        public void PanelStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            this.PanelStatusService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            this.PanelStatusDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PanelStatus PanelStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return this.PanelStatusService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelStatusAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelStatus PanelStatusById(string securityToken, string userName, long Id) {
            return this.PanelStatusService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelStatusById(securityToken, userName, Id));
        }
        
        public void PanelStatusInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelStatusService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelStatusInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypeGetAll(string securityToken, string userName) {
            return this.PanelTypeService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelType>> PanelTypeGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelTypeGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelTypeService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelType>> PanelTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelTypeGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PanelType PanelTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return this.PanelTypeService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelTypeModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelType PanelTypeModify(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return this.PanelTypeService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelTypeModify(securityToken, userName, entity));
        }
        
        public void PanelTypeDelete(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            this.PanelTypeService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            this.PanelTypeDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PanelType PanelTypeAdd(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return this.PanelTypeService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelTypeAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelType PanelTypeById(string securityToken, string userName, long Id) {
            return this.PanelTypeService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelTypeById(securityToken, userName, Id));
        }
        
        public void PanelTypeInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelTypeService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelTypeInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelTypeInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> PaymentBatchGetAll(string securityToken, string userName) {
            return this.PaymentBatchService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> PaymentBatchGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentBatchGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> PaymentBatchGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PaymentBatchService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> PaymentBatchGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentBatchGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PaymentBatch PaymentBatchModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return this.PaymentBatchService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentBatchModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PaymentBatch PaymentBatchModify(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return this.PaymentBatchService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentBatchModify(securityToken, userName, entity));
        }
        
        public void PaymentBatchDelete(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            this.PaymentBatchService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PaymentBatchDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            this.PaymentBatchDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PaymentBatch PaymentBatchAdd(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return this.PaymentBatchService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchAddAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentBatchAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PaymentBatch PaymentBatchById(string securityToken, string userName, long Id) {
            return this.PaymentBatchService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentBatchById(securityToken, userName, Id));
        }
        
        public void PaymentBatchInit(string securityToken, string userName, long loggedinUserId) {
            this.PaymentBatchService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PaymentBatchInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PaymentBatchInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> PaymentCheckGetAll(string securityToken, string userName) {
            return this.PaymentCheckService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> PaymentCheckGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentCheckGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> PaymentCheckGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PaymentCheckService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> PaymentCheckGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentCheckGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PaymentCheck PaymentCheckModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return this.PaymentCheckService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentCheckModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PaymentCheck PaymentCheckModify(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return this.PaymentCheckService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentCheckModify(securityToken, userName, entity));
        }
        
        public void PaymentCheckDelete(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            this.PaymentCheckService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PaymentCheckDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            this.PaymentCheckDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PaymentCheck PaymentCheckAdd(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return this.PaymentCheckService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckAddAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentCheckAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PaymentCheck PaymentCheckById(string securityToken, string userName, long Id) {
            return this.PaymentCheckService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PaymentCheckById(securityToken, userName, Id));
        }
        
        public void PaymentCheckInit(string securityToken, string userName, long loggedinUserId) {
            this.PaymentCheckService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PaymentCheckInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PaymentCheckInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> PoolGetAll(string securityToken, string userName) {
            return this.PoolService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> PoolGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Pool> PoolGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PoolService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> PoolGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PoolGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Pool PoolModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return this.PoolService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Pool PoolModify(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return this.PoolService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolModify(securityToken, userName, entity));
        }
        
        public void PoolDelete(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            this.PoolService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PoolDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            this.PoolDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Pool PoolAdd(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return this.PoolService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolAddAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity) {
            return System.Threading.Tasks.Task.FromResult(this.PoolAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Pool PoolById(string securityToken, string userName, long Id) {
            return this.PoolService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PoolById(securityToken, userName, Id));
        }
        
        public Jury.Domain.Entities.GLNumber GLNumberAdd(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return this.GLNumberService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberAddAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return System.Threading.Tasks.Task.FromResult(this.GLNumberAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.GLNumber GLNumberById(string securityToken, string userName, long Id) {
            return this.GLNumberService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.GLNumberById(securityToken, userName, Id));
        }
        
        public void GLNumberInit(string securityToken, string userName, long loggedinUserId) {
            this.GLNumberService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task GLNumberInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.GLNumberInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.History> HistoryGetAll(string securityToken, string userName) {
            return this.HistoryService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.History>> HistoryGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.HistoryGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.History> HistoryGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.HistoryService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.History>> HistoryGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.HistoryGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.History HistoryModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return this.HistoryService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return System.Threading.Tasks.Task.FromResult(this.HistoryModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.History HistoryModify(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return this.HistoryService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryModifyAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return System.Threading.Tasks.Task.FromResult(this.HistoryModify(securityToken, userName, entity));
        }
        
        public void HistoryDelete(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            this.HistoryService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task HistoryDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            this.HistoryDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.History HistoryAdd(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return this.HistoryService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryAddAsync(string securityToken, string userName, Jury.Domain.Entities.History entity) {
            return System.Threading.Tasks.Task.FromResult(this.HistoryAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.History HistoryById(string securityToken, string userName, long Id) {
            return this.HistoryService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.HistoryById(securityToken, userName, Id));
        }
        
        public void HistoryInit(string securityToken, string userName, long loggedinUserId) {
            this.HistoryService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task HistoryInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.HistoryInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Judge> JudgeGetAll(string securityToken, string userName) {
            return this.JudgeService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Judge>> JudgeGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Judge> JudgeGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.JudgeService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Judge>> JudgeGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Judge JudgeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return this.JudgeService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Judge JudgeModify(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return this.JudgeService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeModify(securityToken, userName, entity));
        }
        
        public void JudgeDelete(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            this.JudgeService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task JudgeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            this.JudgeDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Judge JudgeAdd(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return this.JudgeService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeAddAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Judge JudgeById(string securityToken, string userName, long Id) {
            return this.JudgeService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeById(securityToken, userName, Id));
        }
        
        public void JudgeInit(string securityToken, string userName, long loggedinUserId) {
            this.JudgeService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task JudgeInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.JudgeInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser> JudgeUserGetAll(string securityToken, string userName) {
            return this.JudgeUserService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser>> JudgeUserGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeUserGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser> JudgeUserGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.JudgeUserService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser>> JudgeUserGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeUserGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.JudgeUser JudgeUserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return this.JudgeUserService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeUserModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.JudgeUser JudgeUserModify(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return this.JudgeUserService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeUserModify(securityToken, userName, entity));
        }
        
        public void JudgeUserDelete(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            this.JudgeUserService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task JudgeUserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            this.JudgeUserDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.JudgeUser JudgeUserAdd(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return this.JudgeUserService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserAddAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeUserAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.JudgeUser JudgeUserById(string securityToken, string userName, long Id) {
            return this.JudgeUserService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.JudgeUserById(securityToken, userName, Id));
        }
        
        public void JudgeUserInit(string securityToken, string userName, long loggedinUserId) {
            this.JudgeUserService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task JudgeUserInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.JudgeUserInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction> JurisdictionGetAll(string securityToken, string userName) {
            return this.JurisdictionService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction>> JurisdictionGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurisdictionGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction> JurisdictionGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.JurisdictionService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction>> JurisdictionGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurisdictionGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Jurisdiction JurisdictionModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return this.JurisdictionService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurisdictionModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Jurisdiction JurisdictionModify(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return this.JurisdictionService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurisdictionModify(securityToken, userName, entity));
        }
        
        public void JurisdictionDelete(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            this.JurisdictionService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task JurisdictionDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            this.JurisdictionDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Jurisdiction JurisdictionAdd(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return this.JurisdictionService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionAddAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurisdictionAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Jurisdiction JurisdictionById(string securityToken, string userName, long Id) {
            return this.JurisdictionService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.JurisdictionById(securityToken, userName, Id));
        }
        
        public void JurisdictionInit(string securityToken, string userName, long loggedinUserId) {
            this.JurisdictionService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task JurisdictionInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.JurisdictionInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Juror> JurorGetAll(string securityToken, string userName) {
            return this.JurorService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> JurorGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurorGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Juror> JurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.JurorService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> JurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurorGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Juror JurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return this.JurorService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Juror JurorModify(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return this.JurorService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorModify(securityToken, userName, entity));
        }
        
        public void JurorDelete(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            this.JurorService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task JurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            this.JurorDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Juror JurorAdd(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return this.JurorService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Juror JurorById(string securityToken, string userName, long Id) {
            return this.JurorService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.JurorById(securityToken, userName, Id));
        }
        
        public void JurorInit(string securityToken, string userName, long loggedinUserId) {
            this.JurorService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task JurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.JurorInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> JurorStageGetAll(string securityToken, string userName) {
            return this.JurorStageService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> JurorStageGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStageGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> JurorStageGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.JurorStageService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> JurorStageGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStageGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.JurorStage JurorStageModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return this.JurorStageService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStageModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.JurorStage JurorStageModify(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return this.JurorStageService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStageModify(securityToken, userName, entity));
        }
        
        public void JurorStageDelete(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            this.JurorStageService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task JurorStageDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            this.JurorStageDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.JurorStage JurorStageAdd(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return this.JurorStageService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageAddAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStageAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.JurorStage JurorStageById(string securityToken, string userName, long Id) {
            return this.JurorStageService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStageById(securityToken, userName, Id));
        }
        
        public void JurorStageInit(string securityToken, string userName, long loggedinUserId) {
            this.JurorStageService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task JurorStageInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.JurorStageInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> JurorStatusGetAll(string securityToken, string userName) {
            return this.JurorStatusService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus>> JurorStatusGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStatusGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> JurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.JurorStatusService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus>> JurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStatusGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.JurorStatus JurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return this.JurorStatusService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStatusModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.JurorStatus JurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return this.JurorStatusService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStatusModify(securityToken, userName, entity));
        }
        
        public void JurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            this.JurorStatusService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task JurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            this.JurorStatusDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.JurorStatus JurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return this.JurorStatusService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStatusAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.JurorStatus JurorStatusById(string securityToken, string userName, long Id) {
            return this.JurorStatusService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.JurorStatusById(securityToken, userName, Id));
        }
        
        public void JurorStatusInit(string securityToken, string userName, long loggedinUserId) {
            this.JurorStatusService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task JurorStatusInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.JurorStatusInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> LogInfoGetAll(string securityToken, string userName) {
            return this.LogInfoService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> LogInfoGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.LogInfoGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> LogInfoGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.LogInfoService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> LogInfoGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.LogInfoGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.LogInfo LogInfoModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return this.LogInfoService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return System.Threading.Tasks.Task.FromResult(this.LogInfoModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.LogInfo LogInfoModify(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return this.LogInfoService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoModifyAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return System.Threading.Tasks.Task.FromResult(this.LogInfoModify(securityToken, userName, entity));
        }
        
        public void LogInfoDelete(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            this.LogInfoService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task LogInfoDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            this.LogInfoDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.LogInfo LogInfoAdd(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return this.LogInfoService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoAddAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity) {
            return System.Threading.Tasks.Task.FromResult(this.LogInfoAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.LogInfo LogInfoById(string securityToken, string userName, long Id) {
            return this.LogInfoService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.LogInfoById(securityToken, userName, Id));
        }
        
        public void LogInfoInit(string securityToken, string userName, long loggedinUserId) {
            this.LogInfoService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task LogInfoInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.LogInfoInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.LookupList> LookupListGetAll(string securityToken, string userName) {
            return this.LookupListService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LookupList>> LookupListGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.LookupListGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.LookupList> LookupListGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.LookupListService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LookupList>> LookupListGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.LookupListGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.LookupList LookupListModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return this.LookupListService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return System.Threading.Tasks.Task.FromResult(this.LookupListModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.LookupList LookupListModify(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return this.LookupListService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListModifyAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return System.Threading.Tasks.Task.FromResult(this.LookupListModify(securityToken, userName, entity));
        }
        
        public void LookupListDelete(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            this.LookupListService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task LookupListDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            this.LookupListDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.LookupList LookupListAdd(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return this.LookupListService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListAddAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity) {
            return System.Threading.Tasks.Task.FromResult(this.LookupListAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.LookupList LookupListById(string securityToken, string userName, long Id) {
            return this.LookupListService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.LookupListById(securityToken, userName, Id));
        }
        
        public void LookupListInit(string securityToken, string userName, long loggedinUserId) {
            this.LookupListService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task LookupListInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.LookupListInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Note> NoteGetAll(string securityToken, string userName) {
            return this.NoteService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Note>> NoteGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.NoteGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Note> NoteGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.NoteService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Note>> NoteGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.NoteGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Note NoteModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return this.NoteService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return System.Threading.Tasks.Task.FromResult(this.NoteModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Note NoteModify(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return this.NoteService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return System.Threading.Tasks.Task.FromResult(this.NoteModify(securityToken, userName, entity));
        }
        
        public void NoteDelete(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            this.NoteService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task NoteDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            this.NoteDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Note NoteAdd(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return this.NoteService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteAddAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity) {
            return System.Threading.Tasks.Task.FromResult(this.NoteAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Note NoteById(string securityToken, string userName, long Id) {
            return this.NoteService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.NoteById(securityToken, userName, Id));
        }
        
        public void NoteInit(string securityToken, string userName, long loggedinUserId) {
            this.NoteService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task NoteInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.NoteInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Notification> NotificationGetAll(string securityToken, string userName) {
            return this.NotificationService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Notification>> NotificationGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.NotificationGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Notification> NotificationGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.NotificationService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Notification>> NotificationGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.NotificationGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressCheckGetAll(string securityToken, string userName) {
            return this.AddressCheckService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> AddressCheckGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.AddressCheckGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressCheckGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.AddressCheckService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> AddressCheckGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.AddressCheckGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemGetAll(string securityToken, string userName) {
            return this.QuestionnaireItemService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> QuestionnaireItemGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireItemGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.QuestionnaireItemService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> QuestionnaireItemGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireItemGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return this.QuestionnaireItemService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireItemModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemModify(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return this.QuestionnaireItemService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemModifyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireItemModify(securityToken, userName, entity));
        }
        
        public void QuestionnaireItemDelete(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            this.QuestionnaireItemService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task QuestionnaireItemDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            this.QuestionnaireItemDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemAdd(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return this.QuestionnaireItemService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemAddAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireItemAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemById(string securityToken, string userName, long Id) {
            return this.QuestionnaireItemService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireItemById(securityToken, userName, Id));
        }
        
        public void QuestionnaireItemInit(string securityToken, string userName, long loggedinUserId) {
            this.QuestionnaireItemService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task QuestionnaireItemInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.QuestionnaireItemInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseGetAll(string securityToken, string userName) {
            return this.QuestionnaireResponseService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse>> QuestionnaireResponseGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireResponseGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.QuestionnaireResponseService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse>> QuestionnaireResponseGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireResponseGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return this.QuestionnaireResponseService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireResponseModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseModify(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return this.QuestionnaireResponseService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseModifyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireResponseModify(securityToken, userName, entity));
        }
        
        public void QuestionnaireResponseDelete(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            this.QuestionnaireResponseService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task QuestionnaireResponseDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            this.QuestionnaireResponseDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseAdd(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return this.QuestionnaireResponseService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseAddAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireResponseAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseById(string securityToken, string userName, long Id) {
            return this.QuestionnaireResponseService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.QuestionnaireResponseById(securityToken, userName, Id));
        }
        
        public void QuestionnaireResponseInit(string securityToken, string userName, long loggedinUserId) {
            this.QuestionnaireResponseService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task QuestionnaireResponseInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.QuestionnaireResponseInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Report> ReportGetAll(string securityToken, string userName) {
            return this.ReportService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> ReportGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.ReportGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Report> ReportGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.ReportService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> ReportGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.ReportGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Report ReportModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return this.ReportService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return System.Threading.Tasks.Task.FromResult(this.ReportModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Report ReportModify(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return this.ReportService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return System.Threading.Tasks.Task.FromResult(this.ReportModify(securityToken, userName, entity));
        }
        
        public void ReportDelete(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            this.ReportService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task ReportDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            this.ReportDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Report ReportAdd(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return this.ReportService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportAddAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity) {
            return System.Threading.Tasks.Task.FromResult(this.ReportAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Report ReportById(string securityToken, string userName, long Id) {
            return this.ReportService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.ReportById(securityToken, userName, Id));
        }
        
        public void ReportInit(string securityToken, string userName, long loggedinUserId) {
            this.ReportService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task ReportInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.ReportInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter> ReportParameterGetAll(string securityToken, string userName) {
            return this.ReportParameterService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter>> ReportParameterGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.ReportParameterGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter> ReportParameterGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.ReportParameterService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter>> ReportParameterGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.ReportParameterGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.ReportParameter ReportParameterModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return this.ReportParameterService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return System.Threading.Tasks.Task.FromResult(this.ReportParameterModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.ReportParameter ReportParameterModify(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return this.ReportParameterService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterModifyAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity) {
            return System.Threading.Tasks.Task.FromResult(this.ReportParameterModify(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Notification NotificationModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return this.NotificationService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return System.Threading.Tasks.Task.FromResult(this.NotificationModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Notification NotificationModify(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return this.NotificationService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return System.Threading.Tasks.Task.FromResult(this.NotificationModify(securityToken, userName, entity));
        }
        
        public void NotificationDelete(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            this.NotificationService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task NotificationDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            this.NotificationDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Notification NotificationAdd(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return this.NotificationService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationAddAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity) {
            return System.Threading.Tasks.Task.FromResult(this.NotificationAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Notification NotificationById(string securityToken, string userName, long Id) {
            return this.NotificationService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.NotificationById(securityToken, userName, Id));
        }
        
        public void NotificationInit(string securityToken, string userName, long loggedinUserId) {
            this.NotificationService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task NotificationInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.NotificationInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Panel> PanelGetAll(string securityToken, string userName) {
            return this.PanelService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> PanelGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Panel> PanelGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> PanelGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Panel PanelModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return this.PanelService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Panel PanelModify(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return this.PanelService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelModify(securityToken, userName, entity));
        }
        
        public void PanelDelete(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            this.PanelService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            this.PanelDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Panel PanelAdd(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return this.PanelService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelAddAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Panel PanelById(string securityToken, string userName, long Id) {
            return this.PanelService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelById(securityToken, userName, Id));
        }
        
        public void PanelInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance> PanelAttendanceGetAll(string securityToken, string userName) {
            return this.PanelAttendanceService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance>> PanelAttendanceGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance> PanelAttendanceGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelAttendanceService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance>> PanelAttendanceGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return this.PanelAttendanceService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceModify(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return this.PanelAttendanceService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceModify(securityToken, userName, entity));
        }
        
        public void PanelAttendanceDelete(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            this.PanelAttendanceService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelAttendanceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            this.PanelAttendanceDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceAdd(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return this.PanelAttendanceService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelAttendance PanelAttendanceById(string securityToken, string userName, long Id) {
            return this.PanelAttendanceService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceById(securityToken, userName, Id));
        }
        
        public void PanelAttendanceInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelAttendanceService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelAttendanceInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelAttendanceInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorGetAll(string securityToken, string userName) {
            return this.PanelAttendanceJurorService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror>> PanelAttendanceJurorGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceJurorGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelAttendanceJurorService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror>> PanelAttendanceJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceJurorGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return this.PanelAttendanceJurorService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceJurorModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorModify(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return this.PanelAttendanceJurorService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceJurorModify(securityToken, userName, entity));
        }
        
        public void PanelAttendanceJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            this.PanelAttendanceJurorService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelAttendanceJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            this.PanelAttendanceJurorDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return this.PanelAttendanceJurorService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceJurorAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorById(string securityToken, string userName, long Id) {
            return this.PanelAttendanceJurorService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.PanelAttendanceJurorById(securityToken, userName, Id));
        }
        
        public void PanelAttendanceJurorInit(string securityToken, string userName, long loggedinUserId) {
            this.PanelAttendanceJurorService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task PanelAttendanceJurorInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.PanelAttendanceJurorInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror> PanelJurorGetAll(string securityToken, string userName) {
            return this.PanelJurorService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror>> PanelJurorGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror> PanelJurorGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.PanelJurorService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror>> PanelJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.PanelJuror PanelJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return this.PanelJurorService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.PanelJuror PanelJurorModify(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return this.PanelJurorService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            return System.Threading.Tasks.Task.FromResult(this.PanelJurorModify(securityToken, userName, entity));
        }
        
        public void PanelJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            this.PanelJurorService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task PanelJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity) {
            this.PanelJurorDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void FeeInit(string securityToken, string userName, long loggedinUserId) {
            this.FeeService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task FeeInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.FeeInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementGetAll(string securityToken, string userName) {
            return this.FeeDisbursementService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement>> FeeDisbursementGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.FeeDisbursementGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.FeeDisbursementService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement>> FeeDisbursementGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.FeeDisbursementGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return this.FeeDisbursementService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return System.Threading.Tasks.Task.FromResult(this.FeeDisbursementModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementModify(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return this.FeeDisbursementService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementModifyAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return System.Threading.Tasks.Task.FromResult(this.FeeDisbursementModify(securityToken, userName, entity));
        }
        
        public void FeeDisbursementDelete(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            this.FeeDisbursementService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task FeeDisbursementDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            this.FeeDisbursementDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementAdd(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return this.FeeDisbursementService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementAddAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity) {
            return System.Threading.Tasks.Task.FromResult(this.FeeDisbursementAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.FeeDisbursement FeeDisbursementById(string securityToken, string userName, long Id) {
            return this.FeeDisbursementService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.FeeDisbursementById(securityToken, userName, Id));
        }
        
        public void FeeDisbursementInit(string securityToken, string userName, long loggedinUserId) {
            this.FeeDisbursementService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task FeeDisbursementInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.FeeDisbursementInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> GLNumberGetAll(string securityToken, string userName) {
            return this.GLNumberService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.GLNumber>> GLNumberGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GLNumberGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> GLNumberGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.GLNumberService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.GLNumber>> GLNumberGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.GLNumberGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.GLNumber GLNumberModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return this.GLNumberService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return System.Threading.Tasks.Task.FromResult(this.GLNumberModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.GLNumber GLNumberModify(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return this.GLNumberService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberModifyAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            return System.Threading.Tasks.Task.FromResult(this.GLNumberModify(securityToken, userName, entity));
        }
        
        public void GLNumberDelete(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            this.GLNumberService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task GLNumberDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity) {
            this.GLNumberDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public void RightDelete(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            this.RightService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task RightDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            this.RightDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Right RightAdd(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return this.RightService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightAddAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity) {
            return System.Threading.Tasks.Task.FromResult(this.RightAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Right RightById(string securityToken, string userName, long Id) {
            return this.RightService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.RightById(securityToken, userName, Id));
        }
        
        public void RightInit(string securityToken, string userName, long loggedinUserId) {
            this.RightService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RightInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.RightInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Role> RoleGetAll(string securityToken, string userName) {
            return this.RoleService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Role>> RoleGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RoleGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Role> RoleGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.RoleService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Role>> RoleGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RoleGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Role RoleModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return this.RoleService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Role RoleModify(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return this.RoleService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleModify(securityToken, userName, entity));
        }
        
        public void RoleDelete(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            this.RoleService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task RoleDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            this.RoleDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Role RoleAdd(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return this.RoleService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleAddAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Role RoleById(string securityToken, string userName, long Id) {
            return this.RoleService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.RoleById(securityToken, userName, Id));
        }
        
        public void RoleInit(string securityToken, string userName, long loggedinUserId) {
            this.RoleService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RoleInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.RoleInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleRight> RoleRightGetAll(string securityToken, string userName) {
            return this.RoleRightService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleRight>> RoleRightGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RoleRightGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleRight> RoleRightGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.RoleRightService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleRight>> RoleRightGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RoleRightGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return this.RoleRightService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleRightModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightModify(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return this.RoleRightService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightModifyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleRightModify(securityToken, userName, entity));
        }
        
        public void RoleRightDelete(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            this.RoleRightService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task RoleRightDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            this.RoleRightDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightAdd(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return this.RoleRightService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightAddAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleRightAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.RoleRight RoleRightById(string securityToken, string userName, long Id) {
            return this.RoleRightService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.RoleRightById(securityToken, userName, Id));
        }
        
        public void RoleRightInit(string securityToken, string userName, long loggedinUserId) {
            this.RoleRightService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RoleRightInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.RoleRightInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleUser> RoleUserGetAll(string securityToken, string userName) {
            return this.RoleUserService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleUser>> RoleUserGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RoleUserGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.RoleUser> RoleUserGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.RoleUserService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleUser>> RoleUserGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.RoleUserGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return this.RoleUserService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleUserModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserModify(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return this.RoleUserService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleUserModify(securityToken, userName, entity));
        }
        
        public void RoleUserDelete(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            this.RoleUserService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task RoleUserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            this.RoleUserDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserAdd(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return this.RoleUserService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserAddAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity) {
            return System.Threading.Tasks.Task.FromResult(this.RoleUserAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.RoleUser RoleUserById(string securityToken, string userName, long Id) {
            return this.RoleUserService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.RoleUserById(securityToken, userName, Id));
        }
        
        public void RoleUserInit(string securityToken, string userName, long loggedinUserId) {
            this.RoleUserService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task RoleUserInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.RoleUserInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber> SequenceNumberGetAll(string securityToken, string userName) {
            return this.SequenceNumberService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber>> SequenceNumberGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.SequenceNumberGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber> SequenceNumberGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.SequenceNumberService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber>> SequenceNumberGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.SequenceNumberGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return this.SequenceNumberService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return System.Threading.Tasks.Task.FromResult(this.SequenceNumberModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberModify(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return this.SequenceNumberService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberModifyAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return System.Threading.Tasks.Task.FromResult(this.SequenceNumberModify(securityToken, userName, entity));
        }
        
        public void SequenceNumberDelete(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            this.SequenceNumberService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task SequenceNumberDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            this.SequenceNumberDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberAdd(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return this.SequenceNumberService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberAddAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity) {
            return System.Threading.Tasks.Task.FromResult(this.SequenceNumberAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.SequenceNumber SequenceNumberById(string securityToken, string userName, long Id) {
            return this.SequenceNumberService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.SequenceNumberById(securityToken, userName, Id));
        }
        
        public void SequenceNumberInit(string securityToken, string userName, long loggedinUserId) {
            this.SequenceNumberService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task SequenceNumberInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.SequenceNumberInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Setting> SettingGetAll(string securityToken, string userName) {
            return this.SettingService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Setting>> SettingGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.SettingGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.Setting> SettingGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.SettingService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Setting>> SettingGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.SettingGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.Setting SettingModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return this.SettingService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return System.Threading.Tasks.Task.FromResult(this.SettingModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Setting SettingModify(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return this.SettingService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return System.Threading.Tasks.Task.FromResult(this.SettingModify(securityToken, userName, entity));
        }
        
        public void SettingDelete(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            this.SettingService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task SettingDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            this.SettingDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.Setting SettingAdd(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return this.SettingService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingAddAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity) {
            return System.Threading.Tasks.Task.FromResult(this.SettingAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.Setting SettingById(string securityToken, string userName, long Id) {
            return this.SettingService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.SettingById(securityToken, userName, Id));
        }
        
        public void SettingInit(string securityToken, string userName, long loggedinUserId) {
            this.SettingService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task SettingInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.SettingInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.User> UserGetAll(string securityToken, string userName) {
            return this.UserService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.User>> UserGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.UserGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.User> UserGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.UserService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.User>> UserGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.UserGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.User UserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return this.UserService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return System.Threading.Tasks.Task.FromResult(this.UserModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.User UserModify(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return this.UserService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return System.Threading.Tasks.Task.FromResult(this.UserModify(securityToken, userName, entity));
        }
        
        public void UserDelete(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            this.UserService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task UserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            this.UserDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.User UserAdd(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return this.UserService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserAddAsync(string securityToken, string userName, Jury.Domain.Entities.User entity) {
            return System.Threading.Tasks.Task.FromResult(this.UserAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.User UserById(string securityToken, string userName, long Id) {
            return this.UserService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.UserById(securityToken, userName, Id));
        }
        
        public void UserInit(string securityToken, string userName, long loggedinUserId) {
            this.UserService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task UserInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.UserInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.UserPreference> UserPreferenceGetAll(string securityToken, string userName) {
            return this.UserPreferenceService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UserPreference>> UserPreferenceGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.UserPreferenceGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.UserPreference> UserPreferenceGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.UserPreferenceService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UserPreference>> UserPreferenceGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.UserPreferenceGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return this.UserPreferenceService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return System.Threading.Tasks.Task.FromResult(this.UserPreferenceModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceModify(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return this.UserPreferenceService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return System.Threading.Tasks.Task.FromResult(this.UserPreferenceModify(securityToken, userName, entity));
        }
        
        public void UserPreferenceDelete(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            this.UserPreferenceService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task UserPreferenceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            this.UserPreferenceDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceAdd(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return this.UserPreferenceService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceAddAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity) {
            return System.Threading.Tasks.Task.FromResult(this.UserPreferenceAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.UserPreference UserPreferenceById(string securityToken, string userName, long Id) {
            return this.UserPreferenceService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.UserPreferenceById(securityToken, userName, Id));
        }
        
        public void UserPreferenceInit(string securityToken, string userName, long loggedinUserId) {
            this.UserPreferenceService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task UserPreferenceInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.UserPreferenceInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo> VersionInfoGetAll(string securityToken, string userName) {
            return this.VersionInfoService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo>> VersionInfoGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.VersionInfoGetAll(securityToken, userName));
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo> VersionInfoGetAllAndUpdateDBCopy(string securityToken, string userName) {
            return this.VersionInfoService(securityToken, userName).GetAllAndUpdateDBCopy();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo>> VersionInfoGetAllAndUpdateDBCopyAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.VersionInfoGetAllAndUpdateDBCopy(securityToken, userName));
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return this.VersionInfoService(securityToken, userName).ModifyAndUpdateDBCopy(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return System.Threading.Tasks.Task.FromResult(this.VersionInfoModifyAndUpdateDBCopy(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoModify(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return this.VersionInfoService(securityToken, userName).Modify(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoModifyAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return System.Threading.Tasks.Task.FromResult(this.VersionInfoModify(securityToken, userName, entity));
        }
        
        public void VersionInfoDelete(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            this.VersionInfoService(securityToken, userName).Delete(entity);
        }
        
        public System.Threading.Tasks.Task VersionInfoDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            this.VersionInfoDelete(securityToken, userName, entity);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoAdd(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return this.VersionInfoService(securityToken, userName).Add(entity);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoAddAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity) {
            return System.Threading.Tasks.Task.FromResult(this.VersionInfoAdd(securityToken, userName, entity));
        }
        
        public Jury.Domain.Entities.VersionInfo VersionInfoById(string securityToken, string userName, long Id) {
            return this.VersionInfoService(securityToken, userName).ById(Id);
        }
        
        public System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoByIdAsync(string securityToken, string userName, long Id) {
            return System.Threading.Tasks.Task.FromResult(this.VersionInfoById(securityToken, userName, Id));
        }
        
        public void VersionInfoInit(string securityToken, string userName, long loggedinUserId) {
            this.VersionInfoService(securityToken, userName).Init(loggedinUserId);
        }
        
        public System.Threading.Tasks.Task VersionInfoInitAsync(string securityToken, string userName, long loggedinUserId) {
            this.VersionInfoInit(securityToken, userName, loggedinUserId);
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
        
        public System.Collections.Generic.List<Jury.Domain.Entities.WorkStation> WorkStationGetAll(string securityToken, string userName) {
            return this.WorkStationService(securityToken, userName).GetAll();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.WorkStation>> WorkStationGetAllAsync(string securityToken, string userName) {
            return System.Threading.Tasks.Task.FromResult(this.WorkStationGetAll(securityToken, userName));
        }
        
        private Jury.Application.CRUD.IAddressCheckService AddressCheckService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IAddressCheckService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IAuditService AuditService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IAuditService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.ICaseEventService CaseEventService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ICaseEventService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.ICloseOutService CloseOutService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ICloseOutService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.ICourtRoomService CourtRoomService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ICourtRoomService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IDocumentImageService DocumentImageService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IDocumentImageService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IDocumentService DocumentService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IDocumentService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IDocumentTypeService DocumentTypeService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IDocumentTypeService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IFeeCalculationService FeeCalculationService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IFeeCalculationService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IFeeDisbursementService FeeDisbursementService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IFeeDisbursementService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IFeeService FeeService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IFeeService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IGLNumberService GLNumberService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IGLNumberService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IHistoryService HistoryService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IHistoryService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IImageManagementService ImageManagementService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IImageManagementService>(securityToken, userName, (service, session) => service.Init(session.UserID, session.ServiceEndPoint));
        }
        
        private Jury.Application.Custom.IImportService ImportService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IImportService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IJudgeService JudgeService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IJudgeService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IJudgeUserService JudgeUserService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IJudgeUserService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IJurisdictionService JurisdictionService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IJurisdictionService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IJurorManagementService JurorManagementService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IJurorManagementService>(securityToken, userName, (service, session) => service.Init(session.UserID, session.ServiceEndPoint));
        }
        
        private Jury.Application.CRUD.IJurorService JurorService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IJurorService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IJurorStageService JurorStageService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IJurorStageService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IJurorStatusService JurorStatusService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IJurorStatusService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IJuryWindowsService JuryWindowsService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IJuryWindowsService>(securityToken, userName, (service, session) => service.Init(session.UserID, session.ServiceEndPoint));
        }
        
        private Jury.Application.CRUD.ILogInfoService LogInfoService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ILogInfoService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.ILogonService LogonService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.ILogonService>(securityToken, userName, (service, session) => service.Init(session.UserID, session.ServiceEndPoint));
        }
        
        private Jury.Application.CRUD.ILookupListService LookupListService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ILookupListService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.INoteService NoteService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.INoteService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.INotificationService NotificationService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.INotificationService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelAttendanceJurorService PanelAttendanceJurorService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelAttendanceJurorService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelAttendanceService PanelAttendanceService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelAttendanceService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelJurorService PanelJurorService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelJurorService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelJurorStatusService PanelJurorStatusService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelJurorStatusService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IPanelManagementService PanelManagementService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IPanelManagementService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelService PanelService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelStatusService PanelStatusService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelStatusService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPanelTypeService PanelTypeService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPanelTypeService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPaymentBatchService PaymentBatchService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPaymentBatchService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPaymentCheckService PaymentCheckService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPaymentCheckService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IPaymentService PaymentService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IPaymentService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IPermissionService PermissionService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IPermissionService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolAttendanceJurorService PoolAttendanceJurorService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolAttendanceJurorService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolAttendanceService PoolAttendanceService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolAttendanceService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolGroupService PoolGroupService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolGroupService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolJurorService PoolJurorService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolJurorService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolJurorStatusService PoolJurorStatusService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolJurorStatusService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolService PoolService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IPoolTypeService PoolTypeService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IPoolTypeService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IQuestionnaireItemService QuestionnaireItemService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IQuestionnaireItemService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IQuestionnaireManagementService QuestionnaireManagementService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IQuestionnaireManagementService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IQuestionnaireResponseService QuestionnaireResponseService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IQuestionnaireResponseService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IQuestionnaireService QuestionnaireService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IQuestionnaireService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IRandomService RandomService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IRandomService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IReportParameterService ReportParameterService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IReportParameterService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IReportRunnerService ReportRunnerService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IReportRunnerService>(securityToken, userName, (service, session) => service.Init(session.UserID, session.ServiceEndPoint));
        }
        
        private Jury.Application.CRUD.IReportService ReportService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IReportService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IRightService RightService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IRightService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IRoleRightService RoleRightService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IRoleRightService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IRoleService RoleService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IRoleService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IRoleUserService RoleUserService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IRoleUserService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.ISequenceNumberService SequenceNumberService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ISequenceNumberService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.ISettingService SettingService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.ISettingService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IUserPreferenceManagementService UserPreferenceManagementService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IUserPreferenceManagementService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IUserPreferenceService UserPreferenceService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IUserPreferenceService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IUserService UserService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IUserService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.Custom.IVenireService VenireService(string securityToken, string userName) {
            return this.Service<Jury.Application.Custom.IVenireService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IVersionInfoService VersionInfoService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IVersionInfoService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IWorkStationService WorkStationService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IWorkStationService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
        
        private Jury.Application.CRUD.IZipCodeService ZipCodeService(string securityToken, string userName) {
            return this.Service<Jury.Application.CRUD.IZipCodeService>(securityToken, userName, (service, session) => service.Init(session.UserID));
        }
    }
}
