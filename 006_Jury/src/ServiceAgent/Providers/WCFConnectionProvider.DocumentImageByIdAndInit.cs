/*
 * Forwards image lookups and setup to the main-module WCF client, using the active connection held
 * by ConnectionSingleton. ById points the client at the image-service endpoint, fetches by id, and
 * clears the dirty flag.
 */
namespace Jury.ServiceAgent.Providers
{
	/// <summary>
	/// The WCF proxy for Jury.Application.CRUD.IDocumentImageService
	/// </summary>
	public partial class WCFConnectionProvider : IServiceLocatorProvider 
	{
		#region Implementation of IDocumentImageService

		/// <summary>
		/// Gets a DocumentImage by identifier
		/// </summary>
		/// <param name="Id">Primary key of DocumentImage</param>
		/// <returns>DocumentImage</returns>
		Jury.Domain.Entities.DocumentImage Jury.Application.CRUD.IDocumentImageService.ById(long Id)
		{
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			// Sets the image-service endpoint and caller identity on the client before the lookup
			// below.
			wcfClient.InitWithEndpoint (ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				ConnectionSingleton.Instance.ActiveConnection.UserID,
				ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
			
			var data = wcfClient.DocumentImageById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName,
				Id);
			
			// A null result is returned as is; only a found entity is marked clean, so it reaches
			// the caller unmodified.
			if  ( data != null )
			{
				data.ClearDirty();
			}

			return data;
		}

		void Jury.Application.CRUD.IDocumentImageService.Init(long loggedinUserId)
		{
			IMainModuleService wcfClient = this.GetMainModuleService (ConnectionSingleton.Instance.ActiveConnection);
			// Unlike ById, no endpoint is set first, and loggedinUserId is passed instead of the
			// connection's UserID.
			wcfClient.DocumentImageInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken,
				ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
		}

		#endregion
	}
}
