/*
 * Forwards data requests to a remote WCF service, one new client per call. Each method gets a
 * client from GetMainModuleService using the active connection in ConnectionSingleton and calls
 * InitWithEndpoint with the token, user name, user ID and image-service endpoint. It then calls
 * the matching remote operation, always passing the security token and user name. Entities coming
 * back from the CRUD regions have ClearDirty called on them. Before Modify calls, the entity's
 * Dirty value is copied into ReallyDirty. The service properties return this, so one provider
 * object serves every interface it lists.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Jury.Application;
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService,
        ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService,
        ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService,
        IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService,
        ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService,
        IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService,
        IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService,
        ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService,
        IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService,
        IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService,
        IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService,
        IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService,
        IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService,
        IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService,
        IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
    {

        #region Local Methods

        // Builds a new client from the current active connection on every call, so a switch of
        // active connection affects the next call with no further step. The list is returned as
        // the service sends it, with no ClearDirty pass.
        public List<Questionnaire> GetQuestionnaires()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // Every forwarding method here calls this before the remote operation, except the Init
            // methods, which skip it.
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The token and user name are read from the active connection again rather than passed
            // in, so callers never supply credentials themselves.
            return svc.GetQuestionnaires(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        // The id is forwarded unchanged and not checked here, so zero or unknown ids are left to
        // the service to handle.
        public List<QuestionnaireItem> GetQuestionnaireItems(long id)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The items come back as the service returned them; unlike the CRUD getters below, no
            // dirty flags are cleared.
            return svc.GetQuestionnaireItems(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, id);
        }

        // Sends the whole list in one remote call and returns nothing, so the caller cannot see
        // server-side results such as assigned keys.
        public void SaveQuestionnaireResponses(List<QuestionnaireResponse> responses)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Responses are sent as given; their Dirty and ReallyDirty flags are not touched
            // first.
            svc.SaveQuestionnaireResponses(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, responses);
        }

        // Creates and initializes a client but makes no remote call with any parameter, so every
        // caller receives null whatever panel, juror, case, pool or oneStep values it passes.
        public List<QuestionnaireItemResponses> GetQuestionnaireResponses(int? panelid, int? jurorid, string casenumber, int? poolid, bool oneStep)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Callers must be ready for a null list here.
            return null;
        }

        // Returns false for every juror and date, with no remote call.
        public bool JurorIsPaidPoolAttendance(long jurorId, DateTime attendanceDate)
        {
            return false;
        }

        // Returns false for every juror and date, with no remote call, as for pool attendance.
        public bool JurorIsPaidPanelAttendance(long jurorId, DateTime attendanceDate)
        {
            return false;
        }


        /// <summary>
        /// Creates and returns a default MainModuleService.
        /// </summary>
        /// <returns>A service entity.</returns>
        private IMainModuleService GetMainModuleService(JuryConnection connection)
        {
            // The address is built once, outside the retry loop below, so a failure here ends the
            // call at once without any retry.
            var Address = new EndpointAddress(connection.WCF_EndPoint);

            Binding ServiceBinding;
            if (connection.WCF_EndPoint.NullSafeTrimToLower().StartsWith("https"))
            {
                // Each timeout is new TimeSpan(0, 5, 0), which is five minutes, and message and
                // buffer sizes are raised to Int32.MaxValue so large result lists are not rejected
                // by the default WCF size limits.
                ServiceBinding = new BasicHttpsBinding
                {
                    CloseTimeout = new TimeSpan(0, 5, 0),
                    OpenTimeout = new TimeSpan(0, 5, 0),
                    ReceiveTimeout = new TimeSpan(0, 5, 0),
                    SendTimeout = new TimeSpan(0, 5, 0),

                    MaxBufferPoolSize = Int32.MaxValue,
                    MaxBufferSize = Int32.MaxValue,
                    MaxReceivedMessageSize = Int32.MaxValue
                };

                ((BasicHttpsBinding)(ServiceBinding)).ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                ((BasicHttpsBinding)(ServiceBinding)).ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                ((BasicHttpsBinding)(ServiceBinding)).ReaderQuotas.MaxDepth = Int32.MaxValue;
                ((BasicHttpsBinding)(ServiceBinding)).ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                ((BasicHttpsBinding)(ServiceBinding)).ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            }
            else // http.
            {
                // Plain HTTP gets the same five-minute timeouts and maximum quotas as the HTTPS
                // case, so the two schemes differ only in transport.
                ServiceBinding = new BasicHttpBinding
                {
                    CloseTimeout = new TimeSpan(0, 5, 0),
                    OpenTimeout = new TimeSpan(0, 5, 0),
                    ReceiveTimeout = new TimeSpan(0, 5, 0),
                    SendTimeout = new TimeSpan(0, 5, 0),

                    MaxBufferPoolSize = Int32.MaxValue,
                    MaxBufferSize = Int32.MaxValue,
                    MaxReceivedMessageSize = Int32.MaxValue
                };

                ((BasicHttpBinding)(ServiceBinding)).ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                ((BasicHttpBinding)(ServiceBinding)).ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                ((BasicHttpBinding)(ServiceBinding)).ReaderQuotas.MaxDepth = Int32.MaxValue;
                ((BasicHttpBinding)(ServiceBinding)).ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                ((BasicHttpBinding)(ServiceBinding)).ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            }

            // Counts failed attempts to construct the client; it starts at zero for each call, so
            // failures from earlier calls are not carried over.
            int attempts = 0;
            // Loops until a client is built or the attempt limit is passed; the only exits are the
            // return and the throw.
            while (true)
            {
                try
                {
                    IMainModuleService instance;
                    // For HTTPS the client is built from the endpoint configuration named
                    // httpsBinding plus the address; for HTTP it is built from the binding made
                    // above.
                    if (connection.WCF_EndPoint.NullSafeTrimToLower().StartsWith("https"))
                        instance = new MainModuleServiceClient("httpsBinding", Address);
                    else instance = new MainModuleServiceClient(ServiceBinding, Address);
                    // The client is handed back without being opened or closed here, and the
                    // caller keeps it only for the duration of one method.
                    return instance;
                }
                catch (Exception ex)
                {
                    // Trace: failures on the first three tries raise attempts to 1, 2 and 3 and
                    // loop again; a fourth failure makes attempts 4, which is greater than 3, so
                    // the error is rethrown. At most four construction attempts are made.
                    attempts++;
                    // The rethrow keeps the last error's message and wraps it as the inner
                    // exception, so its details stay available to the caller.
                    if (attempts > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion Local Methods


        #region Address Check

        // Returns this provider, so callers reach the explicit IAddressCheckService members
        // through this typed property.
        public IAddressCheckService AddressCheckService { get { return this; } }

        // Fetches every address check and clears each one's dirty state, so callers start from
        // unmodified entities.
        List<AddressCheck> IAddressCheckService.GetAll()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var list = svc.AddressCheckGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName);
            // List.ForEach runs on the returned reference directly, so a null list from the
            // service raises a NullReferenceException here; an empty list passes through
            // unchanged.
            list.ForEach(t => t.ClearDirty());
            return list;
        }

        // Same flow as GetAll, but calls the remote operation that also updates the database copy.
        List<AddressCheck> IAddressCheckService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var list = svc.AddressCheckGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
            ConnectionSingleton.Instance.ActiveConnection.UserName);
            // Cleared as in GetAll so the entities returned are seen as unchanged locally.
            list.ForEach(t => t.ClearDirty());
            return list;
        }

        // Sends one entity to the modify-and-update-copy operation and returns the entity the
        // service sends back, not the one passed in.
        AddressCheck IAddressCheckService.ModifyAndUpdateDBCopy(AddressCheck entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Records the current Dirty value in ReallyDirty before sending, so the entity carries
            // its change state under that property too.
            entity.ReallyDirty = entity.Dirty;
            var e = svc.AddressCheckModifyAndUpdateDBCopy(
                ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // The returned entity is cleared with no null check, so a null reply throws here.
            e.ClearDirty();
            return e;
        }

        // Same steps as ModifyAndUpdateDBCopy, calling the plain modify operation instead.
        AddressCheck IAddressCheckService.Modify(AddressCheck entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Set just before the call, so the value matches the entity's state at the moment it
            // is sent.
            entity.ReallyDirty = entity.Dirty;
            var e = svc.AddressCheckModify(
                ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            e.ClearDirty();
            return e;
        }

        // Deletes by sending the whole entity, not an id, and returns nothing; the caller's entity
        // keeps its dirty flags.
        void IAddressCheckService.Delete(AddressCheck entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            svc.AddressCheckDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // Add does not set ReallyDirty, unlike the Modify methods; only the returned entity is
        // cleared.
        AddressCheck IAddressCheckService.Add(AddressCheck entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var e = svc.AddressCheckAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            // The service's reply replaces the argument for the caller, so values set by the
            // server come back on it.
            e.ClearDirty();
            return e;
        }

        // Looks up one address check by id; a null reply is passed back as null rather than
        // raising an error.
        AddressCheck IAddressCheckService.ById(Int64 Id)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var e = svc.AddressCheckById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            // The null check is needed because a lookup may find nothing, and ClearDirty on null
            // would throw.
            if (e != null)
                e.ClearDirty();
            return e;
        }
        // Calls AddressCheckInit with the given user id but skips InitWithEndpoint, unlike the
        // other members here.
        void IAddressCheckService.Init(Int64 loggedinUserId)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.AddressCheckInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion Address Check



        #region Audit

        // Returns this provider for the IAuditService members, as the other service properties do.
        public IAuditService AuditService { get { return this; } }

        // Audit methods follow the address check pattern: new client, InitWithEndpoint, remote
        // call, then ClearDirty on what comes back.
        List<Audit> IAuditService.GetAll()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var list = svc.AuditGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName);
            list.ForEach(t => t.ClearDirty());
            return list;
        }

        // Calls the remote operation that also updates the database copy, then clears each
        // entity's dirty state as GetAll does.
        List<Audit> IAuditService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var list = svc.AuditGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
            ConnectionSingleton.Instance.ActiveConnection.UserName);
            list.ForEach(t => t.ClearDirty());
            return list;
        }

        // The returned audit, not the argument, carries the server's state after the update.
        Audit IAuditService.ModifyAndUpdateDBCopy(Audit entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Dirty is copied to ReallyDirty before sending, as in the address check Modify
            // methods.
            entity.ReallyDirty = entity.Dirty;
            var e = svc.AuditModifyAndUpdateDBCopy(
                ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            e.ClearDirty();
            return e;
        }

        // The plain modify path for audits, with the same dirty handling as ModifyAndUpdateDBCopy.
        Audit IAuditService.Modify(Audit entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var e = svc.AuditModify(
                ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            e.ClearDirty();
            return e;
        }

        // Sends the whole audit entity to delete and returns nothing.
        void IAuditService.Delete(Audit entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            svc.AuditDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }

        // As with address checks, Add does not set ReallyDirty before sending.
        Audit IAuditService.Add(Audit entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var e = svc.AuditAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            e.ClearDirty();
            return e;
        }

        // A null result from the lookup is returned as null instead of throwing.
        Audit IAuditService.ById(Int64 Id)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var e = svc.AuditById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
            if (e != null)
                e.ClearDirty();
            return e;
        }
        // Init for audits also skips InitWithEndpoint and passes only the token, user name and
        // user id.
        void IAuditService.Init(Int64 loggedinUserId)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.AuditInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion Audit


        #region CaseEvent

        // Returns this provider so callers reach the ICaseEventService members.
        public ICaseEventService CaseEventService { get { return this; } }

        // Case events use the same pattern; this region has no Add, ById or Init here.
        List<CaseEvent> ICaseEventService.GetAll()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var list = svc.CaseEventGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName);
            list.ForEach(t => t.ClearDirty());
            return list;
        }

        // Each entity from the update-copy operation is cleared before return; a null list throws
        // at ForEach.
        List<CaseEvent> ICaseEventService.GetAllAndUpdateDBCopy()
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            var list = svc.CaseEventGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
            ConnectionSingleton.Instance.ActiveConnection.UserName);
            list.ForEach(t => t.ClearDirty());
            return list;
        }

        // The reply entity is cleared with no null check, so a null reply from the service throws
        // a NullReferenceException.
        CaseEvent ICaseEventService.ModifyAndUpdateDBCopy(CaseEvent entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The Dirty value is copied to ReallyDirty before the send, as in the other Modify
            // methods.
            entity.ReallyDirty = entity.Dirty;
            var e = svc.CaseEventModifyAndUpdateDBCopy(
                ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            e.ClearDirty();
            return e;
        }

        // Plain modify for case events; it returns the entity the service sends back.
        CaseEvent ICaseEventService.Modify(CaseEvent entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            var e = svc.CaseEventModify(
                ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
            e.ClearDirty();
            return e;
        }

        // Deletes by sending the whole case event; nothing is returned and no local flags change.
        void ICaseEventService.Delete(CaseEvent entity)
        {
            IMainModuleService svc = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            svc.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                ConnectionSingleton.Instance.ActiveConnection.UserName,
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            svc.CaseEventDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
                    ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
        }
        #endregion CaseEvent        
    }
}
