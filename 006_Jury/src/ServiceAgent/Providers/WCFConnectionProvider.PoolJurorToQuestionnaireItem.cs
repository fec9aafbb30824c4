/*
 * Forwards pool juror, pool juror status, pool type, questionnaire and questionnaire item
 * operations from the client to a remote main module service, one remote call per operation. Every
 * method reads the shared ConnectionSingleton.Instance.ActiveConnection and gets an
 * IMainModuleService for it through GetMainModuleService. All methods except the Init methods then
 * call InitWithEndpoint with the connection's token, user name, user id and
 * imageservice_endpoint_address before the real call, and each remote call also carries the token
 * and user name. Returned entities have ClearDirty called, and the Modify paths copy Dirty into
 * ReallyDirty before sending. The public properties hand back this object typed as one service
 * interface, which is the only way to reach these explicitly implemented members.
 */
using System;
using Jury.Domain.Entities;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Application.Custom;
using Jury.Application.CRUD;

namespace Jury.ServiceAgent.Providers
{
    #region WCF Connection Provider
    public partial class WCFConnectionProvider : IServiceLocatorProvider, Jury.Application.Custom.IFeeCalculationService, Jury.Application.Custom.IImageManagementService, Jury.Application.Custom.ILogonService, Jury.Application.Custom.IPermissionService, Jury.Application.Custom.IReportRunnerService, Jury.Application.Custom.IUserPreferenceManagementService, Jury.Application.Custom.IVenireService, Jury.Application.Custom.ICheckinService, Jury.Application.Custom.IPanelManagementService, Jury.Application.Custom.IJurorManagementService, Jury.Application.Custom.IPaymentService, Jury.Application.Custom.IImportService, Jury.Application.Custom.IRandomService, Jury.Application.Custom.IJuryWindowsService, Jury.Application.Custom.IQuestionnaireManagementService, Jury.Application.CRUD.IAddressCheckService, Jury.Application.CRUD.IAuditService, Jury.Application.CRUD.ICaseEventService, Jury.Application.CRUD.ICloseOutService, Jury.Application.CRUD.ICourtRoomService, Jury.Application.CRUD.IDocumentService, Jury.Application.CRUD.IDocumentImageService, Jury.Application.CRUD.IDocumentTypeService, Jury.Application.CRUD.IFeeService, Jury.Application.CRUD.IFeeDisbursementService, Jury.Application.CRUD.IGLNumberService, Jury.Application.CRUD.IHistoryService, Jury.Application.CRUD.IJudgeService, Jury.Application.CRUD.IJudgeUserService, Jury.Application.CRUD.IJurisdictionService, Jury.Application.CRUD.IJurorService, Jury.Application.CRUD.IJurorStageService, Jury.Application.CRUD.IJurorStatusService, Jury.Application.CRUD.ILogInfoService, Jury.Application.CRUD.ILookupListService, Jury.Application.CRUD.INoteService, Jury.Application.CRUD.INotificationService, Jury.Application.CRUD.IPanelService, Jury.Application.CRUD.IPanelAttendanceService, Jury.Application.CRUD.IPanelAttendanceJurorService, Jury.Application.CRUD.IPanelJurorService, Jury.Application.CRUD.IPanelJurorStatusService, Jury.Application.CRUD.IPanelStatusService, Jury.Application.CRUD.IPanelTypeService, Jury.Application.CRUD.IPaymentBatchService, Jury.Application.CRUD.IPaymentCheckService, Jury.Application.CRUD.IPoolService, Jury.Application.CRUD.IPoolAttendanceService, Jury.Application.CRUD.IPoolAttendanceJurorService, Jury.Application.CRUD.IPoolGroupService, Jury.Application.CRUD.IPoolJurorService, Jury.Application.CRUD.IPoolJurorStatusService, Jury.Application.CRUD.IPoolTypeService, Jury.Application.CRUD.IQuestionnaireService, Jury.Application.CRUD.IQuestionnaireItemService, Jury.Application.CRUD.IQuestionnaireResponseService, Jury.Application.CRUD.IReportService, Jury.Application.CRUD.IReportParameterService, Jury.Application.CRUD.IRightService, Jury.Application.CRUD.IRoleService, Jury.Application.CRUD.IRoleRightService, Jury.Application.CRUD.IRoleUserService, Jury.Application.CRUD.ISequenceNumberService, Jury.Application.CRUD.ISettingService, Jury.Application.CRUD.IUserService, Jury.Application.CRUD.IUserPreferenceService, Jury.Application.CRUD.IVersionInfoService, Jury.Application.CRUD.IWorkStationService, Jury.Application.CRUD.IZipCodeService
    {
        #region Pool Juror Service implementation
        // Removes a pool juror through the remote service; nothing comes back and nothing is done
        // to the entity locally, so its dirty state stays as the caller left it.
        void Jury.Application.CRUD.IPoolJurorService.Delete(PoolJuror entity)
        {
            // The service is looked up from the active connection at each call rather than kept in
            // a field, so whichever connection is active when the method runs is the one used.
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            //A5T-3515:Pool Location Code Error (-1277) in PoolJurorDelete
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The token and user name go out again on the delete call itself, in addition to the
            // InitWithEndpoint call above.
            imms.PoolJurorDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // Sends the new pool juror and returns the entity the service sends back rather than the
        // argument, so callers should carry on with the returned object.
        PoolJuror Jury.Application.CRUD.IPoolJurorService.Add(PoolJuror entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Jury.Domain.Entities.PoolJuror result = imms.PoolJurorAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // There is no null check here, unlike ById, so a null result from PoolJurorAdd throws
            // NullReferenceException at this ClearDirty call.
            result.ClearDirty();
            return result;
        }

        // Looks up one pool juror by its Id through the remote service.
        PoolJuror Jury.Application.CRUD.IPoolJurorService.ById(long Id)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Jury.Domain.Entities.PoolJuror result = imms.PoolJurorById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // If PoolJurorById returns null, the null goes back to the caller unchanged;
            // ClearDirty runs only on an entity that was returned.
            if (result != null)
                result.ClearDirty();
            return result;
        }

        // Unlike the other methods in this file, Init skips InitWithEndpoint and calls
        // PoolJurorInit directly.
        void Jury.Application.CRUD.IPoolJurorService.Init(long loggedinUserId)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // The loggedinUserId argument is passed here, not ActiveConnection.UserID, so the
            // caller decides which user id the service receives.
            imms.PoolJurorInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                loggedinUserId);
        }
        #endregion

        #region Pool Juror Status Service implementation
        // Returns this object as IPoolJurorStatusService; the status methods below are explicit
        // interface implementations, so they can be called only through a reference of that
        // interface type, which this property supplies.
        public IPoolJurorStatusService PoolJurorStatusService
        {
            get
            {
                return this;
            }
        }

        // Fetches the full list of pool juror statuses from the remote service.
        List<PoolJurorStatus> IPoolJurorStatusService.GetAll()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.PoolJurorStatusGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // ForEach clears the dirty state of every returned status, so none of them starts out
            // as changed; an empty list passes through unchanged, while a null list would throw
            // here.
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Client-side handling matches GetAll; the only difference on this side is that
        // PoolJurorStatusGetAllAndUpdateDBCopy is the remote operation called.
        List<PoolJurorStatus> IPoolJurorStatusService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.PoolJurorStatusGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Sends an edited status through the update-DB-copy operation and returns the service's
        // result with its dirty state cleared.
        PoolJurorStatus IPoolJurorStatusService.ModifyAndUpdateDBCopy(PoolJurorStatus entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            // ReallyDirty was set from Dirty just before this call, so the entity goes out
            // carrying the client's change flag at call time, e.g. an entity with Dirty true is
            // sent with ReallyDirty true.
            var pooljurorstatus = imms.PoolJurorStatusModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // ClearDirty is applied to the object the service returned, with no null check, so a
            // null return would throw.
            pooljurorstatus.ClearDirty();
            return pooljurorstatus;
        }

        // Same steps as ModifyAndUpdateDBCopy, including the ReallyDirty copy before sending, but
        // calls PoolJurorStatusModify.
        PoolJurorStatus IPoolJurorStatusService.Modify(PoolJurorStatus entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            var pooljurorstatus = imms.PoolJurorStatusModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            pooljurorstatus.ClearDirty();
            // The caller receives the service's returned status, already marked clean.
            return pooljurorstatus;
        }

        // Deletes a status through the remote service; nothing is returned and the argument is
        // left untouched on the client.
        void Jury.Application.CRUD.IPoolJurorStatusService.Delete(PoolJurorStatus entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            imms.PoolJurorStatusDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // Adds a status and returns the object the service sends back, not the argument.
        PoolJurorStatus Jury.Application.CRUD.IPoolJurorStatusService.Add(PoolJurorStatus entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var pooljurorstatus = imms.PoolJurorStatusAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // Marks the returned status clean; a null return from PoolJurorStatusAdd would throw
            // here.
            pooljurorstatus.ClearDirty();
            return pooljurorstatus;
        }

        // Looks up one status by Id; a null result is returned as is, and ClearDirty runs only
        // when the service returns an entity.
        PoolJurorStatus Jury.Application.CRUD.IPoolJurorStatusService.ById(long Id)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var pooljurorstatus = imms.PoolJurorStatusById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (pooljurorstatus != null)
                pooljurorstatus.ClearDirty();
            return pooljurorstatus;
        }

        // Skips InitWithEndpoint, like the other Init methods, and passes the caller's
        // loggedinUserId straight to PoolJurorStatusInit.
        void Jury.Application.CRUD.IPoolJurorStatusService.Init(long loggedinUserId)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.PoolJurorStatusInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                loggedinUserId);
        }
        #endregion

        #region Pool Type Service implementation
        // Exposes this object as IPoolTypeService so callers can reach the explicitly implemented
        // pool type members below.
        public IPoolTypeService PoolTypeService
        {
            get
            {
                return this;
            }
        }

        // Returns all pool types from the remote service.
        List<PoolType> IPoolTypeService.GetAll()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.PoolTypeGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // Clears the dirty state of each returned pool type; with an empty list nothing runs
            // and the empty list is returned.
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Same client-side flow as GetAll, calling PoolTypeGetAllAndUpdateDBCopy instead.
        List<PoolType> IPoolTypeService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.PoolTypeGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Sends an edited pool type through the update-DB-copy operation and returns the service's
        // copy.
        PoolType IPoolTypeService.ModifyAndUpdateDBCopy(PoolType entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            // ReallyDirty now mirrors Dirty, so the flag value in place when the method was
            // entered is what the service receives with the entity.
            var pooltype = imms.PoolTypeModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // No null check precedes ClearDirty, so the service is expected to return an entity
            // here; a null would throw.
            pooltype.ClearDirty();
            return pooltype;
        }

        // Plain modify path for a pool type; it copies Dirty into ReallyDirty in the same way
        // before sending.
        PoolType Jury.Application.CRUD.IPoolTypeService.Modify(PoolType entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            var pooltype = imms.PoolTypeModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // The returned pool type, not the argument, is the one marked clean.
            pooltype.ClearDirty();
            return pooltype;
        }

        // Deletes a pool type remotely and returns nothing.
        void Jury.Application.CRUD.IPoolTypeService.Delete(PoolType entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            imms.PoolTypeDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // Adds a pool type and returns the entity from the service, marked clean.
        PoolType Jury.Application.CRUD.IPoolTypeService.Add(PoolType entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var pooltype = imms.PoolTypeAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            pooltype.ClearDirty();
            return pooltype;
        }

        // Looks up a pool type by Id; the null check keeps a missing result from throwing, so
        // callers must handle a null return.
        PoolType Jury.Application.CRUD.IPoolTypeService.ById(long Id)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var pooltype = imms.PoolTypeById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (pooltype != null)
                pooltype.ClearDirty();
            return pooltype;
        }

        // Calls PoolTypeInit directly with the supplied user id, without the InitWithEndpoint step
        // the other methods take.
        void Jury.Application.CRUD.IPoolTypeService.Init(long loggedinUserId)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.PoolTypeInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                loggedinUserId);
        }
        #endregion

        #region Questionnaire Service implementation
        // Exposes this object as IQuestionnaireService so callers can reach the explicitly
        // implemented questionnaire members.
        public IQuestionnaireService QuestionnaireService
        {
            get
            {
                return this;
            }
        }

        // Returns all questionnaires, each marked clean before the list is handed back.
        List<Questionnaire> IQuestionnaireService.GetAll()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.QuestionnaireGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // Runs once per questionnaire; if QuestionnaireGetAll returned null, this line would
            // throw.
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Same as GetAll except that QuestionnaireGetAllAndUpdateDBCopy is the remote call.
        List<Questionnaire> IQuestionnaireService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.QuestionnaireGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Modifies a questionnaire through the update-DB-copy operation, copying Dirty into
        // ReallyDirty before sending.
        Questionnaire IQuestionnaireService.ModifyAndUpdateDBCopy(Questionnaire entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            var questionnaire = imms.QuestionnaireModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // The result from the service is marked clean before it is returned.
            questionnaire.ClearDirty();
            return questionnaire;
        }

        // Plain modify path for a questionnaire, with the same Dirty to ReallyDirty copy before
        // the remote call.
        Questionnaire IQuestionnaireService.Modify(Questionnaire entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            var questionnaire = imms.QuestionnaireModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // A null returned by QuestionnaireModify would throw here, since there is no null
            // check.
            questionnaire.ClearDirty();
            return questionnaire;
        }

        // Deletes a questionnaire remotely and returns nothing.
        void Jury.Application.CRUD.IQuestionnaireService.Delete(Questionnaire entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            imms.QuestionnaireDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // Adds a questionnaire and returns the service's entity rather than the argument.
        Questionnaire Jury.Application.CRUD.IQuestionnaireService.Add(Questionnaire entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var questionnaire = imms.QuestionnaireAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // ClearDirty runs without a null check, as in the other Add methods.
            questionnaire.ClearDirty();
            return questionnaire;
        }

        // Looks up a questionnaire by Id; a null result goes back to the caller unchanged.
        Questionnaire Jury.Application.CRUD.IQuestionnaireService.ById(long Id)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var questionnaire = imms.QuestionnaireById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // Only a non-null questionnaire is marked clean.
            if (questionnaire != null)
                questionnaire.ClearDirty();
            return questionnaire;
        }

        // Calls QuestionnaireInit with the supplied user id and skips InitWithEndpoint.
        void Jury.Application.CRUD.IQuestionnaireService.Init(long loggedinUserId)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.QuestionnaireInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                loggedinUserId);
        }
        #endregion

        #region Questionnaire Item Service implementation
        // Exposes this object as IQuestionnaireItemService so callers can reach the questionnaire
        // item members below.
        public IQuestionnaireItemService QuestionnaireItemService
        {
            get
            {
                return this;
            }
        }

        // Returns all questionnaire items, each marked clean.
        List<QuestionnaireItem> IQuestionnaireItemService.GetAll()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.QuestionnaireItemGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // Each item in the returned list has its dirty state cleared; an empty list is
            // returned as is.
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Same client-side flow as GetAll, calling QuestionnaireItemGetAllAndUpdateDBCopy.
        List<QuestionnaireItem> IQuestionnaireItemService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var resultCollection = imms.QuestionnaireItemGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            resultCollection.ForEach(t => t.ClearDirty());
            return resultCollection;
        }

        // Modifies a questionnaire item through the update-DB-copy operation and returns the
        // service's copy.
        QuestionnaireItem IQuestionnaireItemService.ModifyAndUpdateDBCopy(QuestionnaireItem entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            // The item is sent after ReallyDirty has taken the value of Dirty, so both flags match
            // when it leaves the client.
            var questionnaireitem = imms.QuestionnaireItemModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // The returned item is marked clean; a null return would throw here.
            questionnaireitem.ClearDirty();
            return questionnaireitem;
        }

        // Plain modify path for a questionnaire item, copying Dirty into ReallyDirty before
        // sending.
        QuestionnaireItem IQuestionnaireItemService.Modify(QuestionnaireItem entity)
        {
            IMainModuleService imms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            imms.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            //A5T-3140
            entity.ReallyDirty = entity.Dirty;
            // QuestionnaireItemModify receives the token, the user name and the item with its
            // ReallyDirty already set.
            var questionnaireitem = imms.QuestionnaireItemModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            questionnaireitem.ClearDirty();
            // Callers get back the service's item, already marked clean, rather than the object
            // they passed in.
            return questionnaireitem;
        }
        #endregion
    }
    #endregion
}
