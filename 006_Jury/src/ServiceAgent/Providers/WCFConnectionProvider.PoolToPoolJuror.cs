/*
 * Forwards pool, pool attendance, pool attendance juror, pool group and pool juror service calls
 * to a main module service obtained for the active connection held by ConnectionSingleton. Each
 * method reads the security token and user name from that connection and passes them along with
 * the entity or id. All methods except Init first call InitWithEndpoint with the token, user name,
 * user id and image service endpoint address. Returned entities have ClearDirty called on them,
 * and Modify variants copy Dirty into ReallyDirty before sending. The public properties return
 * this, typed as one interface.
 */
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.CrossCutting.Utilities;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Jury.ServiceAgent.Providers
{
	public partial class WCFConnectionProvider : IServiceLocatorProvider, IFeeCalculationService, IImageManagementService, ILogonService, IPermissionService, IReportRunnerService, IUserPreferenceManagementService, IVenireService, ICheckinService, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IVersionInfoService, IWorkStationService, IZipCodeService
	{
		/// <summary>
		/// Deletes a pool by passing the whole entity, not its id, to PoolDelete. Nothing is
		/// returned and the entity's dirty state is not touched. As in every method here, the main
		/// module service is requested from GetMainModuleService on each call rather than kept in a
		/// field, so the provider part itself holds no state between calls.
		/// </summary>
		void IPoolService.Delete(Pool entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			// InitWithEndpoint runs on the same service object before the pool operation. It is
			// given the active connection's UserID and image service endpoint address, which the
			// operation call itself does not take.
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			mainModuleService.PoolDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a pool and returns the object that PoolAdd hands back, not the argument, so callers
		/// should continue with the result. Unlike Modify, no ReallyDirty value is set on the
		/// entity before it is sent.
		/// </summary>
		Pool IPoolService.Add(Pool entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			Pool result = mainModuleService.PoolAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// ClearDirty is applied to the returned pool, so it reads as unchanged the moment the
			// caller receives it.
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Looks up a single pool by Id. Whatever PoolById returns, including null, goes back to
		/// the caller, so callers must check for null.
		/// </summary>
		Pool IPoolService.ById(long Id)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			Pool pool = mainModuleService.PoolById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
			// The null test only guards ClearDirty. For example, when PoolById returns null for
			// some Id, the if is skipped and null is returned as is. A non-null pool is cleared
			// before it is returned.
			bool flag = pool != null;
			if (flag)
			{
				pool.ClearDirty();
			}
			return pool;
		}

		/// <summary>
		/// Init skips InitWithEndpoint and calls only PoolInit. The user id comes from
		/// loggedinUserId, not from the active connection's UserID, so a caller can pass a
		/// different id than the one the connection carries.
		/// </summary>
		void IPoolService.Init(long loggedinUserId)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.PoolInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		/// <summary>
		/// Fetches every pool attendance and clears the dirty flag on each element before returning
		/// the list. An empty list comes back unchanged, because ForEach then runs no iterations.
		/// </summary>
		List<PoolAttendance> IPoolAttendanceService.GetAll()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolAttendance> list = mainModuleService.PoolAttendanceGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Clearing every element means that any later Dirty value on an item reflects only
			// edits made after this fetch.
			list.ForEach(delegate(PoolAttendance t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// On the client side this matches GetAll: same InitWithEndpoint step, same per-element
		/// ClearDirty. The only difference is that PoolAttendanceGetAllAndUpdateDBCopy is the
		/// remote operation invoked.
		/// </summary>
		List<PoolAttendance> IPoolAttendanceService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolAttendance> list = mainModuleService.PoolAttendanceGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolAttendance t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Sends a modified pool attendance through PoolAttendanceModifyAndUpdateDBCopy and returns
		/// the service's copy with its dirty flag cleared. Apart from the operation it calls, it
		/// follows the same steps as Modify.
		/// </summary>
		PoolAttendance IPoolAttendanceService.ModifyAndUpdateDBCopy(PoolAttendance entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// Copies the current Dirty value into the nullable ReallyDirty on the entity itself,
			// so the flag is part of what the service call receives. For example, an entity with
			// Dirty true goes out with ReallyDirty true, and one with Dirty false goes out with
			// ReallyDirty false. ReallyDirty is never null after this line.
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolAttendance result = mainModuleService.PoolAttendanceModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The result, not the entity passed in, is cleared and returned. Callers should
			// replace their reference with it.
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Modifies a pool attendance through PoolAttendanceModify. ReallyDirty is set from Dirty
		/// before the call, exactly as in ModifyAndUpdateDBCopy.
		/// </summary>
		PoolAttendance IPoolAttendanceService.Modify(PoolAttendance entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// This assignment must come before the service call; set afterwards, it would not be
			// part of the entity that is sent.
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolAttendance result = mainModuleService.PoolAttendanceModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Deletes a pool attendance by handing over the full entity. Neither ReallyDirty nor
		/// ClearDirty is touched.
		/// </summary>
		void IPoolAttendanceService.Delete(PoolAttendance entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			mainModuleService.PoolAttendanceDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a pool attendance and returns the service's object with its dirty flag cleared. No
		/// ReallyDirty value is set first.
		/// </summary>
		PoolAttendance IPoolAttendanceService.Add(PoolAttendance entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			PoolAttendance result = mainModuleService.PoolAttendanceAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Looks up a pool attendance by Id. ClearDirty is applied only when PoolAttendanceById
		/// returns a non-null object, and null passes straight through to the caller.
		/// </summary>
		PoolAttendance IPoolAttendanceService.ById(long Id)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			PoolAttendance poolAttendance = mainModuleService.PoolAttendanceById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
			bool flag = poolAttendance != null;
			if (flag)
			{
				poolAttendance.ClearDirty();
			}
			return poolAttendance;
		}

		/// <summary>
		/// Calls PoolAttendanceInit with loggedinUserId and no InitWithEndpoint step beforehand.
		/// </summary>
		void IPoolAttendanceService.Init(long loggedinUserId)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.PoolAttendanceInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		/// <summary>
		/// The interface methods above are explicit implementations, which C# lets callers reach
		/// only through the interface type. This property returns the provider itself as
		/// IPoolAttendanceService, so code holding the provider can call them without a cast.
		/// </summary>
		public IPoolAttendanceService PoolAttendanceService
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns all pool attendance jurors, clearing the dirty flag on each. An empty list is
		/// returned as is.
		/// </summary>
		List<PoolAttendanceJuror> IPoolAttendanceJurorService.GetAll()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolAttendanceJuror> list = mainModuleService.PoolAttendanceJurorGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolAttendanceJuror t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Same client-side steps as GetAll, but the remote operation is
		/// PoolAttendanceJurorGetAllAndUpdateDBCopy.
		/// </summary>
		List<PoolAttendanceJuror> IPoolAttendanceJurorService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolAttendanceJuror> list = mainModuleService.PoolAttendanceJurorGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolAttendanceJuror t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Records Dirty into ReallyDirty on the outgoing entity, calls
		/// PoolAttendanceJurorModifyAndUpdateDBCopy, then clears and returns the object the service
		/// sends back.
		/// </summary>
		PoolAttendanceJuror IPoolAttendanceJurorService.ModifyAndUpdateDBCopy(PoolAttendanceJuror entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// As with the other Modify variants, ReallyDirty captures the caller's edit state at
			// send time. A juror with Dirty false is sent with ReallyDirty false, not null.
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolAttendanceJuror result = mainModuleService.PoolAttendanceJurorModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Plain modify for a pool attendance juror. The steps match ModifyAndUpdateDBCopy except
		/// that PoolAttendanceJurorModify is called.
		/// </summary>
		PoolAttendanceJuror IPoolAttendanceJurorService.Modify(PoolAttendanceJuror entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolAttendanceJuror result = mainModuleService.PoolAttendanceJurorModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Removes a pool attendance juror by passing the entity to PoolAttendanceJurorDelete.
		/// Nothing is returned.
		/// </summary>
		void IPoolAttendanceJurorService.Delete(PoolAttendanceJuror entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			mainModuleService.PoolAttendanceJurorDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a pool attendance juror. The returned object is cleared so it starts out
		/// unmodified, and the argument's dirty state is left alone.
		/// </summary>
		PoolAttendanceJuror IPoolAttendanceJurorService.Add(PoolAttendanceJuror entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			PoolAttendanceJuror result = mainModuleService.PoolAttendanceJurorAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Fetches one pool attendance juror by Id. A null result skips ClearDirty and is returned
		/// unchanged.
		/// </summary>
		PoolAttendanceJuror IPoolAttendanceJurorService.ById(long Id)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			PoolAttendanceJuror poolAttendanceJuror = mainModuleService.PoolAttendanceJurorById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
			bool flag = poolAttendanceJuror != null;
			if (flag)
			{
				poolAttendanceJuror.ClearDirty();
			}
			return poolAttendanceJuror;
		}

		/// <summary>
		/// Calls PoolAttendanceJurorInit for the given user id, without the InitWithEndpoint step
		/// that the other operations make first.
		/// </summary>
		void IPoolAttendanceJurorService.Init(long loggedinUserId)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.PoolAttendanceJurorInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		/// <summary>
		/// Exposes the provider as IPoolAttendanceJurorService so the explicit implementations
		/// above can be reached through a typed property.
		/// </summary>
		public IPoolAttendanceJurorService PoolAttendanceJurorService
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns all pool groups with each element's dirty flag cleared. Element order is
		/// whatever PoolGroupGetAll supplies; nothing here sorts or filters the list.
		/// </summary>
		List<PoolGroup> IPoolGroupService.GetAll()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolGroup> list = mainModuleService.PoolGroupGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolGroup t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Identical to GetAll on the client side apart from calling
		/// PoolGroupGetAllAndUpdateDBCopy.
		/// </summary>
		List<PoolGroup> IPoolGroupService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolGroup> list = mainModuleService.PoolGroupGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolGroup t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Sends a pool group through PoolGroupModifyAndUpdateDBCopy after copying Dirty into
		/// ReallyDirty, then clears and returns the result.
		/// </summary>
		PoolGroup IPoolGroupService.ModifyAndUpdateDBCopy(PoolGroup entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolGroup result = mainModuleService.PoolGroupModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Modifies a pool group through PoolGroupModify, with the same ReallyDirty capture before
		/// the call and ClearDirty on the returned object.
		/// </summary>
		PoolGroup IPoolGroupService.Modify(PoolGroup entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			// Setting ReallyDirty changes the caller's entity as well as the data sent, so the
			// caller's object keeps this value after the method returns.
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolGroup result = mainModuleService.PoolGroupModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Deletes a pool group by passing the full entity. No flags are changed.
		/// </summary>
		void IPoolGroupService.Delete(PoolGroup entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			mainModuleService.PoolGroupDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a pool group and returns the cleared object from PoolGroupAdd, leaving the argument
		/// as it was.
		/// </summary>
		PoolGroup IPoolGroupService.Add(PoolGroup entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			PoolGroup result = mainModuleService.PoolGroupAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Looks up a pool group by Id. Only a non-null result has ClearDirty called on it.
		/// </summary>
		PoolGroup IPoolGroupService.ById(long Id)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			PoolGroup poolGroup = mainModuleService.PoolGroupById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id);
			bool flag = poolGroup != null;
			if (flag)
			{
				poolGroup.ClearDirty();
			}
			return poolGroup;
		}

		/// <summary>
		/// Calls PoolGroupInit with loggedinUserId directly, without InitWithEndpoint.
		/// </summary>
		void IPoolGroupService.Init(long loggedinUserId)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.PoolGroupInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		/// <summary>
		/// Returns this as IPoolGroupService so the explicit pool group methods can be called
		/// through the property.
		/// </summary>
		public IPoolGroupService PoolGroupService
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns this as IPoolJurorService, giving typed access to the explicit pool juror
		/// methods that follow.
		/// </summary>
		public IPoolJurorService PoolJurorService
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns all pool jurors with every element's dirty flag cleared. An empty list is
		/// returned unchanged.
		/// </summary>
		List<PoolJuror> IPoolJurorService.GetAll()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolJuror> list = mainModuleService.PoolJurorGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolJuror t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Same steps as GetAll except that the remote call is PoolJurorGetAllAndUpdateDBCopy.
		/// </summary>
		List<PoolJuror> IPoolJurorService.GetAllAndUpdateDBCopy()
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			List<PoolJuror> list = mainModuleService.PoolJurorGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
			list.ForEach(delegate(PoolJuror t)
				{
					t.ClearDirty();
				});
			return list;
		}

		/// <summary>
		/// Captures Dirty into ReallyDirty, sends the juror through PoolJurorModifyAndUpdateDBCopy,
		/// and returns the service's copy after ClearDirty.
		/// </summary>
		PoolJuror IPoolJurorService.ModifyAndUpdateDBCopy(PoolJuror entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolJuror result = mainModuleService.PoolJurorModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}

		/// <summary>
		/// Modifies a pool juror through PoolJurorModify. ReallyDirty is set before the call and
		/// the returned object is cleared, as in the other Modify methods.
		/// </summary>
		PoolJuror IPoolJurorService.Modify(PoolJuror entity)
		{
			IMainModuleService mainModuleService = this.GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
			mainModuleService.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			entity.ReallyDirty = new bool?(entity.Dirty);
			PoolJuror result = mainModuleService.PoolJurorModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			result.ClearDirty();
			return result;
		}
	}
}
