/*
 * Implements part of a client-side provider that forwards panel status, panel type, payment batch,
 * payment check and pool operations to a remote main module service obtained from the active
 * connection. Every method follows one of two shapes. Most read the active connection from
 * ConnectionSingleton, get a service object for it, call InitWithEndpoint with the connection's
 * token, user name, user ID and image service endpoint address, and then call the matching remote
 * operation. Init methods skip the endpoint step. Entities or lists coming back have ClearDirty
 * called on them before they are returned to the caller. Modify-style calls first copy Dirty into
 * ReallyDirty on the outgoing entity.
 */
using System.Collections.Generic;
using Jury.Application;
using Jury.Domain.Entities;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.ServiceAgent.Providers
{
    public partial class WCFConnectionProvider : IServiceLocatorProvider, IPanelManagementService, IJurorManagementService, IPaymentService, IImportService, IRandomService, IJuryWindowsService, IQuestionnaireManagementService, IAddressCheckService, IAuditService, ICaseEventService, ICloseOutService, ICourtRoomService, IDocumentService, IDocumentImageService, IDocumentTypeService, IFeeService, IFeeDisbursementService, IGLNumberService, IHistoryService, IJudgeService, IJudgeUserService, IJurisdictionService, IJurorService, IJurorStageService, IJurorStatusService, ILogInfoService, ILookupListService, INoteService, INotificationService, IPanelService, IPanelAttendanceService, IPanelAttendanceJurorService, IPanelJurorService, IPanelJurorStatusService, IPanelStatusService, IPanelTypeService, IPaymentBatchService, IPaymentCheckService, IPoolService, IPoolAttendanceService, IPoolAttendanceJurorService, IPoolGroupService, IPoolJurorService, IPoolJurorStatusService, IPoolTypeService, IQuestionnaireService, IQuestionnaireItemService, IQuestionnaireResponseService, IReportService, IReportParameterService, IRightService, IRoleService, IRoleRightService, IRoleUserService, ISequenceNumberService, ISettingService, IUserService, IUserPreferenceService, IUserPreferenceManagementService, ILogonService, IVersionInfoService, IWorkStationService, IZipCodeService, ICheckinService, IVenireService, IReportRunnerService, IPermissionService, IFeeCalculationService, IImageManagementService
    {

        #region IPanelStatusService

        /// <summary>
        /// Sends an edited panel status to the remote service and returns the entity the service
        /// sends back. The caller should use the returned object rather than the argument, because
        /// only the returned object has ClearDirty called on it.
        /// </summary>
        PanelStatus IPanelStatusService.Modify(PanelStatus entity)
        {
            // A service object is requested on every call from whatever connection is active at
            // that moment, and no field of this class holds it between calls. After the active
            // connection changes, the next call goes to the new one.
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            // The endpoint setup runs before the operation call on the same service object. Every
            // method in this file except the Init methods keeps this order, passing the
            // connection's UserID and image service endpoint address.
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Copies the current Dirty value into ReallyDirty on the outgoing entity just before
            // it is handed to the remote call. Whatever the receiving side reads from ReallyDirty
            // therefore matches Dirty at the moment of sending.
            entity.ReallyDirty = entity.Dirty;
            // The security token and user name travel as explicit arguments on each operation, in
            // addition to being given to InitWithEndpoint.
            PanelStatus persistedEntity = service.PanelStatusModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            // No null check is made here, unlike in ById. The remote call is expected to return an
            // entity, and a null result would throw a NullReferenceException at this line.
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Delete has no return value. Nothing in this method changes the dirty state of the entity
        /// passed in.
        /// </summary>
        void IPanelStatusService.Delete(PanelStatus entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.PanelStatusDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
        }

        /// <summary>
        /// Add does not copy Dirty into ReallyDirty, so the new entity is sent with whatever
        /// ReallyDirty value it already holds. The returned entity, not the argument, is the one
        /// cleared.
        /// </summary>
        PanelStatus IPanelStatusService.Add(PanelStatus entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PanelStatus persistedEntity = service.PanelStatusAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Looks up one panel status by its numeric Id. A missing record comes back as null and is
        /// returned as null without an exception from this method.
        /// </summary>
        PanelStatus IPanelStatusService.ById(long Id)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PanelStatus persistedEntity = service.PanelStatusById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id
                );
            // This guard lets a null lookup result pass straight through to the caller. Without
            // it, ClearDirty on a missing record would throw.
            if (persistedEntity != null)
            {
                persistedEntity.ClearDirty();
            }
            return persistedEntity;
        }

        /// <summary>
        /// Unlike the other methods, Init neither calls InitWithEndpoint nor takes the user ID from
        /// the connection. The loggedinUserId argument is passed through as given, alongside the
        /// connection's token and user name.
        /// </summary>
        void IPanelStatusService.Init(long loggedinUserId)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.PanelStatusInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region IPanelTypeService

        /// <summary>
        /// Returns the provider itself typed as IPanelTypeService. The interface methods below are
        /// explicit implementations, which C# only exposes through an interface-typed reference, so
        /// callers reach them through this property.
        /// </summary>
        public IPanelTypeService PanelTypeService
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Fetches all panel types through the remote service and returns the same list instance it
        /// received, after clearing each element's dirty state.
        /// </summary>
        List<PanelType> IPanelTypeService.GetAll()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PanelType> entityList = service.PanelTypeGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // An empty list passes through unchanged. A null list would throw here, since ForEach
            // is called on it without a check.
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Same shape as GetAll but calls the remote GetAllAndUpdateDBCopy operation. The list it
        /// returns is handled the same way: each element is cleared and the list is returned as is.
        /// </summary>
        List<PanelType> IPanelTypeService.GetAllAndUpdateDBCopy()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PanelType> entityList = service.PanelTypeGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Matches Modify step for step, including the ReallyDirty copy and the unchecked
        /// ClearDirty on the result. The only difference is that it invokes
        /// PanelTypeModifyAndUpdateDBCopy on the remote side.
        /// </summary>
        PanelType IPanelTypeService.ModifyAndUpdateDBCopy(PanelType entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // As in every Modify-style method here, ReallyDirty is set from Dirty before sending;
            // Add is the only write path that skips this.
            entity.ReallyDirty = entity.Dirty;
            PanelType persistedEntity = service.PanelTypeModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            // The result is assumed non-null; a null from the remote call would fail here.
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Sends an edited panel type and returns the service's copy with its dirty state cleared.
        /// The argument object keeps its own Dirty and ReallyDirty values.
        /// </summary>
        PanelType IPanelTypeService.Modify(PanelType entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            PanelType persistedEntity = service.PanelTypeModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Removes a panel type through the remote call. The method returns nothing and reports
        /// failure only through whatever the remote call throws.
        /// </summary>
        void IPanelTypeService.Delete(PanelType entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.PanelTypeDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
        }

        /// <summary>
        /// Creates a panel type. As with the other Add methods, ReallyDirty is not touched before
        /// sending, and only the returned entity is cleared.
        /// </summary>
        PanelType IPanelTypeService.Add(PanelType entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PanelType persistedEntity = service.PanelTypeAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Returns null when no panel type matches Id, and otherwise the fetched entity with its
        /// dirty state cleared.
        /// </summary>
        PanelType IPanelTypeService.ById(long Id)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PanelType persistedEntity = service.PanelTypeById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id
                );
            // The guard keeps a missing record from causing an exception at ClearDirty.
            if (persistedEntity != null)
            {
                persistedEntity.ClearDirty();
            }
            return persistedEntity;
        }

        /// <summary>
        /// Calls the remote init without the endpoint setup step, passing the caller-supplied user
        /// ID instead of the connection's UserID.
        /// </summary>
        void IPanelTypeService.Init(long loggedinUserId)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.PanelTypeInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region IPaymentBatchService

        /// <summary>
        /// Exposes this provider as IPaymentBatchService so that the explicitly implemented members
        /// below can be called.
        /// </summary>
        public IPaymentBatchService PaymentBatchService
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Retrieves every payment batch and clears the dirty state of each before returning the
        /// received list instance.
        /// </summary>
        List<PaymentBatch> IPaymentBatchService.GetAll()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PaymentBatch> entityList = service.PaymentBatchGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // Clearing happens once per element, so for a list of 3 batches ClearDirty runs 3
            // times. An empty list skips the lambda entirely.
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Calls the remote PaymentBatchGetAllAndUpdateDBCopy operation and post-processes the list
        /// exactly as GetAll does.
        /// </summary>
        List<PaymentBatch> IPaymentBatchService.GetAllAndUpdateDBCopy()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PaymentBatch> entityList = service.PaymentBatchGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Follows the Modify pattern: endpoint setup, ReallyDirty copied from Dirty, remote call,
        /// then ClearDirty on the non-null result the remote call is expected to return.
        /// </summary>
        PaymentBatch IPaymentBatchService.ModifyAndUpdateDBCopy(PaymentBatch entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Must run before the remote call below, because the entity is sent with its
            // ReallyDirty value as it stands at that moment.
            entity.ReallyDirty = entity.Dirty;
            PaymentBatch persistedEntity = service.PaymentBatchModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Updates a payment batch remotely. The caller should replace its reference with the
        /// returned object, which is the one whose dirty state has been cleared.
        /// </summary>
        PaymentBatch IPaymentBatchService.Modify(PaymentBatch entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            PaymentBatch persistedEntity = service.PaymentBatchModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Deletes a payment batch remotely and returns nothing. The entity passed in is left as it
        /// was.
        /// </summary>
        void IPaymentBatchService.Delete(PaymentBatch entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.PaymentBatchDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
        }

        /// <summary>
        /// Adds a payment batch without setting ReallyDirty first. Only the returned entity is
        /// cleared.
        /// </summary>
        PaymentBatch IPaymentBatchService.Add(PaymentBatch entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PaymentBatch persistedEntity = service.PaymentBatchAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Looks up a payment batch by Id and returns null, rather than throwing, when none is
        /// found.
        /// </summary>
        PaymentBatch IPaymentBatchService.ById(long Id)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PaymentBatch persistedEntity = service.PaymentBatchById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id
                );
            // Only non-null results are cleared.
            if (persistedEntity != null)
            {
                persistedEntity.ClearDirty();
            }
            return persistedEntity;
        }

        /// <summary>
        /// Init for payment batches; as with the other Init methods, the endpoint setup step is not
        /// performed.
        /// </summary>
        void IPaymentBatchService.Init(long loggedinUserId)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.PaymentBatchInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region IPaymentCheckService

        /// <summary>
        /// Exposes this provider as IPaymentCheckService, the only way to reach its explicitly
        /// implemented members.
        /// </summary>
        public IPaymentCheckService PaymentCheckService
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Retrieves all payment checks; each returned element has ClearDirty called before the
        /// list is handed back.
        /// </summary>
        List<PaymentCheck> IPaymentCheckService.GetAll()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PaymentCheck> entityList = service.PaymentCheckGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // A null list from the remote call would throw here; an empty one is returned empty.
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Same flow as GetAll, using the remote PaymentCheckGetAllAndUpdateDBCopy operation.
        /// </summary>
        List<PaymentCheck> IPaymentCheckService.GetAllAndUpdateDBCopy()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<PaymentCheck> entityList = service.PaymentCheckGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Copies Dirty into ReallyDirty, calls PaymentCheckModifyAndUpdateDBCopy, and returns the
        /// result after clearing it. The result must not be null.
        /// </summary>
        PaymentCheck IPaymentCheckService.ModifyAndUpdateDBCopy(PaymentCheck entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            PaymentCheck persistedEntity = service.PaymentCheckModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Standard modify path for payment checks, with the same steps and ordering as the other
        /// Modify methods.
        /// </summary>
        PaymentCheck IPaymentCheckService.Modify(PaymentCheck entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // The ReallyDirty copy has to precede the remote call; moving it after would send the
            // entity with its previous ReallyDirty value.
            entity.ReallyDirty = entity.Dirty;
            PaymentCheck persistedEntity = service.PaymentCheckModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Remote delete of a payment check with no result value.
        /// </summary>
        void IPaymentCheckService.Delete(PaymentCheck entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            service.PaymentCheckDelete(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
        }

        /// <summary>
        /// Remote add of a payment check; no ReallyDirty copy is made beforehand.
        /// </summary>
        PaymentCheck IPaymentCheckService.Add(PaymentCheck entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PaymentCheck persistedEntity = service.PaymentCheckAdd(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Returns the payment check with the given Id, or null when the remote lookup finds
        /// nothing.
        /// </summary>
        PaymentCheck IPaymentCheckService.ById(long Id)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            PaymentCheck persistedEntity = service.PaymentCheckById(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, Id
                );
            // ClearDirty is reached only when the lookup returned an entity.
            if (persistedEntity != null)
            {
                persistedEntity.ClearDirty();
            }
            return persistedEntity;
        }

        /// <summary>
        /// Initializes the payment check service remotely with the supplied user ID and no endpoint
        /// setup.
        /// </summary>
        void IPaymentCheckService.Init(long loggedinUserId)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.PaymentCheckInit(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, loggedinUserId);
        }

        #endregion

        #region IPoolService

        /// <summary>
        /// Exposes this provider as IPoolService; members of that interface are explicit
        /// implementations reachable only through this typed reference.
        /// </summary>
        public IPoolService PoolService
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Fetches all pools and returns the received list after calling ClearDirty on each one.
        /// </summary>
        List<Pool> IPoolService.GetAll()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Pool> entityList = service.PoolGetAll(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            // For a list of 5 pools this runs ClearDirty 5 times; the list itself is neither
            // copied nor reordered.
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Calls the remote PoolGetAllAndUpdateDBCopy operation and clears each returned pool in
        /// the same way as GetAll.
        /// </summary>
        List<Pool> IPoolService.GetAllAndUpdateDBCopy()
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            List<Pool> entityList = service.PoolGetAllAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName);
            entityList.ForEach(t => { t.ClearDirty(); });
            return entityList;
        }

        /// <summary>
        /// Sends a pool through the remote PoolModifyAndUpdateDBCopy operation after copying Dirty
        /// into ReallyDirty, then clears and returns the service's result.
        /// </summary>
        Pool IPoolService.ModifyAndUpdateDBCopy(Pool entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            // Sets ReallyDirty from Dirty right before sending, as in every Modify-style method in
            // this class.
            entity.ReallyDirty = entity.Dirty;
            Pool persistedEntity = service.PoolModifyAndUpdateDBCopy(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        /// <summary>
        /// Updates a pool remotely and returns the service's copy with its dirty state cleared. The
        /// argument object's flags are left as they were after the ReallyDirty copy.
        /// </summary>
        Pool IPoolService.Modify(Pool entity)
        {
            var service = GetMainModuleService(ConnectionSingleton.Instance.ActiveConnection);
            service.InitWithEndpoint(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, ConnectionSingleton.Instance.ActiveConnection.UserID, ConnectionSingleton.Instance.ActiveConnection.imageservice_endpoint_address);
            entity.ReallyDirty = entity.Dirty;
            Pool persistedEntity = service.PoolModify(ConnectionSingleton.Instance.ActiveConnection.SecurityToken, ConnectionSingleton.Instance.ActiveConnection.UserName, 
                entity);
            // A null result from PoolModify would throw here; no guard exists as it does in the
            // ById methods.
            persistedEntity.ClearDirty();
            return persistedEntity;
        }

        #endregion
    }
}
