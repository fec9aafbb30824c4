/*
 * Keeps Setting rows in a shared Entity Framework context: reads clear each record's Dirty flag,
 * and Add, Modify and Delete stamp user and time fields and stage changes and audit rows without
 * saving them. Init must supply the user id first, since every stamp and audit row takes
 * _loggedinUserId. Records from ById get UpdateDBCopy, and Modify later reads the entity's DBSynch
 * to attach or find the tracked copy before copying values onto it. Audit rows are made only when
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
    public class SettingRepository : ISettingRepository
    {
        /// <summary>
        /// The context is also handed out as the unit of work, so pending changes made here are
        /// committed through it, not by this class.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called; Modify treats a CreateByUserId of 0 as unset.
        /// </summary>
        private long _loggedinUserId;

        public SettingRepository(IDBContext dbContext)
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
        /// Only clears Dirty; unlike ById it does not call UpdateDBCopy on the records.
        /// </summary>
        public List<Setting> GetAll()
        {
            var records = _dbContext.Settings.ToList();

            foreach (Setting item in records)
                item.Dirty = false;

            return records;
        }

        public void Modify(Setting entity)
        {
            DateTime currentDateTime= _dbContext.GetCurrentDateTime();

            // The snapshot decides which instance the context will track and later receives the
            // new values.
            Setting dbCopyCached = entity.DBSynch;

            if (dbCopyCached==null)//I believe it should never be null, so in the case it is null, we will can check prepository DBSynch setting, make sure entity instance is from Repository 
                dbCopyCached = _dbContext.Settings.First(t => t.Id == entity.Id);

            
            else 
            {

                // Attaching the snapshot is only done when no instance with this Id is tracked
                // yet; if one is, the query returns that tracked instance instead, so two objects
                // with one key are never attached.
                if (!_dbContext.Settings.Local.Any(e => e.Id == entity.Id))
                    _dbContext.Settings.Attach(dbCopyCached);
                else
                    dbCopyCached = _dbContext.Settings.First(t => t.Id == entity.Id);//get from local
            }
           
            
            
            // ReallyDirty, when set, overrides Dirty; for example ReallyDirty false with Dirty
            // true skips the update, while ReallyDirty null with Dirty true runs it.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // A default CreateDate (DateTime.MinValue) or CreateByUserId of 0 is filled from
                // the modify stamp, so a row never keeps empty creation fields.
                if (entity.CreateDate==DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId==0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
               
                // GetObjectType maps an EF proxy type back to its entity type, so the table name
                // checked and stored is the plain class name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // Stores both states: NewValue from the incoming entity, OldValue from its
                    // DBSynch snapshot or the tracked copy.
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
                // Copies the entity's values onto the tracked copy so EF marks only the properties
                // that differ as modified.
                _dbContext.Entry(dbCopyCached).CurrentValues.SetValues(entity);
                
               
            }
        }

        public void Delete(Setting entity)
        {

            // First throws if no row has this Id, so deleting a missing record fails before
            // anything is staged.
            Setting dbCopyCached=_dbContext.Settings.First(t => t.Id == entity.Id);
            _dbContext.Settings.Remove(dbCopyCached);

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
               
                // Only OldValue is set, taken from the caller's entity rather than the tracked
                // row.
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);

            }



        }

        /// <summary>
        /// Both user fields take the logged-in user and ModifyDate equals CreateDate, whatever the
        /// caller set.
        /// </summary>
        public void Add(Setting entity)
        {


            DateTime currentDateTime= _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
          
            _dbContext.Settings.Add(entity);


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



                // Goes to NeedToSaveAudits with a reference to the entity in NeedToSave, not to
                // Audits as Modify and Delete do.
                _dbContext.NeedToSaveAudits.Add(audit);

            }



        }

        /// <summary>
        /// Returns null when no row matches; a found record has Dirty cleared and UpdateDBCopy
        /// called before it is returned.
        /// </summary>
        public Setting ById(long Id)
        {
            Setting record= _dbContext.Settings.FirstOrDefault(t => t.Id == Id);
            if (record != null)
                record.Dirty = false;
            else
                return null;

            record.UpdateDBCopy();
            return record;

        }

        public Setting ByIdWithNoLock(long id)
        {
            // ReadUncommitted lets the read see uncommitted rows without waiting on other
            // transactions' locks.
            TransactionScope ts = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                Setting record = ById(id);

                return record;
            }
            catch (Exception ex)
            {
                _dbContext.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                // The finally block passes the scope to CommitTransaction whether the read
                // returned or threw.
                _dbContext.CommitTransaction(ts);
            }
        }
    }
}
