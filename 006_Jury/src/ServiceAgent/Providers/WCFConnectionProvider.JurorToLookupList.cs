#pragma warning disable 1591


namespace Jury.ServiceAgent.Providers {
    using System.Collections.Generic;
    
    
    /// <summary>
    ///    Provides an implementations of Jury.Application.CRUD and Custom Service interfaces
    /// </summary>
    public partial class WCFConnectionProvider : IServiceLocatorProvider, Jury.Application.Custom.IFeeCalculationService, Jury.Application.Custom.IImageManagementService, Jury.Application.Custom.ILogonService, Jury.Application.Custom.IPermissionService, Jury.Application.Custom.IReportRunnerService, Jury.Application.Custom.IUserPreferenceManagementService, Jury.Application.Custom.IVenireService, Jury.Application.Custom.ICheckinService, Jury.Application.Custom.IPanelManagementService, Jury.Application.Custom.IJurorManagementService, Jury.Application.Custom.IPaymentService, Jury.Application.Custom.IImportService, Jury.Application.Custom.IRandomService, Jury.Application.Custom.IJuryWindowsService, Jury.Application.Custom.IQuestionnaireManagementService, Jury.Application.CRUD.IAddressCheckService, Jury.Application.CRUD.IAuditService, Jury.Application.CRUD.ICaseEventService, Jury.Application.CRUD.ICloseOutService, Jury.Application.CRUD.ICourtRoomService, Jury.Application.CRUD.IDocumentService, Jury.Application.CRUD.IDocumentImageService, Jury.Application.CRUD.IDocumentTypeService, Jury.Application.CRUD.IFeeService, Jury.Application.CRUD.IFeeDisbursementService, Jury.Application.CRUD.IGLNumberService, Jury.Application.CRUD.IHistoryService, Jury.Application.CRUD.IJudgeService, Jury.Application.CRUD.IJudgeUserService, Jury.Application.CRUD.IJurisdictionService, Jury.Application.CRUD.IJurorService, Jury.Application.CRUD.IJurorStageService, Jury.Application.CRUD.IJurorStatusService, Jury.Application.CRUD.ILogInfoService, Jury.Application.CRUD.ILookupListService, Jury.Application.CRUD.INoteService, Jury.Application.CRUD.INotificationService, Jury.Application.CRUD.IPanelService, Jury.Application.CRUD.IPanelAttendanceService, Jury.Application.CRUD.IPanelAttendanceJurorService, Jury.Application.CRUD.IPanelJurorService, Jury.Application.CRUD.IPanelJurorStatusService, Jury.Application.CRUD.IPanelStatusService, Jury.Application.CRUD.IPanelTypeService, Jury.Application.CRUD.IPaymentBatchService, Jury.Application.CRUD.IPaymentCheckService, Jury.Application.CRUD.IPoolService, Jury.Application.CRUD.IPoolAttendanceService, Jury.Application.CRUD.IPoolAttendanceJurorService, Jury.Application.CRUD.IPoolGroupService, Jury.Application.CRUD.IPoolJurorService, Jury.Application.CRUD.IPoolJurorStatusService, Jury.Application.CRUD.IPoolTypeService, Jury.Application.CRUD.IQuestionnaireService, Jury.Application.CRUD.IQuestionnaireItemService, Jury.Application.CRUD.IQuestionnaireResponseService, Jury.Application.CRUD.IReportService, Jury.Application.CRUD.IReportParameterService, Jury.Application.CRUD.IRightService, Jury.Application.CRUD.IRoleService, Jury.Application.CRUD.IRoleRightService, Jury.Application.CRUD.IRoleUserService, Jury.Application.CRUD.ISequenceNumberService, Jury.Application.CRUD.ISettingService, Jury.Application.CRUD.IUserService, Jury.Application.CRUD.IUserPreferenceService, Jury.Application.CRUD.IVersionInfoService, Jury.Application.CRUD.IWorkStationService, Jury.Application.CRUD.IZipCodeService {
        
        // Explicit interface implementation, so callers can reach it only through an IJurorService
        // reference, such as the object a JurorService-style accessor returns. It fetches the full
        // juror list from the service's UpdateDBCopy variant, and the name alone doesn't show what
        // that variant does differently.
        System.Collections.Generic.List<Jury.Domain.Entities.Juror> Jury.Application.CRUD.IJurorService.GetAllAndUpdateDBCopy() {
            // The client is built from the connection that is active at this moment.
            // ActiveConnection is read again for every argument below, so every call works with
            // whatever connection the singleton holds while it runs.
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint runs before the remote call and gets the connection's
            // SecurityToken, UserName, UserID and image-service endpoint address. Every data
            // method in this file follows this order, and only the Init methods leave the step
            // out.
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            // The token and user name go with the request itself as well as into InitWithEndpoint,
            // so the remote operation gets them on every call.
            System.Collections.Generic.List<Jury.Domain.Entities.Juror> returnValue = client.JurorGetAllAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            // ClearDirty runs on each returned juror before the list reaches the caller. A list of
            // 3 jurors means 3 calls and an empty list means none. The list is dereferenced
            // without a null check.
            returnValue.ForEach(delegate(Jury.Domain.Entities.Juror t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // Sends one juror to the remote ModifyAndUpdateDBCopy operation and returns the juror the
        // service sends back, not the object passed in.
        Jury.Domain.Entities.Juror Jury.Application.CRUD.IJurorService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.Juror entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            // Copies the current Dirty value into ReallyDirty on the outgoing entity before the
            // call, so the entity handed to the service carries the value Dirty had at send time.
            // For example, a juror edited on screen with Dirty true goes out with ReallyDirty
            // true. The caller's own object keeps both flags as set here, because only the
            // returned object is cleared afterwards.
            entity.ReallyDirty = entity.Dirty;                     
            // The service returns a separate Juror reference, and later edits should go to this
            // returned object rather than to the argument.
            Jury.Domain.Entities.Juror returnValue = client.JurorModifyAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            // Only the returned juror is cleared. There is no null check, so the method depends on
            // the service always returning an entity for a modify.
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Same steps as ModifyAndUpdateDBCopy (client setup, ReallyDirty copy, remote call, clear)
        // but calls the plain JurorModify operation.
        Jury.Domain.Entities.Juror Jury.Application.CRUD.IJurorService.Modify(Jury.Domain.Entities.Juror entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            // The Dirty-to-ReallyDirty copy comes before the call because, once the returned
            // object is cleared, that is the only place the edit state survives on the way to the
            // service.
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.Juror returnValue = client.JurorModify(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Removes a juror through the service. Nothing is returned and the dirty flags are not
        // touched, so the caller's object stays exactly as it was.
        void Jury.Application.CRUD.IJurorService.Delete(Jury.Domain.Entities.Juror entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            // The whole entity is sent rather than just its id, so the service receives every
            // value the object holds.
            client.JurorDelete(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
        }
        
        // Adds a juror and returns the service's copy, which may hold values the service assigned.
        Jury.Domain.Entities.Juror Jury.Application.CRUD.IJurorService.Add(Jury.Domain.Entities.Juror entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            // Add sends the entity without copying Dirty into ReallyDirty, so whatever ReallyDirty
            // already holds goes to the service unchanged.
            Jury.Domain.Entities.Juror returnValue = client.JurorAdd(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Looks up one juror by its long id and returns the service's result. The result can be
        // null.
        Jury.Domain.Entities.Juror Jury.Application.CRUD.IJurorService.ById(long Id) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.Juror returnValue = client.JurorById(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Id);
            // The null guard lets an id with no match come back as null instead of throwing. For
            // example, ById(42) with no juror 42 returns null. Among the entity-returning calls in
            // this file, only ById checks for null.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }
        
        // Sets up the remote juror service for the given logged-in user id. The user id passed in
        // is used, not the UserID stored on the connection.
        void Jury.Application.CRUD.IJurorService.Init(long loggedinUserId) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // Unlike the data methods, no InitWithEndpoint call comes first, so this request
            // carries only the token, the user name and loggedinUserId.
            client.JurorInit(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,loggedinUserId);
        }

        // Returns this same provider typed as IJurorStageService, which gives callers the explicit
        // implementations below. No new object is created, so state held by the provider is shared
        // across every service accessor.
        public Jury.Application.CRUD.IJurorStageService JurorStageService {
            get {
                return this;
            }
        }
        
        // Fetches all juror stages and clears each one before returning them. The result is the
        // same list object the client returned, not a copy made here.
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> Jury.Application.CRUD.IJurorStageService.GetAll() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> returnValue = client.JurorStageGetAll(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            // ForEach walks the list in place. For a result of 5 stages, ClearDirty runs 5 times
            // and those same 5 objects are returned.
            returnValue.ForEach(delegate(Jury.Domain.Entities.JurorStage t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // Same as GetAll but calls JurorStageGetAllAndUpdateDBCopy. The flow on the client side is
        // identical, and the two differ only in the remote operation they call.
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> Jury.Application.CRUD.IJurorStageService.GetAllAndUpdateDBCopy() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.JurorStage> returnValue = client.JurorStageGetAllAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            returnValue.ForEach(delegate(Jury.Domain.Entities.JurorStage t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // Sends one juror stage to the remote ModifyAndUpdateDBCopy operation after recording its
        // Dirty state, then returns the cleared result.
        Jury.Domain.Entities.JurorStage Jury.Application.CRUD.IJurorStageService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.JurorStage entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            // The ReallyDirty copy is the same step as for jurors. Leaving it out would send
            // whatever ReallyDirty held earlier instead of the current edit state.
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.JurorStage returnValue = client.JurorStageModifyAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Plain modify for a juror stage. The returned object replaces the argument as the
        // caller's working copy.
        Jury.Domain.Entities.JurorStage Jury.Application.CRUD.IJurorStageService.Modify(Jury.Domain.Entities.JurorStage entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.JurorStage returnValue = client.JurorStageModify(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Deletes a juror stage through the service. There is no return value and no dirty-flag
        // handling.
        void Jury.Application.CRUD.IJurorStageService.Delete(Jury.Domain.Entities.JurorStage entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            client.JurorStageDelete(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
        }
        
        // Adds a juror stage and clears the returned copy. ReallyDirty is not set before sending.
        Jury.Domain.Entities.JurorStage Jury.Application.CRUD.IJurorStageService.Add(Jury.Domain.Entities.JurorStage entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.JurorStage returnValue = client.JurorStageAdd(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Looks up one juror stage by id. A null result is returned to the caller without being
        // changed.
        Jury.Domain.Entities.JurorStage Jury.Application.CRUD.IJurorStageService.ById(long Id) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.JurorStage returnValue = client.JurorStageById(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Id);
            // Clearing happens only when something was found, so a missing id gives back null
            // without an exception from this method.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }
        
        // Sets up the remote juror stage service for the given user id without calling
        // InitWithEndpoint first.
        void Jury.Application.CRUD.IJurorStageService.Init(long loggedinUserId) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.JurorStageInit(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,loggedinUserId);
        }

        // Exposes this provider as IJurorStatusService in the same way as the other accessors.
        // Each call returns the same instance.
        public Jury.Application.CRUD.IJurorStatusService JurorStatusService {
            get {
                return this;
            }
        }
        
        // Fetches all juror statuses from the service, resets each with ClearDirty and returns the
        // list. An empty list comes back empty.
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> Jury.Application.CRUD.IJurorStatusService.GetAll() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> returnValue = client.JurorStatusGetAll(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            returnValue.ForEach(delegate(Jury.Domain.Entities.JurorStatus t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // The UpdateDBCopy variant of the status list fetch. Results are cleared in the same way
        // before they are returned.
        System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> Jury.Application.CRUD.IJurorStatusService.GetAllAndUpdateDBCopy() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.JurorStatus> returnValue = client.JurorStatusGetAllAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            returnValue.ForEach(delegate(Jury.Domain.Entities.JurorStatus t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // Copies Dirty into ReallyDirty, sends the status to JurorStatusModifyAndUpdateDBCopy and
        // returns the service's cleared copy.
        Jury.Domain.Entities.JurorStatus Jury.Application.CRUD.IJurorStatusService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.JurorStatus entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.JurorStatus returnValue = client.JurorStatusModifyAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Plain modify for a juror status. The same order holds: client setup, flag copy, remote
        // call, then clear on the returned object only.
        Jury.Domain.Entities.JurorStatus Jury.Application.CRUD.IJurorStatusService.Modify(Jury.Domain.Entities.JurorStatus entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.JurorStatus returnValue = client.JurorStatusModify(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Deletes a juror status. The entity is forwarded unchanged along with the connection's
        // token and user name.
        void Jury.Application.CRUD.IJurorStatusService.Delete(Jury.Domain.Entities.JurorStatus entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            client.JurorStatusDelete(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
        }
        
        // Adds a juror status. The result is cleared without a null check, as in the other Add
        // methods.
        Jury.Domain.Entities.JurorStatus Jury.Application.CRUD.IJurorStatusService.Add(Jury.Domain.Entities.JurorStatus entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.JurorStatus returnValue = client.JurorStatusAdd(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        // Returns the juror status with the given id, or null when the service finds none.
        Jury.Domain.Entities.JurorStatus Jury.Application.CRUD.IJurorStatusService.ById(long Id) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.JurorStatus returnValue = client.JurorStatusById(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Id);
            // The guard keeps ClearDirty from being called on a null result when the id is not
            // found.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }
        
        // Sets up the remote juror status service for loggedinUserId. It uses the connection's
        // token and user name but skips the endpoint setup.
        void Jury.Application.CRUD.IJurorStatusService.Init(long loggedinUserId) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.JurorStatusInit(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,loggedinUserId);
        }

        // Typed accessor that returns this provider as ILogInfoService, giving callers the
        // explicit log info members.
        public Jury.Application.CRUD.ILogInfoService LogInfoService {
            get {
                return this;
            }
        }
        
        // Retrieves every LogInfo entity and clears each one. The list is returned as the client
        // handed it back.
        System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> Jury.Application.CRUD.ILogInfoService.GetAll() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> returnValue = client.LogInfoGetAll(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            returnValue.ForEach(delegate(Jury.Domain.Entities.LogInfo t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // UpdateDBCopy version of the LogInfo list fetch, with the same per-item ClearDirty pass.
        System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> Jury.Application.CRUD.ILogInfoService.GetAllAndUpdateDBCopy() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.LogInfo> returnValue = client.LogInfoGetAllAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            returnValue.ForEach(delegate(Jury.Domain.Entities.LogInfo t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // Records Dirty in ReallyDirty, sends the LogInfo to LogInfoModifyAndUpdateDBCopy and
        // returns the cleared result in place of the argument.
        Jury.Domain.Entities.LogInfo Jury.Application.CRUD.ILogInfoService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.LogInfo entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.LogInfo returnValue = client.LogInfoModifyAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Plain LogInfo modify. The argument keeps its flags, and only the returned object is
        // cleared.
        Jury.Domain.Entities.LogInfo Jury.Application.CRUD.ILogInfoService.Modify(Jury.Domain.Entities.LogInfo entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;                     
            Jury.Domain.Entities.LogInfo returnValue = client.LogInfoModify(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Deletes a LogInfo entity through the service after the usual client initialisation.
        void Jury.Application.CRUD.ILogInfoService.Delete(Jury.Domain.Entities.LogInfo entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            client.LogInfoDelete(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
        }
        
        // Adds a LogInfo entity and returns the service's cleared copy. Dirty is not copied to
        // ReallyDirty first.
        Jury.Domain.Entities.LogInfo Jury.Application.CRUD.ILogInfoService.Add(Jury.Domain.Entities.LogInfo entity) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.LogInfo returnValue = client.LogInfoAdd(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,entity);
            returnValue.ClearDirty();
            return returnValue;
        }
        
        // Looks up a LogInfo by id. A missing entry comes back as null.
        Jury.Domain.Entities.LogInfo Jury.Application.CRUD.ILogInfoService.ById(long Id) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            Jury.Domain.Entities.LogInfo returnValue = client.LogInfoById(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Id);
            // Skips clearing when nothing was found, so the null result passes through unchanged.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }
        
        // Sets up the remote LogInfo service for the given user id. Unlike the data calls, this
        // one sends no endpoint setup first.
        void Jury.Application.CRUD.ILogInfoService.Init(long loggedinUserId) {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.LogInfoInit(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,loggedinUserId);
        }

        // Returns this provider typed as ILookupListService. This is the same shared instance that
        // every other accessor returns.
        public Jury.Application.CRUD.ILookupListService LookupListService {
            get {
                return this;
            }
        }
        
        // Fetches all lookup lists, clears each one and returns them. A service result of 0 items
        // gives back an empty list and makes no ClearDirty calls.
        System.Collections.Generic.List<Jury.Domain.Entities.LookupList> Jury.Application.CRUD.ILookupListService.GetAll() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.LookupList> returnValue = client.LookupListGetAll(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            returnValue.ForEach(delegate(Jury.Domain.Entities.LookupList t) { t.ClearDirty(); });
            return returnValue;
        }
        
        // UpdateDBCopy variant of the lookup list fetch. Control flow matches GetAll, and only the
        // remote operation differs.
        System.Collections.Generic.List<Jury.Domain.Entities.LookupList> Jury.Application.CRUD.ILookupListService.GetAllAndUpdateDBCopy() {
            IMainModuleService client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserID,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@imageservice_endpoint_address);
            System.Collections.Generic.List<Jury.Domain.Entities.LookupList> returnValue = client.LookupListGetAllAndUpdateDBCopy(Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@SecurityToken,Jury.ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.@UserName);
            // Each lookup list is cleared on the client after the remote call returns.
            returnValue.ForEach(delegate(Jury.Domain.Entities.LookupList t) { t.ClearDirty(); });
            return returnValue;
        }
    }
}
#pragma warning restore 1591
