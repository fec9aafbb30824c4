/*
 * Stages GLNumber records and their audit entries in a shared database context, to be committed
 * later through UnitofWork. The record has no child collection, so Modify only copies the changed
 * scalar values onto the tracked database copy. Reads clear the Dirty flag so that Modify does not
 * treat freshly loaded records as changed. Init should run before any write, because each stamp
 * and audit row carries _loggedinUserId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using System.Data.Entity.Infrastructure;
using System.Transactions;
using System.Data.Entity.Core.Objects;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
namespace Jury.Infrastructure.Repositories
{
/// <summary>
/// The user id set by Init belongs to the instance and is used on every later write, and it stays 0
/// until Init is called.
/// </summary>
public class GLNumberRepository :IGLNumberRepository
    {
        private IDBContext _dbContext;
        private long _loggedinUserId = 0;
		public GLNumberRepository(IDBContext dbContext) 
        {
			_dbContext = dbContext;
        }
		public IUnitofWork UnitofWork { get{ return _dbContext;}}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
		}
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
		//Read all
		public List<GLNumber> GetAll( )
		{
			// Each loaded record has its Dirty flag cleared, so a record passed back to Modify
			// unchanged is skipped.
			var _list = _dbContext.GLNumbers.ToList();
			foreach(var item in _list)
			{
			    item.Dirty = false;
			}
			return _list;
		}
        /// <summary>
        /// Uses the same three-way lookup as the other repositories: it queries when no DBSynch
        /// copy exists, attaches DBSynch when the context is not tracking that Id, and otherwise
        /// queries to get the tracked instance.
        /// </summary>
        public void Modify(GLNumber entity)
        {
            DateTime currentTime = _dbContext.GetCurrentDateTime();

            GLNumber currentDBRecord = entity.DBSynch;

            if (currentDBRecord == null)
            {
                // First throws InvalidOperationException when the Id does not exist, so Modify
                // never inserts a record.
                currentDBRecord = _dbContext.GLNumbers.First(t => t.Id == entity.Id);
            }
            else if (_dbContext.GLNumbers.Local.Any(e => e.Id == entity.Id) == false)
            {
                //current DB Copy is not null, the record has already been queried  //so do not search it again loading it enfinitum
                //The record was not loaded by the ORM but has been loaded from the db sinceentity.DBSynch is not null
                //so we just have to attach it to the data context
               
                _dbContext.GLNumbers.Attach(currentDBRecord);

            }
            else
            {
                // Record has been loaded into memory so we can search it in the ORM
                currentDBRecord = _dbContext.GLNumbers.First(t => t.Id == entity.Id);
            }

            // ReallyDirty wins whenever it has a value. For example, ReallyDirty false with Dirty
            // true leaves the record unchanged and writes no audit row.
            if (!entity.ReallyDirty.HasValue && entity.Dirty || entity.ReallyDirty.HasValue && entity.ReallyDirty.Value == true)
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }

                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }

                entity.Dirty = false; //this does not get mapped

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // OldValue serializes DBSynch when the caller holds it, and otherwise the
                    // loaded record, before SetValues below overwrites that record.
                    Domain.Entities.Audit audit = new Domain.Entities.Audit
                    {
                        TableId = entity.Id, 
                        TableName =  ObjectContext.GetObjectType(entity.GetType()).Name, 
                        Action = "Modified", 
                        CreateByUserId = _loggedinUserId, 
                        CreateDate = currentTime, 
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentTime,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? currentDBRecord, ObjectContext.GetObjectType(currentDBRecord.GetType()).Name, TypeAccessor.Create(currentDBRecord.GetType()))
                    };

                    _dbContext.Audits.Add(audit);
                }

                // Copies only scalar values onto the tracked record, and the context marks the
                // changed ones as modified for the next save.
                _dbContext.Entry(currentDBRecord).CurrentValues.SetValues(entity);
            }          

		}
		public void Delete(GLNumber entity)
		{ 
			 // First throws when no row has this Id. The audit below serializes the entity the
			 // caller passed in, not this loaded record.
			 GLNumber currentDBRecord = _dbContext.GLNumbers.First(t => t.Id == entity.Id);
			_dbContext.GLNumbers.Remove(currentDBRecord); 
			//Audit
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
			{
			    DateTime currentTime = _dbContext.GetCurrentDateTime();
			    Domain.Entities.Audit audit = new Domain.Entities.Audit
				{
										TableId = entity.Id, 
					TableName =  ObjectContext.GetObjectType(entity.GetType()).Name, 
					Action = "Deleted", 
					CreateByUserId=_loggedinUserId,
					CreateDate= currentTime,
					ModifyByUserId= _loggedinUserId,
					ModifyDate= currentTime,
					OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
				};
		
				_dbContext.Audits.Add(audit);
			}
		}
		// Add entity into saving basket
		public  void Add(GLNumber entity)
		{
            // The same timestamp fills the create fields, the modify fields and the audit row. Any
            // create values the caller set are overwritten.
            DateTime currentTime = _dbContext.GetCurrentDateTime();

			entity.CreateByUserId=_loggedinUserId;
			entity.CreateDate= currentTime;
			entity.ModifyByUserId=_loggedinUserId;
			entity.ModifyDate=entity.CreateDate;
			entity.Dirty = false;
			 
            
			_dbContext.GLNumbers.Add(entity);
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
			{
					var audit = new Domain.Entities.Audit
					{
						NeedToSave=entity
						, TableId = entity.Id, TableName = ObjectContext.GetObjectType(entity.GetType()).Name, Action = "Added"
						, ModifyDate=currentTime
						, ModifyByUserId=_loggedinUserId
						, CreateDate=currentTime
						, CreateByUserId=_loggedinUserId
						, NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
					};
					// Audits for added rows go into NeedToSaveAudits, with NeedToSave pointing at
					// the new record, and not into Audits.
					_dbContext.NeedToSaveAudits.Add(audit);
			}
            
		
		}
		public GLNumber ById(long Id)
		{
			// Returns null when no row matches, so callers must check for null before using the
			// record.
			GLNumber _record = _dbContext.GLNumbers.FirstOrDefault(t => t.Id == Id);
            if (_record != null)
                _record.Dirty = false;
            else
                return null;

            // Called only after Dirty is cleared, so that a later Modify can compare against this
            // loaded state.
            _record.UpdateDBCopy();

			return _record;
		}
		public GLNumber ByIdWithNoLock(long id)
		{
			// The read runs inside a ReadUncommitted transaction scope, so rows that other
			// transactions have not yet committed can be returned. An exception is rethrown after
			// the rollback call.
			TransactionScope scope = _dbContext.BeginTransaction( System.Transactions.IsolationLevel.ReadUncommitted);
			try
			{
				return ById(id);
			}
			catch(Exception )
			{
				_dbContext.RollBackTransaction(scope);
				throw;
			}
			finally
			{
				_dbContext.CommitTransaction(scope);
			}
		}
    }
}
