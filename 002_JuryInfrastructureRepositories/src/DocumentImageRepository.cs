/*
 * Stages DocumentImage reads, inserts, updates and deletes in an IDBContext that also serves as
 * the unit of work, and no method here calls a save itself. Init sets the user id that is stamped
 * on entities and audit rows. Until Init is called, that id stays 0. Reads clear Dirty so that
 * loaded rows count as unchanged. Modify compares the edited entity with a DBSynch snapshot and
 * copies its values onto a tracked instance. Each write builds an Audit row only when
 * NeedToAuditTable accepts the entity's runtime type name.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;


namespace Jury.Infrastructure.Repositories
{
    public class DocumentImageRepository : IDocumentImageRepository
    {
        #region Private Members
        private IDBContext _dbContext;
        /// <summary>
        /// Set only by Init, so it is 0 until then.
        /// </summary>
        private long _loggedinUserId;
		#endregion Private Members
		public DocumentImageRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork
        {
            get{return _dbContext;}
        }
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

		public DateTime GetCurrentDateTime()
		{
			return _dbContext.GetCurrentDateTime();
		}
		public List<DocumentImage> GetAll()
        {
			// No UpdateDBCopy call here, unlike ById.
			var table = (_dbContext.DocumentImages).ToList();
			foreach (var item in table)
			{
				item.Dirty = false;
			}
			return table;
		}
		public void Modify(DocumentImage entity)
		{
			var currentDateTime = _dbContext.GetCurrentDateTime();
			// There are three cases. With no snapshot, the tracked row is queried. With a snapshot
			// that the context does not yet track, the snapshot is attached. When the row is
			// already tracked, that instance is reused, since attaching a second instance with the
			// same key would fail in EF.
			var DBSynch = entity.DBSynch;
			if (DBSynch == null)
			{
				// First throws if no row has this Id.
				DBSynch = _dbContext.DocumentImages.First(t => t.Id == entity.Id);
			}
			else if (_dbContext.DocumentImages.Local.Any(e => e.Id == entity.Id) == false)
			{
				// The DBSynch contains what was in the db at the time of the user's load.
				// We need to attach it so that EF knows about what the object was originally. This 
				// avoids the multi user concurrency conflict issue.
				// If you later load the DBSynch that will actually be the object you just attached ...
				// This is fine because it has what was pulled from the DB at the point of the DBSync.
				// After you attach it, the EF change context knows about the pre-edited object and 
				// can therefore can detect concurrent changes by other users.
				_dbContext.DocumentImages.Attach(DBSynch);
			}
			else
			{
				// The Entity we are trying to update is already in the context, so we can 
				// just load it.
				DBSynch = _dbContext.DocumentImages.First(t => t.Id == entity.Id);
			}

			// ReallyDirty overrides Dirty when set. For example, ReallyDirty=false with Dirty=true
			// skips the update, while ReallyDirty=null with Dirty=true saves. A skipped entity
			// gets no stamps, no audit and no value copy.
			if (((entity.ReallyDirty == null) &&
				(entity.Dirty == true)) ||
				((entity.ReallyDirty != null) &&
				(entity.ReallyDirty.Value == true)))
			{
				entity.ModifyByUserId = _loggedinUserId;
				entity.ModifyDate = _dbContext.GetCurrentDateTime();

				// Creation fields are filled only while they still hold defaults, so a set
				// CreateDate or CreateByUserId is kept.
				if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = (DateTime)entity.ModifyDate;
				if (entity.CreateByUserId == 0) entity.CreateByUserId = (long)entity.ModifyByUserId;

				entity.Dirty = false;


					// OldValue prefers the entity's own DBSynch snapshot and falls back to the row
					// resolved above. NewValue already holds the new ModifyDate and
					// ModifyByUserId.
					if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) == true)
					{
						var auditForSave = new Audit
						{
							TableId = entity.Id,
							TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
							Action = "Modified",
							CreateByUserId = _loggedinUserId,
							CreateDate = currentDateTime,
							ModifyByUserId = _loggedinUserId,
							ModifyDate = currentDateTime,
							NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
							OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? DBSynch, ObjectContext.GetObjectType(DBSynch.GetType()).Name, TypeAccessor.Create(DBSynch.GetType()))
						};
						_dbContext.Audits.Add(auditForSave);
					}

				// Copies the entity's scalar values onto the tracked DBSynch instance, so EF marks
				// changes against its original values. The passed entity itself is never attached.
				_dbContext.Entry(DBSynch).CurrentValues.SetValues(entity);
			}
		}
		public void Delete(DocumentImage entity)
		{
            // The tracked row is removed, but the audit's OldValue serializes the caller's entity
            // rather than this loaded row.
            var _tobeRemoved = _dbContext.DocumentImages.First(t => t.Id == entity.Id);
			_dbContext.DocumentImages.Remove(_tobeRemoved);
					if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) == true)
					{
						var currentDateTime = _dbContext.GetCurrentDateTime();
						var auditForSave = new Audit
						{
							TableId = entity.Id,
							TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
							Action = "Deleted",
							CreateByUserId = _loggedinUserId,
							CreateDate = currentDateTime,
							ModifyByUserId = _loggedinUserId,
							ModifyDate = currentDateTime,
							OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
						};
						_dbContext.Audits.Add(auditForSave);
                    }
				}
		public void Add(DocumentImage entity)
		{
			DateTime currentDateTime = _dbContext.GetCurrentDateTime();
			entity.CreateByUserId = _loggedinUserId;
			entity.CreateDate = currentDateTime;
			entity.ModifyByUserId = _loggedinUserId;
			// On insert, ModifyDate equals CreateDate.
			entity.ModifyDate = entity.CreateDate;
			entity.Dirty = false;

            _dbContext.DocumentImages.Add(entity);


					if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) == true)
					{
						// Unlike Modified and Deleted audits, Added audits go to NeedToSaveAudits
						// and carry the entity in NeedToSave. TableId takes whatever Id the entity
						// holds before any save.
						var auditForSave = new Audit
						{
							NeedToSave = entity,
							TableId = entity.Id,
							TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
							Action = "Added",
							CreateByUserId = _loggedinUserId,
							CreateDate = currentDateTime,
							ModifyByUserId = _loggedinUserId,
							ModifyDate = currentDateTime,
							NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
						};
						_dbContext.NeedToSaveAudits.Add(auditForSave);
					}
		}

		public DocumentImage ById(Int64 Id)
		{
            // Returns null when no row matches. Otherwise Dirty is cleared and UpdateDBCopy is
            // called on the found entity.
            var DocumentImage = _dbContext.DocumentImages.FirstOrDefault(t => t.Id == Id);
            if (DocumentImage != null) DocumentImage.Dirty = false;
            else return null; 

			DocumentImage.UpdateDBCopy();
			return DocumentImage;
		}


        public DocumentImage ByIdWithNoLock(Int64 id)
        {
            // Runs ById inside a read-uncommitted transaction scope from the context. On an
            // exception, the scope is rolled back and the exception is rethrown.
            TransactionScope transactionScope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return this.ById(id);
            }
            catch (System.Exception)
            {
                _dbContext.RollBackTransaction(transactionScope);
                throw;
            }
			finally
			{
				_dbContext.CommitTransaction(transactionScope);
			}
		}
    }
}
