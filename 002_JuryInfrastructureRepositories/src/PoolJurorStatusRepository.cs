/*
 * Reads, adds, updates and deletes PoolJurorStatus rows through a shared DB context and, when the
 * context reports that the table is audited, queues an Audit record holding serialized old and new
 * values. Changes are only staged in the context; saving is left to the caller through UnitofWork,
 * which exposes that same context. Init supplies the user id stamped on create and modify fields
 * and on audit records, while timestamps come from the context's clock. Reads clear the Dirty
 * flag, so Modify later writes only entities flagged as changed since loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using System.Transactions;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using System.Data.Entity.Core.Objects;

namespace Jury.Infrastructure.Repositories
{
    public class PoolJurorStatusRepository : Domain.Repositories.IPoolJurorStatusRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called, so Add, Modify and Delete before Init stamp user id 0.
        /// </summary>
        private long _loggedinUserId;

        public PoolJurorStatusRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the context itself, so committing the unit of work saves everything this
        /// repository staged.
        /// </summary>
        public Domain.UnitofWork.IUnitofWork UnitofWork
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

        public List<PoolJurorStatus> GetAll()
        {
            var ret=_dbContext.PoolJurorStatuses.ToList();

            // Clearing Dirty on every loaded row makes a later Modify a no-op unless the caller
            // flags the entity again.
            foreach (var r in ret)
                r.Dirty = false;
            return ret;
        }

        public void Modify(PoolJurorStatus entity)
        {
            var dtNow = _dbContext.GetCurrentDateTime();

            // DBSynch, when set, serves as the stored copy; otherwise the row is loaded by Id, and
            // First throws if no row matches.
            PoolJurorStatus dbEntity = entity.DBSynch ?? _dbContext.PoolJurorStatuses.First(t => t.Id == entity.Id);
            // Captured before any swap below, so the audit's OldValue always comes from this first
            // copy, not from the tracked instance.
            PoolJurorStatus oldEntity = dbEntity;
            
            if (entity.DBSynch!=null)
            {
                // Attaching a second instance with an Id the context already tracks would fail, so
                // the tracked one is used instead.
                if (!_dbContext.PoolJurorStatuses.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.PoolJurorStatuses.Attach(dbEntity);
                }
                else 
                {
                    //use db because it is already been tracked
                    dbEntity=_dbContext.PoolJurorStatuses.First(t => t.Id == entity.Id);
                }

                
            }
            
            // ReallyDirty, when it has a value, overrides Dirty: ReallyDirty false with Dirty true
            // skips the update, while a null ReallyDirty falls back to Dirty.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Backfills creation fields left unset, for example a CreateDate of
                // DateTime.MinValue takes the new ModifyDate.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = (DateTime)entity.ModifyDate;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = (long)entity.ModifyByUserId;
                
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var auditRecord = new Audit();
                    auditRecord.TableId = entity.Id;
                    auditRecord.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    auditRecord.Action = "Modified";
                    auditRecord.CreateByUserId = _loggedinUserId;
                    auditRecord.CreateDate = dtNow;
                    auditRecord.ModifyByUserId = _loggedinUserId;
                    auditRecord.ModifyDate = dtNow;
                    auditRecord.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    auditRecord.OldValue = FastSerialize.SerializeObject(oldEntity, ObjectContext.GetObjectType(oldEntity.GetType()).Name, TypeAccessor.Create(oldEntity.GetType()));
                    _dbContext.Audits.Add(auditRecord);
                }

                // Copies the incoming values onto the tracked instance, so the context sees the
                // changed properties on the next save.
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }
        }

        public void Delete(PoolJurorStatus entity)
        {
            // Removes the tracked row found by Id rather than the passed object; First throws if
            // the row is missing.
            var toDelete = _dbContext.PoolJurorStatuses.First(t => t.Id == entity.Id);
            _dbContext.PoolJurorStatuses.Remove(toDelete);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var auditRecord = new Audit();

                auditRecord.TableId = entity.Id;
                auditRecord.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                auditRecord.Action = "Deleted";
                var dtNow = _dbContext.GetCurrentDateTime();
                auditRecord.CreateByUserId = _loggedinUserId;
                auditRecord.CreateDate = dtNow;
                auditRecord.ModifyByUserId = _loggedinUserId;
                auditRecord.ModifyDate = dtNow;
                // OldValue is serialized from the passed entity, not from the row loaded above.
                auditRecord.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                _dbContext.Audits.Add(auditRecord);
            }
        }

        public void Add(PoolJurorStatus entity)
        {
            var dtNow = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = dtNow;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;

            entity.Dirty = false;

            // Unlike Modify and Delete, the audit here keeps a reference to the entity in
            // NeedToSave and goes to NeedToSaveAudits instead of Audits, and its TableId is read
            // before any save.
            _dbContext.PoolJurorStatuses.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var auditRecord = new Audit();
                auditRecord.NeedToSave = entity;
                
                auditRecord.TableId = entity.Id;
                auditRecord.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                auditRecord.Action = "Added";
                auditRecord.CreateByUserId = _loggedinUserId;
                auditRecord.CreateDate = dtNow;
                auditRecord.ModifyByUserId = _loggedinUserId;
                auditRecord.ModifyDate = dtNow;
                auditRecord.NewValue= FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(auditRecord);
            }
        }

        public PoolJurorStatus ById(long Id)
        {
            // Returns null when no row matches; a found row is marked clean and its DB copy
            // refreshed, which Modify can later use as DBSynch.
            var ret = _dbContext.PoolJurorStatuses.FirstOrDefault(t => t.Id == Id);
            if (ret != null)
            {
                ret.Dirty = false;
            }
            else return null;
            
            ret.UpdateDBCopy();
            return ret;
        }

        /// <summary>
        /// Warning: use this function at the end of report process. this function will return sudden object tracking issue.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PoolJurorStatus ByIdWithNoLock(long id)
        {
            // Runs ById inside a read-uncommitted transaction, so the read can see rows other
            // transactions have not committed; on an exception the transaction is rolled back and
            // the exception rethrown.
            var t = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(t);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(t);
            }
        }
    }
}
