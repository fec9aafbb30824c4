/*
 * Repository for CloseOut rows over a shared IDBContext. Reads clear the entity's Dirty flag.
 * Writes stamp the creator and modifier ids and times, then stage the change in the context. When
 * the context reports that the table is audited, a write also stages an Audit row holding
 * serialized before and after values. Nothing reaches the database here: changes wait until the
 * context is saved through UnitofWork. Init should run before Add, Modify or Delete, since the
 * stamped user id comes from it and stays 0 otherwise.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using System.Linq;
using System;
using System.Transactions;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;

namespace Jury.Infrastructure.Repositories
{

    public class CloseOutRepository : ICloseOutRepository
    {
        private readonly IDBContext _dbContext;

        /// <summary>
        /// Set only by Init; used as creator, modifier and audit author on every write.
        /// </summary>
        private long _loggedinUserId;

        public CloseOutRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork
        {
            // Hands out the context itself, so one save commits everything staged by this
            // repository and by any other repository sharing the same context.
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
    

        public List<CloseOut> GetAll()
        {
            // Loads every row; an empty table yields an empty list.
            var closeOuts = _dbContext.CloseOuts.ToList();

            foreach (var entity in closeOuts)
            {
                // Cleared so a freshly loaded entity counts as unchanged when later passed to
                // Modify, unless the caller changes it.
                entity.Dirty = false;
            }
            return closeOuts;
        }

        public void Modify(CloseOut entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();

            // Chooses the tracked object whose values get overwritten. If the context isn't
            // already tracking a CloseOut with this Id, that is the DBSynch copy carried by the
            // entity. Otherwise it is the row fetched by Id. First throws if no row has that Id.
            CloseOut original = entity.DBSynch;
            if (original == null)
            {
                original = _dbContext.CloseOuts.First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.CloseOuts.Local.Any(e => e.Id == entity.Id))
            {
                // Attaching the carried copy makes it the tracked baseline, so SetValues below
                // compares against it without another query.
                _dbContext.CloseOuts.Attach(original);
            }
            else
            {
                original = _dbContext.CloseOuts.First(t => t.Id == entity.Id);
            }
            // ReallyDirty, when it has a value, overrides Dirty. With ReallyDirty false and Dirty
            // true the update is skipped; with ReallyDirty null and Dirty true it proceeds.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Backfills the creation fields on an entity that never had them, copying the
                // modify values just set.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = (DateTime)entity.ModifyDate;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = (long)entity.ModifyByUserId;
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // OldValue comes from the carried DBSynch copy when present, else from the row
                    // fetched above, so the audit shows the state before this change.
                    var audit = new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = currentDateTime,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentDateTime,
                        NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType())),
                        OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? original, ObjectContext.GetObjectType(original.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(original.GetType()))
                    };
                    _dbContext.Audits.Add(audit);
                }

                // Copies the entity's property values onto the tracked object, so the change
                // tracker marks the differing columns modified for the next save.
                _dbContext.Entry(original).CurrentValues.SetValues(entity);

            }
        }

        public void Delete(CloseOut entity)
        {
            CloseOut original;

            // Fetches the tracked row by Id, throwing if none exists, and marks it for deletion.
            original = _dbContext.CloseOuts.First(t => t.Id == entity.Id);
            _dbContext.CloseOuts.Remove(original);
            // The audit stores the passed-in entity as the old value and sets no new value.
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var currentDateTime = _dbContext.GetCurrentDateTime();
                var audit = new Audit
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDateTime,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDateTime,
                    OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.Audits.Add(audit);
            }
        }

        public void Add(CloseOut entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            // Copying CreateDate keeps the creation and modify times equal on a new row.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.CloseOuts.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // Unlike Modify and Delete, this audit goes to NeedToSaveAudits with the entity
                // referenced in NeedToSave, instead of straight into Audits. TableId takes
                // whatever Id the entity has at this point.
                var audit = new Audit
                {
                    NeedToSave = entity,
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDateTime,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDateTime,
                    NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }

        public CloseOut ById(long Id)
        {
            // Returns null when no row matches.
            var entity = (from t in _dbContext.CloseOuts where t.Id == Id select t).FirstOrDefault();
            if (entity != null)
            {
                entity.Dirty = false;
            }
            else
            {
                return null;
            }
            // UpdateDBCopy runs only after Dirty is cleared, so whatever it records reflects the
            // state just loaded.
            entity.UpdateDBCopy();
            return entity;
        }

        public CloseOut ByIdWithNoLock(long id)
        {
            // ReadUncommitted lets the read see rows other transactions have changed but not
            // committed, without waiting on their locks.
            var trans = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the transaction is rolled back, and the exception is rethrown with
                // its stack trace kept.
                _dbContext.RollBackTransaction(trans);
                throw;
            }
            finally
            {
                // Runs after ById has produced its result, closing the transaction before the
                // entity reaches the caller.
                _dbContext.CommitTransaction(trans);
            }
        }




    }
}
