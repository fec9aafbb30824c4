using System;
using System.Collections.Generic;
using System.Data.Entity;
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
    /// <summary>
    /// Repository for Document rows and their DocumentImages children, which are loaded with
    /// Include and kept in step with the parent on every write.
    /// </summary>
    public class DocumentRepository : IDocumentRepository
    {
        #region Private Members
        private IDBContext _dbContext;
        private long _loggedinUserId;
		#endregion Private Members
		public DocumentRepository(IDBContext dbContext)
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
		/// <summary>
		/// Child images are also marked clean so that a Modify made without any edit writes
		/// nothing.
		/// </summary>
		public List<Document> GetAll()
        {
			var table = (_dbContext.Documents.Include("DocumentImages")).ToList();
			foreach (var item in table)
			{
				item.Dirty = false;
				foreach(var childItemContainedDocumentImages in item.DocumentImages)
				{
					childItemContainedDocumentImages.Dirty = false;
				}
			}
			return table;
		}
		/// <summary>
		/// Saves the parent when dirty, then, unless SkipSaveDocumentImages is set, reconciles the
		/// children. An image in both the database and the entity is updated when dirty. An image
		/// only in the database is deleted unless PreventChildDeletes is set. An image only in the
		/// entity is added.
		/// </summary>
		public void Modify(Document entity)
		{
			var currentDateTime = _dbContext.GetCurrentDateTime();
			var DBSynch = entity.DBSynch;
			if (DBSynch == null)
			{
				// DocumentImages must be included, because the child reconciliation below walks
				// DBSynch.DocumentImages as the database state.
				DBSynch = _dbContext.Documents.Include("DocumentImages").First(t => t.Id == entity.Id);
			}
			else if (_dbContext.Documents.Local.Any(e => e.Id == entity.Id) == false)
			{
				// The DBSynch contains what was in the db at the time of the user's load.
				// We need to attach it so that EF knows about what the object was originally. This 
				// avoids the multi user concurrency conflict issue.
				// If you later load the DBSynch that will actually be the object you just attached ...
				// This is fine because it has what was pulled from the DB at the point of the DBSync.
				// After you attach it, the EF change context knows about the pre-edited object and 
				// can therefore can detect concurrent changes by other users.
				_dbContext.Documents.Attach(DBSynch);
			}
			else
			{
				// The Entity we are trying to update is already in the context, so we can 
				// just load it.
				DBSynch = _dbContext.Documents.Include("DocumentImages").First(t => t.Id == entity.Id);
			}

			if (((entity.ReallyDirty == null) &&
				(entity.Dirty == true)) ||
				((entity.ReallyDirty != null) &&
				(entity.ReallyDirty.Value == true)))
			{
				entity.ModifyByUserId = _loggedinUserId;
				entity.ModifyDate = _dbContext.GetCurrentDateTime();

				if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = (DateTime)entity.ModifyDate;
				if (entity.CreateByUserId == 0) entity.CreateByUserId = (long)entity.ModifyByUserId;

				entity.Dirty = false;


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

				// The parent audit reads DBSynch before this copy overwrites it; the children are
				// handled separately below.
				_dbContext.Entry(DBSynch).CurrentValues.SetValues(entity);
			}

			if (entity.SkipSaveDocumentImages == false)
			{
				// The snapshot list is taken before any Remove or Add, because changing
				// DBSynch.DocumentImages while enumerating it would throw.
				var DocumentImagesToBeDeleted = DBSynch.DocumentImages.ToList();

				foreach (var DocumentImageInDB in DocumentImagesToBeDeleted)
				{
					// SingleOrDefault throws if the entity holds two images with the same id.
					var DocumentImage = entity.DocumentImages.SingleOrDefault(i => i.Id == DocumentImageInDB.Id);
					if (DocumentImage != null)
					{
						// The Entity we are trying to update is already in the context
						if (DocumentImage.ReallyDirty != null)
						{
							// We have an override of Dirty. This may happen if there is a property in the user edited object that 
							// is, say, not displayed on the screen but the user object has changed it so we want to save it. For example, 
							// last user who updated ... its not bound on the page, but we need (for legit auditing purposes) it saved with 
							// the last user to have updated it.
							if (DocumentImage.ReallyDirty == false) continue;
						}
						else
						{
							// The entity was not said to be reallyDirty, so we use Dirty to make our decision.
							if (DocumentImage.Dirty == false) continue;
						}


						DocumentImage.ModifyByUserId = _loggedinUserId;
						DocumentImage.ModifyDate = currentDateTime;


						// The same fallback as for the parent: an unset create stamp takes the
						// modify stamp.
						if (DocumentImage.CreateDate == DateTime.MinValue) DocumentImage.CreateDate = (DateTime)DocumentImage.ModifyDate;
						if (DocumentImage.CreateByUserId == 0) DocumentImage.CreateByUserId = (long)DocumentImage.ModifyByUserId;

						DocumentImage.Dirty = false;

							if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImage.GetType()).Name) == true)
							{
								var auditForSave = new Audit
								{
									TableId = DocumentImage.Id,
									TableName = ObjectContext.GetObjectType(DocumentImage.GetType()).Name,
									Action = "Modified",
									CreateByUserId = _loggedinUserId,
									CreateDate = currentDateTime,
									ModifyByUserId = _loggedinUserId,
									ModifyDate = currentDateTime,
									NewValue = FastSerialize.SerializeObject(DocumentImage, ObjectContext.GetObjectType(DocumentImage.GetType()).Name, TypeAccessor.Create(DocumentImage.GetType())),
									OldValue = FastSerialize.SerializeObject(DocumentImageInDB, ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name, TypeAccessor.Create(DocumentImageInDB.GetType()))
								};
								_dbContext.Audits.Add(auditForSave);
							}


							// Copies the edited child onto the tracked database child, whose
							// OldValue was serialised just above.
							_dbContext.Entry(DocumentImageInDB).CurrentValues.SetValues(DocumentImage);
					}
					else if(entity.PreventChildDeletes == false)
					{

					// The DocumentImage is not there, so we need to mark it for deletion.
					_dbContext.DocumentImages.Remove(DocumentImageInDB);

							if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name) == true)
							{
								var auditForSave = new Audit
								{
									TableId = DocumentImageInDB.Id,
									TableName = ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name,
									Action = "Deleted",
									CreateByUserId = _loggedinUserId,
									CreateDate = currentDateTime,
									ModifyByUserId = _loggedinUserId,
									ModifyDate = currentDateTime,
									OldValue = FastSerialize.SerializeObject(DocumentImageInDB, ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name, TypeAccessor.Create(DocumentImageInDB.GetType()))
								};
								_dbContext.Audits.Add(auditForSave);
							}
					}
				}

				#region For the ONES added by user
				// Any child whose id is not in the database snapshot counts as new. A new child
				// normally has id 0; an id that is not 0 and is not found is also treated as new.
				var DocumentImagesHavePKPropertyAndAreWaitingtobeAdded = entity.DocumentImages;

				foreach (var DocumentImage in DocumentImagesHavePKPropertyAndAreWaitingtobeAdded)
				{
					bool found = DocumentImagesToBeDeleted.Any(i => i.Id == DocumentImage.Id);

						// New children always get fresh create and modify stamps, whatever values
						// they carried.
						if (found == false)
						{
							DocumentImage.ModifyByUserId = _loggedinUserId;
							DocumentImage.ModifyDate = currentDateTime;
							DocumentImage.CreateDate = (DateTime)DocumentImage.ModifyDate;
							DocumentImage.CreateByUserId = (long)DocumentImage.ModifyByUserId;

							DocumentImage.Dirty = false;

							if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImage.GetType()).Name) == true)
							{
								var auditForSave = new Audit
								{
									NeedToSave = DocumentImage,
									TableId = DocumentImage.Id,
									TableName = ObjectContext.GetObjectType(DocumentImage.GetType()).Name,
									Action = "Added",
									CreateByUserId = _loggedinUserId,
									CreateDate = currentDateTime,
									ModifyByUserId = _loggedinUserId,
									ModifyDate = currentDateTime,
									NewValue = FastSerialize.SerializeObject(DocumentImage, ObjectContext.GetObjectType(DocumentImage.GetType()).Name, TypeAccessor.Create(DocumentImage.GetType()))
								};
								_dbContext.NeedToSaveAudits.Add(auditForSave);
							}

							//So this will attach the children to the DBSync.
							//But the audit record will not be attached. Its saved ok by itself because it remains part of the object graph unlike 
							//a BPO.
							DBSynch.DocumentImages.Add(DocumentImage);
					}

				}
                #endregion For the ONES added by user
            }
        }
		/// <summary>
		/// Children are included so EF tracks them when the parent is removed. Only the parent gets
		/// an audit entry, from the caller's copy.
		/// </summary>
		public void Delete(Document entity)
		{
            var _tobeRemoved = _dbContext.Documents.Include("DocumentImages").First(t => t.Id == entity.Id);
			_dbContext.Documents.Remove(_tobeRemoved);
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
		/// <summary>
		/// Children are stamped and audited before the parent is added. Adding the parent adds the
		/// whole graph. The audits are deferred through NeedToSaveAudits because no ids exist until
		/// the save.
		/// </summary>
		public void Add(Document entity)
		{
			DateTime currentDateTime = _dbContext.GetCurrentDateTime();
			entity.CreateByUserId = _loggedinUserId;
			entity.CreateDate = currentDateTime;
			entity.ModifyByUserId = _loggedinUserId;
			entity.ModifyDate = entity.CreateDate;
			entity.Dirty = false;

			foreach (var childItem in entity.DocumentImages)
			{
				childItem.ModifyByUserId = _loggedinUserId;
				childItem.ModifyDate = currentDateTime;
				childItem.CreateDate = (DateTime)childItem.ModifyDate;
				childItem.CreateByUserId = (long)childItem.ModifyByUserId;
				childItem.Dirty = false;

					if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(childItem.GetType()).Name) == true)
					{
						var auditForSave = new Audit
						{
							NeedToSave = childItem,
							TableId = childItem.Id,
							TableName = ObjectContext.GetObjectType(childItem.GetType()).Name,
							Action = "Added",
							CreateByUserId = _loggedinUserId,
							CreateDate = currentDateTime,
							ModifyByUserId = _loggedinUserId,
							ModifyDate = currentDateTime,
							NewValue = FastSerialize.SerializeObject(childItem, ObjectContext.GetObjectType(childItem.GetType()).Name, TypeAccessor.Create(childItem.GetType()))
						};
						_dbContext.NeedToSaveAudits.Add(auditForSave);
					}
			}



			_dbContext.Documents.Add(entity);

					if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) == true)
					{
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

		/// <summary>
		/// Returns null for a missing id. The parent and every child are marked clean before the
		/// DBSynch snapshot is taken.
		/// </summary>
		public Document ById(Int64 Id)
		{
            var Document = _dbContext.Documents.Include("DocumentImages").FirstOrDefault(t => t.Id == Id);
            if (Document != null) Document.Dirty = false;
            else return null; 

			foreach(var childItemContainedDocumentImages in Document.DocumentImages)
			{
				childItemContainedDocumentImages.Dirty = false;
			}

			Document.UpdateDBCopy();
			return Document;
		}


        /// <summary>
        /// A dirty read of the document and its images. The commit in finally also runs after a
        /// rollback.
        /// </summary>
        public Document ByIdWithNoLock(Int64 id)
        {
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
