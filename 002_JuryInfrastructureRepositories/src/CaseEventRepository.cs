/*
 * Gives create, read, update and delete access to CaseEvent rows through an IDBContext, stamping
 * user ids and times and adding Audit rows for tables the context marks as audited. Init must run
 * before writes so the stamps carry the acting user rather than 0. GetAll and ById clear Dirty,
 * and ById calls UpdateDBCopy; Modify uses DBSynch as its update target when present. Modify
 * captures the audit's old value before stamping the entity, so the logged old state is taken
 * before any of this method's own changes. No save happens here; the context, also returned as
 * UnitofWork, holds the pending work.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Jury.Infrastructure;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Repositories;

namespace Jury.Infrastructure.Repositories
{
    public class CaseEventRepository : ICaseEventRepository
    {
        /// <summary>
        /// Context used for queries, tracking and audit entries, and returned as the unit of work.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Acting user id from Init; remains 0 otherwise, which Modify then also writes into empty
        /// create fields.
        /// </summary>
        private long _loggedinUserId;
    
        public CaseEventRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
    
        public IUnitofWork UnitofWork 
        {
            get
            {
                return _dbContext;
            }
        }

        public void Init(long loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
    
        //Get all CaseEvent from the database
        public List<CaseEvent> GetAll()
        {
            // Pulls all CaseEvent rows and resets Dirty on each before returning the list.
            var caseEvents = _dbContext.CaseEvents.ToList();
            foreach (var caseEvent in caseEvents)
            {
                caseEvent.Dirty = false;
            }
            return caseEvents;
        }
    
        //Save modified CaseEvent back to the database
        public void Modify(CaseEvent entity)
        {
            // Audit dates use this value; the entity's ModifyDate is taken from a later call.
            DateTime lastModifyDate = _dbContext.GetCurrentDateTime();
            var currentCaseEvent = entity.DBSynch;
            if (currentCaseEvent == null)
            {
                // With no DBSynch the row comes from the database by Id, and First throws if it
                // does not exist.
                currentCaseEvent = _dbContext.CaseEvents.First(t => t.Id == entity.Id);
            }
            else
            {
                // Attach only when no CaseEvent with this Id is tracked yet, since Entity
                // Framework rejects a second tracked instance with the same key; otherwise the
                // tracked instance is used.
                if (!_dbContext.CaseEvents.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.CaseEvents.Attach(currentCaseEvent);
                }
                else
                {
                    currentCaseEvent = _dbContext.CaseEvents.First(t => t.Id == entity.Id);
                }
    
            }
            
            // Captured before the dirty check: DBSynch when present, otherwise the tracked row,
            // and used as the audit's OldValue.
            var oldCaseEvent = entity.DBSynch ?? currentCaseEvent;
            // A non-null ReallyDirty decides whether to update; with ReallyDirty null, Dirty
            // decides. ReallyDirty false skips even when Dirty is true.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {   // Only update if Dirty flag is set
                    entity.ModifyByUserId = _loggedinUserId;
                    entity.ModifyDate = _dbContext.GetCurrentDateTime();
    
                    // Create fields still at DateTime.MinValue or 0 are filled from the modify
                    // fields just set, so a row never keeps an empty creation stamp after Modify.
                    if (entity.CreateDate == DateTime.MinValue)
                    {
                        entity.CreateDate = entity.ModifyDate.Value;
                    }
                    if (entity.CreateByUserId == 0)
                    {
                        entity.CreateByUserId = entity.ModifyByUserId.Value;
                    }
                    entity.Dirty = false;
    
                    // Name comes from GetObjectType so proxies map back to CaseEvent for both the
                    // check and the logged TableName.
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                    {
                        // add to auditlogs
                        var auditLog = new Audit
                        {
                            TableId = entity.Id,
                            TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                            Action = "Modified",
                            CreateByUserId = _loggedinUserId,
                            CreateDate = lastModifyDate,
                            ModifyByUserId = _loggedinUserId,
                            ModifyDate = lastModifyDate,
                            NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType())),
                            OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(oldCaseEvent, ObjectContext.GetObjectType(oldCaseEvent.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(oldCaseEvent.GetType())),
                        };
                        // Modify audits go straight into Audits with both old and new serialized
                        // values.
                        _dbContext.Audits.Add(auditLog);
                    }
                    // Copies the incoming values onto the tracked row; the context records changed
                    // columns from this.
                    _dbContext.Entry(currentCaseEvent).CurrentValues.SetValues(entity);
                
            }           
        }
    
        //Delete CaseEvent in the database
        public void Delete(CaseEvent entity)
        {
            // Looks up the tracked instance by Id so that instance is removed; throws if the Id is
            // unknown.
            var caseEvent = _dbContext.CaseEvents.First(t => t.Id == entity.Id);
            
        
            _dbContext.CaseEvents.Remove(caseEvent);
            // The deletion audit has only OldValue, serialized from the caller's entity.
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // add to auditlogs
                var currentDate = _dbContext.GetCurrentDateTime();
                var auditLog = new Audit
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDate,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDate,
                    OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name,  Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType())),
                };
                _dbContext.Audits.Add(auditLog);
            }
        }
    
        //Create a new CaseEvent 
        public void Add(CaseEvent entity)
        {        
            // One time value is shared by create, modify and audit dates.
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            
            // Queues the insert; the audit below reads entity.Id as it stands before saving.
            _dbContext.CaseEvents.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // add to auditlogs
                var auditLog = new Audit
                {
                    NeedToSave = entity,
                    
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDate,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDate,
                    NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType())),
                };
                // Added to NeedToSaveAudits with the entity in NeedToSave, unlike the other two
                // write paths that use Audits.
                _dbContext.NeedToSaveAudits.Add(auditLog);
            }
        }
    
        //Query an CaseEvent by Id from the database
        public CaseEvent ById(long Id)
        {
            // Null when no match; otherwise Dirty is cleared and UpdateDBCopy called before
            // returning.
            var caseEvent = _dbContext.CaseEvents.FirstOrDefault(t => t.Id == Id);
            if(caseEvent != null)
            {
                caseEvent.Dirty = false;
            }
            else
            {
                return null;
            }
            caseEvent.UpdateDBCopy();
            return caseEvent;
        }
    
        //Query an CaseEvent by Id from the database with NoLock option
        public CaseEvent ByIdWithNoLock(long id)
        {
            // Performs the ById lookup inside a ReadUncommitted transaction begun on the context.
            var transactionScope = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch
            {
                // Any exception triggers a rollback and is then rethrown as is.
                _dbContext.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // Called on both the success and failure paths, after the rollback when there was
                // one.
                _dbContext.CommitTransaction(transactionScope);
            }
        }
    }
}
