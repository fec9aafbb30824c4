/*
 * Stages reads, inserts, edits and deletes of LookupList rows through the shared IDBContext,
 * adding an Audit record for each change when NeedToAuditTable returns true for the entity's
 * table. Nothing here calls save: all work waits in the context that UnitofWork returns. Init
 * supplies the user id that Add, Modify and Delete write into the creator, modifier and audit
 * fields, so it has to come first. Loaded rows start with Dirty cleared, and Modify only pushes an
 * entity onto the tracked row when its flags mark it changed.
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
    public class LookupListRepository : ILookupListRepository
    {
        private Jury.Infrastructure.DBContext.IDBContext _dbContext;
        /// <summary>
        /// Holds 0 until Init runs, and that 0 would be written as the user on any earlier change.
        /// </summary>
        private long _loggedinUserId;
        public LookupListRepository(Jury.Infrastructure.DBContext.IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// Returns the context object itself, so a commit through this property saves everything
        /// staged by these methods.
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
		
        public List<LookupList> GetAll()
        {
            // Clears Dirty on each loaded row so that a later Modify skips it unless the caller
            // flags it again.
            var resultDB = _dbContext.LookupLists.ToList();
            foreach (var item in resultDB)
            {
				item.Dirty = false;
				
            }
             return resultDB;
        }
		
 		
		
        public void Modify(LookupList entity)
        {
            var currentElemenetDateTime = _dbContext.GetCurrentDateTime();
            // The target row is the DBSynch snapshot when one exists, otherwise the row fetched by
            // Id; First throws if that Id is absent.
            var dbCopy = entity.DBSynch;

            if (entity.DBSynch == null)
            {
                dbCopy = _dbContext.LookupLists.First(t => t.Id == entity.Id);
            }
            else
            {
                // Attaches the snapshot only if no entity with this Id is tracked yet. Entity
                // Framework throws on a second instance with the same key, so the tracked instance
                // is reused instead.
                if (!_dbContext.LookupLists.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.LookupLists.Attach(dbCopy);
                }
                else
                {
                    dbCopy = _dbContext.LookupLists.First(t => t.Id == entity.Id);
                }
            } 			

            // A set ReallyDirty overrides Dirty. For example, ReallyDirty true updates whatever
            // Dirty says, ReallyDirty false never updates, and with ReallyDirty null the result
            // follows Dirty.
            if (!entity.ReallyDirty.HasValue && entity.Dirty == true ||
                entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)
            { 
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Fills in missing creation data: CreateDate that is null or DateTime.MinValue
                // becomes the new ModifyDate, and CreateByUserId 0 becomes the current user.
                if (entity.CreateDate == null || entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
                // GetObjectType unwraps Entity Framework proxies, so the table name checked and
                // stored is the entity class name.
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
                    // Serializes the old state from DBSynch if set, else from dbCopy, naming it by
                    // dbCopy's type. It has to run before SetValues below replaces dbCopy's
                    // values.
                    audit.OldValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? dbCopy,ObjectContext.GetObjectType(dbCopy.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(dbCopy.GetType()));
                    _dbContext.Audits.Add(audit);
                }

                // Writes the entity's values into the tracked row, leaving the update pending in
                // the context.
                _dbContext.Entry(dbCopy).CurrentValues.SetValues(entity);
				
				
				
            }
        }
        public void Delete(LookupList entity)
        {
            // The row to remove is loaded by Id and First throws if it is missing, while OldValue
            // is serialized from the entity the caller passed.
            var dbElement = _dbContext.LookupLists.First(t => t.Id == entity.Id);
            _dbContext.LookupLists.Remove(dbElement);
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
        /// One timestamp and the current user fill both the create and the modify fields, so a new
        /// row has equal CreateDate and ModifyDate.
        /// </summary>
        public void Add(LookupList entity)
        {
            var currentElemenetDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate =  currentElemenetDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
			
            _dbContext.LookupLists.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit1 = new Audit();
                // This audit is queued in NeedToSaveAudits with the entity linked through
                // NeedToSave, not added to Audits as in Modify and Delete.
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
        public LookupList ById(long Id)
        {
            // Gives null for an unknown Id; a found row has Dirty cleared and UpdateDBCopy called
            // before it is returned.
            var resultDB = _dbContext.LookupLists.Where(t=>t.Id == Id).FirstOrDefault();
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
		
		public LookupList ByIdWithNoLock(long id)
        {
			// Wraps ById in a read-uncommitted transaction from the context, rolling it back and
			// rethrowing if ById throws.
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
