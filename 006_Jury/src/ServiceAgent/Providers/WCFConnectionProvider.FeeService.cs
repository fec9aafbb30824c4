namespace Jury.ServiceAgent.Providers
{
	/// <summary>
	/// The WCF proxy for Jury.Application.CRUD.IFeeService
	/// </summary>
	public partial class WCFConnectionProvider : IServiceLocatorProvider 
	{
		#region Service factory

		/// <summary>
		/// Gets the service IFeeService that this concrete class provides
		/// </summary>
		public Jury.Application.CRUD.IFeeService FeeService 
		{
			// Returns this provider as IFeeService. The Fee members are explicit implementations,
			// so this property is how callers reach them.
			get 
			{
				return this;
			}
		}

		#endregion

		#region Implementation of IFeeService

		/// <summary>
		/// Gets all the Fee
		/// </summary>
		/// <returns>List of Fee</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.Fee> Jury.Application.CRUD.IFeeService.GetAll()
		{
			// A new client is taken from the active connection on each call.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			// InitWithEndpoint runs before FeeGetAll so the call carries the session's token, user
			// name, user id and endpoint address.
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.FeeGetAll(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Each returned Fee is cleared, so the list starts with no pending changes. An empty
			// list passes through unchanged.
			retval.ForEach(t => t.ClearDirty());
			return retval;
		}

		/// <summary>
		/// Gets all the Fee
		/// </summary>
		/// <returns>List of Fee</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.Fee> Jury.Application.CRUD.IFeeService.GetAllAndUpdateDBCopy()
		{
			// Same setup as GetAll, followed by the operation that also updates the server copy.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retVal = wcfClient.FeeGetAllAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Clears tracking on each record so later modifications start from a clean state.
			retVal.ForEach(t => t.ClearDirty());

			return retVal;
		}

		/// <summary>
		/// Modifies a Fee and then returns a fresh copy
		/// </summary>
		/// <param name="entity">Fee to modify</param>
		/// <returns>Fee</returns>
		Jury.Domain.Entities.Fee Jury.Application.CRUD.IFeeService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.Fee entity)
		{
			// Setup must come before ReallyDirty is set and the entity is sent.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// ReallyDirty, copied from Dirty just above, travels with the entity so the server is
			// told whether it really changed.
			var retval = wcfClient.FeeModifyAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// Only the returned fresh copy is cleared; the entity passed in keeps its Dirty flag.
			retval.ClearDirty();
			return retval;
		}
		
		/// <summary>
		/// Modifies a Fee
		/// </summary>
		/// <param name="entity">Fee to modify</param>
		/// <returns>Fee</returns>
		Jury.Domain.Entities.Fee Jury.Application.CRUD.IFeeService.Modify(Jury.Domain.Entities.Fee entity)
		{
			// Same order as ModifyAndUpdateDBCopy: client, InitWithEndpoint, ReallyDirty, then the
			// remote call.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// The entity is serialized here, so ReallyDirty has to be assigned before this line.
			var retval = wcfClient.FeeModify(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// Callers should keep the returned copy, which starts out clean.
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Deletes a Fee
		/// </summary>
		/// <param name="entity">Fee to delete</param>
		void Jury.Application.CRUD.IFeeService.Delete(Jury.Domain.Entities.Fee entity)
		{
			// Delete shares the same client setup as the other calls.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// No result is returned, and the caller's Fee object is not changed.
			wcfClient.FeeDelete(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a Fee
		/// </summary>
		/// <param name="entity">Fee to add</param>
		/// <returns>Fee</returns>
		Jury.Domain.Entities.Fee Jury.Application.CRUD.IFeeService.Add(Jury.Domain.Entities.Fee entity)
		{
			// Add leaves ReallyDirty as it is and sends the entity as given.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// The server's copy may hold values the caller did not set, so it is returned in place
			// of the argument.
			var retval = wcfClient.FeeAdd(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Gets a Fee by identifier
		/// </summary>
		/// <param name="Id">Primary key of Fee</param>
		/// <returns>Fee</returns>
		Jury.Domain.Entities.Fee Jury.Application.CRUD.IFeeService.ById(long Id)
		{
			// Same client and endpoint setup as the other Fee operations.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);

			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.FeeById(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				Id);
			
			// FeeById can return null for an unknown Id, and the check avoids calling ClearDirty
			// on null.
			if  ( retval != null )
			{
				retval.ClearDirty();
			}

			return retval;
		}

		/// <summary>
		/// Init sends the token, user name and given user id without an InitWithEndpoint step
		/// first.
		/// </summary>
		void Jury.Application.CRUD.IFeeService.Init(long loggedinUserId)
		{
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.FeeInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		#endregion
	}
}
