/*
 * Reads and writes PoolAttendanceJuror rows through the shared IDBContext. Each write stamps the
 * create/modify user and time, and when the context reports the table as audited it queues an
 * Audit record with serialized old and/or new values. Every stamp and audit uses the user id
 * supplied by Init, so Init is expected before Add, Modify or Delete; until then the id is 0.
 * Reads clear Dirty, and ById also calls UpdateDBCopy. Modify later uses the entity's DBSynch and
 * Dirty/ReallyDirty values to pick the tracked row and to decide whether to write. No save call is
 * made here; changes stay pending in the context exposed as UnitofWork.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;

namespace Jury.Infrastructure.Repositories
{
    public class PoolAttendanceJurorRepository : IPoolAttendanceJurorRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// User id written into the Create/ModifyByUserId stamps and into audits; it holds the long
        /// default of 0 until Init sets it.
        /// </summary>
        private long _loggedinUserId;

        public PoolAttendanceJurorRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the same context the repository writes to, so callers commit this repository's
        /// pending rows and audits through it.
        /// </summary>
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
        /// Loads the whole table and clears Dirty on every row, so the returned list starts out as
        /// unchanged.
        /// </summary>
        public List<PoolAttendanceJuror> GetAll()
        {
            var p = _dbContext.PoolAttendanceJurors.ToList();
            foreach (var i in p)
            {
                i.Dirty = false;
            }
            return p;
        }

        public void Modify(PoolAttendanceJuror entity)
        {
            var ts = _dbContext.GetCurrentDateTime();

            PoolAttendanceJuror entityInDB = entity.DBSynch;

            // Picks the instance the context will update. With no DBSynch copy, the row is queried
            // by Id, and First throws if it is gone. With a copy whose Id is not yet tracked in
            // Local, the copy is attached as unchanged. If that Id is already tracked, the tracked
            // instance is fetched instead, because the context rejects a second instance with the
            // same key.
            if (entityInDB == null)
            {
                entityInDB = _dbContext.PoolAttendanceJurors.First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.PoolAttendanceJurors.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.PoolAttendanceJurors.Attach(entityInDB);
            }
            else
            {
                entityInDB = _dbContext.PoolAttendanceJurors.First(t => t.Id == entity.Id);
            }

            // When ReallyDirty has a value it decides alone; otherwise Dirty decides. For example,
            // ReallyDirty=false with Dirty=true skips the write, while ReallyDirty=null with
            // Dirty=true performs it.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                // ModifyDate takes a fresh clock reading, so it can differ slightly from ts, which
                // the audit timestamps use.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // Backfills creation stamps that were never set: a CreateDate of DateTime.MinValue
                // or a CreateByUserId of 0 takes the modify values just assigned.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }
                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = ts;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = ts;
                    audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    // The old value comes from the DBSynch copy when one exists; otherwise it
                    // comes from the tracked row, which still holds its pre-update values because
                    // SetValues has not run yet.
                    audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? entityInDB, ObjectContext.GetObjectType(entityInDB.GetType()).Name, TypeAccessor.Create(entityInDB.GetType()));
                    _dbContext.Audits.Add(audit);
                }

                // Copies the incoming entity's property values onto the tracked instance so the
                // context marks that instance modified; the incoming object itself is not attached
                // here.
                _dbContext.Entry(entityInDB).CurrentValues.SetValues(entity);

            }

        }
		
		

        public void Delete(PoolAttendanceJuror entity)
        {
            // Removes the tracked row found by Id, and First throws if none exists. The audit's
            // OldValue is serialized from the caller's entity, not from this loaded row.
            var entityInDb = _dbContext.PoolAttendanceJurors.First(t => t.Id == entity.Id);
            _dbContext.PoolAttendanceJurors.Remove(entityInDb);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                var ts = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = ts;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = ts;
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);

            }

        }

        /// <summary>
        /// Stamps creation and modification with a single timestamp and the Init user, then adds
        /// the entity to the set. Its audit goes to NeedToSaveAudits with the entity kept in
        /// NeedToSave, unlike Modify and Delete audits, which go straight to Audits. TableId is
        /// read from entity.Id before any save.
        /// </summary>
        public void Add(PoolAttendanceJuror entity)
        {
            var ts = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = ts;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            _dbContext.PoolAttendanceJurors.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.NeedToSave = entity;
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Added";
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = ts;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = ts;
                audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(audit);
            }


        }


        /// <summary>
        /// Returns null when no row has this Id. Otherwise it clears Dirty and calls UpdateDBCopy
        /// on the loaded row before returning it.
        /// </summary>
        public PoolAttendanceJuror ById(long Id)
        {
            var entity = _dbContext.PoolAttendanceJurors.FirstOrDefault(t => t.Id == Id);
            if (entity != null)
            {
                entity.Dirty = false;
            }
            else
            {
                return null;
            }

            entity.UpdateDBCopy();

            return entity;
        }

        public PoolAttendanceJuror ByIdWithNoLock(long id)
        {
            // Runs ById inside a ReadUncommitted transaction, so the read does not wait on rows
            // that other transactions hold. An exception triggers RollBackTransaction and is
            // rethrown; the finally block calls CommitTransaction whichever way ById exits.
            var ts = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(ts);
            }
        }

    }
}
