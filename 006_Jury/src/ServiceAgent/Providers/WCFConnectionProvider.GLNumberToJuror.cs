/*
 * Forwards history, judge, judge-user, jurisdiction, juror and GL-number requests to a remote
 * main-module service reached through the active connection held by ConnectionSingleton. Each
 * member is an explicit interface implementation and obtains its service object from
 * GetMainModuleService at call time. The data operations first call InitWithEndpoint with the
 * connection's security token, user name, user id and image-service endpoint address, and then
 * make the entity-specific remote call. The Init members skip that step and pass a caller-supplied
 * user id instead. Modify paths copy Dirty into ReallyDirty before sending, and returned entities
 * go through ClearDirty before the caller sees them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Jury.Domain.Entities;
using Jury.Application.CRUD;
using Jury.Application.Custom;


namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider :
        //service providers
        IServiceLocatorProvider,
        //service locators for custom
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
        //service locators for crud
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

        #region IGLNumberService Members

        // Passes the caller's user id straight to the remote GLNumberInit. Like the other Init
        // members, it does not call InitWithEndpoint first, so the connection's own UserID and
        // image-service endpoint are not sent on this path; only the argument identifies the user.
        void IGLNumberService.Init(Int64 loggedinUserId)
        {
            // The service object is looked up from the current active connection on every call and
            // is not stored on the provider, so each call uses whichever connection is active when
            // it runs.
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

            // The token and user name are read from the singleton again at this point rather than
            // captured once, so they come from the connection that is active at the moment of the
            // call.
            _service.GLNumberInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
        #region IHistoryService Members

        // Exposes the provider typed as IHistoryService. The history members below are explicit
        // interface implementations, so code can only reach them through a reference of that
        // interface type, which this property supplies without a cast.
        public IHistoryService HistoryService
        {
            get
            {
                // Returns this same instance, which also serves every other service interface the
                // class implements, so no separate object or per-service state exists behind the
                // property.
                return this;
            }
        }

        // Fetches every history record from the remote service and runs ClearDirty on each one
        // before returning the list. GetAll, Add and Init exist on many of the implemented
        // interfaces, and the explicit implementation keeps this version tied to IHistoryService.
        List<Jury.Domain.Entities.History> IHistoryService.GetAll()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint has to run before the retrieval because the retrieval call carries
            // only the token and user name. The connection's UserID and image-service endpoint
            // address reach the service through this call alone.
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The remote HistoryGetAll receives only the token and user name, and its list is used
            // as the result of this method.
            List<Jury.Domain.Entities.History> _entities = _service.HistoryGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            // ClearDirty is run on each element before the list is handed back. An empty list
            // passes through unchanged. ForEach is called with no null check, so the method
            // depends on the service returning a list rather than null.
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Follows the same sequence as GetAll, but the remote operation is
        // HistoryGetAllAndUpdateDBCopy. What the remote side does beyond returning the list is not
        // visible here. The client-side handling of the result is identical.
        List<Jury.Domain.Entities.History> IHistoryService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // This call runs before the retrieval so the session's user id and endpoint are handed
            // over first. The following call again supplies only the token and user name.
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.History> _entities = _service.HistoryGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                                 ConnectionSingleton.Instance.ActiveConnection.UserName);
            // Each returned history entity is passed through ClearDirty, exactly as in GetAll. An
            // empty result is returned unchanged.
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Sends one modified history entity to the remote HistoryModifyAndUpdateDBCopy and returns
        // the entity the service gives back, after ClearDirty.
        Jury.Domain.Entities.History IHistoryService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.History entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Copies the entity's current Dirty value into ReallyDirty on the caller's own object
            // before it is sent, so the value travels with the entity to the service. For example,
            // an entity with Dirty true goes out with ReallyDirty true, and one with Dirty false
            // goes out with ReallyDirty false. The argument keeps this change after the method
            // returns.
            entity.ReallyDirty = entity.Dirty;
            // The argument is sent as it stands, carrying both Dirty and the freshly set
            // ReallyDirty.
            Jury.Domain.Entities.History _entity = _service.HistoryModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                           entity);
            // ClearDirty is applied to the service's result, not to the argument, whose flags stay
            // as they were set above. The result is not checked for null here, so the method
            // relies on the service returning an entity.
            _entity.ClearDirty();
            return _entity;

        }

        // Uses the same modify sequence, but through the remote HistoryModify. Dirty is copied
        // into ReallyDirty first, and the returned entity is passed through ClearDirty.
        Jury.Domain.Entities.History IHistoryService.Modify(Jury.Domain.Entities.History entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // ReallyDirty must be set before the remote call, because it is read from the entity
            // only when the entity is sent. Setting it after the call would leave the sent copy
            // without the current Dirty value.
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.History _entity = _service.HistoryModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                           ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                           entity);
            // The method returns the service's result rather than the argument, and ClearDirty
            // runs on that result only.
            _entity.ClearDirty();
            return _entity;

        }

        // Removes a history entity through the remote HistoryDelete. Nothing is returned,
        // ReallyDirty is not set, and ClearDirty is not called, so the argument's flags are left
        // as the caller had them.
        void IHistoryService.Delete(Jury.Domain.Entities.History entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint still runs first here, even though nothing comes back, so every
            // data operation sends the user id and endpoint ahead of its remote call.
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            _service.HistoryDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                           entity);
        }

        // Adds a history entity and returns the service's result after ClearDirty. Unlike the
        // modify paths, it does not copy Dirty into ReallyDirty before sending.
        Jury.Domain.Entities.History IHistoryService.Add(Jury.Domain.Entities.History entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The new entity is sent with the token and user name. The caller receives the object
            // the service returns, not its own argument.
            Jury.Domain.Entities.History _entity = _service.HistoryAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Looks up one history entity by id. A null result from the service is returned to the
        // caller as null.
        Jury.Domain.Entities.History IHistoryService.ById(Int64 Id)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                            ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            Jury.Domain.Entities.History _entity = _service.HistoryById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                    ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // The null check means a missing record does not throw. For example, if HistoryById
            // yields null for Id 42, ClearDirty is skipped and null is returned. A found entity is
            // cleared before return.
            if (_entity != null) { _entity.ClearDirty(); }
            return _entity;

        }

        // Forwards the caller-supplied user id to the remote HistoryInit. InitWithEndpoint is not
        // called here, so this path does not use the connection's UserID.
        void IHistoryService.Init(Int64 loggedinUserId)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

            _service.HistoryInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
        #region IJudgeService Members

        // Gives callers the provider typed as IJudgeService. This is the only route to the
        // explicit judge members apart from casting the provider to that interface.
        public IJudgeService JudgeService
        {
            get
            {
                return this;
            }
        }

        // Retrieves all judges through the remote JudgeGetAll after InitWithEndpoint, and runs
        // ClearDirty on each element before returning the list.
        List<Jury.Domain.Entities.Judge> IJudgeService.GetAll()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.Judge> _entities = _service.JudgeGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            // The list is used directly with no null check. An empty list is returned unchanged,
            // and each element present is cleared before return.
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Retrieves all judges through the remote JudgeGetAllAndUpdateDBCopy. The per-element
        // ClearDirty step is the same as in GetAll.
        List<Jury.Domain.Entities.Judge> IJudgeService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.Judge> _entities = _service.JudgeGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                             ConnectionSingleton.Instance.ActiveConnection.UserName);
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Sends one judge to the remote JudgeModifyAndUpdateDBCopy and returns the service's
        // result after ClearDirty.
        Jury.Domain.Entities.Judge IJudgeService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.Judge entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The caller's judge object gets ReallyDirty set from Dirty before sending, and it
            // keeps that value afterwards. For example, Dirty false produces ReallyDirty false
            // even if ReallyDirty was true before the call.
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.Judge _entity = _service.JudgeModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                           entity);
            // Only the returned judge is cleared. The method expects a non-null result, because
            // ClearDirty is called without a check.
            _entity.ClearDirty();
            return _entity;

        }

        // Modifies a judge through the remote JudgeModify, using the same Dirty-to-ReallyDirty
        // copy before the call and ClearDirty on the result.
        Jury.Domain.Entities.Judge IJudgeService.Modify(Jury.Domain.Entities.Judge entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // This assignment must come before JudgeModify, since the entity is passed by
            // reference to the remote call and the flag is only useful if it is already set when
            // sent.
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.Judge _entity = _service.JudgeModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                           ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                           entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Removes a judge through the remote JudgeDelete. There is no return value, and neither
        // ReallyDirty nor ClearDirty is touched on the argument.
        void IJudgeService.Delete(Jury.Domain.Entities.Judge entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            _service.JudgeDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                           entity);
        }

        // Adds a judge through the remote JudgeAdd. ReallyDirty is not set on this path, and the
        // returned judge is cleared before return.
        Jury.Domain.Entities.Judge IJudgeService.Add(Jury.Domain.Entities.Judge entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Jury.Domain.Entities.Judge _entity = _service.JudgeAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Fetches one judge by id. A null result from JudgeById is returned as null, and a found
        // judge is cleared first.
        Jury.Domain.Entities.Judge IJudgeService.ById(Int64 Id)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                            ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            Jury.Domain.Entities.Judge _entity = _service.JudgeById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                    ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // Guards the ClearDirty call, so a lookup for an id with no match ends quietly with
            // null instead of an exception.
            if (_entity != null) { _entity.ClearDirty(); }
            return _entity;

        }

        // Passes the argument user id to the remote JudgeInit without calling InitWithEndpoint.
        // Only the token, the user name and the argument go out.
        void IJudgeService.Init(Int64 loggedinUserId)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

            _service.JudgeInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
        #region IJudgeUserService Members

        // Returns the provider typed as IJudgeUserService. As with the other service properties,
        // it is the same instance, so all services share one connection lookup path.
        public IJudgeUserService JudgeUserService
        {
            get
            {
                return this;
            }
        }

        // Loads every judge-user record through the remote JudgeUserGetAll and clears each one
        // before returning the list.
        List<Jury.Domain.Entities.JudgeUser> IJudgeUserService.GetAll()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint supplies the session user id and image-service endpoint, which the
            // following JudgeUserGetAll call does not carry itself.
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.JudgeUser> _entities = _service.JudgeUserGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            // An empty list returns unchanged. The code calls ForEach directly, so it needs a
            // non-null list from the service.
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Same flow as GetAll, but it calls the remote JudgeUserGetAllAndUpdateDBCopy. The result
        // list is cleared element by element.
        List<Jury.Domain.Entities.JudgeUser> IJudgeUserService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.JudgeUser> _entities = _service.JudgeUserGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                                     ConnectionSingleton.Instance.ActiveConnection.UserName);
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Sends a judge-user to the remote JudgeUserModifyAndUpdateDBCopy. ReallyDirty is set from
        // Dirty first, and the returned entity is cleared.
        Jury.Domain.Entities.JudgeUser IJudgeUserService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.JudgeUser entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // This mutates the caller's judge-user object. Afterwards ReallyDirty equals the Dirty
            // value it had at the moment of the call.
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.JudgeUser _entity = _service.JudgeUserModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                           entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Modifies a judge-user through the remote JudgeUserModify. Only the result, not the
        // argument, goes through ClearDirty.
        Jury.Domain.Entities.JudgeUser IJudgeUserService.Modify(Jury.Domain.Entities.JudgeUser entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.JudgeUser _entity = _service.JudgeUserModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                           ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                           entity);
            // ClearDirty is called with no null check, so this path depends on the service
            // returning an entity.
            _entity.ClearDirty();
            return _entity;

        }

        // Deletes a judge-user remotely. The argument is sent unchanged, and no flags are set or
        // cleared on it.
        void IJudgeUserService.Delete(Jury.Domain.Entities.JudgeUser entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            _service.JudgeUserDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                           entity);
        }

        // Adds a judge-user remotely, without the ReallyDirty copy used by the modify paths, and
        // returns the cleared result.
        Jury.Domain.Entities.JudgeUser IJudgeUserService.Add(Jury.Domain.Entities.JudgeUser entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Jury.Domain.Entities.JudgeUser _entity = _service.JudgeUserAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Looks up a judge-user by id. A missing record comes back as null, and a found one is
        // cleared before return.
        Jury.Domain.Entities.JudgeUser IJudgeUserService.ById(Int64 Id)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                            ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            Jury.Domain.Entities.JudgeUser _entity = _service.JudgeUserById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                    ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // Skipping ClearDirty on null is what lets a failed lookup return null instead of
            // throwing.
            if (_entity != null) { _entity.ClearDirty(); }
            return _entity;

        }

        // Calls the remote JudgeUserInit with the argument user id. Unlike the data members, it
        // sends no endpoint address.
        void IJudgeUserService.Init(Int64 loggedinUserId)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

            _service.JudgeUserInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
        #region IJurisdictionService Members

        // Returns the provider typed as IJurisdictionService, giving access to the explicit
        // jurisdiction members below.
        public IJurisdictionService JurisdictionService
        {
            get
            {
                return this;
            }
        }

        // Loads every jurisdiction through the remote JurisdictionGetAll after InitWithEndpoint,
        // then clears each element.
        List<Jury.Domain.Entities.Jurisdiction> IJurisdictionService.GetAll()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.Jurisdiction> _entities = _service.JurisdictionGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            // Each jurisdiction in the list is cleared. An empty list is returned as is, and the
            // list itself is not null-checked.
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Uses the remote JurisdictionGetAllAndUpdateDBCopy in place of JurisdictionGetAll.
        // Per-element clearing is identical.
        List<Jury.Domain.Entities.Jurisdiction> IJurisdictionService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.Jurisdiction> _entities = _service.JurisdictionGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                                           ConnectionSingleton.Instance.ActiveConnection.UserName);
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }

        // Sends a jurisdiction to the remote JurisdictionModifyAndUpdateDBCopy after copying Dirty
        // into ReallyDirty, and returns the cleared result.
        Jury.Domain.Entities.Jurisdiction IJurisdictionService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.Jurisdiction entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The copy is made on the caller's object just before sending. Any later change to
            // Dirty on that object does not update ReallyDirty.
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.Jurisdiction _entity = _service.JurisdictionModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                           entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Modifies a jurisdiction through the remote JurisdictionModify, using the same flag copy
        // before the call and clearing afterwards.
        Jury.Domain.Entities.Jurisdiction IJurisdictionService.Modify(Jury.Domain.Entities.Jurisdiction entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            Jury.Domain.Entities.Jurisdiction _entity = _service.JurisdictionModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                           ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                           entity);
            // Only the service's returned jurisdiction is cleared, and it must be non-null for
            // this line to succeed.
            _entity.ClearDirty();
            return _entity;

        }

        // Deletes a jurisdiction remotely. Nothing is returned, and the argument's flags are left
        // as they were.
        void IJurisdictionService.Delete(Jury.Domain.Entities.Jurisdiction entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            _service.JurisdictionDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                           entity);
        }

        // Adds a jurisdiction remotely without setting ReallyDirty, then clears and returns what
        // the service sends back.
        Jury.Domain.Entities.Jurisdiction IJurisdictionService.Add(Jury.Domain.Entities.Jurisdiction entity)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Jury.Domain.Entities.Jurisdiction _entity = _service.JurisdictionAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            _entity.ClearDirty();
            return _entity;

        }

        // Fetches a jurisdiction by id. A null from the service becomes a null result, while a
        // found entity is cleared first.
        Jury.Domain.Entities.Jurisdiction IJurisdictionService.ById(Int64 Id)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                            ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            Jury.Domain.Entities.Jurisdiction _entity = _service.JurisdictionById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                                    ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // A lookup with no match skips ClearDirty and returns null, so callers must test the
            // result.
            if (_entity != null) { _entity.ClearDirty(); }
            return _entity;

        }

        // Sends the argument user id to the remote JurisdictionInit. InitWithEndpoint is not
        // called, so the connection's UserID and endpoint are not used here.
        void IJurisdictionService.Init(Int64 loggedinUserId)
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

            _service.JurisdictionInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion
        #region IJurorService Members

        // Returns the provider typed as IJurorService, which is how callers reach the juror GetAll
        // below.
        public IJurorService JurorService
        {
            get
            {
                return this;
            }
        }

        // Loads every juror through the remote JurorGetAll after InitWithEndpoint has passed the
        // session user id and image-service endpoint.
        List<Jury.Domain.Entities.Juror> IJurorService.GetAll()
        {
            IMainModuleService _service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            _service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                                                                          ConnectionSingleton.Instance.ActiveConnection.UserName,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.UserID,
                                                                                  ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Jury.Domain.Entities.Juror> _entities = _service.JurorGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            // Each returned juror is cleared before the list goes back. An empty list is returned
            // unchanged, and a null list is not guarded against.
            _entities.ForEach(t => { t.ClearDirty(); });
            return _entities;
        }
        #endregion
    }
}
