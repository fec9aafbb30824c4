/*
 * Passes sequence number, setting, user, user preference and version info operations on to the
 * service object that GetMainModuleService returns for ConnectionSingleton's active connection.
 * Most methods follow the same three steps. They get the service object, prime it through
 * InitWithEndpoint with the connection's security token, user name, user ID and image service
 * endpoint address, and then call the entity-specific method with the token and user name.
 * Returned entities pass through ClearDirty. Modify variants first copy Dirty into ReallyDirty on
 * the outgoing entity. Init methods skip InitWithEndpoint, and each ...Service property returns
 * the provider itself typed as one of its interfaces.
 */
using Jury.Application;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain;
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
    {
        /// <summary>
        /// Looks up one SequenceNumber by Id. The result is null-checked before ClearDirty, so an
        /// Id the service does not find comes back to the caller as null rather than failing here.
        /// </summary>
        SequenceNumber ISequenceNumberService.ById(long Id)
        {
            // ConnectionSingleton.Instance.ActiveConnection is read again at every use in these
            // methods rather than held in a local, so each argument comes from whatever connection
            // is active at the moment of that read.
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // Every data method in this file calls InitWithEndpoint before the entity call, and
            // only the Init methods skip it. A new method added here should keep the same order so
            // the service object is primed with the user ID and endpoint first.
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Only the token and user name travel with the data call itself; the user ID reaches
            // the service object solely through the InitWithEndpoint call above.
            var returnValue = target.SequenceNumberById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (returnValue != null)
            {
                // ClearDirty is applied to every entity returned by a lookup, add or modify in
                // this file, so callers receive results in their cleared state.
                returnValue.ClearDirty();
            }
            return returnValue;
        }

        /// <summary>
        /// Sends the logged-in user's ID to SequenceNumberInit. It is given only the token, user
        /// name and this ID, because the service object is not primed through InitWithEndpoint
        /// first.
        /// </summary>
        void ISequenceNumberService.Init(long loggedinUserId)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.SequenceNumberInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        /// <summary>
        /// Explicitly implemented members can be called only through an interface-typed reference.
        /// This property hands back the same provider typed as ISettingService so the Setting
        /// methods below are reachable, and the later ...Service properties work the same way for
        /// their interfaces.
        /// </summary>
        public ISettingService SettingService { get => this; }

        /// <summary>
        /// Fetches every Setting through SettingGetAll. An empty list is returned as is, and since
        /// ForEach is called directly on the result, the service is expected to return a list and
        /// not null.
        /// </summary>
        List<Setting> ISettingService.GetAll()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.SettingGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // List<T>.ForEach acts on the elements in place, so the caller receives the very list
            // object the service returned, with each element cleared.
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Same steps as GetAll but through SettingGetAllAndUpdateDBCopy. Whatever the DB-copy
        /// update involves happens in that call; this side only clears each returned Setting.
        /// </summary>
        List<Setting> ISettingService.GetAllAndUpdateDBCopy()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.SettingGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Sends an edited Setting through SettingModifyAndUpdateDBCopy. The argument is touched
        /// only by overwriting its ReallyDirty, while ClearDirty is called on the value the service
        /// returns, which is what the caller should keep.
        /// </summary>
        Setting ISettingService.ModifyAndUpdateDBCopy(Setting entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Captures the entity's Dirty flag in ReallyDirty just before the call. For example, a
            // Setting with Dirty true goes to the service with ReallyDirty true, and one with
            // Dirty false goes with ReallyDirty false. Without this line, ReallyDirty would keep
            // whatever value it last held.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.SettingModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // Unlike the ById methods, there is no null check here, so this relies on the service
            // returning an entity for a modify.
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Plain modify through SettingModify, with the same ReallyDirty capture before the call
        /// and the same clearing of the returned entity.
        /// </summary>
        Setting ISettingService.Modify(Setting entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Same Dirty-to-ReallyDirty copy as in ModifyAndUpdateDBCopy. Both modify paths must
            // set it before the call so the flag matches the entity at send time.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.SettingModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Deletes through SettingDelete. No dirty flags are read or written and nothing is
        /// returned, so the caller has no result to inspect.
        /// </summary>
        void ISettingService.Delete(Setting entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            target.SettingDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a Setting through SettingAdd. Unlike the modify paths, ReallyDirty is not copied
        /// from Dirty first, so the entity goes out with whatever ReallyDirty it already holds. The
        /// returned entity is cleared and handed back.
        /// </summary>
        Setting ISettingService.Add(Setting entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.SettingAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Null-tolerant lookup by Id through SettingById, following the same steps as the
        /// SequenceNumber lookup above.
        /// </summary>
        Setting ISettingService.ById(long Id)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.SettingById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (returnValue != null)
            {
                returnValue.ClearDirty();
            }
            return returnValue;
        }

        /// <summary>
        /// Calls SettingInit with the logged-in user's ID directly. As with the other Init methods,
        /// InitWithEndpoint is not called first.
        /// </summary>
        void ISettingService.Init(long loggedinUserId)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.SettingInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        /// <summary>
        /// Returns this provider typed as IUserService, giving access to the explicitly implemented
        /// User methods below.
        /// </summary>
        public IUserService UserService { get => this; }

        /// <summary>
        /// Fetches all User entities through UserGetAll and clears each one in place before
        /// returning the same list.
        /// </summary>
        List<User> IUserService.GetAll()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Calls UserGetAllAndUpdateDBCopy and clears each User in the returned list. An empty list
        /// passes straight through.
        /// </summary>
        List<User> IUserService.GetAllAndUpdateDBCopy()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// User modify that also goes through the DB-copy path. The caller's entity gets
        /// ReallyDirty set from Dirty, and the returned User is cleared.
        /// </summary>
        User IUserService.ModifyAndUpdateDBCopy(User entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The flag must be copied before UserModifyAndUpdateDBCopy runs, because the entity is
            // handed to the service in that call.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.UserModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Standard User modify through UserModify, with the ReallyDirty capture first and
        /// ClearDirty on the result.
        /// </summary>
        User IUserService.Modify(User entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.UserModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // Called without a null check, so a modify is expected to return a User.
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Removes a User through UserDelete. The entity is passed unchanged, with no dirty-flag
        /// handling.
        /// </summary>
        void IUserService.Delete(User entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            target.UserDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a User through UserAdd. ReallyDirty is not set here, and only the returned entity
        /// is cleared.
        /// </summary>
        User IUserService.Add(User entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Fetches one User by Id through UserById. A null result is returned without calling
        /// ClearDirty.
        /// </summary>
        User IUserService.ById(long Id)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // This guard is what lets a missing Id return null; the Add and Modify methods have no
            // such check.
            if (returnValue != null)
            {
                returnValue.ClearDirty();
            }
            return returnValue;
        }

        /// <summary>
        /// Sends only the logged-in user's ID, together with the token and user name, to UserInit,
        /// without calling InitWithEndpoint.
        /// </summary>
        void IUserService.Init(long loggedinUserId)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.UserInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        /// <summary>
        /// Returns this provider typed as IUserPreferenceService so its explicit members can be
        /// called.
        /// </summary>
        public IUserPreferenceService UserPreferenceService { get => this; }

        /// <summary>
        /// Fetches every UserPreference through UserPreferenceGetAll and clears each element of the
        /// returned list in place.
        /// </summary>
        List<UserPreference> IUserPreferenceService.GetAll()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserPreferenceGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Calls UserPreferenceGetAllAndUpdateDBCopy and clears each returned preference in the
        /// same list object.
        /// </summary>
        List<UserPreference> IUserPreferenceService.GetAllAndUpdateDBCopy()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserPreferenceGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Sends an edited UserPreference through UserPreferenceModifyAndUpdateDBCopy after copying
        /// Dirty into ReallyDirty, then clears the returned entity.
        /// </summary>
        UserPreference IUserPreferenceService.ModifyAndUpdateDBCopy(UserPreference entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.UserPreferenceModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Plain UserPreference modify. The outgoing entity's ReallyDirty mirrors its Dirty flag at
        /// call time, and the result is cleared.
        /// </summary>
        UserPreference IUserPreferenceService.Modify(UserPreference entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.UserPreferenceModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Deletes a UserPreference through UserPreferenceDelete. It returns nothing and leaves the
        /// entity's flags untouched.
        /// </summary>
        void IUserPreferenceService.Delete(UserPreference entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            target.UserPreferenceDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a UserPreference through UserPreferenceAdd, with no ReallyDirty copy beforehand,
        /// and clears the returned entity.
        /// </summary>
        UserPreference IUserPreferenceService.Add(UserPreference entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserPreferenceAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Looks up a UserPreference by Id. The null check means an Id the service does not find
        /// yields null to the caller.
        /// </summary>
        UserPreference IUserPreferenceService.ById(long Id)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.UserPreferenceById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (returnValue != null)
            {
                returnValue.ClearDirty();
            }
            return returnValue;
        }

        /// <summary>
        /// Passes the logged-in user's ID to UserPreferenceInit. Like every Init here, it does not
        /// call InitWithEndpoint first.
        /// </summary>
        void IUserPreferenceService.Init(long loggedinUserId)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.UserPreferenceInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        /// <summary>
        /// Returns this provider typed as IVersionInfoService, the only way to reach the explicit
        /// VersionInfo members below.
        /// </summary>
        public IVersionInfoService VersionInfoService { get => this; }

        /// <summary>
        /// Fetches all VersionInfo records through VersionInfoGetAll and clears each one before
        /// returning the same list.
        /// </summary>
        List<VersionInfo> IVersionInfoService.GetAll()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.VersionInfoGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Calls VersionInfoGetAllAndUpdateDBCopy and clears every element of the returned list in
        /// place.
        /// </summary>
        List<VersionInfo> IVersionInfoService.GetAllAndUpdateDBCopy()
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.VersionInfoGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// VersionInfo modify through the DB-copy path. ReallyDirty is captured from Dirty before
        /// the call, and the result is cleared.
        /// </summary>
        VersionInfo IVersionInfoService.ModifyAndUpdateDBCopy(VersionInfo entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The copy happens after InitWithEndpoint but before the service call, so the captured
            // flag is the one the service receives with the entity.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.VersionInfoModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Plain VersionInfo modify through VersionInfoModify, following the same
        /// capture-then-clear steps as the other modify methods.
        /// </summary>
        VersionInfo IVersionInfoService.Modify(VersionInfo entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var returnValue = target.VersionInfoModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Deletes a VersionInfo through VersionInfoDelete. Nothing is returned and no dirty flags
        /// are touched.
        /// </summary>
        void IVersionInfoService.Delete(VersionInfo entity)
        {
            var target = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            target.VersionInfoDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a VersionInfo through VersionInfoAdd without setting ReallyDirty, and clears the
        /// returned entity.
        /// </summary>
        VersionInfo IVersionInfoService.Add(VersionInfo entity)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.VersionInfoAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Looks up a VersionInfo by Id. A null result from VersionInfoById is returned as is, and
        /// only a found entity is cleared.
        /// </summary>
        VersionInfo IVersionInfoService.ById(long Id)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = target.VersionInfoById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (returnValue != null)
            {
                returnValue.ClearDirty();
            }
            return returnValue;
        }

        /// <summary>
        /// Calls VersionInfoInit with the logged-in user's ID and does not prime the service object
        /// through InitWithEndpoint.
        /// </summary>
        void IVersionInfoService.Init(long loggedinUserId)
        {
            var target = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            target.VersionInfoInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }
        /// <summary>
        /// Returns this provider typed as IWorkStationService, following the same pattern as the
        /// other ...Service properties.
        /// </summary>
        public IWorkStationService WorkStationService { get => this; }
    }
}
