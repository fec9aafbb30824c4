namespace Jury.ServiceAgent {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MainModuleService.IMainModuleService")]
    public interface IMainModuleService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.WorkStation> WorkStationGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.WorkStation>> WorkStationGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.WorkStation WorkStationModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationModify", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationModifyResponse")]
        Jury.Domain.Entities.WorkStation WorkStationModify(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationModify", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationModifyAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationDelete", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationDeleteResponse")]
        void WorkStationDelete(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationDelete", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationDeleteResponse")]
        System.Threading.Tasks.Task WorkStationDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationAdd", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationAddResponse")]
        Jury.Domain.Entities.WorkStation WorkStationAdd(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationAdd", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationAddAsync(string securityToken, string userName, Jury.Domain.Entities.WorkStation entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationById", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationByIdResponse")]
        Jury.Domain.Entities.WorkStation WorkStationById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationById", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.WorkStation> WorkStationByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationInit", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationInitResponse")]
        void WorkStationInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationInit", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationInitResponse")]
        System.Threading.Tasks.Task WorkStationInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ZipCode> ZipCodeGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ZipCode>> ZipCodeGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolInitResponse")]
        void PoolInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolInitResponse")]
        System.Threading.Tasks.Task PoolInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> PoolAttendanceGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> PoolAttendanceGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> PoolAttendanceGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> PoolAttendanceGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PoolAttendance PoolAttendanceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceModifyResponse")]
        Jury.Domain.Entities.PoolAttendance PoolAttendanceModify(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceDeleteResponse")]
        void PoolAttendanceDelete(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceDeleteResponse")]
        System.Threading.Tasks.Task PoolAttendanceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceAddResponse")]
        Jury.Domain.Entities.PoolAttendance PoolAttendanceAdd(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceById", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceByIdResponse")]
        Jury.Domain.Entities.PoolAttendance PoolAttendanceById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceById", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendance> PoolAttendanceByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceInitResponse")]
        void PoolAttendanceInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceInitResponse")]
        System.Threading.Tasks.Task PoolAttendanceInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> PoolAttendanceJurorGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> PoolAttendanceJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModifyResponse")]
        Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorModify(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorDeleteResponse")]
        void PoolAttendanceJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorDeleteResponse")]
        System.Threading.Tasks.Task PoolAttendanceJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorAddResponse")]
        Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorByIdResponse")]
        Jury.Domain.Entities.PoolAttendanceJuror PoolAttendanceJurorById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolAttendanceJuror> PoolAttendanceJurorByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorInitResponse")]
        void PoolAttendanceJurorInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAttendanceJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolAttendanceJurorInitResponse")]
        System.Threading.Tasks.Task PoolAttendanceJurorInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup> PoolGroupGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup>> PoolGroupGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup> PoolGroupGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolGroup>> PoolGroupGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PoolGroup PoolGroupModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupModifyResponse")]
        Jury.Domain.Entities.PoolGroup PoolGroupModify(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupDeleteResponse")]
        void PoolGroupDelete(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupDeleteResponse")]
        System.Threading.Tasks.Task PoolGroupDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupAddResponse")]
        Jury.Domain.Entities.PoolGroup PoolGroupAdd(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolGroup entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupById", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupByIdResponse")]
        Jury.Domain.Entities.PoolGroup PoolGroupById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupById", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolGroup> PoolGroupByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupInitResponse")]
        void PoolGroupInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGroupInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolGroupInitResponse")]
        System.Threading.Tasks.Task PoolGroupInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> PoolJurorGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> PoolJurorGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> PoolJurorGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> PoolJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PoolJuror PoolJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorModifyResponse")]
        Jury.Domain.Entities.PoolJuror PoolJurorModify(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorDeleteResponse")]
        void PoolJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorDeleteResponse")]
        System.Threading.Tasks.Task PoolJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorAddResponse")]
        Jury.Domain.Entities.PoolJuror PoolJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorByIdResponse")]
        Jury.Domain.Entities.PoolJuror PoolJurorById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> PoolJurorByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorInitResponse")]
        void PoolJurorInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorInitResponse")]
        System.Threading.Tasks.Task PoolJurorInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus>> PoolJurorStatusGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJurorStatus>> PoolJurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusModifyResponse")]
        Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusDeleteResponse")]
        void PoolJurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusDeleteResponse")]
        System.Threading.Tasks.Task PoolJurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusAddResponse")]
        Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusById", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusByIdResponse")]
        Jury.Domain.Entities.PoolJurorStatus PoolJurorStatusById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusById", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJurorStatus> PoolJurorStatusByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusInitResponse")]
        void PoolJurorStatusInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolJurorStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolJurorStatusInitResponse")]
        System.Threading.Tasks.Task PoolJurorStatusInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolType> PoolTypeGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolType>> PoolTypeGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolType> PoolTypeGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolType>> PoolTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PoolType PoolTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeModifyResponse")]
        Jury.Domain.Entities.PoolType PoolTypeModify(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeDeleteResponse")]
        void PoolTypeDelete(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeDeleteResponse")]
        System.Threading.Tasks.Task PoolTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeAddResponse")]
        Jury.Domain.Entities.PoolType PoolTypeAdd(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.PoolType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeById", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeByIdResponse")]
        Jury.Domain.Entities.PoolType PoolTypeById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeById", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolType> PoolTypeByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeInitResponse")]
        void PoolTypeInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolTypeInit", ReplyAction="http://tempuri.org/IMainModuleService/PoolTypeInitResponse")]
        System.Threading.Tasks.Task PoolTypeInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireGetAll", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> QuestionnaireGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireGetAll", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> QuestionnaireGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> QuestionnaireGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> QuestionnaireGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Questionnaire QuestionnaireModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireModify", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireModifyResponse")]
        Jury.Domain.Entities.Questionnaire QuestionnaireModify(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireModify", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireDelete", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireDeleteResponse")]
        void QuestionnaireDelete(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireDelete", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireDeleteResponse")]
        System.Threading.Tasks.Task QuestionnaireDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireAdd", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireAddResponse")]
        Jury.Domain.Entities.Questionnaire QuestionnaireAdd(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireAdd", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireAddAsync(string securityToken, string userName, Jury.Domain.Entities.Questionnaire entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireById", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireByIdResponse")]
        Jury.Domain.Entities.Questionnaire QuestionnaireById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireById", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Questionnaire> QuestionnaireByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireInit", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireInitResponse")]
        void QuestionnaireInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireInit", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireInitResponse")]
        System.Threading.Tasks.Task QuestionnaireInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPDFByDocument", ReplyAction="http://tempuri.org/IMainModuleService/GetPDFByDocumentResponse")]
        byte[] GetPDFByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPDFByDocument", ReplyAction="http://tempuri.org/IMainModuleService/GetPDFByDocumentResponse")]
        System.Threading.Tasks.Task<byte[]> GetPDFByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetMultiPageTiffByInterface", ReplyAction="http://tempuri.org/IMainModuleService/GetMultiPageTiffByInterfaceResponse")]
        byte[] GetMultiPageTiffByInterface(string securityToken, string userName, object doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetMultiPageTiffByInterface", ReplyAction="http://tempuri.org/IMainModuleService/GetMultiPageTiffByInterfaceResponse")]
        System.Threading.Tasks.Task<byte[]> GetMultiPageTiffByInterfaceAsync(string securityToken, string userName, object doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetMultiPageTiffByDocument", ReplyAction="http://tempuri.org/IMainModuleService/GetMultiPageTiffByDocumentResponse")]
        byte[] GetMultiPageTiffByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetMultiPageTiffByDocument", ReplyAction="http://tempuri.org/IMainModuleService/GetMultiPageTiffByDocumentResponse")]
        System.Threading.Tasks.Task<byte[]> GetMultiPageTiffByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetFile", ReplyAction="http://tempuri.org/IMainModuleService/GetFileResponse")]
        byte[] GetFile(string securityToken, string userName, string file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetFile", ReplyAction="http://tempuri.org/IMainModuleService/GetFileResponse")]
        System.Threading.Tasks.Task<byte[]> GetFileAsync(string securityToken, string userName, string file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveFile", ReplyAction="http://tempuri.org/IMainModuleService/SaveFileResponse")]
        void SaveFile(string securityToken, string userName, string share, string file, byte[] ba);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveFile", ReplyAction="http://tempuri.org/IMainModuleService/SaveFileResponse")]
        System.Threading.Tasks.Task SaveFileAsync(string securityToken, string userName, string share, string file, byte[] ba);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Logon", ReplyAction="http://tempuri.org/IMainModuleService/LogonResponse")]
        Jury.Domain.Entities.JuryConnection Logon(string securityToken, string userName, Jury.Domain.Entities.JuryConnection connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Logon", ReplyAction="http://tempuri.org/IMainModuleService/LogonResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JuryConnection> LogonAsync(string securityToken, string userName, Jury.Domain.Entities.JuryConnection connection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogOff", ReplyAction="http://tempuri.org/IMainModuleService/LogOffResponse")]
        void LogOff(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogOff", ReplyAction="http://tempuri.org/IMainModuleService/LogOffResponse")]
        System.Threading.Tasks.Task LogOffAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetUserByLoginAndPassword", ReplyAction="http://tempuri.org/IMainModuleService/GetUserByLoginAndPasswordResponse")]
        Jury.Domain.Entities.GetUserAttempt GetUserByLoginAndPassword(string securityToken, string userName, string login, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetUserByLoginAndPassword", ReplyAction="http://tempuri.org/IMainModuleService/GetUserByLoginAndPasswordResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.GetUserAttempt> GetUserByLoginAndPasswordAsync(string securityToken, string userName, string login, string passWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PerformDBUpdates", ReplyAction="http://tempuri.org/IMainModuleService/PerformDBUpdatesResponse")]
        void PerformDBUpdates(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PerformDBUpdates", ReplyAction="http://tempuri.org/IMainModuleService/PerformDBUpdatesResponse")]
        System.Threading.Tasks.Task PerformDBUpdatesAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoesHavePermissionWithLogin", ReplyAction="http://tempuri.org/IMainModuleService/DoesHavePermissionWithLoginResponse")]
        bool DoesHavePermissionWithLogin(string securityToken, string userName, string permission, long Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoesHavePermissionWithLogin", ReplyAction="http://tempuri.org/IMainModuleService/DoesHavePermissionWithLoginResponse")]
        System.Threading.Tasks.Task<bool> DoesHavePermissionWithLoginAsync(string securityToken, string userName, string permission, long Login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoesHavePermission", ReplyAction="http://tempuri.org/IMainModuleService/DoesHavePermissionResponse")]
        bool DoesHavePermission(string securityToken, string userName, string permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoesHavePermission", ReplyAction="http://tempuri.org/IMainModuleService/DoesHavePermissionResponse")]
        System.Threading.Tasks.Task<bool> DoesHavePermissionAsync(string securityToken, string userName, string permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoesHavePermissionRightConstant", ReplyAction="http://tempuri.org/IMainModuleService/DoesHavePermissionRightConstantResponse")]
        bool DoesHavePermissionRightConstant(string securityToken, string userName, Jury.Domain.Entities.RightConstants permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoesHavePermissionRightConstant", ReplyAction="http://tempuri.org/IMainModuleService/DoesHavePermissionRightConstantResponse")]
        System.Threading.Tasks.Task<bool> DoesHavePermissionRightConstantAsync(string securityToken, string userName, Jury.Domain.Entities.RightConstants permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportFile", ReplyAction="http://tempuri.org/IMainModuleService/GetReportFileResponse")]
        byte[] GetReportFile(string securityToken, string userName, Jury.Domain.Entities.Report report);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportFile", ReplyAction="http://tempuri.org/IMainModuleService/GetReportFileResponse")]
        System.Threading.Tasks.Task<byte[]> GetReportFileAsync(string securityToken, string userName, Jury.Domain.Entities.Report report);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveReportFile", ReplyAction="http://tempuri.org/IMainModuleService/SaveReportFileResponse")]
        void SaveReportFile(string securityToken, string userName, Jury.Domain.Entities.Report report, byte[] ba);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveReportFile", ReplyAction="http://tempuri.org/IMainModuleService/SaveReportFileResponse")]
        System.Threading.Tasks.Task SaveReportFileAsync(string securityToken, string userName, Jury.Domain.Entities.Report report, byte[] ba);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportReport", ReplyAction="http://tempuri.org/IMainModuleService/ImportReportResponse")]
        void ImportReport(string securityToken, string userName, Jury.Domain.DTOs.ReportDTO dto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportReport", ReplyAction="http://tempuri.org/IMainModuleService/ImportReportResponse")]
        System.Threading.Tasks.Task ImportReportAsync(string securityToken, string userName, Jury.Domain.DTOs.ReportDTO dto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportReportFile", ReplyAction="http://tempuri.org/IMainModuleService/ImportReportFileResponse")]
        void ImportReportFile(string securityToken, string userName, string file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportReportFile", ReplyAction="http://tempuri.org/IMainModuleService/ImportReportFileResponse")]
        System.Threading.Tasks.Task ImportReportFileAsync(string securityToken, string userName, string file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReports", ReplyAction="http://tempuri.org/IMainModuleService/GetReportsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Report> GetReports(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReports", ReplyAction="http://tempuri.org/IMainModuleService/GetReportsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> GetReportsAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/InitWithEndpoint", ReplyAction="http://tempuri.org/IMainModuleService/InitWithEndpointResponse")]
        void InitWithEndpoint(string securityToken, string userName, long loggedinUserId, string serviceEndPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/InitWithEndpoint", ReplyAction="http://tempuri.org/IMainModuleService/InitWithEndpointResponse")]
        System.Threading.Tasks.Task InitWithEndpointAsync(string securityToken, string userName, long loggedinUserId, string serviceEndPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportDataTableAsBytes", ReplyAction="http://tempuri.org/IMainModuleService/GetReportDataTableAsBytesResponse")]
        byte[] GetReportDataTableAsBytes(string securityToken, string userName, Jury.Domain.Entities.Report report);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportDataTableAsBytes", ReplyAction="http://tempuri.org/IMainModuleService/GetReportDataTableAsBytesResponse")]
        System.Threading.Tasks.Task<byte[]> GetReportDataTableAsBytesAsync(string securityToken, string userName, Jury.Domain.Entities.Report report);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SavePreferenceID", ReplyAction="http://tempuri.org/IMainModuleService/SavePreferenceIDResponse")]
        void SavePreferenceID(string securityToken, string userName, string key, string value, long userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SavePreferenceID", ReplyAction="http://tempuri.org/IMainModuleService/SavePreferenceIDResponse")]
        System.Threading.Tasks.Task SavePreferenceIDAsync(string securityToken, string userName, string key, string value, long userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPreferenceID", ReplyAction="http://tempuri.org/IMainModuleService/GetPreferenceIDResponse")]
        string GetPreferenceID(string securityToken, string userName, string key, long userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPreferenceID", ReplyAction="http://tempuri.org/IMainModuleService/GetPreferenceIDResponse")]
        System.Threading.Tasks.Task<string> GetPreferenceIDAsync(string securityToken, string userName, string key, long userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SavePreference", ReplyAction="http://tempuri.org/IMainModuleService/SavePreferenceResponse")]
        void SavePreference(string securityToken, string userName, string key, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SavePreference", ReplyAction="http://tempuri.org/IMainModuleService/SavePreferenceResponse")]
        System.Threading.Tasks.Task SavePreferenceAsync(string securityToken, string userName, string key, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SavePreferenceCat", ReplyAction="http://tempuri.org/IMainModuleService/SavePreferenceCatResponse")]
        void SavePreferenceCat(string securityToken, string userName, string key, string value, string category);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SavePreferenceCat", ReplyAction="http://tempuri.org/IMainModuleService/SavePreferenceCatResponse")]
        System.Threading.Tasks.Task SavePreferenceCatAsync(string securityToken, string userName, string key, string value, string category);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPreference", ReplyAction="http://tempuri.org/IMainModuleService/GetPreferenceResponse")]
        string GetPreference(string securityToken, string userName, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPreference", ReplyAction="http://tempuri.org/IMainModuleService/GetPreferenceResponse")]
        System.Threading.Tasks.Task<string> GetPreferenceAsync(string securityToken, string userName, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetUserLocationPreference", ReplyAction="http://tempuri.org/IMainModuleService/GetUserLocationPreferenceResponse")]
        string GetUserLocationPreference(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetUserLocationPreference", ReplyAction="http://tempuri.org/IMainModuleService/GetUserLocationPreferenceResponse")]
        System.Threading.Tasks.Task<string> GetUserLocationPreferenceAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveUserLocationPreference", ReplyAction="http://tempuri.org/IMainModuleService/SaveUserLocationPreferenceResponse")]
        void SaveUserLocationPreference(string securityToken, string userName, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveUserLocationPreference", ReplyAction="http://tempuri.org/IMainModuleService/SaveUserLocationPreferenceResponse")]
        System.Threading.Tasks.Task SaveUserLocationPreferenceAsync(string securityToken, string userName, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Init", ReplyAction="http://tempuri.org/IMainModuleService/InitResponse")]
        void Init(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Init", ReplyAction="http://tempuri.org/IMainModuleService/InitResponse")]
        System.Threading.Tasks.Task InitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RenumberPoolJurors", ReplyAction="http://tempuri.org/IMainModuleService/RenumberPoolJurorsResponse")]
        void RenumberPoolJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RenumberPoolJurors", ReplyAction="http://tempuri.org/IMainModuleService/RenumberPoolJurorsResponse")]
        System.Threading.Tasks.Task RenumberPoolJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetMaxJurorNumberForPool", ReplyAction="http://tempuri.org/IMainModuleService/GetMaxJurorNumberForPoolResponse")]
        int GetMaxJurorNumberForPool(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetMaxJurorNumberForPool", ReplyAction="http://tempuri.org/IMainModuleService/GetMaxJurorNumberForPoolResponse")]
        System.Threading.Tasks.Task<int> GetMaxJurorNumberForPoolAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetAuditsByTableNameAndIds", ReplyAction="http://tempuri.org/IMainModuleService/GetAuditsByTableNameAndIdsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Audit> GetAuditsByTableNameAndIds(string securityToken, string userName, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetAuditsByTableNameAndIds", ReplyAction="http://tempuri.org/IMainModuleService/GetAuditsByTableNameAndIdsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> GetAuditsByTableNameAndIdsAsync(string securityToken, string userName, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateJurorMiles", ReplyAction="http://tempuri.org/IMainModuleService/UpdateJurorMilesResponse")]
        Jury.Domain.Entities.Pool UpdateJurorMiles(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateJurorMiles", ReplyAction="http://tempuri.org/IMainModuleService/UpdateJurorMilesResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> UpdateJurorMilesAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateCheckoutInfoOnJuror", ReplyAction="http://tempuri.org/IMainModuleService/UpdateCheckoutInfoOnJurorResponse")]
        void UpdateCheckoutInfoOnJuror(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror pj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateCheckoutInfoOnJuror", ReplyAction="http://tempuri.org/IMainModuleService/UpdateCheckoutInfoOnJurorResponse")]
        System.Threading.Tasks.Task UpdateCheckoutInfoOnJurorAsync(string securityToken, string userName, Jury.Domain.Entities.PoolAttendanceJuror pj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolJurorsFromDebitCardId", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolJurorsFromDebitCardIdResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> GetPoolJurorsFromDebitCardId(string securityToken, string userName, string debitcardid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolJurorsFromDebitCardId", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolJurorsFromDebitCardIdResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> GetPoolJurorsFromDebitCardIdAsync(string securityToken, string userName, string debitcardid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorOnPanelOrRecentlyCheckedIn", ReplyAction="http://tempuri.org/IMainModuleService/JurorOnPanelOrRecentlyCheckedInResponse")]
        bool JurorOnPanelOrRecentlyCheckedIn(string securityToken, string userName, Jury.Domain.Entities.PoolJuror pj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorOnPanelOrRecentlyCheckedIn", ReplyAction="http://tempuri.org/IMainModuleService/JurorOnPanelOrRecentlyCheckedInResponse")]
        System.Threading.Tasks.Task<bool> JurorOnPanelOrRecentlyCheckedInAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror pj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/IsPoolInJurorsJurisdictionAndDistrict", ReplyAction="http://tempuri.org/IMainModuleService/IsPoolInJurorsJurisdictionAndDistrictResponse")]
        bool IsPoolInJurorsJurisdictionAndDistrict(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/IsPoolInJurorsJurisdictionAndDistrict", ReplyAction="http://tempuri.org/IMainModuleService/IsPoolInJurorsJurisdictionAndDistrictResponse")]
        System.Threading.Tasks.Task<bool> IsPoolInJurorsJurisdictionAndDistrictAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolTypeFromPoolJurorID", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolTypeFromPoolJurorIDResponse")]
        long GetPoolTypeFromPoolJurorID(string securityToken, string userName, long poolJurorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolTypeFromPoolJurorID", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolTypeFromPoolJurorIDResponse")]
        System.Threading.Tasks.Task<long> GetPoolTypeFromPoolJurorIDAsync(string securityToken, string userName, long poolJurorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolForPanel", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolForPanelResponse")]
        Jury.Domain.Entities.Pool GetPoolForPanel(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolForPanel", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolForPanelResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolForPanelAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportQuestionnaire", ReplyAction="http://tempuri.org/IMainModuleService/ImportQuestionnaireResponse")]
        void ImportQuestionnaire(string securityToken, string userName, Jury.Domain.DTOs.QuestionnaireDTO dto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportQuestionnaire", ReplyAction="http://tempuri.org/IMainModuleService/ImportQuestionnaireResponse")]
        System.Threading.Tasks.Task ImportQuestionnaireAsync(string securityToken, string userName, Jury.Domain.DTOs.QuestionnaireDTO dto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCheckedInJurorIds", ReplyAction="http://tempuri.org/IMainModuleService/GetCheckedInJurorIdsResponse")]
        System.Collections.Generic.List<long> GetCheckedInJurorIds(string securityToken, string userName, Jury.Domain.Entities.Panel panel, Jury.Domain.Entities.PanelAttendance pa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCheckedInJurorIds", ReplyAction="http://tempuri.org/IMainModuleService/GetCheckedInJurorIdsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetCheckedInJurorIdsAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel, Jury.Domain.Entities.PanelAttendance pa);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolJurorsForPayment", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolJurorsForPaymentResponse")]
        Jury.Domain.Entities.PaymentCalculationParams GetPoolJurorsForPayment(string securityToken, string userName, Jury.Domain.Entities.PaymentCalculationParams parms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolJurorsForPayment", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolJurorsForPaymentResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCalculationParams> GetPoolJurorsForPaymentAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCalculationParams parms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPJInfo", ReplyAction="http://tempuri.org/IMainModuleService/GetPJInfoResponse")]
        Jury.Domain.Entities.PJParm GetPJInfo(string securityToken, string userName, Jury.Domain.Entities.PJParm param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPJInfo", ReplyAction="http://tempuri.org/IMainModuleService/GetPJInfoResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PJParm> GetPJInfoAsync(string securityToken, string userName, Jury.Domain.Entities.PJParm param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/MovePanelAttendanceDates", ReplyAction="http://tempuri.org/IMainModuleService/MovePanelAttendanceDatesResponse")]
        void MovePanelAttendanceDates(string securityToken, string userName, Jury.Domain.Entities.PanelJuror sourcePanelJuror, Jury.Domain.Entities.PanelJuror destinationPanelJuror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/MovePanelAttendanceDates", ReplyAction="http://tempuri.org/IMainModuleService/MovePanelAttendanceDatesResponse")]
        System.Threading.Tasks.Task MovePanelAttendanceDatesAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror sourcePanelJuror, Jury.Domain.Entities.PanelJuror destinationPanelJuror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/MoveAttendanceDates", ReplyAction="http://tempuri.org/IMainModuleService/MoveAttendanceDatesResponse")]
        void MoveAttendanceDates(string securityToken, string userName, Jury.Domain.Entities.PoolJuror sourcePoolJuror, Jury.Domain.Entities.PoolJuror destinationPoolJuror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/MoveAttendanceDates", ReplyAction="http://tempuri.org/IMainModuleService/MoveAttendanceDatesResponse")]
        System.Threading.Tasks.Task MoveAttendanceDatesAsync(string securityToken, string userName, Jury.Domain.Entities.PoolJuror sourcePoolJuror, Jury.Domain.Entities.PoolJuror destinationPoolJuror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetAddressChecksForJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetAddressChecksForJurorResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> GetAddressChecksForJuror(string securityToken, string userName, long jurorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetAddressChecksForJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetAddressChecksForJurorResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> GetAddressChecksForJurorAsync(string securityToken, string userName, long jurorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateDPVAddress", ReplyAction="http://tempuri.org/IMainModuleService/ValidateDPVAddressResponse")]
        Jury.Domain.Entities.DPVLookupResult ValidateDPVAddress(string securityToken, string userName, Jury.Domain.Entities.DPVLookupResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateDPVAddress", ReplyAction="http://tempuri.org/IMainModuleService/ValidateDPVAddressResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DPVLookupResult> ValidateDPVAddressAsync(string securityToken, string userName, Jury.Domain.Entities.DPVLookupResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateAddresses", ReplyAction="http://tempuri.org/IMainModuleService/ValidateAddressesResponse")]
        Jury.Domain.Entities.AddressLookupResult ValidateAddresses(string securityToken, string userName, Jury.Domain.Entities.AddressLookupResult lookup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateAddresses", ReplyAction="http://tempuri.org/IMainModuleService/ValidateAddressesResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.AddressLookupResult> ValidateAddressesAsync(string securityToken, string userName, Jury.Domain.Entities.AddressLookupResult lookup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateAddressesByJurors", ReplyAction="http://tempuri.org/IMainModuleService/ValidateAddressesByJurorsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Juror> ValidateAddressesByJurors(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.Juror> jurors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateAddressesByJurors", ReplyAction="http://tempuri.org/IMainModuleService/ValidateAddressesByJurorsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> ValidateAddressesByJurorsAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.Juror> jurors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateAddressesByPool", ReplyAction="http://tempuri.org/IMainModuleService/ValidateAddressesByPoolResponse")]
        Jury.Domain.Entities.Pool ValidateAddressesByPool(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ValidateAddressesByPool", ReplyAction="http://tempuri.org/IMainModuleService/ValidateAddressesByPoolResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> ValidateAddressesByPoolAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportingGroups", ReplyAction="http://tempuri.org/IMainModuleService/GetReportingGroupsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup> GetReportingGroups(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportingGroups", ReplyAction="http://tempuri.org/IMainModuleService/GetReportingGroupsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup>> GetReportingGroupsAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportingGroupsAll", ReplyAction="http://tempuri.org/IMainModuleService/GetReportingGroupsAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup> GetReportingGroupsAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportingGroupsAll", ReplyAction="http://tempuri.org/IMainModuleService/GetReportingGroupsAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup>> GetReportingGroupsAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportingGroupsByDate", ReplyAction="http://tempuri.org/IMainModuleService/GetReportingGroupsByDateResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup> GetReportingGroupsByDate(string securityToken, string userName, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetReportingGroupsByDate", ReplyAction="http://tempuri.org/IMainModuleService/GetReportingGroupsByDateResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportingGroup>> GetReportingGroupsByDateAsync(string securityToken, string userName, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DrawJurors", ReplyAction="http://tempuri.org/IMainModuleService/DrawJurorsResponse")]
        Jury.Domain.Entities.Pool DrawJurors(string securityToken, string userName, Jury.Domain.Entities.Pool inPool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DrawJurors", ReplyAction="http://tempuri.org/IMainModuleService/DrawJurorsResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> DrawJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool inPool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LoadJurors", ReplyAction="http://tempuri.org/IMainModuleService/LoadJurorsResponse")]
        Jury.Domain.Entities.Pool LoadJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LoadJurors", ReplyAction="http://tempuri.org/IMainModuleService/LoadJurorsResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> LoadJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPools", ReplyAction="http://tempuri.org/IMainModuleService/SearchPoolsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Pool> SearchPools(string securityToken, string userName, Jury.Domain.Entities.PoolSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPools", ReplyAction="http://tempuri.org/IMainModuleService/SearchPoolsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> SearchPoolsAsync(string securityToken, string userName, Jury.Domain.Entities.PoolSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolJurorByPoolAndJurorNumber", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolJurorByPoolAndJurorNumberResponse")]
        Jury.Domain.Entities.PoolJuror GetPoolJurorByPoolAndJurorNumber(string securityToken, string userName, long poolId, int jurorNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolJurorByPoolAndJurorNumber", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolJurorByPoolAndJurorNumberResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PoolJuror> GetPoolJurorByPoolAndJurorNumberAsync(string securityToken, string userName, long poolId, int jurorNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddCustomHistoryForPool", ReplyAction="http://tempuri.org/IMainModuleService/AddCustomHistoryForPoolResponse")]
        void AddCustomHistoryForPool(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.History history);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddCustomHistoryForPool", ReplyAction="http://tempuri.org/IMainModuleService/AddCustomHistoryForPoolResponse")]
        System.Threading.Tasks.Task AddCustomHistoryForPoolAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool, Jury.Domain.Entities.History history);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddCustomHistoryForJurors", ReplyAction="http://tempuri.org/IMainModuleService/AddCustomHistoryForJurorsResponse")]
        void AddCustomHistoryForJurors(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> jurors, Jury.Domain.Entities.History history);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddCustomHistoryForJurors", ReplyAction="http://tempuri.org/IMainModuleService/AddCustomHistoryForJurorsResponse")]
        System.Threading.Tasks.Task AddCustomHistoryForJurorsAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> jurors, Jury.Domain.Entities.History history);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetBasicAttendancesForPool", ReplyAction="http://tempuri.org/IMainModuleService/GetBasicAttendancesForPoolResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance> GetBasicAttendancesForPool(string securityToken, string userName, long poolId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetBasicAttendancesForPool", ReplyAction="http://tempuri.org/IMainModuleService/GetBasicAttendancesForPoolResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendance>> GetBasicAttendancesForPoolAsync(string securityToken, string userName, long poolId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetJurorAttendancesForPool", ReplyAction="http://tempuri.org/IMainModuleService/GetJurorAttendancesForPoolResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror> GetJurorAttendancesForPool(string securityToken, string userName, long poolId, long poolJurorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetJurorAttendancesForPool", ReplyAction="http://tempuri.org/IMainModuleService/GetJurorAttendancesForPoolResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolAttendanceJuror>> GetJurorAttendancesForPoolAsync(string securityToken, string userName, long poolId, long poolJurorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchCaseEvents", ReplyAction="http://tempuri.org/IMainModuleService/SearchCaseEventsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> SearchCaseEvents(string securityToken, string userName, Jury.Domain.Entities.CaseEventFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchCaseEvents", ReplyAction="http://tempuri.org/IMainModuleService/SearchCaseEventsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> SearchCaseEventsAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEventFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdatePanelIdOnCaseEvent", ReplyAction="http://tempuri.org/IMainModuleService/UpdatePanelIdOnCaseEventResponse")]
        void UpdatePanelIdOnCaseEvent(string securityToken, string userName, Jury.Domain.Entities.CaseEvent ce);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdatePanelIdOnCaseEvent", ReplyAction="http://tempuri.org/IMainModuleService/UpdatePanelIdOnCaseEventResponse")]
        System.Threading.Tasks.Task UpdatePanelIdOnCaseEventAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent ce);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CheckToCreateAddressCheckRecords", ReplyAction="http://tempuri.org/IMainModuleService/CheckToCreateAddressCheckRecordsResponse")]
        void CheckToCreateAddressCheckRecords(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CheckToCreateAddressCheckRecords", ReplyAction="http://tempuri.org/IMainModuleService/CheckToCreateAddressCheckRecordsResponse")]
        System.Threading.Tasks.Task CheckToCreateAddressCheckRecordsAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SubmitAddressCheckRecordsToNCOAService", ReplyAction="http://tempuri.org/IMainModuleService/SubmitAddressCheckRecordsToNCOAServiceResponse")]
        void SubmitAddressCheckRecordsToNCOAService(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SubmitAddressCheckRecordsToNCOAService", ReplyAction="http://tempuri.org/IMainModuleService/SubmitAddressCheckRecordsToNCOAServiceResponse")]
        System.Threading.Tasks.Task SubmitAddressCheckRecordsToNCOAServiceAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ProcessAddressCheckResults", ReplyAction="http://tempuri.org/IMainModuleService/ProcessAddressCheckResultsResponse")]
        void ProcessAddressCheckResults(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ProcessAddressCheckResults", ReplyAction="http://tempuri.org/IMainModuleService/ProcessAddressCheckResultsResponse")]
        System.Threading.Tasks.Task ProcessAddressCheckResultsAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ProcesssDPVAddressCheckResults", ReplyAction="http://tempuri.org/IMainModuleService/ProcesssDPVAddressCheckResultsResponse")]
        void ProcesssDPVAddressCheckResults(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ProcesssDPVAddressCheckResults", ReplyAction="http://tempuri.org/IMainModuleService/ProcesssDPVAddressCheckResultsResponse")]
        System.Threading.Tasks.Task ProcesssDPVAddressCheckResultsAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPostPoneCountForDay", ReplyAction="http://tempuri.org/IMainModuleService/GetPostPoneCountForDayResponse")]
        int GetPostPoneCountForDay(string securityToken, string userName, System.DateTime date, string excludeJurorIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPostPoneCountForDay", ReplyAction="http://tempuri.org/IMainModuleService/GetPostPoneCountForDayResponse")]
        System.Threading.Tasks.Task<int> GetPostPoneCountForDayAsync(string securityToken, string userName, System.DateTime date, string excludeJurorIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolLoadFullOption", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolLoadFullOptionResponse")]
        Jury.Domain.Entities.Pool GetPoolLoadFullOption(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, bool loadFullJurors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolLoadFullOption", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolLoadFullOptionResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolLoadFullOptionAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel, bool loadFullJurors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolForJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolForJurorResponse")]
        Jury.Domain.Entities.Pool GetPoolForJuror(string securityToken, string userName, long Id, long jurorId, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolForJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolForJurorResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolForJurorAsync(string securityToken, string userName, long Id, long jurorId, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DrawPanelJurors", ReplyAction="http://tempuri.org/IMainModuleService/DrawPanelJurorsResponse")]
        Jury.Domain.Entities.Panel DrawPanelJurors(string securityToken, string userName, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DrawPanelJurors", ReplyAction="http://tempuri.org/IMainModuleService/DrawPanelJurorsResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> DrawPanelJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LoadPanelJurors", ReplyAction="http://tempuri.org/IMainModuleService/LoadPanelJurorsResponse")]
        Jury.Domain.Entities.Panel LoadPanelJurors(string securityToken, string userName, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LoadPanelJurors", ReplyAction="http://tempuri.org/IMainModuleService/LoadPanelJurorsResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> LoadPanelJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPanels", ReplyAction="http://tempuri.org/IMainModuleService/SearchPanelsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Panel> SearchPanels(string securityToken, string userName, Jury.Domain.Entities.PanelSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPanels", ReplyAction="http://tempuri.org/IMainModuleService/SearchPanelsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> SearchPanelsAsync(string securityToken, string userName, Jury.Domain.Entities.PanelSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterDelete", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterDeleteResponse")]
        void ReportParameterDelete(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterDelete", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterDeleteResponse")]
        System.Threading.Tasks.Task ReportParameterDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterAdd", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterAddResponse")]
        Jury.Domain.Entities.ReportParameter ReportParameterAdd(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterAdd", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterAddAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterById", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterByIdResponse")]
        Jury.Domain.Entities.ReportParameter ReportParameterById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterById", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterInit", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterInitResponse")]
        void ReportParameterInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterInit", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterInitResponse")]
        System.Threading.Tasks.Task ReportParameterInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RightGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Right> RightGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RightGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Right>> RightGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RightGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Right> RightGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RightGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Right>> RightGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RightModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Right RightModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RightModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightModify", ReplyAction="http://tempuri.org/IMainModuleService/RightModifyResponse")]
        Jury.Domain.Entities.Right RightModify(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightModify", ReplyAction="http://tempuri.org/IMainModuleService/RightModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPool", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolResponse")]
        Jury.Domain.Entities.Pool GetPool(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPool", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> GetPoolAsync(string securityToken, string userName, long Id, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolsByPaymentBatch", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolsByPaymentBatchResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Pool> GetPoolsByPaymentBatch(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolsByPaymentBatch", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolsByPaymentBatchResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> GetPoolsByPaymentBatchAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolsByPaymentFilter", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolsByPaymentFilterResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Pool> GetPoolsByPaymentFilter(string securityToken, string userName, Jury.Domain.Entities.OutstandingPaymentFilter filter, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPoolsByPaymentFilter", ReplyAction="http://tempuri.org/IMainModuleService/GetPoolsByPaymentFilterResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> GetPoolsByPaymentFilterAsync(string securityToken, string userName, Jury.Domain.Entities.OutstandingPaymentFilter filter, Jury.Domain.Entities.PoolLoadLevel loadLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPanelJurorByPanelAndSeat", ReplyAction="http://tempuri.org/IMainModuleService/GetPanelJurorByPanelAndSeatResponse")]
        Jury.Domain.Entities.PanelJuror GetPanelJurorByPanelAndSeat(string securityToken, string userName, long panelId, int seat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPanelJurorByPanelAndSeat", ReplyAction="http://tempuri.org/IMainModuleService/GetPanelJurorByPanelAndSeatResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> GetPanelJurorByPanelAndSeatAsync(string securityToken, string userName, long panelId, int seat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCurrentPoolJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetCurrentPoolJurorResponse")]
        long GetCurrentPoolJuror(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> pjs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCurrentPoolJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetCurrentPoolJurorResponse")]
        System.Threading.Tasks.Task<long> GetCurrentPoolJurorAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> pjs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetLastPoolJurorsForJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetLastPoolJurorsForJurorResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror> GetLastPoolJurorsForJuror(string securityToken, string userName, long jurorID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetLastPoolJurorsForJuror", ReplyAction="http://tempuri.org/IMainModuleService/GetLastPoolJurorsForJurorResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PoolJuror>> GetLastPoolJurorsForJurorAsync(string securityToken, string userName, long jurorID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetItemsInExcuseQueue", ReplyAction="http://tempuri.org/IMainModuleService/GetItemsInExcuseQueueResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ExcuseQueueItem> GetItemsInExcuseQueue(string securityToken, string userName, Jury.Domain.Entities.ExcuseQueueFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetItemsInExcuseQueue", ReplyAction="http://tempuri.org/IMainModuleService/GetItemsInExcuseQueueResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ExcuseQueueItem>> GetItemsInExcuseQueueAsync(string securityToken, string userName, Jury.Domain.Entities.ExcuseQueueFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetJurorsBySearchFilter", ReplyAction="http://tempuri.org/IMainModuleService/GetJurorsBySearchFilterResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Juror> GetJurorsBySearchFilter(string securityToken, string userName, Jury.Domain.Entities.JurorSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetJurorsBySearchFilter", ReplyAction="http://tempuri.org/IMainModuleService/GetJurorsBySearchFilterResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> GetJurorsBySearchFilterAsync(string securityToken, string userName, Jury.Domain.Entities.JurorSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveJuror", ReplyAction="http://tempuri.org/IMainModuleService/SaveJurorResponse")]
        Jury.Domain.Entities.Juror SaveJuror(string securityToken, string userName, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveJuror", ReplyAction="http://tempuri.org/IMainModuleService/SaveJurorResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> SaveJurorAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddHistory", ReplyAction="http://tempuri.org/IMainModuleService/AddHistoryResponse")]
        void AddHistory(string securityToken, string userName, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddHistory", ReplyAction="http://tempuri.org/IMainModuleService/AddHistoryResponse")]
        System.Threading.Tasks.Task AddHistoryAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportWasEmailedorPrinted", ReplyAction="http://tempuri.org/IMainModuleService/ReportWasEmailedorPrintedResponse")]
        void ReportWasEmailedorPrinted(string securityToken, string userName, Jury.Domain.Entities.Report report, bool emailed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportWasEmailedorPrinted", ReplyAction="http://tempuri.org/IMainModuleService/ReportWasEmailedorPrintedResponse")]
        System.Threading.Tasks.Task ReportWasEmailedorPrintedAsync(string securityToken, string userName, Jury.Domain.Entities.Report report, bool emailed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateLastSummonedDate", ReplyAction="http://tempuri.org/IMainModuleService/UpdateLastSummonedDateResponse")]
        void UpdateLastSummonedDate(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateLastSummonedDate", ReplyAction="http://tempuri.org/IMainModuleService/UpdateLastSummonedDateResponse")]
        System.Threading.Tasks.Task UpdateLastSummonedDateAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateLastServedDate", ReplyAction="http://tempuri.org/IMainModuleService/UpdateLastServedDateResponse")]
        void UpdateLastServedDate(string securityToken, string userName, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateLastServedDate", ReplyAction="http://tempuri.org/IMainModuleService/UpdateLastServedDateResponse")]
        System.Threading.Tasks.Task UpdateLastServedDateAsync(string securityToken, string userName, Jury.Domain.Entities.Panel panel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateTextStatus", ReplyAction="http://tempuri.org/IMainModuleService/UpdateTextStatusResponse")]
        void UpdateTextStatus(string securityToken, string userName, string MessageSid, string SmsStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateTextStatus", ReplyAction="http://tempuri.org/IMainModuleService/UpdateTextStatusResponse")]
        System.Threading.Tasks.Task UpdateTextStatusAsync(string securityToken, string userName, string MessageSid, string SmsStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPaymentBatches", ReplyAction="http://tempuri.org/IMainModuleService/SearchPaymentBatchesResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> SearchPaymentBatches(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPaymentBatches", ReplyAction="http://tempuri.org/IMainModuleService/SearchPaymentBatchesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> SearchPaymentBatchesAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPaymentChecks", ReplyAction="http://tempuri.org/IMainModuleService/SearchPaymentChecksResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> SearchPaymentChecks(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchPaymentChecks", ReplyAction="http://tempuri.org/IMainModuleService/SearchPaymentChecksResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> SearchPaymentChecksAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatchSearchFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ProcessPaymentBatch", ReplyAction="http://tempuri.org/IMainModuleService/ProcessPaymentBatchResponse")]
        Jury.Domain.Entities.PaymentBatch ProcessPaymentBatch(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ProcessPaymentBatch", ReplyAction="http://tempuri.org/IMainModuleService/ProcessPaymentBatchResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> ProcessPaymentBatchAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch paymentBatch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportChecks", ReplyAction="http://tempuri.org/IMainModuleService/ImportChecksResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> ImportChecks(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> checks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportChecks", ReplyAction="http://tempuri.org/IMainModuleService/ImportChecksResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck>> ImportChecksAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.ImportCheck> checks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Reconcile", ReplyAction="http://tempuri.org/IMainModuleService/ReconcileResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> Reconcile(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> checks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Reconcile", ReplyAction="http://tempuri.org/IMainModuleService/ReconcileResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile>> ReconcileAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.BankReconcile> checks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchUnclaimedChecks", ReplyAction="http://tempuri.org/IMainModuleService/SearchUnclaimedChecksResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.UnclaimedCheck> SearchUnclaimedChecks(string securityToken, string userName, Jury.Domain.Entities.UnclaimedChecksFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SearchUnclaimedChecks", ReplyAction="http://tempuri.org/IMainModuleService/SearchUnclaimedChecksResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UnclaimedCheck>> SearchUnclaimedChecksAsync(string securityToken, string userName, Jury.Domain.Entities.UnclaimedChecksFilter filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCloseOutId", ReplyAction="http://tempuri.org/IMainModuleService/GetCloseOutIdResponse")]
        long GetCloseOutId(string securityToken, string userName, long cashierId, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCloseOutId", ReplyAction="http://tempuri.org/IMainModuleService/GetCloseOutIdResponse")]
        System.Threading.Tasks.Task<long> GetCloseOutIdAsync(string securityToken, string userName, long cashierId, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCloseOuts", ReplyAction="http://tempuri.org/IMainModuleService/GetCloseOutsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> GetCloseOuts(string securityToken, string userName, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCloseOuts", ReplyAction="http://tempuri.org/IMainModuleService/GetCloseOutsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> GetCloseOutsAsync(string securityToken, string userName, System.DateTime date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCloseOutPayments", ReplyAction="http://tempuri.org/IMainModuleService/GetCloseOutPaymentsResponse")]
        Jury.Domain.Entities.CloseOutReturn GetCloseOutPayments(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetCloseOutPayments", ReplyAction="http://tempuri.org/IMainModuleService/GetCloseOutPaymentsResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOutReturn> GetCloseOutPaymentsAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseout", ReplyAction="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseoutResponse")]
        Jury.Domain.Entities.CloseOut SetSystemPaymentsForCloseout(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseout", ReplyAction="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseoutResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetSystemPaymentsForCloseoutAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseout2", ReplyAction="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseout2Response")]
        Jury.Domain.Entities.CloseOut SetSystemPaymentsForCloseout2(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, System.Collections.Generic.List<Jury.Domain.Entities.CloseOutPayment> payments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseout2", ReplyAction="http://tempuri.org/IMainModuleService/SetSystemPaymentsForCloseout2Response")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetSystemPaymentsForCloseout2Async(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, System.Collections.Generic.List<Jury.Domain.Entities.CloseOutPayment> payments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SetCloseoutReconciled", ReplyAction="http://tempuri.org/IMainModuleService/SetCloseoutReconciledResponse")]
        Jury.Domain.Entities.CloseOut SetCloseoutReconciled(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, bool reconciled, bool isSupervisor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SetCloseoutReconciled", ReplyAction="http://tempuri.org/IMainModuleService/SetCloseoutReconciledResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> SetCloseoutReconciledAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut closeout, bool reconciled, bool isSupervisor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportJurors", ReplyAction="http://tempuri.org/IMainModuleService/ImportJurorsResponse")]
        void ImportJurors(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurorStages);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportJurors", ReplyAction="http://tempuri.org/IMainModuleService/ImportJurorsResponse")]
        System.Threading.Tasks.Task ImportJurorsAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurorStages);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetStageJurors", ReplyAction="http://tempuri.org/IMainModuleService/GetStageJurorsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> GetStageJurors(string securityToken, string userName, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetStageJurors", ReplyAction="http://tempuri.org/IMainModuleService/GetStageJurorsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> GetStageJurorsAsync(string securityToken, string userName, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportJuror", ReplyAction="http://tempuri.org/IMainModuleService/ImportJurorResponse")]
        void ImportJuror(string securityToken, string userName, Jury.Domain.Entities.JurorStage jurorStage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportJuror", ReplyAction="http://tempuri.org/IMainModuleService/ImportJurorResponse")]
        System.Threading.Tasks.Task ImportJurorAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage jurorStage);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportJurorsWithSubmission", ReplyAction="http://tempuri.org/IMainModuleService/ImportJurorsWithSubmissionResponse")]
        Jury.Domain.Entities.ImportSubmission ImportJurorsWithSubmission(string securityToken, string userName, Jury.Domain.Entities.ImportSubmission importSubmission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportJurorsWithSubmission", ReplyAction="http://tempuri.org/IMainModuleService/ImportJurorsWithSubmissionResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ImportSubmission> ImportJurorsWithSubmissionAsync(string securityToken, string userName, Jury.Domain.Entities.ImportSubmission importSubmission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DeleteAllJurorStages", ReplyAction="http://tempuri.org/IMainModuleService/DeleteAllJurorStagesResponse")]
        void DeleteAllJurorStages(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DeleteAllJurorStages", ReplyAction="http://tempuri.org/IMainModuleService/DeleteAllJurorStagesResponse")]
        System.Threading.Tasks.Task DeleteAllJurorStagesAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetImportLogInfo", ReplyAction="http://tempuri.org/IMainModuleService/GetImportLogInfoResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> GetImportLogInfo(string securityToken, string userName, Jury.Domain.Entities.FilterLogInfo filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetImportLogInfo", ReplyAction="http://tempuri.org/IMainModuleService/GetImportLogInfoResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> GetImportLogInfoAsync(string securityToken, string userName, Jury.Domain.Entities.FilterLogInfo filter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddToJurorStage", ReplyAction="http://tempuri.org/IMainModuleService/AddToJurorStageResponse")]
        void AddToJurorStage(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddToJurorStage", ReplyAction="http://tempuri.org/IMainModuleService/AddToJurorStageResponse")]
        System.Threading.Tasks.Task AddToJurorStageAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> jurors);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetSeeds", ReplyAction="http://tempuri.org/IMainModuleService/GetSeedsResponse")]
        Jury.Domain.Entities.Seeds GetSeeds(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetSeeds", ReplyAction="http://tempuri.org/IMainModuleService/GetSeedsResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Seeds> GetSeedsAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetQuestionnaires", ReplyAction="http://tempuri.org/IMainModuleService/GetQuestionnairesResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire> GetQuestionnaires(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetQuestionnaires", ReplyAction="http://tempuri.org/IMainModuleService/GetQuestionnairesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Questionnaire>> GetQuestionnairesAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetQuestionnaireItems", ReplyAction="http://tempuri.org/IMainModuleService/GetQuestionnaireItemsResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> GetQuestionnaireItems(string securityToken, string userName, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetQuestionnaireItems", ReplyAction="http://tempuri.org/IMainModuleService/GetQuestionnaireItemsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> GetQuestionnaireItemsAsync(string securityToken, string userName, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveQuestionnaireResponses", ReplyAction="http://tempuri.org/IMainModuleService/SaveQuestionnaireResponsesResponse")]
        void SaveQuestionnaireResponses(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> responses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveQuestionnaireResponses", ReplyAction="http://tempuri.org/IMainModuleService/SaveQuestionnaireResponsesResponse")]
        System.Threading.Tasks.Task SaveQuestionnaireResponsesAsync(string securityToken, string userName, System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> responses);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoWork", ReplyAction="http://tempuri.org/IMainModuleService/DoWorkResponse")]
        void DoWork(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DoWork", ReplyAction="http://tempuri.org/IMainModuleService/DoWorkResponse")]
        System.Threading.Tasks.Task DoWorkAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SendAttendanceLetterToJurors", ReplyAction="http://tempuri.org/IMainModuleService/SendAttendanceLetterToJurorsResponse")]
        void SendAttendanceLetterToJurors(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SendAttendanceLetterToJurors", ReplyAction="http://tempuri.org/IMainModuleService/SendAttendanceLetterToJurorsResponse")]
        System.Threading.Tasks.Task SendAttendanceLetterToJurorsAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SendReportingStatus", ReplyAction="http://tempuri.org/IMainModuleService/SendReportingStatusResponse")]
        void SendReportingStatus(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SendReportingStatus", ReplyAction="http://tempuri.org/IMainModuleService/SendReportingStatusResponse")]
        System.Threading.Tasks.Task SendReportingStatusAsync(string securityToken, string userName, Jury.Domain.Entities.Pool pool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RunServiceMethod", ReplyAction="http://tempuri.org/IMainModuleService/RunServiceMethodResponse")]
        void RunServiceMethod(string securityToken, string userName, string method);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RunServiceMethod", ReplyAction="http://tempuri.org/IMainModuleService/RunServiceMethodResponse")]
        System.Threading.Tasks.Task RunServiceMethodAsync(string securityToken, string userName, string method);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ZipCode> ZipCodeGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ZipCode>> ZipCodeGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.ZipCode ZipCodeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeModify", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeModifyResponse")]
        Jury.Domain.Entities.ZipCode ZipCodeModify(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeModify", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeDelete", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeDeleteResponse")]
        void ZipCodeDelete(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeDelete", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeDeleteResponse")]
        System.Threading.Tasks.Task ZipCodeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeAdd", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeAddResponse")]
        Jury.Domain.Entities.ZipCode ZipCodeAdd(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeAdd", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeAddAsync(string securityToken, string userName, Jury.Domain.Entities.ZipCode entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeById", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeByIdResponse")]
        Jury.Domain.Entities.ZipCode ZipCodeById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeById", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ZipCode> ZipCodeByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeInit", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeInitResponse")]
        void ZipCodeInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ZipCodeInit", ReplyAction="http://tempuri.org/IMainModuleService/ZipCodeInitResponse")]
        System.Threading.Tasks.Task ZipCodeInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetWCFSiteVersion", ReplyAction="http://tempuri.org/IMainModuleService/GetWCFSiteVersionResponse")]
        string GetWCFSiteVersion(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetWCFSiteVersion", ReplyAction="http://tempuri.org/IMainModuleService/GetWCFSiteVersionResponse")]
        System.Threading.Tasks.Task<string> GetWCFSiteVersionAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CheckCaseFee", ReplyAction="http://tempuri.org/IMainModuleService/CheckCaseFeeResponse")]
        void CheckCaseFee(string securityToken, string userName, Jury.Domain.Entities.CaseFee fee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CheckCaseFee", ReplyAction="http://tempuri.org/IMainModuleService/CheckCaseFeeResponse")]
        System.Threading.Tasks.Task CheckCaseFeeAsync(string securityToken, string userName, Jury.Domain.Entities.CaseFee fee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateCaseFees", ReplyAction="http://tempuri.org/IMainModuleService/UpdateCaseFeesResponse")]
        void UpdateCaseFees(string securityToken, string userName, Jury.Domain.Entities.Case caseitem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateCaseFees", ReplyAction="http://tempuri.org/IMainModuleService/UpdateCaseFeesResponse")]
        System.Threading.Tasks.Task UpdateCaseFeesAsync(string securityToken, string userName, Jury.Domain.Entities.Case caseitem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateCaseFee", ReplyAction="http://tempuri.org/IMainModuleService/UpdateCaseFeeResponse")]
        void UpdateCaseFee(string securityToken, string userName, Jury.Domain.Entities.Case caseitem, Jury.Domain.Entities.CaseFee caseFee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateCaseFee", ReplyAction="http://tempuri.org/IMainModuleService/UpdateCaseFeeResponse")]
        System.Threading.Tasks.Task UpdateCaseFeeAsync(string securityToken, string userName, Jury.Domain.Entities.Case caseitem, Jury.Domain.Entities.CaseFee caseFee);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportFee", ReplyAction="http://tempuri.org/IMainModuleService/ImportFeeResponse")]
        void ImportFee(string securityToken, string userName, Jury.Domain.DTOs.FeeDTO dto, bool importGLs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ImportFee", ReplyAction="http://tempuri.org/IMainModuleService/ImportFeeResponse")]
        System.Threading.Tasks.Task ImportFeeAsync(string securityToken, string userName, Jury.Domain.DTOs.FeeDTO dto, bool importGLs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Refresh", ReplyAction="http://tempuri.org/IMainModuleService/RefreshResponse")]
        void Refresh(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/Refresh", ReplyAction="http://tempuri.org/IMainModuleService/RefreshResponse")]
        System.Threading.Tasks.Task RefreshAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetFees", ReplyAction="http://tempuri.org/IMainModuleService/GetFeesResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Fee> GetFees(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetFees", ReplyAction="http://tempuri.org/IMainModuleService/GetFeesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> GetFeesAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetImageByDocumentImage", ReplyAction="http://tempuri.org/IMainModuleService/GetImageByDocumentImageResponse")]
        byte[] GetImageByDocumentImage(string securityToken, string userName, Jury.Domain.Entities.DocumentImage image);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetImageByDocumentImage", ReplyAction="http://tempuri.org/IMainModuleService/GetImageByDocumentImageResponse")]
        System.Threading.Tasks.Task<byte[]> GetImageByDocumentImageAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage image);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetImageByInterface", ReplyAction="http://tempuri.org/IMainModuleService/GetImageByInterfaceResponse")]
        byte[] GetImageByInterface(string securityToken, string userName, object image);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetImageByInterface", ReplyAction="http://tempuri.org/IMainModuleService/GetImageByInterfaceResponse")]
        System.Threading.Tasks.Task<byte[]> GetImageByInterfaceAsync(string securityToken, string userName, object image);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveDocumentImagesByCase", ReplyAction="http://tempuri.org/IMainModuleService/SaveDocumentImagesByCaseResponse")]
        void SaveDocumentImagesByCase(string securityToken, string userName, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveDocumentImagesByCase", ReplyAction="http://tempuri.org/IMainModuleService/SaveDocumentImagesByCaseResponse")]
        System.Threading.Tasks.Task SaveDocumentImagesByCaseAsync(string securityToken, string userName, Jury.Domain.Entities.Juror juror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveDocumentImagesByDocument", ReplyAction="http://tempuri.org/IMainModuleService/SaveDocumentImagesByDocumentResponse")]
        void SaveDocumentImagesByDocument(string securityToken, string userName, Jury.Domain.Entities.Document doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SaveDocumentImagesByDocument", ReplyAction="http://tempuri.org/IMainModuleService/SaveDocumentImagesByDocumentResponse")]
        System.Threading.Tasks.Task SaveDocumentImagesByDocumentAsync(string securityToken, string userName, Jury.Domain.Entities.Document doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByByteArray", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByByteArrayResponse")]
        void UpdateImageByByteArray(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, byte[] bytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByByteArray", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByByteArrayResponse")]
        System.Threading.Tasks.Task UpdateImageByByteArrayAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, byte[] bytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByFile", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByFileResponse")]
        void UpdateImageByFile(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, string @file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByFile", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByFileResponse")]
        System.Threading.Tasks.Task UpdateImageByFileAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage docImage, string @file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceBA", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceBAResponse")]
        void UpdateImageByInterfaceBA(string securityToken, string userName, object docImage, byte[] bytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceBA", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceBAResponse")]
        System.Threading.Tasks.Task UpdateImageByInterfaceBAAsync(string securityToken, string userName, object docImage, byte[] bytes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceFile", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceFileResponse")]
        void UpdateImageByInterfaceFile(string securityToken, string userName, object docImage, string @file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceFile", ReplyAction="http://tempuri.org/IMainModuleService/UpdateImageByInterfaceFileResponse")]
        System.Threading.Tasks.Task UpdateImageByInterfaceFileAsync(string securityToken, string userName, object docImage, string @file);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPDFByInterface", ReplyAction="http://tempuri.org/IMainModuleService/GetPDFByInterfaceResponse")]
        byte[] GetPDFByInterface(string securityToken, string userName, object doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GetPDFByInterface", ReplyAction="http://tempuri.org/IMainModuleService/GetPDFByInterfaceResponse")]
        System.Threading.Tasks.Task<byte[]> GetPDFByInterfaceAsync(string securityToken, string userName, object doc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.AddressCheck AddressCheckModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckModify", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckModifyResponse")]
        Jury.Domain.Entities.AddressCheck AddressCheckModify(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckModify", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckModifyAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckDelete", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckDeleteResponse")]
        void AddressCheckDelete(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckDelete", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckDeleteResponse")]
        System.Threading.Tasks.Task AddressCheckDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckAdd", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckAddResponse")]
        Jury.Domain.Entities.AddressCheck AddressCheckAdd(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckAdd", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckAddAsync(string securityToken, string userName, Jury.Domain.Entities.AddressCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckById", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckByIdResponse")]
        Jury.Domain.Entities.AddressCheck AddressCheckById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckById", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.AddressCheck> AddressCheckByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckInit", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckInitResponse")]
        void AddressCheckInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckInit", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckInitResponse")]
        System.Threading.Tasks.Task AddressCheckInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditGetAll", ReplyAction="http://tempuri.org/IMainModuleService/AuditGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Audit> AuditGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditGetAll", ReplyAction="http://tempuri.org/IMainModuleService/AuditGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> AuditGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AuditGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Audit> AuditGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AuditGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Audit>> AuditGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AuditModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Audit AuditModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AuditModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditModify", ReplyAction="http://tempuri.org/IMainModuleService/AuditModifyResponse")]
        Jury.Domain.Entities.Audit AuditModify(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditModify", ReplyAction="http://tempuri.org/IMainModuleService/AuditModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditDelete", ReplyAction="http://tempuri.org/IMainModuleService/AuditDeleteResponse")]
        void AuditDelete(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditDelete", ReplyAction="http://tempuri.org/IMainModuleService/AuditDeleteResponse")]
        System.Threading.Tasks.Task AuditDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditAdd", ReplyAction="http://tempuri.org/IMainModuleService/AuditAddResponse")]
        Jury.Domain.Entities.Audit AuditAdd(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditAdd", ReplyAction="http://tempuri.org/IMainModuleService/AuditAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditAddAsync(string securityToken, string userName, Jury.Domain.Entities.Audit entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditById", ReplyAction="http://tempuri.org/IMainModuleService/AuditByIdResponse")]
        Jury.Domain.Entities.Audit AuditById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditById", ReplyAction="http://tempuri.org/IMainModuleService/AuditByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Audit> AuditByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditInit", ReplyAction="http://tempuri.org/IMainModuleService/AuditInitResponse")]
        void AuditInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AuditInit", ReplyAction="http://tempuri.org/IMainModuleService/AuditInitResponse")]
        System.Threading.Tasks.Task AuditInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventGetAll", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEventGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventGetAll", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> CaseEventGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent> CaseEventGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CaseEvent>> CaseEventGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.CaseEvent CaseEventModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventModify", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventModifyResponse")]
        Jury.Domain.Entities.CaseEvent CaseEventModify(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventModify", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventDelete", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventDeleteResponse")]
        void CaseEventDelete(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventDelete", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventDeleteResponse")]
        System.Threading.Tasks.Task CaseEventDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventAdd", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventAddResponse")]
        Jury.Domain.Entities.CaseEvent CaseEventAdd(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventAdd", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventAddAsync(string securityToken, string userName, Jury.Domain.Entities.CaseEvent entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventById", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventByIdResponse")]
        Jury.Domain.Entities.CaseEvent CaseEventById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventById", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CaseEvent> CaseEventByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventInit", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventInitResponse")]
        void CaseEventInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CaseEventInit", ReplyAction="http://tempuri.org/IMainModuleService/CaseEventInitResponse")]
        System.Threading.Tasks.Task CaseEventInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutGetAll", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> CloseOutGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutGetAll", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> CloseOutGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CloseOut> CloseOutGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CloseOut>> CloseOutGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.CloseOut CloseOutModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutModify", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutModifyResponse")]
        Jury.Domain.Entities.CloseOut CloseOutModify(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutModify", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutDelete", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutDeleteResponse")]
        void CloseOutDelete(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutDelete", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutDeleteResponse")]
        System.Threading.Tasks.Task CloseOutDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutAdd", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutAddResponse")]
        Jury.Domain.Entities.CloseOut CloseOutAdd(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutAdd", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutAddAsync(string securityToken, string userName, Jury.Domain.Entities.CloseOut entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutById", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutByIdResponse")]
        Jury.Domain.Entities.CloseOut CloseOutById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutById", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CloseOut> CloseOutByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutInit", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutInitResponse")]
        void CloseOutInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CloseOutInit", ReplyAction="http://tempuri.org/IMainModuleService/CloseOutInitResponse")]
        System.Threading.Tasks.Task CloseOutInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomGetAll", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom> CourtRoomGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomGetAll", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom>> CourtRoomGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom> CourtRoomGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.CourtRoom>> CourtRoomGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.CourtRoom CourtRoomModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomModify", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomModifyResponse")]
        Jury.Domain.Entities.CourtRoom CourtRoomModify(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomModify", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomModifyAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomDelete", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomDeleteResponse")]
        void CourtRoomDelete(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomDelete", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomDeleteResponse")]
        System.Threading.Tasks.Task CourtRoomDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomAdd", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomAddResponse")]
        Jury.Domain.Entities.CourtRoom CourtRoomAdd(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomAdd", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomAddAsync(string securityToken, string userName, Jury.Domain.Entities.CourtRoom entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomById", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomByIdResponse")]
        Jury.Domain.Entities.CourtRoom CourtRoomById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomById", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.CourtRoom> CourtRoomByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomInit", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomInitResponse")]
        void CourtRoomInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/CourtRoomInit", ReplyAction="http://tempuri.org/IMainModuleService/CourtRoomInitResponse")]
        System.Threading.Tasks.Task CourtRoomInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentGetAll", ReplyAction="http://tempuri.org/IMainModuleService/DocumentGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Document> DocumentGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentGetAll", ReplyAction="http://tempuri.org/IMainModuleService/DocumentGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Document>> DocumentGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Document> DocumentGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Document>> DocumentGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Document DocumentModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentModify", ReplyAction="http://tempuri.org/IMainModuleService/DocumentModifyResponse")]
        Jury.Domain.Entities.Document DocumentModify(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentModify", ReplyAction="http://tempuri.org/IMainModuleService/DocumentModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentDelete", ReplyAction="http://tempuri.org/IMainModuleService/DocumentDeleteResponse")]
        void DocumentDelete(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentDelete", ReplyAction="http://tempuri.org/IMainModuleService/DocumentDeleteResponse")]
        System.Threading.Tasks.Task DocumentDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentAdd", ReplyAction="http://tempuri.org/IMainModuleService/DocumentAddResponse")]
        Jury.Domain.Entities.Document DocumentAdd(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentAdd", ReplyAction="http://tempuri.org/IMainModuleService/DocumentAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentAddAsync(string securityToken, string userName, Jury.Domain.Entities.Document entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentById", ReplyAction="http://tempuri.org/IMainModuleService/DocumentByIdResponse")]
        Jury.Domain.Entities.Document DocumentById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentById", ReplyAction="http://tempuri.org/IMainModuleService/DocumentByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Document> DocumentByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentInit", ReplyAction="http://tempuri.org/IMainModuleService/DocumentInitResponse")]
        void DocumentInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentInit", ReplyAction="http://tempuri.org/IMainModuleService/DocumentInitResponse")]
        System.Threading.Tasks.Task DocumentInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageGetAll", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage> DocumentImageGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageGetAll", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage>> DocumentImageGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage> DocumentImageGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentImage>> DocumentImageGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.DocumentImage DocumentImageModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageModify", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageModifyResponse")]
        Jury.Domain.Entities.DocumentImage DocumentImageModify(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageModify", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageModifyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageDelete", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageDeleteResponse")]
        void DocumentImageDelete(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageDelete", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageDeleteResponse")]
        System.Threading.Tasks.Task DocumentImageDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageAdd", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageAddResponse")]
        Jury.Domain.Entities.DocumentImage DocumentImageAdd(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageAdd", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageAddAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentImage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageById", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageByIdResponse")]
        Jury.Domain.Entities.DocumentImage DocumentImageById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageById", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentImage> DocumentImageByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageInit", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageInitResponse")]
        void DocumentImageInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentImageInit", ReplyAction="http://tempuri.org/IMainModuleService/DocumentImageInitResponse")]
        System.Threading.Tasks.Task DocumentImageInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> DocumentTypeGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentType>> DocumentTypeGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> DocumentTypeGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.DocumentType>> DocumentTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.DocumentType DocumentTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeModify", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeModifyResponse")]
        Jury.Domain.Entities.DocumentType DocumentTypeModify(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeModify", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeDelete", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeDeleteResponse")]
        void DocumentTypeDelete(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeDelete", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeDeleteResponse")]
        System.Threading.Tasks.Task DocumentTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeAdd", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeAddResponse")]
        Jury.Domain.Entities.DocumentType DocumentTypeAdd(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeAdd", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.DocumentType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeById", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeByIdResponse")]
        Jury.Domain.Entities.DocumentType DocumentTypeById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeById", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.DocumentType> DocumentTypeByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeInit", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeInitResponse")]
        void DocumentTypeInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/DocumentTypeInit", ReplyAction="http://tempuri.org/IMainModuleService/DocumentTypeInitResponse")]
        System.Threading.Tasks.Task DocumentTypeInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/FeeGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Fee> FeeGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/FeeGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> FeeGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Fee> FeeGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Fee>> FeeGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Fee FeeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeModify", ReplyAction="http://tempuri.org/IMainModuleService/FeeModifyResponse")]
        Jury.Domain.Entities.Fee FeeModify(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeModify", ReplyAction="http://tempuri.org/IMainModuleService/FeeModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDelete", ReplyAction="http://tempuri.org/IMainModuleService/FeeDeleteResponse")]
        void FeeDelete(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDelete", ReplyAction="http://tempuri.org/IMainModuleService/FeeDeleteResponse")]
        System.Threading.Tasks.Task FeeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeAdd", ReplyAction="http://tempuri.org/IMainModuleService/FeeAddResponse")]
        Jury.Domain.Entities.Fee FeeAdd(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeAdd", ReplyAction="http://tempuri.org/IMainModuleService/FeeAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeAddAsync(string securityToken, string userName, Jury.Domain.Entities.Fee entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeById", ReplyAction="http://tempuri.org/IMainModuleService/FeeByIdResponse")]
        Jury.Domain.Entities.Fee FeeById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeById", ReplyAction="http://tempuri.org/IMainModuleService/FeeByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Fee> FeeByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorAddResponse")]
        Jury.Domain.Entities.PanelJuror PanelJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorByIdResponse")]
        Jury.Domain.Entities.PanelJuror PanelJurorById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorInitResponse")]
        void PanelJurorInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorInitResponse")]
        System.Threading.Tasks.Task PanelJurorInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus>> PanelJurorStatusGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJurorStatus>> PanelJurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusModifyResponse")]
        Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusDeleteResponse")]
        void PanelJurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusDeleteResponse")]
        System.Threading.Tasks.Task PanelJurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusAddResponse")]
        Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusById", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusByIdResponse")]
        Jury.Domain.Entities.PanelJurorStatus PanelJurorStatusById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusById", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJurorStatus> PanelJurorStatusByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusInitResponse")]
        void PanelJurorStatusInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorStatusInitResponse")]
        System.Threading.Tasks.Task PanelJurorStatusInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus> PanelStatusGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus>> PanelStatusGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus> PanelStatusGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelStatus>> PanelStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PanelStatus PanelStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusModifyResponse")]
        Jury.Domain.Entities.PanelStatus PanelStatusModify(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusDeleteResponse")]
        void PanelStatusDelete(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusDeleteResponse")]
        System.Threading.Tasks.Task PanelStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusAddResponse")]
        Jury.Domain.Entities.PanelStatus PanelStatusAdd(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusById", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusByIdResponse")]
        Jury.Domain.Entities.PanelStatus PanelStatusById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusById", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelStatus> PanelStatusByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusInitResponse")]
        void PanelStatusInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelStatusInitResponse")]
        System.Threading.Tasks.Task PanelStatusInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypeGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelType>> PanelTypeGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelType> PanelTypeGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelType>> PanelTypeGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PanelType PanelTypeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeModifyResponse")]
        Jury.Domain.Entities.PanelType PanelTypeModify(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeDeleteResponse")]
        void PanelTypeDelete(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeDeleteResponse")]
        System.Threading.Tasks.Task PanelTypeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeAddResponse")]
        Jury.Domain.Entities.PanelType PanelTypeAdd(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelType entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeById", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeByIdResponse")]
        Jury.Domain.Entities.PanelType PanelTypeById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeById", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelType> PanelTypeByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeInitResponse")]
        void PanelTypeInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelTypeInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelTypeInitResponse")]
        System.Threading.Tasks.Task PanelTypeInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> PaymentBatchGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> PaymentBatchGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch> PaymentBatchGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentBatch>> PaymentBatchGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PaymentBatch PaymentBatchModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchModify", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchModifyResponse")]
        Jury.Domain.Entities.PaymentBatch PaymentBatchModify(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchModify", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchDelete", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchDeleteResponse")]
        void PaymentBatchDelete(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchDelete", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchDeleteResponse")]
        System.Threading.Tasks.Task PaymentBatchDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchAdd", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchAddResponse")]
        Jury.Domain.Entities.PaymentBatch PaymentBatchAdd(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchAdd", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchAddAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentBatch entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchById", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchByIdResponse")]
        Jury.Domain.Entities.PaymentBatch PaymentBatchById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchById", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentBatch> PaymentBatchByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchInit", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchInitResponse")]
        void PaymentBatchInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentBatchInit", ReplyAction="http://tempuri.org/IMainModuleService/PaymentBatchInitResponse")]
        System.Threading.Tasks.Task PaymentBatchInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> PaymentCheckGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> PaymentCheckGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck> PaymentCheckGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PaymentCheck>> PaymentCheckGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PaymentCheck PaymentCheckModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckModify", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckModifyResponse")]
        Jury.Domain.Entities.PaymentCheck PaymentCheckModify(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckModify", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckDelete", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckDeleteResponse")]
        void PaymentCheckDelete(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckDelete", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckDeleteResponse")]
        System.Threading.Tasks.Task PaymentCheckDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckAdd", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckAddResponse")]
        Jury.Domain.Entities.PaymentCheck PaymentCheckAdd(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckAdd", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckAddAsync(string securityToken, string userName, Jury.Domain.Entities.PaymentCheck entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckById", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckByIdResponse")]
        Jury.Domain.Entities.PaymentCheck PaymentCheckById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckById", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PaymentCheck> PaymentCheckByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckInit", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckInitResponse")]
        void PaymentCheckInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PaymentCheckInit", ReplyAction="http://tempuri.org/IMainModuleService/PaymentCheckInitResponse")]
        System.Threading.Tasks.Task PaymentCheckInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Pool> PoolGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PoolGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> PoolGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Pool> PoolGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Pool>> PoolGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Pool PoolModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PoolModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolModifyResponse")]
        Jury.Domain.Entities.Pool PoolModify(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolModify", ReplyAction="http://tempuri.org/IMainModuleService/PoolModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolDeleteResponse")]
        void PoolDelete(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolDelete", ReplyAction="http://tempuri.org/IMainModuleService/PoolDeleteResponse")]
        System.Threading.Tasks.Task PoolDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolAddResponse")]
        Jury.Domain.Entities.Pool PoolAdd(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolAdd", ReplyAction="http://tempuri.org/IMainModuleService/PoolAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolAddAsync(string securityToken, string userName, Jury.Domain.Entities.Pool entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolById", ReplyAction="http://tempuri.org/IMainModuleService/PoolByIdResponse")]
        Jury.Domain.Entities.Pool PoolById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PoolById", ReplyAction="http://tempuri.org/IMainModuleService/PoolByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Pool> PoolByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberAdd", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberAddResponse")]
        Jury.Domain.Entities.GLNumber GLNumberAdd(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberAdd", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberAddAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberById", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberByIdResponse")]
        Jury.Domain.Entities.GLNumber GLNumberById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberById", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberInit", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberInitResponse")]
        void GLNumberInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberInit", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberInitResponse")]
        System.Threading.Tasks.Task GLNumberInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryGetAll", ReplyAction="http://tempuri.org/IMainModuleService/HistoryGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.History> HistoryGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryGetAll", ReplyAction="http://tempuri.org/IMainModuleService/HistoryGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.History>> HistoryGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/HistoryGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.History> HistoryGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/HistoryGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.History>> HistoryGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/HistoryModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.History HistoryModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/HistoryModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryModify", ReplyAction="http://tempuri.org/IMainModuleService/HistoryModifyResponse")]
        Jury.Domain.Entities.History HistoryModify(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryModify", ReplyAction="http://tempuri.org/IMainModuleService/HistoryModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryModifyAsync(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryDelete", ReplyAction="http://tempuri.org/IMainModuleService/HistoryDeleteResponse")]
        void HistoryDelete(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryDelete", ReplyAction="http://tempuri.org/IMainModuleService/HistoryDeleteResponse")]
        System.Threading.Tasks.Task HistoryDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryAdd", ReplyAction="http://tempuri.org/IMainModuleService/HistoryAddResponse")]
        Jury.Domain.Entities.History HistoryAdd(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryAdd", ReplyAction="http://tempuri.org/IMainModuleService/HistoryAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryAddAsync(string securityToken, string userName, Jury.Domain.Entities.History entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryById", ReplyAction="http://tempuri.org/IMainModuleService/HistoryByIdResponse")]
        Jury.Domain.Entities.History HistoryById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryById", ReplyAction="http://tempuri.org/IMainModuleService/HistoryByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.History> HistoryByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryInit", ReplyAction="http://tempuri.org/IMainModuleService/HistoryInitResponse")]
        void HistoryInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/HistoryInit", ReplyAction="http://tempuri.org/IMainModuleService/HistoryInitResponse")]
        System.Threading.Tasks.Task HistoryInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JudgeGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Judge> JudgeGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JudgeGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Judge>> JudgeGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Judge> JudgeGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Judge>> JudgeGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Judge JudgeModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeModify", ReplyAction="http://tempuri.org/IMainModuleService/JudgeModifyResponse")]
        Jury.Domain.Entities.Judge JudgeModify(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeModify", ReplyAction="http://tempuri.org/IMainModuleService/JudgeModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeDelete", ReplyAction="http://tempuri.org/IMainModuleService/JudgeDeleteResponse")]
        void JudgeDelete(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeDelete", ReplyAction="http://tempuri.org/IMainModuleService/JudgeDeleteResponse")]
        System.Threading.Tasks.Task JudgeDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeAdd", ReplyAction="http://tempuri.org/IMainModuleService/JudgeAddResponse")]
        Jury.Domain.Entities.Judge JudgeAdd(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeAdd", ReplyAction="http://tempuri.org/IMainModuleService/JudgeAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeAddAsync(string securityToken, string userName, Jury.Domain.Entities.Judge entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeById", ReplyAction="http://tempuri.org/IMainModuleService/JudgeByIdResponse")]
        Jury.Domain.Entities.Judge JudgeById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeById", ReplyAction="http://tempuri.org/IMainModuleService/JudgeByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Judge> JudgeByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeInit", ReplyAction="http://tempuri.org/IMainModuleService/JudgeInitResponse")]
        void JudgeInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeInit", ReplyAction="http://tempuri.org/IMainModuleService/JudgeInitResponse")]
        System.Threading.Tasks.Task JudgeInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser> JudgeUserGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser>> JudgeUserGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser> JudgeUserGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JudgeUser>> JudgeUserGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.JudgeUser JudgeUserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserModify", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserModifyResponse")]
        Jury.Domain.Entities.JudgeUser JudgeUserModify(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserModify", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserDelete", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserDeleteResponse")]
        void JudgeUserDelete(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserDelete", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserDeleteResponse")]
        System.Threading.Tasks.Task JudgeUserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserAdd", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserAddResponse")]
        Jury.Domain.Entities.JudgeUser JudgeUserAdd(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserAdd", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserAddAsync(string securityToken, string userName, Jury.Domain.Entities.JudgeUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserById", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserByIdResponse")]
        Jury.Domain.Entities.JudgeUser JudgeUserById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserById", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JudgeUser> JudgeUserByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserInit", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserInitResponse")]
        void JudgeUserInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JudgeUserInit", ReplyAction="http://tempuri.org/IMainModuleService/JudgeUserInitResponse")]
        System.Threading.Tasks.Task JudgeUserInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction> JurisdictionGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction>> JurisdictionGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction> JurisdictionGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Jurisdiction>> JurisdictionGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Jurisdiction JurisdictionModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionModify", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionModifyResponse")]
        Jury.Domain.Entities.Jurisdiction JurisdictionModify(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionModify", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionDeleteResponse")]
        void JurisdictionDelete(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionDeleteResponse")]
        System.Threading.Tasks.Task JurisdictionDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionAddResponse")]
        Jury.Domain.Entities.Jurisdiction JurisdictionAdd(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionAddAsync(string securityToken, string userName, Jury.Domain.Entities.Jurisdiction entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionById", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionByIdResponse")]
        Jury.Domain.Entities.Jurisdiction JurisdictionById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionById", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Jurisdiction> JurisdictionByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionInit", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionInitResponse")]
        void JurisdictionInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurisdictionInit", ReplyAction="http://tempuri.org/IMainModuleService/JurisdictionInitResponse")]
        System.Threading.Tasks.Task JurisdictionInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurorGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Juror> JurorGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurorGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> JurorGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Juror> JurorGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Juror>> JurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Juror JurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorModify", ReplyAction="http://tempuri.org/IMainModuleService/JurorModifyResponse")]
        Jury.Domain.Entities.Juror JurorModify(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorModify", ReplyAction="http://tempuri.org/IMainModuleService/JurorModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurorDeleteResponse")]
        void JurorDelete(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurorDeleteResponse")]
        System.Threading.Tasks.Task JurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurorAddResponse")]
        Jury.Domain.Entities.Juror JurorAdd(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurorAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.Juror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorById", ReplyAction="http://tempuri.org/IMainModuleService/JurorByIdResponse")]
        Jury.Domain.Entities.Juror JurorById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorById", ReplyAction="http://tempuri.org/IMainModuleService/JurorByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Juror> JurorByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorInit", ReplyAction="http://tempuri.org/IMainModuleService/JurorInitResponse")]
        void JurorInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorInit", ReplyAction="http://tempuri.org/IMainModuleService/JurorInitResponse")]
        System.Threading.Tasks.Task JurorInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> JurorStageGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> JurorStageGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> JurorStageGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStage>> JurorStageGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.JurorStage JurorStageModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageModify", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageModifyResponse")]
        Jury.Domain.Entities.JurorStage JurorStageModify(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageModify", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageDeleteResponse")]
        void JurorStageDelete(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageDeleteResponse")]
        System.Threading.Tasks.Task JurorStageDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageAddResponse")]
        Jury.Domain.Entities.JurorStage JurorStageAdd(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageAddAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStage entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageById", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageByIdResponse")]
        Jury.Domain.Entities.JurorStage JurorStageById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageById", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStage> JurorStageByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageInit", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageInitResponse")]
        void JurorStageInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStageInit", ReplyAction="http://tempuri.org/IMainModuleService/JurorStageInitResponse")]
        System.Threading.Tasks.Task JurorStageInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> JurorStatusGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusGetAll", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus>> JurorStatusGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> JurorStatusGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus>> JurorStatusGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.JurorStatus JurorStatusModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusModifyResponse")]
        Jury.Domain.Entities.JurorStatus JurorStatusModify(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusModify", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusModifyAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusDeleteResponse")]
        void JurorStatusDelete(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusDelete", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusDeleteResponse")]
        System.Threading.Tasks.Task JurorStatusDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusAddResponse")]
        Jury.Domain.Entities.JurorStatus JurorStatusAdd(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusAdd", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusAddAsync(string securityToken, string userName, Jury.Domain.Entities.JurorStatus entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusById", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusByIdResponse")]
        Jury.Domain.Entities.JurorStatus JurorStatusById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusById", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.JurorStatus> JurorStatusByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusInitResponse")]
        void JurorStatusInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/JurorStatusInit", ReplyAction="http://tempuri.org/IMainModuleService/JurorStatusInitResponse")]
        System.Threading.Tasks.Task JurorStatusInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoGetAll", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> LogInfoGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoGetAll", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> LogInfoGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> LogInfoGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LogInfo>> LogInfoGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.LogInfo LogInfoModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoModify", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoModifyResponse")]
        Jury.Domain.Entities.LogInfo LogInfoModify(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoModify", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoModifyAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoDelete", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoDeleteResponse")]
        void LogInfoDelete(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoDelete", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoDeleteResponse")]
        System.Threading.Tasks.Task LogInfoDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoAdd", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoAddResponse")]
        Jury.Domain.Entities.LogInfo LogInfoAdd(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoAdd", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoAddAsync(string securityToken, string userName, Jury.Domain.Entities.LogInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoById", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoByIdResponse")]
        Jury.Domain.Entities.LogInfo LogInfoById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoById", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LogInfo> LogInfoByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoInit", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoInitResponse")]
        void LogInfoInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LogInfoInit", ReplyAction="http://tempuri.org/IMainModuleService/LogInfoInitResponse")]
        System.Threading.Tasks.Task LogInfoInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListGetAll", ReplyAction="http://tempuri.org/IMainModuleService/LookupListGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.LookupList> LookupListGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListGetAll", ReplyAction="http://tempuri.org/IMainModuleService/LookupListGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LookupList>> LookupListGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LookupListGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.LookupList> LookupListGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LookupListGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.LookupList>> LookupListGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LookupListModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.LookupList LookupListModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/LookupListModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListModify", ReplyAction="http://tempuri.org/IMainModuleService/LookupListModifyResponse")]
        Jury.Domain.Entities.LookupList LookupListModify(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListModify", ReplyAction="http://tempuri.org/IMainModuleService/LookupListModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListModifyAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListDelete", ReplyAction="http://tempuri.org/IMainModuleService/LookupListDeleteResponse")]
        void LookupListDelete(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListDelete", ReplyAction="http://tempuri.org/IMainModuleService/LookupListDeleteResponse")]
        System.Threading.Tasks.Task LookupListDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListAdd", ReplyAction="http://tempuri.org/IMainModuleService/LookupListAddResponse")]
        Jury.Domain.Entities.LookupList LookupListAdd(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListAdd", ReplyAction="http://tempuri.org/IMainModuleService/LookupListAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListAddAsync(string securityToken, string userName, Jury.Domain.Entities.LookupList entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListById", ReplyAction="http://tempuri.org/IMainModuleService/LookupListByIdResponse")]
        Jury.Domain.Entities.LookupList LookupListById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListById", ReplyAction="http://tempuri.org/IMainModuleService/LookupListByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.LookupList> LookupListByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListInit", ReplyAction="http://tempuri.org/IMainModuleService/LookupListInitResponse")]
        void LookupListInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/LookupListInit", ReplyAction="http://tempuri.org/IMainModuleService/LookupListInitResponse")]
        System.Threading.Tasks.Task LookupListInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteGetAll", ReplyAction="http://tempuri.org/IMainModuleService/NoteGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Note> NoteGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteGetAll", ReplyAction="http://tempuri.org/IMainModuleService/NoteGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Note>> NoteGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NoteGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Note> NoteGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NoteGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Note>> NoteGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NoteModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Note NoteModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NoteModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteModify", ReplyAction="http://tempuri.org/IMainModuleService/NoteModifyResponse")]
        Jury.Domain.Entities.Note NoteModify(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteModify", ReplyAction="http://tempuri.org/IMainModuleService/NoteModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteDelete", ReplyAction="http://tempuri.org/IMainModuleService/NoteDeleteResponse")]
        void NoteDelete(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteDelete", ReplyAction="http://tempuri.org/IMainModuleService/NoteDeleteResponse")]
        System.Threading.Tasks.Task NoteDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteAdd", ReplyAction="http://tempuri.org/IMainModuleService/NoteAddResponse")]
        Jury.Domain.Entities.Note NoteAdd(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteAdd", ReplyAction="http://tempuri.org/IMainModuleService/NoteAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteAddAsync(string securityToken, string userName, Jury.Domain.Entities.Note entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteById", ReplyAction="http://tempuri.org/IMainModuleService/NoteByIdResponse")]
        Jury.Domain.Entities.Note NoteById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteById", ReplyAction="http://tempuri.org/IMainModuleService/NoteByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Note> NoteByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteInit", ReplyAction="http://tempuri.org/IMainModuleService/NoteInitResponse")]
        void NoteInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NoteInit", ReplyAction="http://tempuri.org/IMainModuleService/NoteInitResponse")]
        System.Threading.Tasks.Task NoteInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationGetAll", ReplyAction="http://tempuri.org/IMainModuleService/NotificationGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Notification> NotificationGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationGetAll", ReplyAction="http://tempuri.org/IMainModuleService/NotificationGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Notification>> NotificationGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NotificationGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Notification> NotificationGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NotificationGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Notification>> NotificationGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckGetAll", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressCheckGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckGetAll", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> AddressCheckGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck> AddressCheckGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/AddressCheckGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/AddressCheckGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.AddressCheck>> AddressCheckGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAll", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAll", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> QuestionnaireItemGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireItem>> QuestionnaireItemGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemModify", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemModifyResponse")]
        Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemModify(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemModify", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemModifyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemDelete", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemDeleteResponse")]
        void QuestionnaireItemDelete(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemDelete", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemDeleteResponse")]
        System.Threading.Tasks.Task QuestionnaireItemDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemAdd", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemAddResponse")]
        Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemAdd(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemAdd", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemAddAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireItem entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemById", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemByIdResponse")]
        Jury.Domain.Entities.QuestionnaireItem QuestionnaireItemById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemById", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItemByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemInit", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemInitResponse")]
        void QuestionnaireItemInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireItemInit", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireItemInitResponse")]
        System.Threading.Tasks.Task QuestionnaireItemInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAll", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAll", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse>> QuestionnaireResponseGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.QuestionnaireResponse>> QuestionnaireResponseGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseModify", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseModifyResponse")]
        Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseModify(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseModify", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseModifyAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseDelete", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseDeleteResponse")]
        void QuestionnaireResponseDelete(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseDelete", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseDeleteResponse")]
        System.Threading.Tasks.Task QuestionnaireResponseDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseAdd", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseAddResponse")]
        Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseAdd(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseAdd", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseAddAsync(string securityToken, string userName, Jury.Domain.Entities.QuestionnaireResponse entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseById", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseByIdResponse")]
        Jury.Domain.Entities.QuestionnaireResponse QuestionnaireResponseById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseById", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponseByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseInit", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseInitResponse")]
        void QuestionnaireResponseInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/QuestionnaireResponseInit", ReplyAction="http://tempuri.org/IMainModuleService/QuestionnaireResponseInitResponse")]
        System.Threading.Tasks.Task QuestionnaireResponseInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportGetAll", ReplyAction="http://tempuri.org/IMainModuleService/ReportGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Report> ReportGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportGetAll", ReplyAction="http://tempuri.org/IMainModuleService/ReportGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> ReportGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Report> ReportGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Report>> ReportGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Report ReportModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportModify", ReplyAction="http://tempuri.org/IMainModuleService/ReportModifyResponse")]
        Jury.Domain.Entities.Report ReportModify(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportModify", ReplyAction="http://tempuri.org/IMainModuleService/ReportModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportDelete", ReplyAction="http://tempuri.org/IMainModuleService/ReportDeleteResponse")]
        void ReportDelete(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportDelete", ReplyAction="http://tempuri.org/IMainModuleService/ReportDeleteResponse")]
        System.Threading.Tasks.Task ReportDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportAdd", ReplyAction="http://tempuri.org/IMainModuleService/ReportAddResponse")]
        Jury.Domain.Entities.Report ReportAdd(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportAdd", ReplyAction="http://tempuri.org/IMainModuleService/ReportAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportAddAsync(string securityToken, string userName, Jury.Domain.Entities.Report entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportById", ReplyAction="http://tempuri.org/IMainModuleService/ReportByIdResponse")]
        Jury.Domain.Entities.Report ReportById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportById", ReplyAction="http://tempuri.org/IMainModuleService/ReportByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Report> ReportByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportInit", ReplyAction="http://tempuri.org/IMainModuleService/ReportInitResponse")]
        void ReportInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportInit", ReplyAction="http://tempuri.org/IMainModuleService/ReportInitResponse")]
        System.Threading.Tasks.Task ReportInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterGetAll", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter> ReportParameterGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterGetAll", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter>> ReportParameterGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter> ReportParameterGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.ReportParameter>> ReportParameterGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.ReportParameter ReportParameterModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterModify", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterModifyResponse")]
        Jury.Domain.Entities.ReportParameter ReportParameterModify(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/ReportParameterModify", ReplyAction="http://tempuri.org/IMainModuleService/ReportParameterModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.ReportParameter> ReportParameterModifyAsync(string securityToken, string userName, Jury.Domain.Entities.ReportParameter entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NotificationModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Notification NotificationModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/NotificationModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationModify", ReplyAction="http://tempuri.org/IMainModuleService/NotificationModifyResponse")]
        Jury.Domain.Entities.Notification NotificationModify(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationModify", ReplyAction="http://tempuri.org/IMainModuleService/NotificationModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationDelete", ReplyAction="http://tempuri.org/IMainModuleService/NotificationDeleteResponse")]
        void NotificationDelete(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationDelete", ReplyAction="http://tempuri.org/IMainModuleService/NotificationDeleteResponse")]
        System.Threading.Tasks.Task NotificationDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationAdd", ReplyAction="http://tempuri.org/IMainModuleService/NotificationAddResponse")]
        Jury.Domain.Entities.Notification NotificationAdd(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationAdd", ReplyAction="http://tempuri.org/IMainModuleService/NotificationAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationAddAsync(string securityToken, string userName, Jury.Domain.Entities.Notification entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationById", ReplyAction="http://tempuri.org/IMainModuleService/NotificationByIdResponse")]
        Jury.Domain.Entities.Notification NotificationById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationById", ReplyAction="http://tempuri.org/IMainModuleService/NotificationByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Notification> NotificationByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationInit", ReplyAction="http://tempuri.org/IMainModuleService/NotificationInitResponse")]
        void NotificationInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/NotificationInit", ReplyAction="http://tempuri.org/IMainModuleService/NotificationInitResponse")]
        System.Threading.Tasks.Task NotificationInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Panel> PanelGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> PanelGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Panel> PanelGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Panel>> PanelGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Panel PanelModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelModifyResponse")]
        Jury.Domain.Entities.Panel PanelModify(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelDeleteResponse")]
        void PanelDelete(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelDeleteResponse")]
        System.Threading.Tasks.Task PanelDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelAddResponse")]
        Jury.Domain.Entities.Panel PanelAdd(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelAddAsync(string securityToken, string userName, Jury.Domain.Entities.Panel entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelById", ReplyAction="http://tempuri.org/IMainModuleService/PanelByIdResponse")]
        Jury.Domain.Entities.Panel PanelById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelById", ReplyAction="http://tempuri.org/IMainModuleService/PanelByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Panel> PanelByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelInitResponse")]
        void PanelInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelInitResponse")]
        System.Threading.Tasks.Task PanelInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance> PanelAttendanceGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance>> PanelAttendanceGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance> PanelAttendanceGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendance>> PanelAttendanceGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PanelAttendance PanelAttendanceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceModifyResponse")]
        Jury.Domain.Entities.PanelAttendance PanelAttendanceModify(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceDeleteResponse")]
        void PanelAttendanceDelete(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceDeleteResponse")]
        System.Threading.Tasks.Task PanelAttendanceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceAddResponse")]
        Jury.Domain.Entities.PanelAttendance PanelAttendanceAdd(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendance entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceById", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceByIdResponse")]
        Jury.Domain.Entities.PanelAttendance PanelAttendanceById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceById", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendance> PanelAttendanceByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceInitResponse")]
        void PanelAttendanceInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceInitResponse")]
        System.Threading.Tasks.Task PanelAttendanceInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror>> PanelAttendanceJurorGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelAttendanceJuror>> PanelAttendanceJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModifyResponse")]
        Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorModify(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorDeleteResponse")]
        void PanelAttendanceJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorDeleteResponse")]
        System.Threading.Tasks.Task PanelAttendanceJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorAddResponse")]
        Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorAdd(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorAdd", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorAddAsync(string securityToken, string userName, Jury.Domain.Entities.PanelAttendanceJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorByIdResponse")]
        Jury.Domain.Entities.PanelAttendanceJuror PanelAttendanceJurorById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorById", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurorByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorInitResponse")]
        void PanelAttendanceJurorInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelAttendanceJurorInit", ReplyAction="http://tempuri.org/IMainModuleService/PanelAttendanceJurorInitResponse")]
        System.Threading.Tasks.Task PanelAttendanceJurorInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror> PanelJurorGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorGetAll", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror>> PanelJurorGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror> PanelJurorGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.PanelJuror>> PanelJurorGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.PanelJuror PanelJurorModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorModifyResponse")]
        Jury.Domain.Entities.PanelJuror PanelJurorModify(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorModify", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.PanelJuror> PanelJurorModifyAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorDeleteResponse")]
        void PanelJurorDelete(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/PanelJurorDelete", ReplyAction="http://tempuri.org/IMainModuleService/PanelJurorDeleteResponse")]
        System.Threading.Tasks.Task PanelJurorDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.PanelJuror entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeInit", ReplyAction="http://tempuri.org/IMainModuleService/FeeInitResponse")]
        void FeeInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeInit", ReplyAction="http://tempuri.org/IMainModuleService/FeeInitResponse")]
        System.Threading.Tasks.Task FeeInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementGetAll", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementGetAll", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement>> FeeDisbursementGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement>> FeeDisbursementGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.FeeDisbursement FeeDisbursementModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementModify", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementModifyResponse")]
        Jury.Domain.Entities.FeeDisbursement FeeDisbursementModify(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementModify", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementModifyAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementDelete", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementDeleteResponse")]
        void FeeDisbursementDelete(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementDelete", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementDeleteResponse")]
        System.Threading.Tasks.Task FeeDisbursementDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementAdd", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementAddResponse")]
        Jury.Domain.Entities.FeeDisbursement FeeDisbursementAdd(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementAdd", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementAddAsync(string securityToken, string userName, Jury.Domain.Entities.FeeDisbursement entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementById", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementByIdResponse")]
        Jury.Domain.Entities.FeeDisbursement FeeDisbursementById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementById", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.FeeDisbursement> FeeDisbursementByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementInit", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementInitResponse")]
        void FeeDisbursementInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/FeeDisbursementInit", ReplyAction="http://tempuri.org/IMainModuleService/FeeDisbursementInitResponse")]
        System.Threading.Tasks.Task FeeDisbursementInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberGetAll", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> GLNumberGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberGetAll", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.GLNumber>> GLNumberGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> GLNumberGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.GLNumber>> GLNumberGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.GLNumber GLNumberModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberModify", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberModifyResponse")]
        Jury.Domain.Entities.GLNumber GLNumberModify(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberModify", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.GLNumber> GLNumberModifyAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberDelete", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberDeleteResponse")]
        void GLNumberDelete(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/GLNumberDelete", ReplyAction="http://tempuri.org/IMainModuleService/GLNumberDeleteResponse")]
        System.Threading.Tasks.Task GLNumberDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.GLNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightDelete", ReplyAction="http://tempuri.org/IMainModuleService/RightDeleteResponse")]
        void RightDelete(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightDelete", ReplyAction="http://tempuri.org/IMainModuleService/RightDeleteResponse")]
        System.Threading.Tasks.Task RightDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightAdd", ReplyAction="http://tempuri.org/IMainModuleService/RightAddResponse")]
        Jury.Domain.Entities.Right RightAdd(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightAdd", ReplyAction="http://tempuri.org/IMainModuleService/RightAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightAddAsync(string securityToken, string userName, Jury.Domain.Entities.Right entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightById", ReplyAction="http://tempuri.org/IMainModuleService/RightByIdResponse")]
        Jury.Domain.Entities.Right RightById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightById", ReplyAction="http://tempuri.org/IMainModuleService/RightByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Right> RightByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightInit", ReplyAction="http://tempuri.org/IMainModuleService/RightInitResponse")]
        void RightInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RightInit", ReplyAction="http://tempuri.org/IMainModuleService/RightInitResponse")]
        System.Threading.Tasks.Task RightInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RoleGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Role> RoleGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RoleGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Role>> RoleGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Role> RoleGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Role>> RoleGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Role RoleModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleModify", ReplyAction="http://tempuri.org/IMainModuleService/RoleModifyResponse")]
        Jury.Domain.Entities.Role RoleModify(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleModify", ReplyAction="http://tempuri.org/IMainModuleService/RoleModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleDelete", ReplyAction="http://tempuri.org/IMainModuleService/RoleDeleteResponse")]
        void RoleDelete(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleDelete", ReplyAction="http://tempuri.org/IMainModuleService/RoleDeleteResponse")]
        System.Threading.Tasks.Task RoleDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleAdd", ReplyAction="http://tempuri.org/IMainModuleService/RoleAddResponse")]
        Jury.Domain.Entities.Role RoleAdd(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleAdd", ReplyAction="http://tempuri.org/IMainModuleService/RoleAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleAddAsync(string securityToken, string userName, Jury.Domain.Entities.Role entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleById", ReplyAction="http://tempuri.org/IMainModuleService/RoleByIdResponse")]
        Jury.Domain.Entities.Role RoleById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleById", ReplyAction="http://tempuri.org/IMainModuleService/RoleByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Role> RoleByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleInit", ReplyAction="http://tempuri.org/IMainModuleService/RoleInitResponse")]
        void RoleInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleInit", ReplyAction="http://tempuri.org/IMainModuleService/RoleInitResponse")]
        System.Threading.Tasks.Task RoleInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.RoleRight> RoleRightGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleRight>> RoleRightGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.RoleRight> RoleRightGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleRight>> RoleRightGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.RoleRight RoleRightModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightModify", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightModifyResponse")]
        Jury.Domain.Entities.RoleRight RoleRightModify(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightModify", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightModifyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightDelete", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightDeleteResponse")]
        void RoleRightDelete(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightDelete", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightDeleteResponse")]
        System.Threading.Tasks.Task RoleRightDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightAdd", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightAddResponse")]
        Jury.Domain.Entities.RoleRight RoleRightAdd(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightAdd", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightAddAsync(string securityToken, string userName, Jury.Domain.Entities.RoleRight entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightById", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightByIdResponse")]
        Jury.Domain.Entities.RoleRight RoleRightById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightById", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleRight> RoleRightByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightInit", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightInitResponse")]
        void RoleRightInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleRightInit", ReplyAction="http://tempuri.org/IMainModuleService/RoleRightInitResponse")]
        System.Threading.Tasks.Task RoleRightInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.RoleUser> RoleUserGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserGetAll", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleUser>> RoleUserGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.RoleUser> RoleUserGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.RoleUser>> RoleUserGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.RoleUser RoleUserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserModify", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserModifyResponse")]
        Jury.Domain.Entities.RoleUser RoleUserModify(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserModify", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserDelete", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserDeleteResponse")]
        void RoleUserDelete(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserDelete", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserDeleteResponse")]
        System.Threading.Tasks.Task RoleUserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserAdd", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserAddResponse")]
        Jury.Domain.Entities.RoleUser RoleUserAdd(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserAdd", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserAddAsync(string securityToken, string userName, Jury.Domain.Entities.RoleUser entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserById", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserByIdResponse")]
        Jury.Domain.Entities.RoleUser RoleUserById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserById", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.RoleUser> RoleUserByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserInit", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserInitResponse")]
        void RoleUserInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/RoleUserInit", ReplyAction="http://tempuri.org/IMainModuleService/RoleUserInitResponse")]
        System.Threading.Tasks.Task RoleUserInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberGetAll", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber> SequenceNumberGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberGetAll", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber>> SequenceNumberGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber> SequenceNumberGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.SequenceNumber>> SequenceNumberGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.SequenceNumber SequenceNumberModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberModify", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberModifyResponse")]
        Jury.Domain.Entities.SequenceNumber SequenceNumberModify(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberModify", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberModifyAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberDelete", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberDeleteResponse")]
        void SequenceNumberDelete(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberDelete", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberDeleteResponse")]
        System.Threading.Tasks.Task SequenceNumberDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberAdd", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberAddResponse")]
        Jury.Domain.Entities.SequenceNumber SequenceNumberAdd(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberAdd", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberAddAsync(string securityToken, string userName, Jury.Domain.Entities.SequenceNumber entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberById", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberByIdResponse")]
        Jury.Domain.Entities.SequenceNumber SequenceNumberById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberById", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.SequenceNumber> SequenceNumberByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberInit", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberInitResponse")]
        void SequenceNumberInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SequenceNumberInit", ReplyAction="http://tempuri.org/IMainModuleService/SequenceNumberInitResponse")]
        System.Threading.Tasks.Task SequenceNumberInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingGetAll", ReplyAction="http://tempuri.org/IMainModuleService/SettingGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Setting> SettingGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingGetAll", ReplyAction="http://tempuri.org/IMainModuleService/SettingGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Setting>> SettingGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SettingGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.Setting> SettingGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SettingGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.Setting>> SettingGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SettingModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.Setting SettingModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/SettingModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingModify", ReplyAction="http://tempuri.org/IMainModuleService/SettingModifyResponse")]
        Jury.Domain.Entities.Setting SettingModify(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingModify", ReplyAction="http://tempuri.org/IMainModuleService/SettingModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingModifyAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingDelete", ReplyAction="http://tempuri.org/IMainModuleService/SettingDeleteResponse")]
        void SettingDelete(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingDelete", ReplyAction="http://tempuri.org/IMainModuleService/SettingDeleteResponse")]
        System.Threading.Tasks.Task SettingDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingAdd", ReplyAction="http://tempuri.org/IMainModuleService/SettingAddResponse")]
        Jury.Domain.Entities.Setting SettingAdd(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingAdd", ReplyAction="http://tempuri.org/IMainModuleService/SettingAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingAddAsync(string securityToken, string userName, Jury.Domain.Entities.Setting entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingById", ReplyAction="http://tempuri.org/IMainModuleService/SettingByIdResponse")]
        Jury.Domain.Entities.Setting SettingById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingById", ReplyAction="http://tempuri.org/IMainModuleService/SettingByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.Setting> SettingByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingInit", ReplyAction="http://tempuri.org/IMainModuleService/SettingInitResponse")]
        void SettingInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/SettingInit", ReplyAction="http://tempuri.org/IMainModuleService/SettingInitResponse")]
        System.Threading.Tasks.Task SettingInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserGetAll", ReplyAction="http://tempuri.org/IMainModuleService/UserGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.User> UserGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserGetAll", ReplyAction="http://tempuri.org/IMainModuleService/UserGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.User>> UserGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.User> UserGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.User>> UserGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.User UserModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserModify", ReplyAction="http://tempuri.org/IMainModuleService/UserModifyResponse")]
        Jury.Domain.Entities.User UserModify(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserModify", ReplyAction="http://tempuri.org/IMainModuleService/UserModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserModifyAsync(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserDelete", ReplyAction="http://tempuri.org/IMainModuleService/UserDeleteResponse")]
        void UserDelete(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserDelete", ReplyAction="http://tempuri.org/IMainModuleService/UserDeleteResponse")]
        System.Threading.Tasks.Task UserDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserAdd", ReplyAction="http://tempuri.org/IMainModuleService/UserAddResponse")]
        Jury.Domain.Entities.User UserAdd(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserAdd", ReplyAction="http://tempuri.org/IMainModuleService/UserAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserAddAsync(string securityToken, string userName, Jury.Domain.Entities.User entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserById", ReplyAction="http://tempuri.org/IMainModuleService/UserByIdResponse")]
        Jury.Domain.Entities.User UserById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserById", ReplyAction="http://tempuri.org/IMainModuleService/UserByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.User> UserByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserInit", ReplyAction="http://tempuri.org/IMainModuleService/UserInitResponse")]
        void UserInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserInit", ReplyAction="http://tempuri.org/IMainModuleService/UserInitResponse")]
        System.Threading.Tasks.Task UserInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceGetAll", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.UserPreference> UserPreferenceGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceGetAll", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UserPreference>> UserPreferenceGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.UserPreference> UserPreferenceGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.UserPreference>> UserPreferenceGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.UserPreference UserPreferenceModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceModify", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceModifyResponse")]
        Jury.Domain.Entities.UserPreference UserPreferenceModify(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceModify", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceModifyAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceDelete", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceDeleteResponse")]
        void UserPreferenceDelete(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceDelete", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceDeleteResponse")]
        System.Threading.Tasks.Task UserPreferenceDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceAdd", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceAddResponse")]
        Jury.Domain.Entities.UserPreference UserPreferenceAdd(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceAdd", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceAddAsync(string securityToken, string userName, Jury.Domain.Entities.UserPreference entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceById", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceByIdResponse")]
        Jury.Domain.Entities.UserPreference UserPreferenceById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceById", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.UserPreference> UserPreferenceByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceInit", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceInitResponse")]
        void UserPreferenceInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/UserPreferenceInit", ReplyAction="http://tempuri.org/IMainModuleService/UserPreferenceInitResponse")]
        System.Threading.Tasks.Task UserPreferenceInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoGetAll", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo> VersionInfoGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoGetAll", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo>> VersionInfoGetAllAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoGetAllAndUpdateDBCopyResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo> VersionInfoGetAllAndUpdateDBCopy(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoGetAllAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoGetAllAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.VersionInfo>> VersionInfoGetAllAndUpdateDBCopyAsync(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoModifyAndUpdateDBCopyResponse")]
        Jury.Domain.Entities.VersionInfo VersionInfoModifyAndUpdateDBCopy(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoModifyAndUpdateDBCopy", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoModifyAndUpdateDBCopyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoModifyAndUpdateDBCopyAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoModify", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoModifyResponse")]
        Jury.Domain.Entities.VersionInfo VersionInfoModify(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoModify", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoModifyResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoModifyAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoDelete", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoDeleteResponse")]
        void VersionInfoDelete(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoDelete", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoDeleteResponse")]
        System.Threading.Tasks.Task VersionInfoDeleteAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoAdd", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoAddResponse")]
        Jury.Domain.Entities.VersionInfo VersionInfoAdd(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoAdd", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoAddResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoAddAsync(string securityToken, string userName, Jury.Domain.Entities.VersionInfo entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoById", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoByIdResponse")]
        Jury.Domain.Entities.VersionInfo VersionInfoById(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoById", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoByIdResponse")]
        System.Threading.Tasks.Task<Jury.Domain.Entities.VersionInfo> VersionInfoByIdAsync(string securityToken, string userName, long Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoInit", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoInitResponse")]
        void VersionInfoInit(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/VersionInfoInit", ReplyAction="http://tempuri.org/IMainModuleService/VersionInfoInitResponse")]
        System.Threading.Tasks.Task VersionInfoInitAsync(string securityToken, string userName, long loggedinUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationGetAll", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationGetAllResponse")]
        System.Collections.Generic.List<Jury.Domain.Entities.WorkStation> WorkStationGetAll(string securityToken, string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMainModuleService/WorkStationGetAll", ReplyAction="http://tempuri.org/IMainModuleService/WorkStationGetAllResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Jury.Domain.Entities.WorkStation>> WorkStationGetAllAsync(string securityToken, string userName);
    }
}
