/*
 * Handles Note rows through the shared IDBContext: it loads them, stages inserts, edits and
 * deletes, and adds an Audit entry per change whenever NeedToAuditTable accepts the entity's
 * table. No method here saves, so everything stays pending in the context returned by UnitofWork.
 * The user id given to Init is what Add, Modify and Delete stamp, so Init is expected before
 * those. Reads reset Dirty, and Modify copies an entity onto its tracked row only when the change
 * flags say so.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using Jury.Infrastructure;
using Jury.Domain.Repositories;
using Jury.Infrastructure.DBContext;
using System.Transactions;

namespace Jury.Infrastructure.Repositories
{
    public class NoteRepository : INoteRepository
    {
        private Jury.Infrastructure.DBContext.IDBContext _dbContext;
        /// <summary>
        /// Defaults to 0 until Init sets it, and 0 is then recorded as the user of any change.
        /// </summary>
        private long _loggedinUserId;
        public NoteRepository(Jury.Infrastructure.DBContext.IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// Exposes the context directly, so committing it commits all changes and audits staged
        /// here.
        /// </summary>
        public IUnitofWork UnitofWork
        {
           get { return _dbContext; }
        }
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }		
		
        public List<Note> GetAll()
        {
            // Resets Dirty on every row read so that Modify treats them as unchanged until marked
            // again.
            var resultDB = _dbContext.Notes.ToList();
            foreach (var item in resultDB)
            {
				item.Dirty = false;
				
            }
             return resultDB;
        }
		
 		
		
        public void Modify(Note entity)
        {
            var currentElemenetDateTime = _dbContext.GetCurrentDateTime();
            // Starts from the entity's DBSynch snapshot; without one, the row is loaded by Id and
            // First throws if none exists.
            var dbCopy = entity.DBSynch;

            if (entity.DBSynch == null)
            {
                dbCopy = _dbContext.Notes.First(t => t.Id == entity.Id);
            }
            else
            {
                // The snapshot is attached only when nothing with this Id is tracked, because
                // Entity Framework rejects a second tracked instance with the same key; otherwise
                // the tracked row is used.
                if (!_dbContext.Notes.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.Notes.Attach(dbCopy);
                }
                else
                {
                    dbCopy = _dbContext.Notes.First(t => t.Id == entity.Id);
                }
            } 			

            // ReallyDirty takes precedence whenever it has a value, and Dirty matters only when it
            // is null. For example, ReallyDirty false and Dirty true skip the update entirely.
            if (!entity.ReallyDirty.HasValue && entity.Dirty == true ||
                entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)
            { 
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Supplies creation data when absent: CreateDate null or DateTime.MinValue takes
                // the ModifyDate just set, and CreateByUserId 0 takes the current user.
                if (entity.CreateDate == null || entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
                // GetObjectType returns the entity class behind an Entity Framework proxy, so
                // auditing is decided and recorded by that class name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = currentElemenetDateTime;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = currentElemenetDateTime;
                    audit.NewValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                    // Old state is taken from DBSynch, or from dbCopy when DBSynch is null. It
                    // must be serialized before SetValues below overwrites dbCopy.
                    audit.OldValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? dbCopy,ObjectContext.GetObjectType(dbCopy.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(dbCopy.GetType()));
                    _dbContext.Audits.Add(audit);
                }

                // Transfers the entity's current values onto the tracked row as a pending update.
                _dbContext.Entry(dbCopy).CurrentValues.SetValues(entity);
				
				
				
            }
        }
        public void Delete(Note entity)
        {
            // Finds the tracked row by Id, and First throws if absent, then removes it; the audit
            // records the caller's entity as OldValue.
            var dbElement = _dbContext.Notes.First(t => t.Id == entity.Id);
            _dbContext.Notes.Remove(dbElement);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                var currentDateTime = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                audit.OldValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);
            }
        }
        /// <summary>
        /// Sets creator and modifier to the current user with a single timestamp, so the create and
        /// modify dates match.
        /// </summary>
        public void Add(Note entity)
        {
            var currentElemenetDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate =  currentElemenetDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
			
            _dbContext.Notes.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit1 = new Audit();
                // Queues the audit in NeedToSaveAudits, linked to the new entity via NeedToSave,
                // rather than adding it to Audits.
                audit1.NeedToSave = entity;
                audit1.TableId = entity.Id;
                audit1.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit1.Action = "Added";
                audit1.CreateByUserId = _loggedinUserId;
                audit1.CreateDate = currentElemenetDateTime;
                audit1.ModifyByUserId =_loggedinUserId;
                audit1.ModifyDate =currentElemenetDateTime;
                audit1.NewValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(audit1);
            }
			
			
        }
        public Note ById(long Id)
        {
            // Returns null when the Id matches nothing; otherwise it clears Dirty and calls
            // UpdateDBCopy before returning the row.
            var resultDB = _dbContext.Notes.Where(t=>t.Id == Id).FirstOrDefault();
			if(resultDB != null)
			{
				resultDB.Dirty = false;
			}
			else
			{
				return null;
			}
			resultDB.UpdateDBCopy();
            return resultDB;
        }
		
		public Note ByIdWithNoLock(long id)
        {
			// Executes ById under a read-uncommitted transaction from the context; an exception
			// rolls it back and is rethrown.
			var _transaction = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
               return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(_transaction);
				throw;   
            }
            finally
            {
                _dbContext.CommitTransaction(_transaction);
            }
        }
    }
}
