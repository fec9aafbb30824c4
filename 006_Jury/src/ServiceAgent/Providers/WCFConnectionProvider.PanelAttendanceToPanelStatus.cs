/*
 * Routes panel-related record operations to a remote main-module service. Each explicit interface
 * method gets a service proxy for ConnectionSingleton.Instance.ActiveConnection and passes it that
 * connection's security token, user name, user ID and imageservice_endpoint_address through
 * InitWithEndpoint. It then calls the matching remote operation with the token and user name. The
 * singleton's ActiveConnection is the only state these methods share, so it must be set up before
 * any of them is called. Records sent for modification first have Dirty copied into ReallyDirty,
 * and records that come back have ClearDirty called on them. The service properties return this,
 * so every interface is reached through the same object.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Runtime.CompilerServices;
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using static Jury.ServiceAgent.ConnectionSingleton;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider,
        IFeeCalculationService,
        IImageManagementService,
        ILogonService,
        IPermissionService,
        IReportRunnerService,
        IUserPreferenceManagementService,
        IVenireService,
        ICheckinService,
        IPanelManagementService,
        IJurorManagementService,
        IPaymentService,
        IImportService,
        IRandomService,
        IJuryWindowsService,
        IQuestionnaireManagementService,
        IAddressCheckService,
        IAuditService,
        ICaseEventService,
        ICloseOutService,
        ICourtRoomService,
        IDocumentService,
        IDocumentImageService,
        IDocumentTypeService,
        IFeeService,
        IFeeDisbursementService,
        IGLNumberService,
        IHistoryService,
        IJudgeService,
        IJudgeUserService,
        IJurisdictionService,
        IJurorService,
        IJurorStageService,
        IJurorStatusService,
        ILogInfoService,
        ILookupListService,
        INoteService,
        INotificationService,
        IPanelService,
        IPanelAttendanceService,
        IPanelAttendanceJurorService,
        IPanelJurorService,
        IPanelJurorStatusService,
        IPanelStatusService,
        IPanelTypeService,
        IPaymentBatchService,
        IPaymentCheckService,
        IPoolService,
        IPoolAttendanceService,
        IPoolAttendanceJurorService,
        IPoolGroupService,
        IPoolJurorService,
        IPoolJurorStatusService,
        IPoolTypeService,
        IQuestionnaireService,
        IQuestionnaireItemService,
        IQuestionnaireResponseService,
        IReportService,
        IReportParameterService,
        IRightService,
        IRoleService,
        IRoleRightService,
        IRoleUserService,
        ISequenceNumberService,
        ISettingService,
        IUserService,
        IUserPreferenceService,
        IVersionInfoService,
        IWorkStationService,
        IZipCodeService
    {

        // Sends an edited panel attendance to the remote service and returns the copy the service
        // sends back, not the argument that was passed in.
        PanelAttendance IPanelAttendanceService.Modify(PanelAttendance entity)
        {
            // GetMainModuleService is called on every call with the connection active at that
            // moment, so a change to ActiveConnection between calls is passed to the next call.
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            // InitWithEndpoint runs before the remote operation below. It repeats the token and
            // user name and adds the user ID and endpoint address, which the operation call itself
            // does not carry.
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);
            
            // Dirty is copied into ReallyDirty so the value travels inside the entity that is
            // sent, and this must come before the service call to take effect. For example, an
            // entity edited locally with Dirty true is sent with ReallyDirty true.
            entity.ReallyDirty = entity.Dirty;
            // The token and user name go with the entity on each operation, as well as to
            // InitWithEndpoint above.
            var result = svc.PanelAttendanceModify(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity );
            // ClearDirty is called on the returned copy. The caller's argument keeps its own
            // flags, apart from the ReallyDirty value set above.
            result.ClearDirty();
            return result;
        }

        // Removes a panel attendance remotely. Nothing comes back, so there is no ClearDirty step,
        // and the entity is sent as it stands without ReallyDirty being set.
        void IPanelAttendanceService.Delete(PanelAttendance entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);
            
            // The whole entity is passed to the delete operation, not just its id.
            svc.PanelAttendanceDelete(Instance.ActiveConnection.SecurityToken,
                        Instance.ActiveConnection.UserName, entity);
        }

        // Creates a panel attendance remotely. Unlike Modify, it does not copy Dirty into
        // ReallyDirty before sending.
        PanelAttendance IPanelAttendanceService.Add(PanelAttendance entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);
            
            var result = svc.PanelAttendanceAdd(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            
            // Only the returned entity has ClearDirty called, so callers should keep this result
            // rather than the argument they passed.
            result.ClearDirty();
            return result;
        }

        // Looks up one panel attendance by its id through the remote service.
        PanelAttendance IPanelAttendanceService.ById(long Id)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);
            
            var result = svc.PanelAttendanceById(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName, Id);
            // A null result is returned as it is, with no ClearDirty call, so callers must handle
            // null for an id the service returns nothing for.
            if (result != null)
            {
                result.ClearDirty();
            }
            return result;            
        }

        // Like every Init method in this file, this skips InitWithEndpoint and sends
        // loggedinUserId as given, not the connection's UserID.
        void IPanelAttendanceService.Init(long loggedinUserId)
        {
            // The proxy is obtained the same way as in the other methods but used straight away,
            // and nothing is returned.
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.PanelAttendanceInit(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName, loggedinUserId);
        }

        // Exposes the attendance-juror operations through this same object. The explicit interface
        // methods below can be called only through this interface type.
        public IPanelAttendanceJurorService PanelAttendanceJurorService => this;

        // Fetches every panel attendance juror record the service returns and clears each one's
        // dirty state before returning the list.
        List<PanelAttendanceJuror> IPanelAttendanceJurorService.GetAll()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelAttendanceJurorGetAll(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName);
            // ForEach visits each element once, so a list of three records gets three ClearDirty
            // calls, and an empty list makes no calls and is returned empty.
            result.ForEach(t => { t.ClearDirty(); });
            return result;            
        }

        // Works like GetAll but calls the service's AndUpdateDBCopy operation instead. The local
        // handling of the result is the same.
        List<PanelAttendanceJuror> IPanelAttendanceJurorService.GetAllAndUpdateDBCopy()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            // The DBCopy variant is a separate remote operation, but its token and user name
            // arguments match those of GetAll.
            var result = svc.PanelAttendanceJurorGetAllAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // Modify variant that goes to the AndUpdateDBCopy remote operation. As in Modify,
        // ReallyDirty is copied from Dirty first.
        PanelAttendanceJuror IPanelAttendanceJurorService.ModifyAndUpdateDBCopy(PanelAttendanceJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            // This must stay ahead of the service call so that the flag is set on the entity that
            // gets sent.
            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelAttendanceJurorModifyAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Plain Modify for attendance jurors, with the same steps in the same order as the panel
        // attendance Modify.
        PanelAttendanceJuror IPanelAttendanceJurorService.Modify(PanelAttendanceJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelAttendanceJurorModify(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Sends the entity to PanelAttendanceJurorDelete after InitWithEndpoint. No flag is copied
        // and nothing is returned.
        void IPanelAttendanceJurorService.Delete(PanelAttendanceJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            svc.PanelAttendanceJurorDelete(Instance.ActiveConnection.SecurityToken,
                        Instance.ActiveConnection.UserName, entity);
        }

        // Sends the entity to the add operation without touching ReallyDirty, then clears the
        // dirty state on the returned record.
        PanelAttendanceJuror IPanelAttendanceJurorService.Add(PanelAttendanceJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelAttendanceJurorAdd(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Fetches one attendance juror by Id, and passes null through when the service returns
        // none.
        PanelAttendanceJuror IPanelAttendanceJurorService.ById(long Id)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelAttendanceJurorById(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName, Id);
            // This guard keeps ClearDirty from being called on a null reference.
            if (result != null)
            {
                result.ClearDirty();
            }
            return result;
        }

        // Sends loggedinUserId directly; the connection's UserID is not used here.
        void IPanelAttendanceJurorService.Init(long loggedinUserId)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.PanelAttendanceJurorInit(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName, loggedinUserId);
        }

        // Panel juror operations are also served by this object, through the explicit methods that
        // follow.
        public IPanelJurorService PanelJurorService => this;

        // Each panel juror in the returned list has ClearDirty called before the list is handed
        // back.
        List<PanelJuror> IPanelJurorService.GetAll()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorGetAll(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // Routes to PanelJurorGetAllAndUpdateDBCopy, and handles the result the same way as
        // GetAll.
        List<PanelJuror> IPanelJurorService.GetAllAndUpdateDBCopy()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorGetAllAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // Copies Dirty into ReallyDirty, then calls PanelJurorModifyAndUpdateDBCopy and clears the
        // returned copy.
        PanelJuror IPanelJurorService.ModifyAndUpdateDBCopy(PanelJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelJurorModifyAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Follows the same order as the other Modify methods: get the proxy, call
        // InitWithEndpoint, copy the flag, make the remote call, then call ClearDirty on the
        // result.
        PanelJuror IPanelJurorService.Modify(PanelJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelJurorModify(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Deletes a panel juror by sending the whole entity; nothing is returned.
        void IPanelJurorService.Delete(PanelJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            svc.PanelJurorDelete(Instance.ActiveConnection.SecurityToken,
                        Instance.ActiveConnection.UserName, entity);
        }

        // Adds a panel juror. The argument's Dirty value is not carried into ReallyDirty.
        PanelJuror IPanelJurorService.Add(PanelJuror entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorAdd(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Fetches one panel juror by Id, passing a null result through unchanged.
        PanelJuror IPanelJurorService.ById(long Id)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorById(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName, Id);
            if (result != null)
            {
                result.ClearDirty();
            }
            return result;
        }

        // Init for panel jurors. No endpoint initialisation comes before the call, and
        // loggedinUserId is sent as given.
        void IPanelJurorService.Init(long loggedinUserId)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.PanelJurorInit(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName, loggedinUserId);
        }

        // Exposes the panel juror status operations through this same object.
        public IPanelJurorStatusService PanelJurorStatusService => this;

        // Returns every panel juror status after calling ClearDirty on each element.
        List<PanelJurorStatus> IPanelJurorStatusService.GetAll()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorStatusGetAll(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // DBCopy variant of GetAll for panel juror statuses, with the same per-element ClearDirty.
        List<PanelJurorStatus> IPanelJurorStatusService.GetAllAndUpdateDBCopy()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorStatusGetAllAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // Copies Dirty to ReallyDirty before calling PanelJurorStatusModifyAndUpdateDBCopy, then
        // clears the copy that comes back.
        PanelJurorStatus IPanelJurorStatusService.ModifyAndUpdateDBCopy(PanelJurorStatus entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelJurorStatusModifyAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Standard Modify for panel juror statuses: the flag is copied before the call and
        // ClearDirty is called on the returned copy.
        PanelJurorStatus IPanelJurorStatusService.Modify(PanelJurorStatus entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelJurorStatusModify(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // Deletes a panel juror status by sending the entity; nothing is returned.
        void IPanelJurorStatusService.Delete(PanelJurorStatus entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            svc.PanelJurorStatusDelete(Instance.ActiveConnection.SecurityToken,
                        Instance.ActiveConnection.UserName, entity);
        }

        // Adds a panel juror status and returns the service's copy with ClearDirty called.
        PanelJurorStatus IPanelJurorStatusService.Add(PanelJurorStatus entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorStatusAdd(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            result.ClearDirty();
            return result;
        }

        // A null from the service is returned without ClearDirty; any other result is cleared
        // first.
        PanelJurorStatus IPanelJurorStatusService.ById(long Id)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelJurorStatusById(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName, Id);
            if (result != null)
            {
                result.ClearDirty();
            }
            return result;
        }

        // Init for panel juror statuses, sent with loggedinUserId and without InitWithEndpoint.
        void IPanelJurorStatusService.Init(long loggedinUserId)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.PanelJurorStatusInit(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName, loggedinUserId);
        }

        // Panel status operations also come from this same object. Only GetAll,
        // GetAllAndUpdateDBCopy and ModifyAndUpdateDBCopy are implemented here.
        public IPanelStatusService PanelStatusService => this;

        // Returns all panel statuses after calling ClearDirty on each one.
        List<PanelStatus> IPanelStatusService.GetAll()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelStatusGetAll(Instance.ActiveConnection.SecurityToken,
                            Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // DBCopy variant of GetAll for panel statuses, with identical handling of the result.
        List<PanelStatus> IPanelStatusService.GetAllAndUpdateDBCopy()
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            var result = svc.PanelStatusGetAllAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                                Instance.ActiveConnection.UserName);
            result.ForEach(t => { t.ClearDirty(); });
            return result;
        }

        // Sends an edited panel status with Dirty copied into ReallyDirty, and returns the
        // service's copy.
        PanelStatus IPanelStatusService.ModifyAndUpdateDBCopy(PanelStatus entity)
        {
            var svc = this.GetMainModuleService(Instance.ActiveConnection);
            svc.InitWithEndpoint(Instance.ActiveConnection.SecurityToken, Instance.ActiveConnection.UserName, Instance.ActiveConnection.UserID, Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var result = svc.PanelStatusModifyAndUpdateDBCopy(Instance.ActiveConnection.SecurityToken,
                    Instance.ActiveConnection.UserName, entity);
            // As in the other Modify methods, only the returned copy has ClearDirty called, so the
            // caller should use it in place of the entity it passed.
            result.ClearDirty();
            return result;
        }         
    }
        
}
