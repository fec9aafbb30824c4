namespace Jury.ServiceAgent.Providers
{
	/// <summary>
	/// The WCF proxy for Jury.Application.CRUD.IFeeDisbursementService
	/// </summary>
	public partial class WCFConnectionProvider : IServiceLocatorProvider 
	{
		#region Service factory

		/// <summary>
		/// Gets the service IFeeDisbursementService that this concrete class provides
		/// </summary>
		public Jury.Application.CRUD.IFeeDisbursementService FeeDisbursementService 
		{
			// Exposes this provider as IFeeDisbursementService, the only way to reach its
			// explicitly implemented members.
			get 
			{
				return this;
			}
		}

		#endregion

		#region Implementation of IFeeDisbursementService

		/// <summary>
		/// Gets all the FeeDisbursement
		/// </summary>
		/// <returns>List of FeeDisbursement</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> Jury.Application.CRUD.IFeeDisbursementService.GetAll()
		{
			// The client is resolved from the active connection every time, so a changed
			// connection takes effect on the next call.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			// Must run before the data call so the request carries the session's identity and
			// endpoint address.
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.FeeDisbursementGetAll(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Clears every returned record so none starts out dirty. An empty list passes through
			// unchanged.
			retval.ForEach(t => t.ClearDirty());
			return retval;
		}

		/// <summary>
		/// Gets all the FeeDisbursement
		/// </summary>
		/// <returns>List of FeeDisbursement</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.FeeDisbursement> Jury.Application.CRUD.IFeeDisbursementService.GetAllAndUpdateDBCopy()
		{
			// Same setup as GetAll; the remote operation also updates the server copy.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retVal = wcfClient.FeeDisbursementGetAllAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Each record is cleared so only edits made after this fetch mark it dirty.
			retVal.ForEach(t => t.ClearDirty());

			return retVal;
		}

		/// <summary>
		/// Modifies a FeeDisbursement and then returns a fresh copy
		/// </summary>
		/// <param name="entity">FeeDisbursement to modify</param>
		/// <returns>FeeDisbursement</returns>
		Jury.Domain.Entities.FeeDisbursement Jury.Application.CRUD.IFeeDisbursementService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.FeeDisbursement entity)
		{
			// Setup comes first, then ReallyDirty, then the send.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// ReallyDirty has to be set before this call, since the entity is serialized here.
			var retval = wcfClient.FeeDisbursementModifyAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The fresh server copy is cleared and returned, while the argument keeps its own
			// Dirty state.
			retval.ClearDirty();
			return retval;
		}
		
		/// <summary>
		/// Modifies a FeeDisbursement
		/// </summary>
		/// <param name="entity">FeeDisbursement to modify</param>
		/// <returns>FeeDisbursement</returns>
		Jury.Domain.Entities.FeeDisbursement Jury.Application.CRUD.IFeeDisbursementService.Modify(Jury.Domain.Entities.FeeDisbursement entity)
		{
			// Same sequence as ModifyAndUpdateDBCopy.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// ReallyDirty holds the Dirty value from just above, so the server does not have to
			// judge the change state.
			var retval = wcfClient.FeeDisbursementModify(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The returned record starts clean and replaces the caller's copy.
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Deletes a FeeDisbursement
		/// </summary>
		/// <param name="entity">FeeDisbursement to delete</param>
		void Jury.Application.CRUD.IFeeDisbursementService.Delete(Jury.Domain.Entities.FeeDisbursement entity)
		{
			// Same client setup as the other calls.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// Nothing is returned, and the caller's object is left unchanged.
			wcfClient.FeeDisbursementDelete(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a FeeDisbursement
		/// </summary>
		/// <param name="entity">FeeDisbursement to add</param>
		/// <returns>FeeDisbursement</returns>
		Jury.Domain.Entities.FeeDisbursement Jury.Application.CRUD.IFeeDisbursementService.Add(Jury.Domain.Entities.FeeDisbursement entity)
		{
			// Add sends the entity without copying Dirty into ReallyDirty.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// The server's returned record may include values it assigned, so that record is
			// returned.
			var retval = wcfClient.FeeDisbursementAdd(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// Clears tracking so the newly added record does not count as changed.
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Gets a FeeDisbursement by identifier
		/// </summary>
		/// <param name="Id">Primary key of FeeDisbursement</param>
		/// <returns>FeeDisbursement</returns>
		Jury.Domain.Entities.FeeDisbursement Jury.Application.CRUD.IFeeDisbursementService.ById(long Id)
		{
			// Same client and endpoint setup as the other FeeDisbursement operations.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);

			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.FeeDisbursementById(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				Id);
			
			// A null result for an unknown Id is returned as is, without clearing.
			if  ( retval != null )
			{
				retval.ClearDirty();
			}

			return retval;
		}

		/// <summary>
		/// Init goes straight to FeeDisbursementInit with the caller's user id and no endpoint
		/// step.
		/// </summary>
		void Jury.Application.CRUD.IFeeDisbursementService.Init(long loggedinUserId)
		{
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.FeeDisbursementInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		#endregion
	}
}
