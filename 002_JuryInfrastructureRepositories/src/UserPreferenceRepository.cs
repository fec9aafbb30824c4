/*
 * Keeps UserPreference rows in a shared Entity Framework context: reads clear each record's Dirty
 * flag, and Add, Modify and Delete stamp user and time fields and stage changes and audit rows
 * without saving them. Init must run before any write, since each stamp and audit row uses
 * _loggedinUserId. ById calls UpdateDBCopy on what it returns, and Modify uses the entity's
 * DBSynch to attach or find the tracked copy before updating it. Audit rows are written only when
 * NeedToAuditTable accepts the entity's class name, with any EF proxy type unwrapped first.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using System.Transactions;
using System.Data.Entity.Core.Objects;

namespace Jury.Infrastructure.Repositories
{
    public class UserPreferenceRepository : IUserPreferenceRepository
    {
        /// <summary>
        /// Exposed as UnitofWork too, so callers save the pending changes this class stages.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Defaults to 0 before Init; Modify treats a CreateByUserId of 0 as not yet filled.
        /// </summary>
        private long _loggedinUserId;

        public UserPreferenceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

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

        /// <summary>
        /// Clears Dirty on every record but, unlike ById, does not call UpdateDBCopy.
        /// </summary>
        public List<UserPreference> GetAll()
        {
            var records = _dbContext.UserPreferences.ToList();

            foreach (UserPreference item in records)
                item.Dirty = false;

            return records;
        }

        public void Modify(UserPreference entity)
        {
            DateTime currentDateTime= _dbContext.GetCurrentDateTime();

            // The snapshot picks the instance the context tracks, which later takes the new
            // values.
            UserPreference dbCopyCached = entity.DBSynch;

            if (dbCopyCached==null)//I believe it should never be null, so in the case it is null, we will can check prepository DBSynch setting, make sure entity instance is from Repository 
                dbCopyCached = _dbContext.UserPreferences.First(t => t.Id == entity.Id);

            
            else 
            {

                // When the context already tracks an instance with this Id, the query hands that
                // one back; otherwise the snapshot is attached, so one key never has two tracked
                // objects.
                if (!_dbContext.UserPreferences.Local.Any(e => e.Id == entity.Id))
                    _dbContext.UserPreferences.Attach(dbCopyCached);
                else
                    dbCopyCached = _dbContext.UserPreferences.First(t => t.Id == entity.Id);//get from local
            }
           
            
            
            // A set ReallyDirty wins over Dirty: ReallyDirty true updates even when Dirty is
            // false, ReallyDirty false skips it, and a null ReallyDirty leaves the choice to
            // Dirty.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Creation fields still at their defaults, MinValue or 0, are filled from the
                // modify stamp just set.
                if (entity.CreateDate==DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId==0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
               
                // GetObjectType unwraps an EF proxy type, so the audit check and TableName use the
                // entity class name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // NewValue serializes the incoming entity and OldValue its DBSynch snapshot,
                    // or the tracked copy when that is null.
                    Audit audit = new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = currentDateTime,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentDateTime,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? dbCopyCached, ObjectContext.GetObjectType(dbCopyCached.GetType()).Name, TypeAccessor.Create(dbCopyCached.GetType()))
                    };
                   
                    _dbContext.Audits.Add(audit);
                }
                // SetValues copies the entity's values onto the tracked copy, and EF flags only
                // changed properties for the update.
                _dbContext.Entry(dbCopyCached).CurrentValues.SetValues(entity);
                
               
            }
        }

        public void Delete(UserPreference entity)
        {

            // First throws when the Id is not found, so nothing is removed or audited for a
            // missing row.
            UserPreference dbCopyCached=_dbContext.UserPreferences.First(t => t.Id == entity.Id);
            _dbContext.UserPreferences.Remove(dbCopyCached);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit audit = new Audit
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                };
               
                DateTime currentDateTime = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
               
                // The deleted state comes from the caller's entity; no NewValue is set.
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);

            }



        }

        /// <summary>
        /// Caller-set creation and modify fields are overwritten, and ModifyDate is made equal to
        /// CreateDate.
        /// </summary>
        public void Add(UserPreference entity)
        {


            DateTime currentDateTime= _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
          
            _dbContext.UserPreferences.Add(entity);


            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit audit = new Audit
                {
                    NeedToSave=entity,
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDateTime,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDateTime,
                    NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
                };



                // Queued in NeedToSaveAudits with NeedToSave pointing at the entity, unlike the
                // Audits set used by Modify and Delete.
                _dbContext.NeedToSaveAudits.Add(audit);

            }



        }

        /// <summary>
        /// Yields null for an unknown Id; otherwise Dirty is cleared and UpdateDBCopy runs before
        /// the record is returned.
        /// </summary>
        public UserPreference ById(long Id)
        {
            UserPreference record= _dbContext.UserPreferences.FirstOrDefault(t => t.Id == Id);
            if (record != null)
                record.Dirty = false;
            else
                return null;

            record.UpdateDBCopy();
            return record;

        }

        public UserPreference ByIdWithNoLock(long id)
        {
            // ReadUncommitted lets the lookup read uncommitted data without blocking on other
            // transactions' locks.
            TransactionScope ts = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                UserPreference record = ById(id);

                return record;
            }
            catch (Exception ex)
            {
                _dbContext.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                // CommitTransaction runs from finally, after either the return or the rollback and
                // rethrow.
                _dbContext.CommitTransaction(ts);
            }
        }
    }
}
