/*
 * Reads and writes PoolAttendance rows together with their PoolAttendanceJuror children through
 * the shared IDBContext. Every query path uses Include, so the parent's collection reflects the
 * stored children. Writes stamp the create/modify user and time from the Init user id, and for
 * tables the context marks as audited they queue Audit records with serialized values. Modify
 * updates the parent row, then reconciles the child collection against the stored one: matching
 * children are updated when flagged dirty, stored children absent from the incoming list are
 * removed, and incoming children with unmatched Ids are added. No save call is made here; pending
 * changes are committed through UnitofWork.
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
    public class PoolAttendanceRepository : IPoolAttendanceRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// User id used for every stamp and audit, for parents and children alike; it stays 0 until
        /// Init is called.
        /// </summary>
        private long _loggedinUserId;

        public PoolAttendanceRepository(IDBContext dbContext)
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

        public List<PoolAttendance> GetAll()
        {
            // Loads every attendance with its children and clears Dirty at both levels, so nothing
            // returned looks changed.
            var p = _dbContext.PoolAttendances.Include("PoolAttendanceJurors").ToList();
            foreach (var i in p)
            {
                i.Dirty = false;
                foreach (var j in i.PoolAttendanceJurors)
                {
                    j.Dirty = false;
                }
            }
            return p;
        }

        public void Modify(PoolAttendance entity)
        {
            var ts = _dbContext.GetCurrentDateTime();

            PoolAttendance entityInDB = entity.DBSynch;

            // Picks the tracked parent instance. With no DBSynch copy, the parent is queried with
            // its children, and First throws if it is missing. An untracked copy is attached as it
            // stands; an already tracked Id is re-fetched, because a second instance with the same
            // key is rejected. When the copy is attached, the child reconciliation below compares
            // against the copy's own PoolAttendanceJurors rather than a fresh query.
            if (entityInDB == null)
            {
                entityInDB = _dbContext.PoolAttendances.Include("PoolAttendanceJurors").First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.PoolAttendances.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.PoolAttendances.Attach(entityInDB);
            }
            else
            {
                entityInDB = _dbContext.PoolAttendances.Include("PoolAttendanceJurors").First(t => t.Id == entity.Id);
            }

            // When ReallyDirty has a value it decides alone; otherwise Dirty decides. For example,
            // ReallyDirty=false with Dirty=true leaves the parent row as it is.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                // ModifyDate takes a fresh clock reading, so it can differ slightly from ts, which
                // the audits and child stamps use.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // Backfills unset creation stamps: a CreateDate of DateTime.MinValue or a
                // CreateByUserId of 0 takes the modify values just assigned.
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
                    // The old value comes from the DBSynch copy if present, otherwise from the
                    // tracked row before SetValues overwrites it.
                    audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? entityInDB, ObjectContext.GetObjectType(entityInDB.GetType()).Name, TypeAccessor.Create(entityInDB.GetType()));
                    _dbContext.Audits.Add(audit);
                }

                // Copies the parent's property values onto the tracked instance. SetValues does
                // not copy navigation collections, which is why the children are reconciled
                // separately below.
                _dbContext.Entry(entityInDB).CurrentValues.SetValues(entity);

            }

            // Child reconciliation runs whether or not the parent itself was dirty; setting
            // SkipSavePoolAttendanceJurors leaves the stored children untouched. Example: the
            // stored Ids are {5, 7} and the incoming children are 5 (dirty) and 0. Child 5 is
            // updated, child 7 is removed unless PreventChildDeletes is set, and the child with Id
            // 0 is added.
            if (!entity.SkipSavePoolAttendanceJurors)
            {
                // A snapshot of the stored children, so that removing one inside the loop does not
                // change the collection being enumerated. The add loop below also compares against
                // this list, meaning the children that existed before this call.
                var dbPoolAttendanceJurors = entityInDB.PoolAttendanceJurors.ToList();

                foreach (var PoolAttendanceJurorInDB in dbPoolAttendanceJurors)
                {
                    // SingleOrDefault throws if two incoming children share a stored child's Id.
                    var PoolAttendanceJuror = entity.PoolAttendanceJurors.SingleOrDefault(i => i.Id == PoolAttendanceJurorInDB.Id); // Is some items are deleted from presentation

                    if (PoolAttendanceJuror != null)
                    {
                        // Applies the parent's dirty rule written as its negation: skip when
                        // ReallyDirty is false, or when ReallyDirty is null and Dirty is false.
                        if ((PoolAttendanceJuror.ReallyDirty.HasValue || !PoolAttendanceJuror.Dirty) && (!PoolAttendanceJuror.ReallyDirty.HasValue || !PoolAttendanceJuror.ReallyDirty.Value))
                        {
                            continue;
                        }

                        PoolAttendanceJuror.ModifyByUserId = _loggedinUserId;
                        // Children take the shared ts, so all child stamps and audits in one call
                        // carry the same time.
                        PoolAttendanceJuror.ModifyDate = ts;

                        if (PoolAttendanceJuror.CreateDate == DateTime.MinValue)
                        {
                            PoolAttendanceJuror.CreateDate = PoolAttendanceJuror.ModifyDate.Value;
                        }
                        if (PoolAttendanceJuror.CreateByUserId == 0)
                        {
                            PoolAttendanceJuror.CreateByUserId = PoolAttendanceJuror.ModifyByUserId.Value;
                        }

                        PoolAttendanceJuror.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name))
                        {
                            var audit = new Audit();
                            audit.TableId = PoolAttendanceJuror.Id;
                            audit.TableName = ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name;
                            audit.Action = "Modified";
                            audit.CreateByUserId = _loggedinUserId;
                            audit.CreateDate = ts;
                            audit.ModifyByUserId = _loggedinUserId;
                            audit.ModifyDate = ts;
                            audit.NewValue = FastSerialize.SerializeObject(PoolAttendanceJuror, ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name, TypeAccessor.Create(PoolAttendanceJuror.GetType()));
                            audit.OldValue = FastSerialize.SerializeObject(PoolAttendanceJurorInDB, ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceJurorInDB.GetType()));
                            _dbContext.Audits.Add(audit);

                        }

                        // Updates the tracked stored child from the incoming one; the incoming
                        // child object is not attached.
                        _dbContext.Entry(PoolAttendanceJurorInDB).CurrentValues.SetValues(PoolAttendanceJuror);
                    }
                    else if (!entity.PreventChildDeletes)
                    {
                        // This will only work if child entities are loaded properly
                        _dbContext.PoolAttendanceJurors.Remove(PoolAttendanceJurorInDB);

                        // The audit for a removed child serializes the stored row, because no
                        // incoming copy exists for it.
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name))
                        {
                            var audit = new Audit();
                            audit.TableId = PoolAttendanceJurorInDB.Id;
                            audit.TableName = ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name;
                            audit.Action = "Deleted";
                            audit.CreateByUserId = _loggedinUserId;
                            audit.CreateDate = ts;
                            audit.ModifyByUserId = _loggedinUserId;
                            audit.ModifyDate = ts;
                            audit.OldValue = FastSerialize.SerializeObject(PoolAttendanceJurorInDB, ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceJurorInDB.GetType()));
                            _dbContext.Audits.Add(audit);

                        }

                    }
                }

                // Any incoming child whose Id matches no stored child counts as new, whatever its
                // flags. Unlike the update path, its creation stamps are always overwritten rather
                // than backfilled.
                foreach (var PoolAttendanceJuror in entity.PoolAttendanceJurors)
                {
                    if (!dbPoolAttendanceJurors.Any(i => i.Id == PoolAttendanceJuror.Id)) // If items are added from page
                    {
                        PoolAttendanceJuror.ModifyByUserId = _loggedinUserId;
                        PoolAttendanceJuror.ModifyDate = ts;
                        PoolAttendanceJuror.CreateDate = PoolAttendanceJuror.ModifyDate.Value;
                        PoolAttendanceJuror.CreateByUserId = PoolAttendanceJuror.ModifyByUserId.Value;
                        PoolAttendanceJuror.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name))
                        {
                            var audit = new Audit();
                            // Added-child audits go to NeedToSaveAudits with the child kept in
                            // NeedToSave, and TableId is read before the child is saved.
                            audit.NeedToSave = PoolAttendanceJuror;
                            audit.TableId = PoolAttendanceJuror.Id;
                            audit.TableName = ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name;
                            audit.Action = "Added";
                            audit.CreateByUserId = _loggedinUserId;
                            audit.CreateDate = ts;
                            audit.ModifyByUserId = _loggedinUserId;
                            audit.ModifyDate = ts;
                            audit.NewValue = FastSerialize.SerializeObject(PoolAttendanceJuror, ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name, TypeAccessor.Create(PoolAttendanceJuror.GetType()));
                            _dbContext.NeedToSaveAudits.Add(audit);
                        }


                        // Adding the child to the tracked parent's collection is what brings it
                        // into the context; it is not added to the PoolAttendanceJurors set
                        // directly.
                        entityInDB.PoolAttendanceJurors.Add(PoolAttendanceJuror);
                    }
                }
            }
        }
		
		

        public void Delete(PoolAttendance entity)
        {
            // Loads the parent with its children, so they are tracked when the parent is removed.
            // The audit records only the parent, serialized from the caller's entity, and no child
            // audit is written here.
            var entityInDb = _dbContext.PoolAttendances.Include("PoolAttendanceJurors").First(t => t.Id == entity.Id);
            _dbContext.PoolAttendances.Remove(entityInDb);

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
        /// Stamps and audits every child before the parent, all with one ts. Adding the parent to
        /// the set also brings in the children reachable through its collection. Each Added audit,
        /// for child or parent, goes to NeedToSaveAudits with a reference to its entity.
        /// </summary>
        public void Add(PoolAttendance entity)
        {
            var ts = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = ts;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            foreach (var i in entity.PoolAttendanceJurors)
            {
                i.ModifyByUserId = _loggedinUserId;
                i.ModifyDate = ts;
                i.CreateDate = i.ModifyDate.Value;
                i.CreateByUserId = i.ModifyByUserId.Value;
                i.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(i.GetType()).Name))
                {
                    var audit = new Audit();
                    audit.NeedToSave = i;
                    audit.TableId = i.Id;
                    audit.TableName = ObjectContext.GetObjectType(i.GetType()).Name;
                    audit.Action = "Added";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = ts;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = ts;
                    audit.NewValue = FastSerialize.SerializeObject(i, ObjectContext.GetObjectType(i.GetType()).Name, TypeAccessor.Create(i.GetType()));
                    _dbContext.NeedToSaveAudits.Add(audit);
                }
            }
            _dbContext.PoolAttendances.Add(entity);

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
        /// Returns null if no attendance has this Id. Otherwise it clears Dirty on the parent and
        /// on each child, then calls UpdateDBCopy on the parent.
        /// </summary>
        public PoolAttendance ById(long Id)
        {
            var entity = _dbContext.PoolAttendances.Include("PoolAttendanceJurors").FirstOrDefault(t => t.Id == Id);
            if (entity != null)
            {
                entity.Dirty = false;
            }
            else
            {
                return null;
            }

            foreach (var i in entity.PoolAttendanceJurors)
            {
                i.Dirty = false;
            }

            entity.UpdateDBCopy();

            return entity;
        }

        public PoolAttendance ByIdWithNoLock(long id)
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
