/*
 * Implements the client-side case-event, close-out, courtroom, document and document-image data
 * services by forwarding each call to a remote service client. Each method gets a client from
 * GetMainModuleService for the active connection held by ConnectionSingleton. All methods except
 * the Init ones then call InitWithEndpoint with that connection's security token, user name, user
 * id and image-service endpoint address, and only then invoke the matching remote operation with
 * the token and user name. Entities that come back have ClearDirty called on them, and
 * Modify-style calls first copy Dirty into ReallyDirty on the outgoing entity. The service
 * properties return the provider itself, which is how callers reach these explicitly implemented
 * interface members.
 */
using Jury.Application.Custom;
using Jury.Application.CRUD;

using Jury.Domain.Entities;

using System;
using System.Collections.Generic;
using System.ServiceModel;

using Jury.Application;


namespace Jury.ServiceAgent.Providers {
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService {

        #region ICaseEventService Members

        /// <summary>
        /// Sends a new case event through CaseEventAdd and returns the object the remote call
        /// produced, not the argument passed in. Callers should keep using the return value.
        /// ClearDirty is called on it without a null check, so this path expects the service to
        /// always return an entity.
        /// </summary>
        CaseEvent ICaseEventService.Add(CaseEvent entity) {
            // ActiveConnection is read again in each expression below, so every value comes from
            // whatever connection the singleton holds when that expression runs.
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // Configures the client with the token, user name, user id and image-service endpoint
            // before the operation is invoked. Every entity type in this file passes this same
            // imageservice_endpoint_address, not only the image ones.
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CaseEventAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            // Clears change tracking so the caller starts from an entity with no pending edits.
            returnValue.ClearDirty();
            return returnValue;
        }


        /// <summary>
        /// Fetches one case event by its Int64 key. When nothing matches, the null reply is passed
        /// through unchanged rather than raised as an error.
        /// </summary>
        CaseEvent ICaseEventService.ById(Int64 Id) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CaseEventById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);

            // This guard is the only difference from Add's result handling. Without it, an unknown
            // id would throw from ClearDirty instead of returning null.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }


        /// <summary>
        /// Forwards the logged-in user id to CaseEventInit. Unlike the other members, it does not
        /// call InitWithEndpoint first, so the client goes straight from GetMainModuleService to
        /// the remote call.
        /// </summary>
        void ICaseEventService.Init(Int64 loggedinUserId) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.CaseEventInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        /// <summary>
        /// Returns this same provider typed as ICloseOutService. The close-out members are explicit
        /// interface implementations, so an interface-typed reference like this one is the way to
        /// call them on the provider.
        /// </summary>
        public ICloseOutService CloseOutService {
            get { return this; }
        }

        /// <summary>
        /// Loads all close-out records and clears dirty state on each. An empty list comes back as
        /// an empty list, while a null reply would fail at ForEach.
        /// </summary>
        List<CloseOut> ICloseOutService.GetAll() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CloseOutGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            // List.ForEach visits every element in order. For a reply of three records, ClearDirty
            // runs three times before the list is returned.
            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }


        /// <summary>
        /// Follows the same flow as GetAll but calls CloseOutGetAllAndUpdateDBCopy instead. The
        /// client-side handling of the result is identical, so the two differ only in which remote
        /// operation runs.
        /// </summary>
        List<CloseOut> ICloseOutService.GetAllAndUpdateDBCopy() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CloseOutGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);


            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Sends an edited close-out through CloseOutModifyAndUpdateDBCopy and returns the
        /// service's copy with dirty state cleared. The argument itself is left with its
        /// ReallyDirty set and its own dirty state untouched.
        /// </summary>
        CloseOut ICloseOutService.ModifyAndUpdateDBCopy(CloseOut entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Copies the current Dirty flag into ReallyDirty just before the call, so the outgoing
            // entity carries the flag as it stood at this moment. An entity with Dirty true goes
            // out with ReallyDirty true. Setting it after the remote call would not change what
            // was already sent.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.CloseOutModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Plain modify through CloseOutModify. The Dirty-to-ReallyDirty step is the same as in
        /// ModifyAndUpdateDBCopy, and the returned entity, not the argument, is the one with
        /// cleared dirty state.
        /// </summary>
        CloseOut ICloseOutService.Modify(CloseOut entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Must stay ahead of CloseOutModify for the same reason as in ModifyAndUpdateDBCopy:
            // the flag has to be on the entity when it is passed to the service.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.CloseOutModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Passes the whole close-out entity, not just its id, to CloseOutDelete. Nothing is
        /// returned, and neither Dirty nor ReallyDirty is set or cleared here.
        /// </summary>
        void ICloseOutService.Delete(CloseOut entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.CloseOutDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }



        /// <summary>
        /// Adds a close-out and returns the service's result with dirty state cleared. As with
        /// CaseEvent Add, there is no null check before ClearDirty.
        /// </summary>
        CloseOut ICloseOutService.Add(CloseOut entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CloseOutAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }


        /// <summary>
        /// Looks up a close-out by id. A null reply skips ClearDirty and is returned to the caller
        /// as null.
        /// </summary>
        CloseOut ICloseOutService.ById(Int64 Id) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CloseOutById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);

            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }


        /// <summary>
        /// Calls CloseOutInit with the logged-in user id and, like the other Init members, skips
        /// InitWithEndpoint.
        /// </summary>
        void ICloseOutService.Init(Int64 loggedinUserId) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.CloseOutInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region ICourtRoomService Members

        /// <summary>
        /// Exposes the provider as ICourtRoomService so callers can reach the explicitly
        /// implemented courtroom members below.
        /// </summary>
        public ICourtRoomService CourtRoomService {
            get { return this; }
        }

        /// <summary>
        /// Returns every courtroom from CourtRoomGetAll with dirty state cleared on each item. The
        /// list instance from the remote call is returned as is, not copied.
        /// </summary>
        List<CourtRoom> ICourtRoomService.GetAll() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CourtRoomGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }


        /// <summary>
        /// Same as GetAll but through CourtRoomGetAllAndUpdateDBCopy. Results get identical
        /// dirty-state clearing.
        /// </summary>
        List<CourtRoom> ICourtRoomService.GetAllAndUpdateDBCopy() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CourtRoomGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);


            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Saves courtroom edits through CourtRoomModifyAndUpdateDBCopy and returns the service's
        /// copy. Callers should replace their reference with it, since only the returned object has
        /// dirty state cleared.
        /// </summary>
        CourtRoom ICourtRoomService.ModifyAndUpdateDBCopy(CourtRoom entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Records Dirty in ReallyDirty on the outgoing courtroom before the remote call, as in
            // the close-out members.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.CourtRoomModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Modifies a courtroom through CourtRoomModify. It uses the same flag copy before the call
        /// and the same ClearDirty on the reply.
        /// </summary>
        CourtRoom ICourtRoomService.Modify(CourtRoom entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Keeps ReallyDirty equal to Dirty at send time. A courtroom with no edits goes out
            // with ReallyDirty false.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.CourtRoomModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Deletes a courtroom by handing the full entity to CourtRoomDelete. There is no return
        /// value and no dirty-state change.
        /// </summary>
        void ICourtRoomService.Delete(CourtRoom entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.CourtRoomDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }



        /// <summary>
        /// Adds a courtroom and returns the remote result after ClearDirty. A null reply is not
        /// guarded against.
        /// </summary>
        CourtRoom ICourtRoomService.Add(CourtRoom entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CourtRoomAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }


        /// <summary>
        /// Fetches a courtroom by id. Null is returned unchanged when the service finds nothing.
        /// </summary>
        CourtRoom ICourtRoomService.ById(Int64 Id) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.CourtRoomById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);

            // Skips ClearDirty for a null reply, so a missing id yields null rather than an
            // exception.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }


        /// <summary>
        /// Runs CourtRoomInit for the given user id without calling InitWithEndpoint first.
        /// </summary>
        void ICourtRoomService.Init(Int64 loggedinUserId) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.CourtRoomInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region IDocumentService Members

        /// <summary>
        /// Returns the provider as IDocumentService, giving callers access to the explicit document
        /// members.
        /// </summary>
        public IDocumentService DocumentService {
            get { return this; }
        }

        /// <summary>
        /// Loads all documents through DocumentGetAll and clears dirty state on each before
        /// returning the same list.
        /// </summary>
        List<Document> IDocumentService.GetAll() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }


        /// <summary>
        /// Document variant of GetAllAndUpdateDBCopy. It calls DocumentGetAllAndUpdateDBCopy and
        /// clears dirty state on each item exactly as GetAll does.
        /// </summary>
        List<Document> IDocumentService.GetAllAndUpdateDBCopy() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);


            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Sends document edits through DocumentModifyAndUpdateDBCopy. The returned document has
        /// dirty state cleared, while the argument keeps its own.
        /// </summary>
        Document IDocumentService.ModifyAndUpdateDBCopy(Document entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Copies Dirty into ReallyDirty on the outgoing document before the call, matching the
            // other modify members.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.DocumentModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Modifies a document through DocumentModify using the same two-step pattern: set
        /// ReallyDirty, then call, then clear dirty state on the reply.
        /// </summary>
        Document IDocumentService.Modify(Document entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Must run before DocumentModify so the flag is on the entity when it is passed to the
            // service.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.DocumentModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Removes a document by passing the full entity to DocumentDelete. Nothing comes back to
        /// the caller.
        /// </summary>
        void IDocumentService.Delete(Document entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.DocumentDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }



        /// <summary>
        /// Adds a document via DocumentAdd and returns the service's copy with dirty state cleared.
        /// The result is not null-checked.
        /// </summary>
        Document IDocumentService.Add(Document entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }


        /// <summary>
        /// Looks up a document by id, returning null unchanged when none is found.
        /// </summary>
        Document IDocumentService.ById(Int64 Id) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);

            // Guards ClearDirty so a null reply for an unknown id does not throw.
            if (returnValue != null) {
                returnValue.ClearDirty();
            }
            return returnValue;
        }


        /// <summary>
        /// Calls DocumentInit with the logged-in user id, and like the other Init members it leaves
        /// out InitWithEndpoint.
        /// </summary>
        void IDocumentService.Init(Int64 loggedinUserId) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.DocumentInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region IDocumentImageService Members

        /// <summary>
        /// Returns the provider as IDocumentImageService for the explicit document-image members
        /// below.
        /// </summary>
        public IDocumentImageService DocumentImageService {
            get { return this; }
        }

        /// <summary>
        /// Loads all document images through DocumentImageGetAll and clears dirty state on each.
        /// </summary>
        List<DocumentImage> IDocumentImageService.GetAll() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentImageGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);

            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }


        /// <summary>
        /// Same handling as GetAll for document images, but through
        /// DocumentImageGetAllAndUpdateDBCopy.
        /// </summary>
        List<DocumentImage> IDocumentImageService.GetAllAndUpdateDBCopy() {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentImageGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);


            returnValue.ForEach(t => t.ClearDirty());
            return returnValue;
        }

        /// <summary>
        /// Saves document-image edits through DocumentImageModifyAndUpdateDBCopy and returns the
        /// service's copy with dirty state cleared.
        /// </summary>
        DocumentImage IDocumentImageService.ModifyAndUpdateDBCopy(DocumentImage entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            // Copies Dirty into ReallyDirty on the outgoing image before the call, as every modify
            // member here does.
            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.DocumentImageModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            
            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Modifies a document image through DocumentImageModify. It sets the flag before the call
        /// and clears dirty state on the reply afterward.
        /// </summary>
        DocumentImage IDocumentImageService.Modify(DocumentImage entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);

            entity.ReallyDirty = entity.Dirty;
            var returnValue = client.DocumentImageModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }

        /// <summary>
        /// Deletes a document image by passing the whole entity to DocumentImageDelete, with no
        /// return value.
        /// </summary>
        void IDocumentImageService.Delete(DocumentImage entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            client.DocumentImageDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }



        /// <summary>
        /// Adds a document image via DocumentImageAdd and returns the remote result after
        /// ClearDirty. As with the other Add members, the reply is expected to be non-null.
        /// </summary>
        DocumentImage IDocumentImageService.Add(DocumentImage entity) {
            var client = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName,
                                            ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var returnValue = client.DocumentImageAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);

            returnValue.ClearDirty();
            return returnValue;
        }

        #endregion
    }
}
