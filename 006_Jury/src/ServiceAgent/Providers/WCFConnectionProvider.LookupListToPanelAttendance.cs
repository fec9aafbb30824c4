/*
 * Forwards create, read, update, delete and initialise calls for lookup lists, notes,
 * notifications, panels and panel attendance to a remote main-module service object obtained for
 * the currently active connection. Most methods take the same path: get the service object from
 * GetMainModuleService, call InitWithEndpoint with the connection's security token, user name,
 * user id and image service endpoint address, invoke the matching remote operation, then reset
 * dirty tracking on whatever comes back. The only shared state is
 * ConnectionSingleton.Instance.ActiveConnection, which is looked up again on every property access
 * rather than held in a local. Public properties return this same object typed as a service
 * interface, which is how callers reach the explicitly implemented members.
 */
using System.ServiceModel;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
    {
        /// <summary>
        /// Sends an edited lookup list through the remote LookupListModifyAndUpdateDBCopy operation
        /// and returns the object the service hands back. Dirty flags are cleared on that returned
        /// object; the argument is only cleared as well if the service returns the same instance.
        /// </summary>
        LookupList ILookupListService.ModifyAndUpdateDBCopy(LookupList entity)
        {
            // Looks up the service object for whatever connection is active at this moment, so a
            // change of ActiveConnection between calls is picked up on the next call.
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // This must run before the operation below. The operation receives only the token and
            // user name, so the user id and the image service endpoint address reach the service
            // object only through this step.
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Copies the client-side Dirty flag into ReallyDirty just before the call, so the
            // entity carries its pre-call modification state into the remote operation. For
            // example, an edited list with Dirty true is sent with ReallyDirty true.
            entity.ReallyDirty = entity.Dirty;
            LookupList retval = service.LookupListModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // Resets change tracking on the result so the client starts from an unmodified copy of
            // what the service returned.
            retval.ClearDirty();
            return retval;
        }
        /// <summary>
        /// Same sequence as ModifyAndUpdateDBCopy, except that it calls the plain LookupListModify
        /// operation. Client-side handling of the entity before and after the call is identical.
        /// </summary>
        LookupList ILookupListService.Modify(LookupList entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            LookupList retval = service.LookupListModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Deletes the lookup list remotely and returns nothing. Unlike the modify methods, it does
        /// not copy Dirty into ReallyDirty and clears no flags afterwards.
        /// </summary>
        void ILookupListService.Delete(LookupList entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.LookupListDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Creates the lookup list remotely and returns the service's copy with dirty tracking
        /// cleared. ReallyDirty is not filled from Dirty before an add, which differs from the two
        /// modify paths.
        /// </summary>
        LookupList ILookupListService.Add(LookupList entity)
        {

            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            LookupList retval = service.LookupListAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Fetches one lookup list by id. The null check lets a missing record reach the caller as
        /// null; only a found object has its dirty flags cleared.
        /// </summary>
        LookupList ILookupListService.ById(long Id)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            LookupList retval = service.LookupListById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (retval != null)
                retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Calls the remote LookupListInit with the given user id. Unlike every other method here,
        /// it skips InitWithEndpoint, so only the token and user name of the active connection go
        /// along with the id.
        /// </summary>
        void ILookupListService.Init(long loggedinUserId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.LookupListInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }
        /// <summary>
        /// Returns this provider typed as INoteService. Because the Note methods below are explicit
        /// interface implementations, this property or a cast is the way to call them. Every access
        /// yields the same instance.
        /// </summary>
        public INoteService NoteService
        {
            get { return this; }
        }

        /// <summary>
        /// Retrieves all notes and clears the dirty flags on each element, so the whole list starts
        /// unmodified. An empty list passes through with nothing to clear.
        /// </summary>
        List<Note> INoteService.GetAll()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Note> retVal = service.NoteGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // ForEach visits every element, so a note list of three items gets three ClearDirty
            // calls before it is returned.
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Same client-side handling as GetAll, but it invokes NoteGetAllAndUpdateDBCopy. The
        /// difference between the two operations lies in the service, not in this code.
        /// </summary>
        List<Note> INoteService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Note> retVal = service.NoteGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Saves an edited note through NoteModifyAndUpdateDBCopy. ReallyDirty is set from Dirty
        /// before sending, and the returned note has its tracking cleared afterwards; the order
        /// matters, because clearing first would lose the modified state.
        /// </summary>
        Note INoteService.ModifyAndUpdateDBCopy(Note entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Captures the note's current Dirty value into ReallyDirty right before the remote
            // call, so the flag reflects every edit made up to this point.
            entity.ReallyDirty = entity.Dirty;
            Note retval = service.NoteModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }
        /// <summary>
        /// Plain modify path for notes. It follows the same order as the lookup-list version: set
        /// ReallyDirty, call NoteModify, then clear dirty flags on the result.
        /// </summary>
        Note INoteService.Modify(Note entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            Note retval = service.NoteModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Removes a note through the remote NoteDelete after priming the service object. Nothing
        /// is returned, and the entity's flags are left as they were.
        /// </summary>
        void INoteService.Delete(Note entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.NoteDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a note remotely and hands back the object the service returned, with dirty flags
        /// cleared. Callers should keep using the returned note, since that is the copy reset here.
        /// </summary>
        Note INoteService.Add(Note entity)
        {

            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Note retval = service.NoteAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Looks up one note by id. The result may be null when nothing is found, which is why
        /// ClearDirty is guarded here.
        /// </summary>
        Note INoteService.ById(long Id)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Note retval = service.NoteById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (retval != null)
                retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Runs the remote NoteInit for the given user id. It uses only GetMainModuleService and
        /// the token and user name, with no InitWithEndpoint beforehand.
        /// </summary>
        void INoteService.Init(long loggedinUserId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.NoteInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }
        /// <summary>
        /// Exposes this same provider as INotificationService, giving access to the explicitly
        /// implemented notification members below without creating a new object.
        /// </summary>
        public INotificationService NotificationService
        {
            get { return this; }
        }

        /// <summary>
        /// Returns every notification from NotificationGetAll after clearing each item's dirty
        /// state. Without that loop, objects fresh from the service could be treated as locally
        /// changed.
        /// </summary>
        List<Notification> INotificationService.GetAll()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Notification> retVal = service.NotificationGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Variant of GetAll that calls NotificationGetAllAndUpdateDBCopy. Priming, the remote call
        /// and the per-item ClearDirty follow the same order as in GetAll.
        /// </summary>
        List<Notification> INotificationService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Notification> retVal = service.NotificationGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Saves a changed notification through NotificationModifyAndUpdateDBCopy. ReallyDirty
        /// takes the value of Dirty before sending, and the result comes back with dirty tracking
        /// reset.
        /// </summary>
        Notification INotificationService.ModifyAndUpdateDBCopy(Notification entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The copy happens after InitWithEndpoint but before the remote call, so the flag the
            // service sees matches the entity's state at the moment of sending.
            entity.ReallyDirty = entity.Dirty;
            Notification retval = service.NotificationModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }
        /// <summary>
        /// Modify path for notifications. It copies Dirty into ReallyDirty, calls
        /// NotificationModify, and returns the service's object with its flags cleared.
        /// </summary>
        Notification INotificationService.Modify(Notification entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            Notification retval = service.NotificationModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Deletes a notification remotely. As with the other deletes, it sets no flags and clears
        /// none.
        /// </summary>
        void INotificationService.Delete(Notification entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.NotificationDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a notification and returns the object from the service with dirty tracking reset.
        /// Before the call, only InitWithEndpoint runs; no flags are copied.
        /// </summary>
        Notification INotificationService.Add(Notification entity)
        {

            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Notification retval = service.NotificationAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Fetches a notification by id, passing a null result straight back to the caller and
        /// clearing flags only on a found object.
        /// </summary>
        Notification INotificationService.ById(long Id)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Notification retval = service.NotificationById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (retval != null)
                retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Calls NotificationInit for the given user id, without the InitWithEndpoint step that
        /// every data operation here performs first.
        /// </summary>
        void INotificationService.Init(long loggedinUserId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.NotificationInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }
        /// <summary>
        /// Returns this provider typed as IPanelService, so callers can reach the explicitly
        /// implemented panel operations below.
        /// </summary>
        public IPanelService PanelService
        {
            get { return this; }
        }

        /// <summary>
        /// Loads all panels through PanelGetAll and resets change tracking on each one, so the list
        /// starts clean. An empty list is returned as it is.
        /// </summary>
        List<Panel> IPanelService.GetAll()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Panel> retVal = service.PanelGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Same as the panel GetAll, but it calls PanelGetAllAndUpdateDBCopy. The returned list
        /// goes through the same per-item ClearDirty.
        /// </summary>
        List<Panel> IPanelService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Panel> retVal = service.PanelGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Saves a changed panel through PanelModifyAndUpdateDBCopy. Dirty is copied into
        /// ReallyDirty first, and the service's returned panel is cleared before it is handed back.
        /// </summary>
        Panel IPanelService.ModifyAndUpdateDBCopy(Panel entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Setting ReallyDirty from Dirty is what carries the panel's local edit state into the
            // call; ClearDirty on the result afterwards does not touch this argument unless it is
            // the same instance.
            entity.ReallyDirty = entity.Dirty;
            Panel retval = service.PanelModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }
        /// <summary>
        /// Plain modify path for panels, with the same three steps in the same order: prime the
        /// service object, copy the flag and call PanelModify, then clear dirty flags on the
        /// result.
        /// </summary>
        Panel IPanelService.Modify(Panel entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            Panel retval = service.PanelModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Deletes a panel through PanelDelete after priming the service object. Nothing comes
        /// back, and the entity's tracking state is left unchanged.
        /// </summary>
        void IPanelService.Delete(Panel entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.PanelDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        /// <summary>
        /// Adds a panel remotely and returns the service's copy with dirty tracking cleared. Unlike
        /// the modify paths, no ReallyDirty copy is made first.
        /// </summary>
        Panel IPanelService.Add(Panel entity)
        {

            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Panel retval = service.PanelAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Looks up a panel by id. A null result is returned as it is; only a found panel has its
        /// flags reset.
        /// </summary>
        Panel IPanelService.ById(long Id)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            Panel retval = service.PanelById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (retval != null)
                retval.ClearDirty();
            return retval;
        }

        /// <summary>
        /// Runs the remote PanelInit for the logged-in user id, using only the token and user name,
        /// without InitWithEndpoint.
        /// </summary>
        void IPanelService.Init(long loggedinUserId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.PanelInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }
        /// <summary>
        /// Exposes this provider as IPanelAttendanceService, the way to reach the explicitly
        /// implemented attendance members below.
        /// </summary>
        public IPanelAttendanceService PanelAttendanceService
        {
            get { return this; }
        }

        /// <summary>
        /// Retrieves all panel attendance records via PanelAttendanceGetAll and clears the dirty
        /// state of each, so every record starts unmodified.
        /// </summary>
        List<PanelAttendance> IPanelAttendanceService.GetAll()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PanelAttendance> retVal = service.PanelAttendanceGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Attendance variant that calls PanelAttendanceGetAllAndUpdateDBCopy. The client-side
        /// handling of the returned list matches GetAll.
        /// </summary>
        List<PanelAttendance> IPanelAttendanceService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PanelAttendance> retVal = service.PanelAttendanceGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            retVal.ForEach(t => t.ClearDirty());
            return retVal;
        }

        /// <summary>
        /// Saves a changed attendance record through PanelAttendanceModifyAndUpdateDBCopy,
        /// following the same order as the other modify paths.
        /// </summary>
        PanelAttendance IPanelAttendanceService.ModifyAndUpdateDBCopy(PanelAttendance entity)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // ReallyDirty must be set from Dirty before the remote call; set after it, the service
            // would have received the entity without this value.
            entity.ReallyDirty = entity.Dirty;
            PanelAttendance retval = service.PanelAttendanceModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // Clears tracking on the record the service returned, so the caller gets an object
            // that reads as unmodified.
            retval.ClearDirty();
            return retval;
        }
    }
}
