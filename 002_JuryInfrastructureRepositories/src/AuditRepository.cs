/*
 * Gives create, read, update and delete access to Audit rows through an IDBContext, using the same
 * stamping and auditing steps as the other entity repositories. Because NeedToAuditTable is asked
 * about the Audit type too, changing an Audit can itself add a further Audit row when that table
 * is marked for auditing. Init sets the user id used in every stamp. GetAll and ById clear Dirty,
 * ById also calls UpdateDBCopy, and Modify takes DBSynch as its row to update when it is set.
 * Nothing is saved here; changes wait in the context returned by UnitofWork.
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
    public class AuditRepository : IAuditRepository
    {
        /// <summary>
        /// Context for all queries, changes and audit entries; it doubles as the unit of work.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// User id set by Init and written to create, modify and audit fields; 0 when Init was
        /// never called.
        /// </summary>
        private long _loggedinUserId;
    
        public AuditRepository(IDBContext dbContext)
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
    
        //Get all Audit from the database
        public List<Audit> GetAll()
        {
            // Materialises every Audit row at once and marks each as not Dirty.
            var audits = _dbContext.Audits.ToList();
            foreach (var audit in audits)
            {
                audit.Dirty = false;
            }
            return audits;
        }
    
        //Save modified Audit back to the database
        public void Modify(Audit entity)
        {
            // Timestamp for the audit entry; ModifyDate on the entity is fetched again below and
            // may be a little later.
            DateTime lastModifyDate = _dbContext.GetCurrentDateTime();
            var currentAudit = entity.DBSynch;
            if (currentAudit == null)
            {
                // Without a DBSynch copy the row is read by Id; a missing Id makes First throw.
                currentAudit = _dbContext.Audits.First(t => t.Id == entity.Id);
            }
            else
            {
                // If the context already tracks an Audit with this Id, attaching DBSynch would
                // clash on the key, so the tracked one is queried and used instead.
                if (!_dbContext.Audits.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.Audits.Attach(currentAudit);
                }
                else
                {
                    currentAudit = _dbContext.Audits.First(t => t.Id == entity.Id);
                }
    
            }
            
            // When ReallyDirty has a value it decides alone; only when it is null does Dirty
            // decide. For example ReallyDirty true with Dirty false still updates.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {   // Only update if Dirty flag is set
                    entity.ModifyByUserId = _loggedinUserId;
                    entity.ModifyDate = _dbContext.GetCurrentDateTime();
    
                    // Fills create fields left at their defaults, DateTime.MinValue and 0, from
                    // the modify fields.
                    if (entity.CreateDate == DateTime.MinValue)
                    {
                        entity.CreateDate = entity.ModifyDate.Value;
                    }
                    if (entity.CreateByUserId == 0)
                    {
                        entity.CreateByUserId = entity.ModifyByUserId.Value;
                    }
                    entity.Dirty = false;
    
                    // The table name is taken from GetObjectType so a proxy type still reports as
                    // Audit.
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
                            OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? currentAudit, ObjectContext.GetObjectType(currentAudit.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(currentAudit.GetType())),
                        };
                        // OldValue serializes DBSynch if set, else the tracked row; the new entry
                        // is added to the same Audits set being modified.
                        _dbContext.Audits.Add(auditLog);
                    }
                    // SetValues copies the entity's values onto the tracked instance; that copy is
                    // what the context will write, not the entity passed in.
                    _dbContext.Entry(currentAudit).CurrentValues.SetValues(entity);
                
            }           
        }
    
        //Delete Audit in the database
        public void Delete(Audit entity)
        {
            // Fetches the tracked instance by Id and removes it; First throws when the Id is
            // absent.
            var audit = _dbContext.Audits.First(t => t.Id == entity.Id);
            
        
            _dbContext.Audits.Remove(audit);
            // The deletion audit records the passed entity's values as OldValue and sets no
            // NewValue.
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
    
        //Create a new Audit 
        public void Add(Audit entity)
        {        
            // A single context time stamps the row's create and modify fields and the audit entry.
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            
            _dbContext.Audits.Add(entity);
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
                // This path uses NeedToSaveAudits with NeedToSave pointing at the new entity,
                // whereas Modify and Delete add to Audits directly.
                _dbContext.NeedToSaveAudits.Add(auditLog);
            }
        }
    
        //Query an Audit by Id from the database
        public Audit ById(long Id)
        {
            // No match returns null; a match is marked clean and UpdateDBCopy is called on it.
            var audit = _dbContext.Audits.FirstOrDefault(t => t.Id == Id);
            if(audit != null)
            {
                audit.Dirty = false;
            }
            else
            {
                return null;
            }
            audit.UpdateDBCopy();
            return audit;
        }
    
        //Query an Audit by Id from the database with NoLock option
        public Audit ByIdWithNoLock(long id)
        {
            // Opens a ReadUncommitted transaction around ById so the lookup reads without waiting
            // on other writers' locks.
            var transactionScope = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch
            {
                // Rolls back on any exception and rethrows it unchanged.
                _dbContext.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // Commit is called whether ById returned or threw, so after a failure it follows
                // the rollback.
                _dbContext.CommitTransaction(transactionScope);
            }
        }
    }
}
