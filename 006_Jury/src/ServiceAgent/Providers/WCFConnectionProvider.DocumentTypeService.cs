namespace Jury.ServiceAgent.Providers
{
	/// <summary>
	/// The WCF proxy for Jury.Application.CRUD.IDocumentTypeService
	/// </summary>
	public partial class WCFConnectionProvider : IServiceLocatorProvider 
	{
		#region Service factory

		/// <summary>
		/// Gets the service IDocumentTypeService that this concrete class provides
		/// </summary>
		public Jury.Application.CRUD.IDocumentTypeService DocumentTypeService 
		{
			// Returns this same provider through the interface, because its members are
			// implemented explicitly and can only be reached through an IDocumentTypeService
			// reference.
			get 
			{
				return this;
			}
		}

		#endregion

		#region Implementation of IDocumentTypeService

		/// <summary>
		/// Gets all the DocumentType
		/// </summary>
		/// <returns>List of DocumentType</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> Jury.Application.CRUD.IDocumentTypeService.GetAll()
		{
			// A client is fetched for the active connection on every call, and nothing is kept
			// between calls.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			// Must come before DocumentTypeGetAll so the request goes out with the session's
			// token, user name, user id and endpoint address.
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.DocumentTypeGetAll(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Every record in the list is cleared, so none of them counts as changed until the
			// caller edits it. An empty list simply passes through.
			retval.ForEach(t => t.ClearDirty());
			return retval;
		}

		/// <summary>
		/// Gets all the DocumentType
		/// </summary>
		/// <returns>List of DocumentType</returns>
		System.Collections.Generic.List<Jury.Domain.Entities.DocumentType> Jury.Application.CRUD.IDocumentTypeService.GetAllAndUpdateDBCopy()
		{
			// Same setup as GetAll. Only the remote operation differs, and it is the one that also
			// updates the server copy.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retVal = wcfClient.DocumentTypeGetAllAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName);
			// Clears tracking on each returned record, so a later Modify only sends ReallyDirty as
			// true for edits made after this fetch.
			retVal.ForEach(t => t.ClearDirty());

			return retVal;
		}

		/// <summary>
		/// Modifies a DocumentType and then returns a fresh copy
		/// </summary>
		/// <param name="entity">DocumentType to modify</param>
		/// <returns>DocumentType</returns>
		Jury.Domain.Entities.DocumentType Jury.Application.CRUD.IDocumentTypeService.ModifyAndUpdateDBCopy(Jury.Domain.Entities.DocumentType entity)
		{
			// Client and endpoint setup must happen before the ReallyDirty flag is sent with the
			// entity.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// ReallyDirty must already be set at this point, because the entity is serialized as
			// this call goes out. Setting it afterwards would not reach the server.
			var retval = wcfClient.DocumentTypeModifyAndUpdateDBCopy(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The server sends back a fresh copy, and that copy is what gets cleared and returned.
			// The entity passed in keeps its own dirty state.
			retval.ClearDirty();
			return retval;
		}
		
		/// <summary>
		/// Modifies a DocumentType
		/// </summary>
		/// <param name="entity">DocumentType to modify</param>
		/// <returns>DocumentType</returns>
		Jury.Domain.Entities.DocumentType Jury.Application.CRUD.IDocumentTypeService.Modify(Jury.Domain.Entities.DocumentType entity)
		{
			// Same setup order as ModifyAndUpdateDBCopy: get the client, call InitWithEndpoint,
			// set ReallyDirty, then call the remote operation.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			//in hibernate world, we need to DIRTY the entity, but in NHibernate world, we don't.
			//but also, we cannot depend on the server to properly mark DIRTY, so explicitly
			//mark whether ot not the entity was truly DIRTY when sending it to the server
			entity.ReallyDirty = entity.Dirty;

			// The entity goes out with ReallyDirty copied from Dirty just above, so the server
			// does not have to work out the change state itself.
			var retval = wcfClient.DocumentTypeModify(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// The returned record, not the argument, is what callers should keep, and it starts
			// out with change tracking cleared.
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Deletes a DocumentType
		/// </summary>
		/// <param name="entity">DocumentType to delete</param>
		void Jury.Application.CRUD.IDocumentTypeService.Delete(Jury.Domain.Entities.DocumentType entity)
		{
			// Delete uses the same client setup as the other data calls.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// Nothing comes back from the delete, so the caller's entity is left as it was.
			wcfClient.DocumentTypeDelete(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
		}

		/// <summary>
		/// Adds a DocumentType
		/// </summary>
		/// <param name="entity">DocumentType to add</param>
		/// <returns>DocumentType</returns>
		Jury.Domain.Entities.DocumentType Jury.Application.CRUD.IDocumentTypeService.Add(Jury.Domain.Entities.DocumentType entity)
		{
			// Add does not copy Dirty into ReallyDirty, unlike Modify, so the entity is sent with
			// whatever ReallyDirty it already holds.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			// The returned record may carry values set by the server, so callers should use it
			// instead of the entity they passed in.
			var retval = wcfClient.DocumentTypeAdd(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, entity);
			// Clears tracking so the newly added record does not count as changed.
			retval.ClearDirty();
			return retval;
		}

		/// <summary>
		/// Gets a DocumentType by identifier
		/// </summary>
		/// <param name="Id">Primary key of DocumentType</param>
		/// <returns>DocumentType</returns>
		Jury.Domain.Entities.DocumentType Jury.Application.CRUD.IDocumentTypeService.ById(long Id)
		{
			// Same per-call client and endpoint setup as the other DocumentType operations.
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var retval = wcfClient.DocumentTypeById(
				ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				Id);
			
			// A missing record comes back as null, and the null check keeps ClearDirty from being
			// called on it.
			if  ( retval != null )
			{
				retval.ClearDirty();
			}

			return retval;
		}

		/// <summary>
		/// Init calls DocumentTypeInit directly, with the caller's user id rather than the
		/// connection's UserID, and does no InitWithEndpoint step.
		/// </summary>
		void Jury.Application.CRUD.IDocumentTypeService.Init(long loggedinUserId)
		{
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			wcfClient.DocumentTypeInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		#endregion
	}
}
