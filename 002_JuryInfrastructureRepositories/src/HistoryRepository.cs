/*
 * Wraps the History table behind an IDBContext so that loads, edits, deletes and inserts stamp
 * user and time fields and, when NeedToAuditTable allows it, record an Audit row with serialized
 * before and after values. Init must run before any write, because the stored user id is copied
 * into every Create/Modify field and every audit row. Reads clear the entity's Dirty flag, and
 * Modify later writes only entities whose flags mark them as changed. Nothing is saved here:
 * changes sit in the context until the caller commits through UnitofWork.
 */
namespace Jury.Infrastructure.Repositories
{
    using System;
    using System.Linq;
    using System.Transactions;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Objects;

    using Jury.Domain.Entities;
    using Jury.Domain.UnitofWork;
    using Jury.Domain.Repositories;
    using Jury.Infrastructure.DBContext;
    using Jury.Infrastructure.CrossCutting.Utilities.FastMember;


    public class HistoryRepository : IHistoryRepository
    {
        IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called.
        /// </summary>
        long _loggedinUserId;

        public HistoryRepository(IDBContext dbContext)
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
            _loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        /// <summary>
        /// Loads the whole History table and clears Dirty on each row.
        /// </summary>
        public List< History> GetAll()
        {
            var list = _dbContext.Histories.ToList();

            foreach (var item in list)
            {

                item.Dirty = false;
            }

            return list;
        }

        /// <summary>
        /// Takes a detached copy of a row, finds the instance the context should update, and copies
        /// the copy's values onto it when the entity counts as changed.
        /// </summary>
        public void Modify(History entity)
        {
            var savetimestamp = _dbContext.GetCurrentDateTime();

            // The DBSynch snapshot, when present, is used as the pre-change state for the update
            // and for the audit's old value.
            var unModifiedEntity = entity.DBSynch;

            // Three cases: with no snapshot, the row is loaded by Id. With a snapshot that the
            // context does not track yet, the snapshot is attached. If the context already tracks
            // a row with that Id, that tracked row is used instead. First throws when the Id does
            // not exist.
            if (unModifiedEntity == null)
                unModifiedEntity = _dbContext.Histories.First(t => t.Id == entity.Id);
            else if (!_dbContext.Histories.Local.Any(e => e.Id == entity.Id))
                _dbContext.Histories.Attach(unModifiedEntity);
            else
                unModifiedEntity = _dbContext.Histories.First(t => t.Id == entity.Id);

            var moddirty = false;

            // ReallyDirty overrides Dirty whenever it has a value. For example, ReallyDirty false
            // with Dirty true writes nothing, and ReallyDirty null with Dirty true writes.
            if (!entity.ReallyDirty.HasValue && entity.Dirty )
                moddirty = true;
            else if(entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)
                moddirty = true;

            if (moddirty)
            {
                entity.ModifyByUserId = _loggedinUserId;

                // This calls the clock again, so ModifyDate can differ slightly from
                // savetimestamp, which the audit row uses.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // Fills in creation fields left unset on the incoming entity, using the modify
                // values just set.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }

                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }

                entity.Dirty = false;


                // ObjectContext.GetObjectType maps an Entity Framework proxy type back to the
                // entity type, so the audit check and TableName use the entity name rather than
                // the proxy class name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {

                    Audit auditEntity = new Audit();

                    auditEntity.TableId = entity.Id;
                    auditEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    auditEntity.Action = "Modified";
                    auditEntity.CreateByUserId = _loggedinUserId;
                    auditEntity.CreateDate = savetimestamp;
                    auditEntity.ModifyByUserId = _loggedinUserId;
                    auditEntity.ModifyDate = savetimestamp;
                    auditEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    // The old value is serialized before SetValues below overwrites the tracked
                    // instance.
                    auditEntity.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? unModifiedEntity, ObjectContext.GetObjectType(unModifiedEntity.GetType()).Name, TypeAccessor.Create(unModifiedEntity.GetType()));

                    _dbContext.Audits.Add(auditEntity);
                }

                // SetValues copies the entity's scalar values onto the tracked instance, which
                // lets the context detect which columns changed.
                _dbContext.Entry(unModifiedEntity).CurrentValues.SetValues(entity);
            }
        }

        /// <summary>
        /// Marks the stored row with the entity's Id for removal. First throws if no such row
        /// exists.
        /// </summary>
        public void Delete(History entity)
        {
            var entitytoDelete = _dbContext.Histories.First(t => t.Id == entity.Id);

            _dbContext.Histories.Remove(entitytoDelete);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // for delete operations we want the previous value saved as old value

                Audit auditEntity = new Audit();

                auditEntity.TableId = entity.Id;
                auditEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                auditEntity.Action = "Deleted";

                var savetimestamp = _dbContext.GetCurrentDateTime();

                auditEntity.CreateByUserId = _loggedinUserId;
                auditEntity.CreateDate = savetimestamp;
                auditEntity.ModifyByUserId = _loggedinUserId;
                auditEntity.ModifyDate = savetimestamp;
                // Only OldValue is filled in, and it is serialized from the caller's entity rather
                // than from the row loaded above.
                auditEntity.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                _dbContext.Audits.Add(auditEntity);
            }
        }

        /// <summary>
        /// Stamps creation and modify fields with the same timestamp and user before the entity is
        /// queued for insert.
        /// </summary>
        public void Add(History entity)
        {
            var savetimestamp = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = savetimestamp;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            _dbContext.Histories.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {

                Audit auditEntity = new Audit();

                // Unlike Modify and Delete, this audit goes into NeedToSaveAudits and keeps a
                // reference to the entity, while TableId holds whatever Id the entity has before
                // saving.
                auditEntity.NeedToSave = entity;
                auditEntity.TableId = entity.Id;
                auditEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                auditEntity.Action = "Added";
                auditEntity.CreateByUserId = _loggedinUserId;
                auditEntity.CreateDate = savetimestamp;
                auditEntity.ModifyByUserId = _loggedinUserId;
                auditEntity.ModifyDate = savetimestamp;
                auditEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                _dbContext.NeedToSaveAudits.Add(auditEntity);
            }
        }

        #region ById

        /// <summary>
        /// Returns null when no row matches. A found row has Dirty cleared and UpdateDBCopy called
        /// before it is returned.
        /// </summary>
        public History ById(Int64 Id)
        {
            var e = _dbContext.Histories.FirstOrDefault(t => t.Id == Id);

            if (e != null)
            {
                e.Dirty = false;
            }
            else
                return null;

            e.UpdateDBCopy();

            return e;
        }

        public History ByIdWithNoLock(Int64 id)
        {
            // Runs the ById lookup inside a read-uncommitted transaction scope.
            TransactionScope scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the scope is rolled back and the exception rethrown, but the finally
                // block below still calls CommitTransaction on that path as well as on success.
                _dbContext.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(scope);
            }
        }

        #endregion

    }
}
