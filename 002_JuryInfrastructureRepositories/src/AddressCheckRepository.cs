/*
 * Gives create, read, update and delete access to AddressCheck rows through an IDBContext. It
 * stamps creating and modifying user ids and times, and when the context reports the table as
 * audited it adds an Audit row holding serialized old and new values. Init sets the acting user id
 * that every stamp and audit row uses, so callers run it before writing. Reads clear each entity's
 * Dirty flag, and ById also calls UpdateDBCopy; Modify uses the entity's DBSynch as the row to
 * update when it is set. No method here saves, so changes stay pending in the context, which is
 * also exposed as UnitofWork.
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
    public class AddressCheckRepository : IAddressCheckRepository
    {
        /// <summary>
        /// Context behind every query, change and audit entry; UnitofWork returns this same object.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Acting user id written to rows and audit entries; it stays 0, the default for long,
        /// until Init is called.
        /// </summary>
        private long _loggedinUserId;
    
        public AddressCheckRepository(IDBContext dbContext)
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

        /// <summary>
        /// Times come from the context, not the local clock, so every stamp in this class shares
        /// one source.
        /// </summary>
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
    
        //Get all AddressCheck from the database
        public List<AddressCheck> GetAll()
        {
            // Loads the whole table into memory, then clears Dirty so the loaded rows start out
            // unchanged for Modify.
            var addressChecks = _dbContext.AddressChecks.ToList();
            foreach (var addressCheck in addressChecks)
            {
                addressCheck.Dirty = false;
            }
            return addressChecks;
        }
    
        //Save modified AddressCheck back to the database
        public void Modify(AddressCheck entity)
        {
            // Used for the audit row's dates; the entity's ModifyDate below comes from a second
            // call, so the two can differ slightly.
            DateTime lastModifyDate = _dbContext.GetCurrentDateTime();
            // When DBSynch is null the row is queried by Id, and First throws
            // InvalidOperationException if no row has that Id.
            var currentAddressCheck = entity.DBSynch;
            if (currentAddressCheck == null)
            {
                currentAddressCheck = _dbContext.AddressChecks.First(t => t.Id == entity.Id);
            }
            else
            {
                // Local holds the entities the context already tracks; attaching DBSynch while
                // another instance with the same key is tracked makes Entity Framework throw, so
                // in that case the tracked instance is fetched instead.
                if (!_dbContext.AddressChecks.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.AddressChecks.Attach(currentAddressCheck);
                }
                else
                {
                    currentAddressCheck = _dbContext.AddressChecks.First(t => t.Id == entity.Id);
                }
    
            }
            
            // ReallyDirty overrides Dirty when it has a value: null with Dirty true updates, false
            // with Dirty true skips, true updates whatever Dirty is. A skipped call stamps, audits
            // and copies nothing.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {   // Only update if Dirty flag is set
                    entity.ModifyByUserId = _loggedinUserId;
                    entity.ModifyDate = _dbContext.GetCurrentDateTime();
    
                    // A CreateDate of DateTime.MinValue or a CreateByUserId of 0 means the create
                    // fields were never filled, so they take the modify values just set.
                    if (entity.CreateDate == DateTime.MinValue)
                    {
                        entity.CreateDate = entity.ModifyDate.Value;
                    }
                    if (entity.CreateByUserId == 0)
                    {
                        entity.CreateByUserId = entity.ModifyByUserId.Value;
                    }
                    entity.Dirty = false;
    
                    // GetObjectType maps an Entity Framework proxy type back to its entity type,
                    // so the checked and logged name is the entity class name.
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
                            OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? currentAddressCheck, ObjectContext.GetObjectType(currentAddressCheck.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(currentAddressCheck.GetType())),
                        };
                        // OldValue above serializes DBSynch when present, otherwise the tracked
                        // row found earlier; NewValue serializes the incoming entity after its
                        // stamps were set.
                        _dbContext.Audits.Add(auditLog);
                    }
                    // Copies the entity's property values onto the tracked row, which marks the
                    // changed columns modified; the entity object itself is never attached here.
                    _dbContext.Entry(currentAddressCheck).CurrentValues.SetValues(entity);
                
            }           
        }
    
        //Delete AddressCheck in the database
        public void Delete(AddressCheck entity)
        {
            // Removes the context's own instance found by Id rather than the passed object; First
            // throws if no row has that Id.
            var addressCheck = _dbContext.AddressChecks.First(t => t.Id == entity.Id);
            
        
            _dbContext.AddressChecks.Remove(addressCheck);
            // The audit's OldValue is built from the passed entity, not from the row loaded above.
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
    
        //Create a new AddressCheck 
        public void Add(AddressCheck entity)
        {        
            // One timestamp fills both create and modify fields and the audit row, so all four
            // dates match.
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            
            _dbContext.AddressChecks.Add(entity);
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
                // Unlike Modify and Delete, the audit goes into NeedToSaveAudits and carries the
                // new entity in NeedToSave; TableId holds entity.Id as it stands before any save.
                _dbContext.NeedToSaveAudits.Add(auditLog);
            }
        }
    
        //Query an AddressCheck by Id from the database
        public AddressCheck ById(long Id)
        {
            // Returns null when nothing matches; a found row gets Dirty cleared and UpdateDBCopy
            // called before it is returned.
            var addressCheck = _dbContext.AddressChecks.FirstOrDefault(t => t.Id == Id);
            if(addressCheck != null)
            {
                addressCheck.Dirty = false;
            }
            else
            {
                return null;
            }
            addressCheck.UpdateDBCopy();
            return addressCheck;
        }
    
        //Query an AddressCheck by Id from the database with NoLock option
        public AddressCheck ByIdWithNoLock(long id)
        {
            // Runs ById inside a ReadUncommitted transaction from the context, so the read can see
            // other transactions' uncommitted data.
            var transactionScope = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch
            {
                // A failed read rolls back, then the bare throw rethrows the original exception
                // with its stack.
                _dbContext.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // Runs on every path, after a normal return and also after the rollback above.
                _dbContext.CommitTransaction(transactionScope);
            }
        }
    }
}
