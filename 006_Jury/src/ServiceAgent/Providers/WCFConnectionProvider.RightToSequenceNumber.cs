/*
 * Forwards create, read, update, delete and init requests for rights, roles, role-right links,
 * role-user links and sequence numbers to a remote main-module service, as explicit
 * implementations of the matching service interfaces. Each call reads
 * ConnectionSingleton.Instance.ActiveConnection afresh and gets a client from
 * GetMainModuleService. Except in the Init methods, it then calls InitWithEndpoint on that client
 * before the operation. The active connection's security token and user name go with every remote
 * operation. Entities coming back have ClearDirty called on them, entities sent for modification
 * first have Dirty copied into ReallyDirty, and the public service properties return the provider
 * itself typed as the interface.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;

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
		#region IRightService Members

		// Sends a new Right to the remote service and hands back the entity the service returns,
		// not the one passed in.
		Right IRightService.Add(Right entity)
		{
			// The client is built from the connection that is active at this moment, so every call
			// follows whichever connection the singleton currently holds.
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			// Prepares the client with the connection's token, user name, user id and the
			// imageservice_endpoint_address value before any operation is invoked on it.
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 // Token and user name are passed again on the operation itself, in addition to the
			 // earlier InitWithEndpoint call.
			 var result = client.RightAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
			// ClearDirty runs on the returned entity, so the caller receives it already past that
			// call.
			result.ClearDirty();
			return result;
		}

		// Looks up one Right by its id through the remote service.
		Right IRightService.ById(long Id)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RightById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,Id);
			// A lookup may return null, so ClearDirty is only invoked when an entity actually came
			// back; a null result is passed straight to the caller.
			if (result != null) result.ClearDirty();
			return result;
		}

		// Unlike the other operations, Init does not call InitWithEndpoint first and passes the
		// caller-supplied user id rather than the connection's UserID.
		void IRightService.Init(long loggedinUserId)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

		  // The loggedinUserId argument goes to the service unchanged, together with the active
		  // connection's token and user name.
		  client.RightInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,loggedinUserId);
		}

		#endregion

		#region IRoleService Members

		// The interface members below are explicit implementations, so they can only be called
		// through an IRoleService reference; this property returns the provider typed that way.
		public IRoleService RoleService
		{
			get
			{
				return this;
			}
		}

		// Fetches every Role from the remote service and returns the list it sends back.
		List<Role> IRoleService.GetAll()
		{

			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			// ClearDirty is applied to each element in place before the list is returned; an empty
			// list passes through with no calls.
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Same flow as GetAll, but it invokes the RoleGetAllAndUpdateDBCopy operation on the
		// client instead.
		List<Role> IRoleService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Sends an edited Role through the ModifyAndUpdateDBCopy operation and returns the entity
		// the service sends back.
		Role IRoleService.ModifyAndUpdateDBCopy(Role entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// Copies the current Dirty value into ReallyDirty on the caller's object before it is
			// sent. For example, an entity with Dirty true goes out with ReallyDirty true, and
			// with Dirty false it goes out with ReallyDirty false.
			entity.ReallyDirty = entity.Dirty;
			var result = client.RoleModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Plain Modify path: the same steps as ModifyAndUpdateDBCopy, calling RoleModify on the
		// client.
		Role IRoleService.Modify(Role entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			entity.ReallyDirty = entity.Dirty;
			var result = client.RoleModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Asks the remote service to delete the given Role; nothing is returned and no ClearDirty
		// call is made.
		void IRoleService.Delete(Role entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// The whole entity is sent, not just its id.
			client.RoleDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
		}

		// Adds a Role remotely; the returned instance, with ClearDirty applied, is what the caller
		// should keep using.
		Role IRoleService.Add(Role entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
			result.ClearDirty();
			return result;
		}

		// Looks up one Role by id; a null result is returned as null without calling ClearDirty.
		Role IRoleService.ById(long Id)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,Id);
			if (result != null) result.ClearDirty();
			return result;
		}

		// Runs RoleInit for the given user id. It skips InitWithEndpoint, as the other Init
		// methods in this file do.
		void IRoleService.Init(long loggedinUserId)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

		  client.RoleInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,loggedinUserId);
		}

		#endregion

		#region IRoleRightService Members

		// Gives callers an IRoleRightService view of this provider, the only way to reach the
		// explicit RoleRight members below.
		public IRoleRightService RoleRightService
		{
			get
			{
				return this;
			}
		}

		// Returns all RoleRight entities from the service, each passed through ClearDirty.
		List<RoleRight> IRoleRightService.GetAll()
		{

			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleRightGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			// The per-item ClearDirty happens on the list the service returned, which is the same
			// list handed to the caller.
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Calls RoleRightGetAllAndUpdateDBCopy and clears each returned item in the same way as
		// GetAll.
		List<RoleRight> IRoleRightService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleRightGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Modification through the UpdateDBCopy operation. ReallyDirty is set from Dirty before
		// sending, and ClearDirty is called on the reply.
		RoleRight IRoleRightService.ModifyAndUpdateDBCopy(RoleRight entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// This assignment must come before the remote call, because the entity is sent with
			// whatever ReallyDirty holds at that moment.
			entity.ReallyDirty = entity.Dirty;
			var result = client.RoleRightModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Sends an edited RoleRight through RoleRightModify. The preparation is the same as
		// ModifyAndUpdateDBCopy, and the service's copy is returned.
		RoleRight IRoleRightService.Modify(RoleRight entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// Dirty is mirrored into ReallyDirty on the caller's instance, so the caller's object
			// is changed by this call as well.
			entity.ReallyDirty = entity.Dirty;
			var result = client.RoleRightModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Deletes a RoleRight remotely. Nothing comes back, so there is no result to clear.
		void IRoleRightService.Delete(RoleRight entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			client.RoleRightDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
		}

		// Adds a RoleRight and returns the entity the service sends back after calling ClearDirty
		// on it.
		RoleRight IRoleRightService.Add(RoleRight entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleRightAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
			result.ClearDirty();
			return result;
		}

		// Fetches a single RoleRight by id through the remote service.
		RoleRight IRoleRightService.ById(long Id)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleRightById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,Id);
			// Guarding against null lets a missing id come back as null instead of failing on the
			// ClearDirty call.
			if (result != null) result.ClearDirty();
			return result;
		}

		// Initialisation for RoleRight: it uses a fresh client without InitWithEndpoint and passes
		// the supplied user id.
		void IRoleRightService.Init(long loggedinUserId)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

		  // Only the token and user name of the active connection travel with this call, beside
		  // loggedinUserId.
		  client.RoleRightInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,loggedinUserId);
		}

		#endregion

		#region IRoleUserService Members

		// Exposes the provider as IRoleUserService so the explicit RoleUser members below can be
		// called.
		public IRoleUserService RoleUserService
		{
			get
			{
				return this;
			}
		}

		// Loads all RoleUser entries from the service and calls ClearDirty on each before
		// returning the list.
		List<RoleUser> IRoleUserService.GetAll()
		{

			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleUserGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Uses RoleUserGetAllAndUpdateDBCopy instead of the plain GetAll operation, and handles
		// the returned list the same way.
		List<RoleUser> IRoleUserService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleUserGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Sends an edited RoleUser through the UpdateDBCopy operation and returns the entity from
		// the reply after ClearDirty.
		RoleUser IRoleUserService.ModifyAndUpdateDBCopy(RoleUser entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// Records the entity's Dirty value in ReallyDirty just before it is sent to the
			// service.
			entity.ReallyDirty = entity.Dirty;
			var result = client.RoleUserModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Plain modify for RoleUser. The returned instance is the one to keep, since the service
		// sends back its own copy.
		RoleUser IRoleUserService.Modify(RoleUser entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			entity.ReallyDirty = entity.Dirty;
			var result = client.RoleUserModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Deletes a RoleUser remotely using the full entity; the method returns nothing.
		void IRoleUserService.Delete(RoleUser entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			client.RoleUserDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
		}

		// Adds a RoleUser and returns the service's copy of it after ClearDirty.
		RoleUser IRoleUserService.Add(RoleUser entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleUserAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
			result.ClearDirty();
			return result;
		}

		// Retrieves one RoleUser by id. A null answer is passed through unchanged.
		RoleUser IRoleUserService.ById(long Id)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.RoleUserById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,Id);
			if (result != null) result.ClearDirty();
			return result;
		}

		// Initialisation for RoleUser. It passes the supplied user id and does not call
		// InitWithEndpoint first.
		void IRoleUserService.Init(long loggedinUserId)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);

		  client.RoleUserInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,loggedinUserId);
		}

		#endregion

		#region ISequenceNumberService Members

		// Returns this provider as ISequenceNumberService, giving access to the explicit
		// sequence-number members.
		public ISequenceNumberService SequenceNumberService
		{
			get
			{
				return this;
			}
		}

		// Gets every SequenceNumber from the remote service and returns them.
		List<SequenceNumber> ISequenceNumberService.GetAll()
		{

			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.SequenceNumberGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Each returned SequenceNumber has ClearDirty called on it in place before the list is
			// returned to the caller.
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Same flow as GetAll, but it calls SequenceNumberGetAllAndUpdateDBCopy on the client.
		List<SequenceNumber> ISequenceNumberService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.SequenceNumberGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName);
			result.ForEach(t => t.ClearDirty());
			return result;
		}

		// Sends a changed SequenceNumber through the UpdateDBCopy operation and returns the
		// service's version after ClearDirty.
		SequenceNumber ISequenceNumberService.ModifyAndUpdateDBCopy(SequenceNumber entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// ReallyDirty takes the entity's current Dirty value before the call; setting it after
			// the call would leave the sent entity without it.
			entity.ReallyDirty = entity.Dirty;
			var result = client.SequenceNumberModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Modifies a SequenceNumber through SequenceNumberModify, with the same preparation and
		// result handling as the other Modify methods.
		SequenceNumber ISequenceNumberService.Modify(SequenceNumber entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// The Dirty-to-ReallyDirty copy also changes the caller's object, not only the data
			// sent to the service.
			entity.ReallyDirty = entity.Dirty;
			var result = client.SequenceNumberModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		// Removes a SequenceNumber on the remote side; the method returns nothing and makes no
		// ClearDirty call.
		void ISequenceNumberService.Delete(SequenceNumber entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			client.SequenceNumberDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
		}

		// Adds a SequenceNumber and returns the instance the service produces. That instance,
		// after ClearDirty, is the one to use instead of the argument.
		SequenceNumber ISequenceNumberService.Add(SequenceNumber entity)
		{
			IMainModuleService client = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			client.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,ConnectionSingleton.Instance.ActiveConnection.UserID,ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			 var result = client.SequenceNumberAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,ConnectionSingleton.Instance.ActiveConnection.UserName,entity);
			result.ClearDirty();
			return result;
		}

		#endregion
	}
}
