namespace Jury.ServiceAgent.Providers
{
	/// <summary>
	/// The WCF proxy for Jury.Application.CRUD.IGLNumberService
	/// </summary>
	public partial class WCFConnectionProvider : IServiceLocatorProvider 
	{
		#region Service factory

		/// <summary>
		/// Gets the service IGLNumberService that this concrete class provides
		/// </summary>
		public Jury.Application.CRUD.IGLNumberService GLNumberService 
		{
			// Returns this provider typed as IGLNumberService, so callers can reach its explicitly
			// implemented members.
			get 
			{
				return this;
			}
		}

		#endregion

		#region Implementation of IGLNumberService

		/// <summary>
		/// Gets all the GLNumber
		/// </summary>
		/// <returns>List of GLNumber</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> Jury.Application.CRUD.IGLNumberService.GetAll()
		{
			// The client comes from the active connection on each call.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			// Must come before GLNumberGetAll so the session's token, user name, user id and
			// endpoint address are set.
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.GLNumberGetAll(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Clears each record so the list starts with no pending changes. An empty list passes
			// through unchanged.
			retval.ForEach(t => t.ClearDirty());
			return retval;
		}

		/// <summary>
		/// Gets all the GLNumber
		/// </summary>
		/// <returns>List of GLNumber</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.GLNumber> Jury.Application.CRUD.IGLNumberService.GetAllAndUpdateDBCopy()
		{
			// Same setup as GetAll, with the operation that also updates the server copy.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retVal = wcfClient.GLNumberGetAllAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Clears tracking so later Modify calls only report edits made after this fetch.
			retVal.ForEach(t => t.ClearDirty());

			return retVal;
		}

		/// <summary>
		/// Modifies a GLNumber and then returns a fresh copy
		/// </summary>
		/// <param name="entity">GLNumber to modify</param>
		/// <returns>GLNumber</returns>
		Jury.Domain.Entities.GLNumber Jury.Application.CRUD.IGLNumberService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.GLNumber entity)
		{
			// Setup comes before ReallyDirty is set and the entity is sent.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// The entity is serialized here, so ReallyDirty must already hold the Dirty value.
			var retval = wcfClient.GLNumberModifyAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The returned copy is cleared, and the argument keeps its Dirty flag.
			retval.ClearDirty();
			return retval;
		}
		
		/// <summary>
		/// Modifies a GLNumber
		/// </summary>
		/// <param name="entity">GLNumber to modify</param>
		/// <returns>GLNumber</returns>
		Jury.Domain.Entities.GLNumber Jury.Application.CRUD.IGLNumberService.Modify(Jury.Domain.Entities.GLNumber entity)
		{
			// Same order as ModifyAndUpdateDBCopy.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// ReallyDirty, taken from Dirty just above, tells the server whether the record really
			// changed.
			var retval = wcfClient.GLNumberModify(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The returned record starts clean and is the one callers should keep.
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Deletes a GLNumber
		/// </summary>
		/// <param name="entity">GLNumber to delete</param>
		void Jury.Application.CRUD.IGLNumberService.Delete(Jury.Domain.Entities.GLNumber entity)
		{
			// Same client setup as the other calls.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// Nothing comes back, and the caller's GLNumber is left as it was.
			wcfClient.GLNumberDelete(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a GLNumber
		/// </summary>
		/// <param name="entity">GLNumber to add</param>
		/// <returns>GLNumber</returns>
		Jury.Domain.Entities.GLNumber Jury.Application.CRUD.IGLNumberService.Add(Jury.Domain.Entities.GLNumber entity)
		{
			// Add does not set ReallyDirty before sending.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// The server's record may contain values it assigned, so it is returned in place of
			// the argument.
			var retval = wcfClient.GLNumberAdd(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Gets a GLNumber by identifier
		/// </summary>
		/// <param name="Id">Primary key of GLNumber</param>
		/// <returns>GLNumber</returns>
		Jury.Domain.Entities.GLNumber Jury.Application.CRUD.IGLNumberService.ById(long Id)
		{
			// Same client and endpoint setup as the other GLNumber operations.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);

			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.GLNumberById(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				Id);
			
			// A null result for an unknown Id skips ClearDirty and is returned as is.
			if  ( retval != null )
			{
				retval.ClearDirty();
			}

			return retval;
		}

		#endregion
	}
}
