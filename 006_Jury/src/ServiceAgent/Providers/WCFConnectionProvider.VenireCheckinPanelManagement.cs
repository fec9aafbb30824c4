/*
 * Forwards venire, check-in, panel-management and pool requests from the client to a main module
 * service bound to the currently active connection. Every forwarding method follows the same three
 * steps: it gets an IMainModuleService for ConnectionSingleton.Instance.ActiveConnection, calls
 * InitWithEndpoint with that connection's security token, user name, user ID and image service
 * endpoint address, and then calls one service operation with the token and user name ahead of its
 * own arguments. These methods hold no state of their own, so whichever connection is active at
 * call time is the one used. The VenireService, CheckinService and PanelManagementService
 * properties return this same object. Results and exceptions from the service go straight back to
 * the caller, with no checks or handling added here.
 */
using System;
using System.Collections.Generic;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
    {

        /// <summary>
        /// Sends the user's location preference string to the service under the active connection's
        /// user name. The value is passed through unchanged, and this method does not check it for
        /// null or empty text.
        /// </summary>
        public void SaveUserLocationPreference(string value)
        {
            // The service is obtained inside the method rather than kept in a field of this class.
            // GetMainModuleService is given the current active connection, so a change of active
            // connection between calls is picked up on the next call.
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // InitWithEndpoint runs before the operation itself and hands the service the token,
            // user name, user ID and image service endpoint address of the active connection. The
            // same call opens every forwarding method below.
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The token and user name are sent again with the operation even though
            // InitWithEndpoint already received them. Every operation call in this class takes
            // them as its first two arguments.
            service.SaveUserLocationPreference(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, value);
        }

        /// <summary>
        /// Initialises the service for a given user. InitWithEndpoint still uses the connection's
        /// own UserID, while the Init operation receives loggedinUserId. The two values can
        /// therefore differ if a caller passes an ID other than the connection's.
        /// </summary>
        public void Init(long loggedinUserId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.Init(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }



        #region IVenireService Members

        /// <summary>
        /// Returns this instance typed as IVenireService. Code that asks for the venire service
        /// through this property gets the same object, and the methods below run against the same
        /// active connection.
        /// </summary>
        public IVenireService VenireService
        {
            get { return this; }
        }

        /// <summary>
        /// Asks the service to renumber the jurors of the given pool. The call returns nothing, so
        /// this method does not hand back the resulting numbers.
        /// </summary>
        public void RenumberPoolJurors(Jury.Domain.Entities.Pool pool)
        {
           IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
           service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
           service.RenumberPoolJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        /// <summary>
        /// Returns the highest juror number the service reports for the pool. The int is passed
        /// back exactly as received, so its value for a pool with no jurors is whatever the service
        /// sends.
        /// </summary>
        public int GetMaxJurorNumberForPool(Jury.Domain.Entities.Pool pool)
        {
           IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
           service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
           return service.GetMaxJurorNumberForPool(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        /// <summary>
        /// Each dictionary key is a string and each value is a list of long IDs. The whole
        /// dictionary goes to the service in one call, so IDs for several tables can be requested
        /// at once; for example, one key mapped to [5, 9] asks for audits of records 5 and 9 under
        /// that key.
        /// </summary>
        public List<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetAuditsByTableNameAndIds(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, tables);
        }

        /// <summary>
        /// Takes a Pool and returns the Pool produced by the service call. DrawJurors, LoadJurors
        /// and ValidateAddresses(Pool) use the same pool-in, pool-out shape.
        /// </summary>
        public Pool UpdateJurorMiles(Pool pool)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.UpdateJurorMiles(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        /// <summary>
        /// Sends a single PoolAttendanceJuror record so the service can store its checkout details.
        /// Nothing is returned to the caller.
        /// </summary>
        public void UpdateCheckoutInfoOnJuror(PoolAttendanceJuror pj)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.UpdateCheckoutInfoOnJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pj);
        }

        /// <summary>
        /// Looks up pool jurors by a debit card identifier given as text. The list return type
        /// allows any number of matches, including none.
        /// </summary>
        public List<PoolJuror> GetPoolJurorsFromDebitCardId(string debitcardid)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPoolJurorsFromDebitCardId(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, debitcardid);
        }

        /// <summary>
        /// Returns the service's true or false answer for one pool juror. Nothing is cached here,
        /// so each call makes a new service call.
        /// </summary>
        public bool JurorOnPanelOrRecentlyCheckedIn(PoolJuror pj)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.JurorOnPanelOrRecentlyCheckedIn(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pj);
        }

        /// <summary>
        /// Sends the pool and the juror together to one operation, and returns its boolean answer
        /// as is.
        /// </summary>
        public bool IsPoolInJurorsJurisdictionAndDistrict(Pool pool, Juror juror)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.IsPoolInJurorsJurisdictionAndDistrict(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool, juror);
        }

        /// <summary>
        /// Maps a pool juror ID to a pool type value. The result comes back as a long, not as a
        /// pool type object.
        /// </summary>
        public long GetPoolTypeFromPoolJurorID(long poolJurorId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPoolTypeFromPoolJurorID(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, poolJurorId);
        }

        /// <summary>
        /// Needs both the panel and one panel attendance. The service returns the matching juror
        /// IDs as a list of longs.
        /// </summary>
        public List<long> GetCheckedInJurorIds(Panel panel, PanelAttendance pa)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.GetCheckedInJurorIds(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, panel, pa);
        }

        /// <summary>
        /// This GetPool overload takes a loadFullJurors flag and calls the differently named
        /// GetPoolLoadFullOption operation. C# picks among the three GetPool overloads by argument
        /// count and the third argument's type. GetPool(7, level, true) comes here, while
        /// GetPool(7, level, somePanel) goes to the panel overload. A literal null third argument
        /// can only convert to Panel, not bool, so it also selects the panel overload.
        /// </summary>
        public Pool GetPool(long Id, PoolLoadLevel loadLevel, bool loadFullJurors)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // loadFullJurors follows loadLevel, in the same order as this method's parameters.
            return service.GetPoolLoadFullOption(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id, loadLevel ,loadFullJurors);      
        }

        /// <summary>
        /// Sends a PaymentCalculationParams object and returns the PaymentCalculationParams the
        /// service sends back. The outcome is read from the returned object.
        /// </summary>
        public PaymentCalculationParams GetPoolJurorsForPayment(PaymentCalculationParams parms)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPoolJurorsForPayment(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, parms);
        }

        /// <summary>
        /// Uses the same request-and-return shape with PJParm: a parameter object goes out and a
        /// PJParm comes back from the service.
        /// </summary>
        public PJParm GetPJInfo(PJParm param)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.GetPJInfo(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, param);
        }

        /// <summary>
        /// Passes the source panel juror first and the destination panel juror second, in the same
        /// order as this method's parameters. Nothing is returned.
        /// </summary>
        public void MovePanelAttendanceDates(Jury.Domain.Entities.PanelJuror sourcePanelJuror, Jury.Domain.Entities.PanelJuror destinationPanelJuror)
        {
           IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
           service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
           service.MovePanelAttendanceDates(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, sourcePanelJuror, destinationPanelJuror);
        }

        /// <summary>
        /// Pool-juror counterpart of MovePanelAttendanceDates. It calls the MoveAttendanceDates
        /// operation with the source pool juror first and the destination second.
        /// </summary>
        public void MoveAttendanceDates(Jury.Domain.Entities.PoolJuror sourcePoolJuror, Jury.Domain.Entities.PoolJuror destinationPoolJuror)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.MoveAttendanceDates(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, sourcePoolJuror, destinationPoolJuror);
        }

        /// <summary>
        /// Returns the list of address check records the service gives for one juror ID.
        /// </summary>
        public List<AddressCheck> GetAddressChecksForJuror(Int64 jurorId)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.GetAddressChecksForJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurorId);
        }

        /// <summary>
        /// Sends the whole CaseEvent to the UpdatePanelIdOnCaseEvent operation. Nothing is
        /// returned.
        /// </summary>
        public void UpdatePanelIdOnCaseEvent(CaseEvent ce)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.UpdatePanelIdOnCaseEvent(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ce);
        }

        public PoolJuror GetPoolJurorByDLNumber(string dlNumber)
        {
            return null;
        }

        /// <summary>
        /// Returns the server's postponement count for the given day, leaving out the jurors named in
        /// excludeJurorIDs.
        /// </summary>
        public int GetPostPoneCountForDay(DateTime date, string excludeJurorIDs)
        {
             // No splitting or parsing of excludeJurorIDs is done here. The string goes to the
             // service exactly as given, alongside the date.
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.GetPostPoneCountForDay(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, date, excludeJurorIDs);
        }

        /// <summary>
        /// Starts DPV address check processing with only the credentials. No records are passed in,
        /// so the service decides which ones are processed.
        /// </summary>
        public void ProcesssDPVAddressCheckResults()
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             service.ProcesssDPVAddressCheckResults(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        /// <summary>
        /// Sends a DPVLookupResult and returns the DPVLookupResult the service gives back. The
        /// validation outcome is read from that return value.
        /// </summary>
        public DPVLookupResult ValidateDPVAddress(DPVLookupResult result)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.ValidateDPVAddress(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, result);        
        }

        /// <summary>
        /// This is the first of three ValidateAddresses overloads and calls the ValidateAddresses
        /// operation. The List&lt;Juror&gt; and Pool overloads call ValidateAddressesByJurors and
        /// ValidateAddressesByPool instead. C# chooses the overload from the argument's
        /// compile-time type.
        /// </summary>
        public AddressLookupResult ValidateAddresses(AddressLookupResult lookup)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.ValidateAddresses(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, lookup);
        }

        /// <summary>
        /// Returns the juror list produced by the ValidateAddressesByJurors operation. The list the
        /// service sends back is returned, not the argument.
        /// </summary>
        public List<Juror> ValidateAddresses(List<Juror> jurors)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.ValidateAddressesByJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurors);
        }

        /// <summary>
        /// Validates addresses for a whole pool through ValidateAddressesByPool and returns the
        /// Pool the service hands back.
        /// </summary>
        public Pool ValidateAddresses(Pool pool)
        {
             IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
             service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
             return service.ValidateAddressesByPool(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        /// <summary>
        /// Runs a case event search with the given filter. The list is returned without any null
        /// check here.
        /// </summary>
        public List<CaseEvent> SearchCaseEvents(CaseEventFilter filter)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.SearchCaseEvents(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        /// <summary>
        /// The parameterless GetReportingGroups calls the GetReportingGroups operation.
        /// GetReportingGroupsAll and the DateTime overload call their own separate operations, so
        /// which groups each returns is decided by the service.
        /// </summary>
        public List<ReportingGroup> GetReportingGroups()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetReportingGroups(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            
        }


        /// <summary>
        /// Calls the GetReportingGroupsAll operation, which is separate from GetReportingGroups,
        /// with only the credentials.
        /// </summary>
        public List<ReportingGroup> GetReportingGroupsAll()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetReportingGroupsAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        /// <summary>
        /// DateTime overload of GetReportingGroups, mapped to the GetReportingGroupsByDate
        /// operation. The DateTime is sent unchanged, including any time part.
        /// </summary>
        public List<ReportingGroup> GetReportingGroups(DateTime date)
        {
           IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
           service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
           return service.GetReportingGroupsByDate(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, date);
        }

        /// <summary>
        /// This DrawJurors overload takes a Pool and calls the DrawJurors operation. The Panel
        /// overload calls DrawPanelJurors instead. An argument typed as Pool selects this overload,
        /// and one typed as Panel selects the other.
        /// </summary>
        public Pool DrawJurors(Pool pool)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.DrawJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        /// <summary>
        /// LoadJurors for a Pool calls LoadJurors on the service, whereas LoadJurors(Panel) calls
        /// LoadPanelJurors. Both return the object the service sends back.
        /// </summary>
        public Pool LoadJurors(Pool pool)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.LoadJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool);
        }

        /// <summary>
        /// Searches pools with a PoolSearchFilter. The filter is not checked or altered here.
        /// </summary>
        public List<Pool> SearchPools(PoolSearchFilter filter)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.SearchPools(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }

        /// <summary>
        /// Picks one pool juror by two values together: the pool ID and the juror number. These are
        /// the same numbers that RenumberPoolJurors and GetMaxJurorNumberForPool deal with.
        /// </summary>
        public PoolJuror GetPoolJurorByPoolAndJurorNumber(long poolId, int jurorNumber)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPoolJurorByPoolAndJurorNumber(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, poolId, jurorNumber);
        }

        /// <summary>
        /// Adds a caller-built History entry against a pool. The pool and the history are passed to
        /// AddCustomHistoryForPool in that order.
        /// </summary>
        public void AddCustomHistoryForPool(Pool pool, History history)
        {

            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.AddCustomHistoryForPool(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, pool, history);
        }


        /// <summary>
        /// Pool-juror counterpart of AddCustomHistoryForPool. One History object is sent with the
        /// whole list in a single call, rather than one call per juror.
        /// </summary>
        public void AddCustomHistoryForJurors(List<PoolJuror> jurors, History history)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.AddCustomHistoryForJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, jurors, history);
        }


        /// <summary>
        /// Fetches a pool's attendances by pool ID through GetBasicAttendancesForPool. Unlike
        /// GetJurorAttendancesForPool, it takes no juror ID.
        /// </summary>
        public List<PoolAttendance> GetBasicAttendancesForPool(long poolId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetBasicAttendancesForPool(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, poolId);
        }


        /// <summary>
        /// Returns one pool juror's attendance records within a pool. The juror is identified by
        /// both the pool ID and the pool juror ID.
        /// </summary>
        public List<PoolAttendanceJuror> GetJurorAttendancesForPool(long poolId, long poolJurorId)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetJurorAttendancesForPool(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, poolId, poolJurorId);
        }


        /// <summary>
        /// This method and the two after it pass only the credentials. The service therefore
        /// decides which address check records each one creates, submits or processes.
        /// </summary>
        public void CheckToCreateAddressCheckRecords()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.CheckToCreateAddressCheckRecords(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        /// <summary>
        /// Asks the service to submit address check records to the NCOA service. Nothing is
        /// returned to the caller.
        /// </summary>
        public void SubmitAddressCheckRecordsToNCOAService()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.SubmitAddressCheckRecordsToNCOAService(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        /// <summary>
        /// Asks the service to process address check results, passing only the credentials. Nothing
        /// is returned.
        /// </summary>
        public void ProcessAddressCheckResults()
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.ProcessAddressCheckResults(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
        }

        #endregion

        #region  ICheckinService Members

        /// <summary>
        /// Returns this instance typed as ICheckinService, so the check-in interface is backed by
        /// the same object as the venire calls.
        /// </summary>
        public ICheckinService CheckinService
        {
            get { return this; }
        }

        #endregion


        #region  IPanelManagementService Members

        /// <summary>
        /// Returns this instance typed as IPanelManagementService, which is the same object that
        /// the other service properties return.
        /// </summary>
        public IPanelManagementService PanelManagementService
        {
            get { return this; }
        }

        /// <summary>
        /// Loads a pool for a given juror. The pool Id, juror ID and load level go to
        /// GetPoolForJuror, and its result is returned.
        /// </summary>
        public Pool GetPoolForJuror(long Id, long jurorId, PoolLoadLevel loadLevel)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPoolForJuror(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id, jurorId, loadLevel);
            
        }

        /// <summary>
        /// Panel overload of DrawJurors, mapped to the DrawPanelJurors operation. It returns the
        /// Panel the service sends back.
        /// </summary>
        public Panel DrawJurors(Panel panel)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.DrawPanelJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, panel);
        }

        /// <summary>
        /// Panel overload of LoadJurors, mapped to the LoadPanelJurors operation. It returns the
        /// Panel from the service.
        /// </summary>
        public Panel LoadJurors(Panel panel)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.LoadPanelJurors(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, panel);
        }

        /// <summary>
        /// Searches panels with a PanelSearchFilter and returns the service's list, mirroring
        /// SearchPools.
        /// </summary>
        public List<Panel> SearchPanels(PanelSearchFilter filter)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.SearchPanels(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, filter);
        }
        #endregion


        #region  IPoolManagementOperations Members

        /// <summary>
        /// Basic GetPool with no third argument, which calls the GetPool operation. The other two
        /// overloads go to GetPoolLoadFullOption and GetPoolForPanel.
        /// </summary>
        public Pool GetPool(long Id, PoolLoadLevel loadLevel)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPool(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id, loadLevel);
        }

        /// <summary>
        /// GetPool with the panel whose jurors alone set the juror statuses; it calls the
        /// GetPoolForPanel operation, as a contract cannot overload GetPool.
        /// </summary>
        public Pool GetPool(long Id, PoolLoadLevel loadLevel, Panel panel)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            return service.GetPoolForPanel(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id, loadLevel, panel);
        }

        /// <summary>
        /// Imports a questionnaire from a QuestionnaireDTO. The type is written with its full
        /// namespace because no using directive imports Jury.Domain.DTOs.
        /// </summary>
        public void ImportQuestionnaire(Jury.Domain.DTOs.QuestionnaireDTO dto)
        {
            IMainModuleService service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Returns nothing, so this method does not report the outcome of the import back to
            // the caller.
            service.ImportQuestionnaire(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, dto);
        }

        #endregion
    }
}
