/*
 * Acts as the client-side gateway for questionnaire items, questionnaire responses, reports,
 * report parameters and rights: each explicit interface method forwards its call to the main
 * module service obtained for the currently active connection. The common path has four steps.
 * Fetch the service from ConnectionSingleton's active connection, prepare it with
 * InitWithEndpoint, invoke the matching remote operation with the connection's security token and
 * user name, then call ClearDirty on whatever entity or list comes back. The Init methods skip
 * InitWithEndpoint and pass a caller-supplied user ID instead. No state is held in this class
 * between calls; everything is read from the active connection at call time.
 */
using Jury.Application.Custom;
using Jury.Infrastructure.CrossCutting.Utilities;
using System.ServiceModel;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.ServiceAgent.Providers
{
	public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService,
		ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService,
		IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService,
		IRandomService, IJuryWindowsService, IQuestionnaireManagementService,
		IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService,
		IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService,
		IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService,
		ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService,
		IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService,
		IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService,
		IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService,
		IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService,
		IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService,
		IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
	{
	#region IAddressCheckService Members

	#endregion

	#region IAuditService Members

	#endregion

	#region ICaseEventService Members

	#endregion

	#region ICloseOutService Members

	#endregion

	#region ICourtRoomService Members

	#endregion

	#region IDocumentService Members

	#endregion

	#region IDocumentImageService Members

	#endregion

	#region IDocumentTypeService Members

	#endregion

	#region IFeeService Members

	#endregion

	#region IFeeDisbursementService Members

	#endregion

	#region IGLNumberService Members

	#endregion

	#region IHistoryService Members

	#endregion

	#region IJudgeService Members

	#endregion

	#region IJudgeUserService Members

	#endregion

	#region IJurisdictionService Members

	#endregion

	#region IJurorService Members

	#endregion

	#region IJurorStageService Members

	#endregion

	#region IJurorStatusService Members

	#endregion

	#region ILogInfoService Members
	#endregion

	#region ILookupListService Members

	#endregion

	#region INoteService Members

	#endregion

	#region INotificationService Members

	#endregion

	#region IPanelService Members

	#endregion

	#region IPanelAttendanceService Members

	#endregion

	#region IPanelAttendanceJurorService Members

	#endregion

	#region IPanelJurorService Members

	#endregion

	#region IPanelJurorStatusService Members

	#endregion

	#region IPanelStatusService Members

	#endregion

	#region IPanelTypeService Members

	#endregion

	#region IPaymentBatchService Members

	#endregion

	#region IPaymentCheckService Members

	#endregion

	#region IPoolService Members

	#endregion

	#region IPoolAttendanceService Members

	#endregion

	#region IPoolAttendanceJurorService Members

	#endregion

	#region IPoolGroupService Members

	#endregion

	#region IPoolJurorService Members

	#endregion

	#region IPoolJurorStatusService Members

	#endregion

	#region IPoolTypeService Members

	#endregion

	#region IQuestionnaireService Members

	#endregion

	#region IQuestionnaireItemService Members

		/// <summary>
		/// Deletes a questionnaire item by handing the whole entity, not just its Id, to the remote
		/// delete operation. Nothing is returned, and the argument's dirty state is left as it was.
		/// </summary>
		void IQuestionnaireItemService.Delete( QuestionnaireItem entity )
		{
			// A service reference is fetched on every call from whatever connection is active at
			// that moment. This class therefore caches neither service nor connection, and a
			// change of active connection affects the very next call.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			// Every method in this file except the Init methods runs this preparation step before
			// the entity operation. It passes the token, user name and user ID of the active
			// connection together with its image service endpoint address. The order matters, so
			// keep new methods calling this before the entity call.
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Only the token and user name accompany the entity call itself; the user ID travels
			// in the InitWithEndpoint step above.
			mms.QuestionnaireItemDelete( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
		}

		/// <summary>
		/// The caller receives the object returned by the service, not the argument it passed in.
		/// Code that keeps using its own instance after Add will not see anything the service put
		/// on the returned one.
		/// </summary>
		QuestionnaireItem IQuestionnaireItemService.Add( QuestionnaireItem entity )
		{
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			QuestionnaireItem ret = mms.QuestionnaireItemAdd( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The returned item has its dirty state reset through ClearDirty before it reaches the
			// caller.
			ret.ClearDirty( );
			return ret;
		}

		/// <summary>
		/// Fetches one questionnaire item by its numeric Id through the prepared service.
		/// </summary>
		QuestionnaireItem IQuestionnaireItemService.ById( long Id )
		{
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			QuestionnaireItem ret = mms.QuestionnaireItemById( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id );
			// When the service returns null for this Id, null is passed straight back and
			// ClearDirty is skipped. For example, a lookup that yields no object leaves ret null
			// and returns it without calling into it.
			if ( ret != null )
			{
				ret.ClearDirty( );
			}
			return ret;
		}

		/// <summary>
		/// Initialization for questionnaire items works differently from the other operations. It
		/// does not call InitWithEndpoint, and it sends the loggedinUserId argument rather than the
		/// active connection's UserID.
		/// </summary>
		void IQuestionnaireItemService.Init( long loggedinUserId )
		{
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			// Only the token and user name are taken from the active connection here; the user
			// identity comes from the caller's argument.
			mms.QuestionnaireItemInit( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId );
		}
	
		#endregion

	#region IQuestionnaireResponseService Members

		#region Properties 
		 /// <summary>
		 /// Returns a reference to the service for this interface.
		 /// </summary>
		 public IQuestionnaireResponseService QuestionnaireResponseService
		 {
			// The class itself implements IQuestionnaireResponseService explicitly, and explicit
			// implementations can only be reached through an interface-typed reference. Returning
			// this gives callers that typed handle to the same object.
			get { return this; }
		 }
		#endregion 
		
		#region Methods 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<QuestionnaireResponse> IQuestionnaireResponseService.GetAll()
		 {
			// Each response call gets its own service reference from the active connection, just
			// like the questionnaire item calls above.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			// Prepares the service with the connection's credentials and image service endpoint
			// before the list is requested.
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The list comes straight from the remote operation, with the token and user name as
			// its only inputs.
			List<QuestionnaireResponse> ret = mms.QuestionnaireResponseGetAll( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// ClearDirty runs once per element. A list of five responses gets five calls, and an
			// empty list gets none and is returned empty.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<QuestionnaireResponse> IQuestionnaireResponseService.GetAllAndUpdateDBCopy()
		 {
			// Same setup as GetAll; only the remote operation differs.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Calls the remote operation that both returns all responses and, going by its name on
			// the service side, updates a DB copy. This method only forwards the call.
			List<QuestionnaireResponse> ret = mms.QuestionnaireResponseGetAllAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// Each returned response has its dirty state reset before the list goes back, exactly
			// as in GetAll.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 QuestionnaireResponse IQuestionnaireResponseService.ModifyAndUpdateDBCopy(QuestionnaireResponse entity)
		 {
			// Setup for a modify that also asks the service to update a DB copy.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Copies the entity's current Dirty value into ReallyDirty before the entity is sent.
			// The object handed to the service therefore carries the flag in a second property as
			// well. For example, an edited response with Dirty true goes out with ReallyDirty
			// true, and an untouched one with false. Moving this line below the remote call would
			// send the old ReallyDirty value.
			entity.ReallyDirty = entity.Dirty;
			QuestionnaireResponse ret = mms.QuestionnaireResponseModifyAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// Only the returned response has its dirty state reset; the argument keeps whatever
			// Dirty and ReallyDirty values it had.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 QuestionnaireResponse IQuestionnaireResponseService.Modify(QuestionnaireResponse entity)
		 {
			// Plain modify follows the same sequence as ModifyAndUpdateDBCopy but calls a
			// different remote operation.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The ReallyDirty copy must happen before the call below so the entity sent to the
			// service already holds it.
			entity.ReallyDirty = entity.Dirty;
			QuestionnaireResponse ret = mms.QuestionnaireResponseModify( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The caller should use ret from here on, since that is the object whose dirty state
			// has just been reset.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IQuestionnaireResponseService.Delete(QuestionnaireResponse entity)
		 {
			// Deletion of a response uses the same setup as the other non-Init operations.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The whole entity is passed to the remote delete, and nothing is returned or cleared
			// afterwards.
			mms.QuestionnaireResponseDelete( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 QuestionnaireResponse IQuestionnaireResponseService.Add(QuestionnaireResponse entity)
		 {
			// Adding a response follows the questionnaire item Add pattern.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			QuestionnaireResponse ret = mms.QuestionnaireResponseAdd( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The response returned by the service has ClearDirty applied before it is handed
			// back.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 QuestionnaireResponse IQuestionnaireResponseService.ById(long Id)
		 {
			// Lookup by Id for responses.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			QuestionnaireResponse ret = mms.QuestionnaireResponseById( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id );
			// A null result is returned untouched, so callers must handle null themselves.
			if (ret != null)
			{
				ret.ClearDirty( );
			}
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IQuestionnaireResponseService.Init(long loggedinUserId)
		 {
			// As with questionnaire items, Init skips InitWithEndpoint and passes the supplied
			// loggedinUserId.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.QuestionnaireResponseInit( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId );
		 }
		#endregion
	
		#endregion

	#region IReportService Members

		#region Properties 
		 /// <summary>
		 /// Returns a reference to the service for this interface.
		 /// </summary>
		 public IReportService ReportService
		 {
			// Gives callers an IReportService-typed reference to this same object, through which
			// the explicit report methods below are reachable.
			get { return this; }
		 }
		#endregion 
		
		#region Methods 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<Report> IReportService.GetAll()
		 {
			// Report calls draw their service from the active connection afresh each time.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Requests every report using only the token and user name.
			List<Report> ret = mms.ReportGetAll( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// Resets the dirty state of each report in the list. Three reports mean three
			// ClearDirty calls; an empty list means none.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<Report> IReportService.GetAllAndUpdateDBCopy()
		 {
			// Same preparation as the plain GetAll for reports.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Forwards to the report variant of the get-all-and-update-DB-copy operation; any
			// updating happens behind that call, not here.
			List<Report> ret = mms.ReportGetAllAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// Every report in the returned list has its dirty state reset before the list reaches
			// the caller.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 Report IReportService.ModifyAndUpdateDBCopy(Report entity)
		 {
			// Preparation for modifying a report together with its DB copy.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Records the report's Dirty value in ReallyDirty so the outgoing entity holds both. A
			// report with Dirty false goes out with ReallyDirty false.
			entity.ReallyDirty = entity.Dirty;
			Report ret = mms.ReportModifyAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// ClearDirty runs on the returned report, not on the argument.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 Report IReportService.Modify(Report entity)
		 {
			// Plain report modify uses the same setup sequence.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The flag copy precedes the remote call; swapping the two would send a stale
			// ReallyDirty value.
			entity.ReallyDirty = entity.Dirty;
			Report ret = mms.ReportModify( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The caller gets back the service's report with its dirty state reset.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IReportService.Delete(Report entity)
		 {
			// Report deletion prepares the service the same way as every other non-Init call.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Sends the full report entity to the remote delete; nothing comes back.
			mms.ReportDelete( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 Report IReportService.Add(Report entity)
		 {
			// Adding a report follows the same path as adding a questionnaire item or response.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			Report ret = mms.ReportAdd( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The report returned by the service, not the one passed in, has its dirty state reset
			// and is returned.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 Report IReportService.ById(long Id)
		 {
			// Lookup of a single report by Id.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			Report ret = mms.ReportById( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id );
			// Guards ClearDirty so a null result from the service is returned as null.
			if (ret != null)
			{
				ret.ClearDirty( );
			}
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IReportService.Init(long loggedinUserId)
		 {
			// Report initialization skips InitWithEndpoint and uses the caller's user ID.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.ReportInit( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId );
		 }
		#endregion
	
		#endregion

	#region IReportParameterService Members

		#region Properties 
		 /// <summary>
		 /// Returns a reference to the service for this interface.
		 /// </summary>
		 public IReportParameterService ReportParameterService
		 {
			// Returns this typed as IReportParameterService so the explicit methods below can be
			// called through it.
			get { return this; }
		 }
		#endregion 
		
		#region Methods 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<ReportParameter> IReportParameterService.GetAll()
		 {
			// Report parameter calls also fetch their service from the active connection on each
			// call.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Gets all report parameters with the connection's token and user name.
			List<ReportParameter> ret = mms.ReportParameterGetAll( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// One ClearDirty call per returned parameter; an empty list passes through unchanged.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<ReportParameter> IReportParameterService.GetAllAndUpdateDBCopy()
		 {
			// Same setup for the get-all-and-update-DB-copy variant of report parameters.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Forwards to the report parameter variant of that remote operation.
			List<ReportParameter> ret = mms.ReportParameterGetAllAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// Resets dirty state on each parameter in the returned list.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 ReportParameter IReportParameterService.ModifyAndUpdateDBCopy(ReportParameter entity)
		 {
			// Prepares the service before a report parameter modify with DB copy.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Copies Dirty into ReallyDirty ahead of the call, so the parameter sent carries its
			// current change flag twice.
			entity.ReallyDirty = entity.Dirty;
			ReportParameter ret = mms.ReportParameterModifyAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// Only the returned parameter has ClearDirty applied.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 ReportParameter IReportParameterService.Modify(ReportParameter entity)
		 {
			// Plain modify for report parameters follows the same order of steps.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The flag copy must stay before the remote call below.
			entity.ReallyDirty = entity.Dirty;
			ReportParameter ret = mms.ReportParameterModify( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The caller receives the service's parameter with its dirty state reset.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IReportParameterService.Delete(ReportParameter entity)
		 {
			// Deletion of a report parameter runs the standard preparation first.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The full parameter entity is sent for deletion, and nothing is returned.
			mms.ReportParameterDelete( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 ReportParameter IReportParameterService.Add(ReportParameter entity)
		 {
			// Adding a report parameter follows the common add path.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			ReportParameter ret = mms.ReportParameterAdd( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// ClearDirty is applied to the returned parameter before it is handed back.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 ReportParameter IReportParameterService.ById(long Id)
		 {
			// Lookup of one report parameter by Id.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			ReportParameter ret = mms.ReportParameterById( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id );
			// A null result skips ClearDirty and is returned as null.
			if (ret != null)
			{
				ret.ClearDirty( );
			}
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IReportParameterService.Init(long loggedinUserId)
		 {
			// Parameter initialization bypasses InitWithEndpoint and sends the caller's user ID.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.ReportParameterInit( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId );
		 }
		#endregion
	
		#endregion

	#region IRightService Members

		#region Properties 
		 /// <summary>
		 /// Returns a reference to the service for this interface.
		 /// </summary>
		 public IRightService RightService
		 {
			// Returns this as IRightService, giving access to the explicit right methods below.
			get { return this; }
		 }
		#endregion 
		
		#region Methods 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<Right> IRightService.GetAll()
		 {
			// Right calls fetch their service from the active connection on each call, like the
			// other entity groups in this file.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Retrieves all rights using the connection's token and user name.
			List<Right> ret = mms.RightGetAll( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// Each right in the list has its dirty state reset; an empty list produces no calls.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 List<Right> IRightService.GetAllAndUpdateDBCopy()
		 {
			// Setup for the right variant of get-all-and-update-DB-copy.
			IMainModuleService mms = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Forwards to the remote operation; any DB-copy work happens behind this call.
			List<Right> ret = mms.RightGetAllAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName );
			// Resets dirty state on each returned right before the list is handed back.
			ret.ForEach( t => t.ClearDirty( ) );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 Right IRightService.ModifyAndUpdateDBCopy(Right entity)
		 {
			// Prepares the service before modifying a right together with its DB copy.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Copies the right's Dirty value into ReallyDirty before sending. An edited right with
			// Dirty true therefore goes out with ReallyDirty true.
			entity.ReallyDirty = entity.Dirty;
			Right ret = mms.RightModifyAndUpdateDBCopy( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// ClearDirty runs on the returned right; the argument keeps its flags.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 Right IRightService.Modify(Right entity)
		 {
			// Plain modify for rights uses the same preparation as every other non-Init call.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// The flag copy comes before the remote call so the outgoing entity already carries
			// it.
			entity.ReallyDirty = entity.Dirty;
			Right ret = mms.RightModify( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
			// The caller gets the service's right with its dirty state reset.
			ret.ClearDirty( );
			return ret;
		 }
		 
		 /// <summary>
		 /// Calls the underlying DataProvider to handle this method.
		 /// </summary>
		 void IRightService.Delete(Right entity)
		 {
			// Right deletion starts with the standard service preparation.
			IMainModuleService mms = GetMainModuleService( ConnectionSingleton.Instance.ActiveConnection );
			mms.InitWithEndpoint( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address );
			// Sends the full right entity to the remote delete; nothing is returned or cleared
			// afterwards.
			mms.RightDelete( ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity );
		 }
		#endregion
	
		#endregion

	#region IRoleService Members

	#endregion

	#region IRoleRightService Members

	#endregion

	#region IRoleUserService Members

	#endregion

	#region ISequenceNumberService Members

	#endregion

	#region ISettingService Members

	#endregion

	#region IUserService Members

	#endregion

	#region IUserPreferenceService Members

	#endregion

	#region IVersionInfoService Members

	#endregion

	#region IWorkStationService Members

	#endregion

	#region IZipCodeService Members

	#endregion
	}
}
