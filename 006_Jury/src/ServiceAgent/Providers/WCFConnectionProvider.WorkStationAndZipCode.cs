/*
 * Implements the workstation and zip code operations of the client-side provider by forwarding
 * each one to the main module service for the active connection held in ConnectionSingleton. Every
 * call except Init first gets that service and initialises it with the connection's security
 * token, user name, user ID and image service endpoint address. It then invokes the matching
 * remote operation, passing the token and user name again. Returned entities have their dirty
 * tracking cleared, and entities sent for modification carry their Dirty flag copied into
 * ReallyDirty. The two regions are identical apart from the entity type and the remote operation
 * names.
 */
using Jury.Application;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Jury.ServiceAgent.IOC;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider
        , IFeeCalculationService
        , IImageManagementService
        , ILogonService
        , IPermissionService
        , IReportRunnerService
        , IUserPreferenceManagementService
        , IVenireService
        , ICheckinService
        , IPanelManagementService
        , IJurorManagementService
        , IPaymentService
        , IImportService
        , IRandomService
        , IJuryWindowsService
        , IQuestionnaireManagementService
        , IAddressCheckService
        , IAuditService
        , ICaseEventService
        , ICloseOutService
        , ICourtRoomService
        , IDocumentService
        , IDocumentImageService
        , IDocumentTypeService
        , IFeeService
        , IFeeDisbursementService
        , IGLNumberService
        , IHistoryService
        , IJudgeService
        , IJudgeUserService
        , IJurisdictionService
        , IJurorService
        , IJurorStageService
        , IJurorStatusService
        , ILogInfoService
        , ILookupListService
        , INoteService
        , INotificationService
        , IPanelService
        , IPanelAttendanceService
        , IPanelAttendanceJurorService
        , IPanelJurorService
        , IPanelJurorStatusService
        , IPanelStatusService
        , IPanelTypeService
        , IPaymentBatchService
        , IPaymentCheckService
        , IPoolService
        , IPoolAttendanceService
        , IPoolAttendanceJurorService
        , IPoolGroupService
        , IPoolJurorService
        , IPoolJurorStatusService
        , IPoolTypeService
        , IQuestionnaireService
        , IQuestionnaireItemService
        , IQuestionnaireResponseService
        , IReportService
        , IReportParameterService
        , IRightService
        , IRoleService
        , IRoleRightService
        , IRoleUserService
        , ISequenceNumberService
        , ISettingService
        , IUserService
        , IUserPreferenceService
        , IVersionInfoService
        , IWorkStationService
        , IZipCodeService
    {
        #region "WorkStation"

        // ActiveConnection is read from ConnectionSingleton each time it is used, so switching the
        // active connection affects the next call without recreating the provider. Every returned
        // workstation has its dirty state cleared, so freshly loaded items start out unmodified;
        // an empty list comes back as it is.
        List<WorkStation> IWorkStationService.GetAll()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint runs before the remote call, handing the service the active
            // connection's token, user name, user ID and image service endpoint address.
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            var ret = service.WorkStationGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            ret.ForEach(t => t.ClearDirty());
            return ret;
        }

        // Differs from GetAll only in the remote operation it calls,
        // WorkStationGetAllAndUpdateDBCopy; the returned items are cleared the same way.
        List<WorkStation> IWorkStationService.GetAllAndUpdateDBCopy()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            var ret = service.WorkStationGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            ret.ForEach(t => t.ClearDirty());
            return ret;
        }

        WorkStation IWorkStationService.ModifyAndUpdateDBCopy(WorkStation entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Dirty is copied into ReallyDirty before sending, so the entity passed to the service
            // carries its modified state in ReallyDirty. Afterwards the argument keeps its flags,
            // while the returned entity starts clean.
            entity.ReallyDirty = entity.Dirty;
            var ret = service.WorkStationModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            ret.ClearDirty();
            return ret;
        }

        // Follows the same steps as ModifyAndUpdateDBCopy and differs only in calling
        // WorkStationModify.
        WorkStation IWorkStationService.Modify(WorkStation entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var ret = service.WorkStationModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            ret.ClearDirty();
            return ret;
        }

        // Returns nothing and touches no dirty flags; the entity is only passed to
        // WorkStationDelete after the usual initialisation.
        void IWorkStationService.Delete(WorkStation entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.WorkStationDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // Unlike the modify methods, Add does not copy Dirty into ReallyDirty before sending. Only
        // the returned entity has its dirty state cleared.
        WorkStation IWorkStationService.Add(WorkStation entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            var ret = service.WorkStationAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            ret.ClearDirty();
            return ret;
        }

        WorkStation IWorkStationService.ById(long Id)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var ret = service.WorkStationById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // When the service returns null, ClearDirty is skipped and null goes back to the
            // caller. A found entity comes back clean.
            if (ret != null) { ret.ClearDirty(); }
            return ret;
        }

        // Skips InitWithEndpoint and passes the caller's loggedinUserId to WorkStationInit instead
        // of the connection's UserID.
        void IWorkStationService.Init(long loggedinUserId)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.WorkStationInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
        #region "ZipCode"

        // Explicit interface members cannot be called through a WCFConnectionProvider reference.
        // This property therefore exposes the provider itself, typed as IZipCodeService, and
        // creates no separate object.
        public IZipCodeService ZipCodeService { get { return this; } }

        // Same pattern as the workstation GetAll: get and initialise the service, call
        // ZipCodeGetAll, then clear every item's dirty state before returning the list.
        List<ZipCode> IZipCodeService.GetAll()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            var ret = service.ZipCodeGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            ret.ForEach(t => t.ClearDirty());
            return ret;
        }

        // Differs from GetAll only in calling ZipCodeGetAllAndUpdateDBCopy.
        List<ZipCode> IZipCodeService.GetAllAndUpdateDBCopy()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            var ret = service.ZipCodeGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            ret.ForEach(t => t.ClearDirty());
            return ret;
        }

        ZipCode IZipCodeService.ModifyAndUpdateDBCopy(ZipCode entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // As with workstations, the zip code's Dirty flag reaches the service through
            // ReallyDirty. The result returned by ZipCodeModifyAndUpdateDBCopy is cleared before
            // the caller gets it.
            entity.ReallyDirty = entity.Dirty;
            var ret = service.ZipCodeModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            ret.ClearDirty();
            return ret;
        }

        // Same steps as ModifyAndUpdateDBCopy above; only the remote operation, ZipCodeModify,
        // differs.
        ZipCode IZipCodeService.Modify(ZipCode entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var ret = service.ZipCodeModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            ret.ClearDirty();
            return ret;
        }

        // Sends the entity to ZipCodeDelete after initialisation; there is no return value and no
        // dirty handling.
        void IZipCodeService.Delete(ZipCode entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.ZipCodeDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // ReallyDirty is left as it is here. The service's returned zip code is cleared and passed
        // back.
        ZipCode IZipCodeService.Add(ZipCode entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            var ret = service.ZipCodeAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            ret.ClearDirty();
            return ret;
        }

        ZipCode IZipCodeService.ById(long Id)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var ret = service.ZipCodeById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // A null result from ZipCodeById is returned without calling ClearDirty.
            if (ret != null) { ret.ClearDirty(); }
            return ret;
        }

        // Like the workstation Init, this calls ZipCodeInit directly without InitWithEndpoint and
        // uses the given loggedinUserId rather than the connection's UserID.
        void IZipCodeService.Init(long loggedinUserId)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.ZipCodeInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
    }
}
