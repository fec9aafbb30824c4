/*
 * Keeps WorkStation-free VersionInfo rows in step with the shared database context and writes
 * audit records alongside each change. Init stores the acting user, and Add, Modify and the audit
 * rows stamp that Id into their create and modify fields; until Init runs, the Id is 0. Reads
 * clear the Dirty flag on loaded rows, and Modify copies values onto the tracked row only when the
 * entity counts as changed. None of these methods calls a save itself; they only stage work on the
 * context.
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

    /// <summary>
    /// Repository for VersionInfo rows, with the stamping and audit rules of the other stores; Init must
    /// set the acting user first.
    /// </summary>
    public class VersionInfoRepository : IVersionInfoRepository
    {
        private readonly IDBContext _dbContext;

        /// <summary>
        /// Acting user's Id. It holds 0 until Init is called, and Add and Modify stamp whatever it
        /// holds.
        /// </summary>
        private long _loggedinUserId;

        public VersionInfoRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the repository's own context rather than a separate object, so the unit of work
        /// and the context holding the staged rows are one and the same.
        /// </summary>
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
        /// Loads every VersionInfo row and clears Dirty on each, so a freshly read row does not
        /// count as changed in Modify unless ReallyDirty says so. An empty table gives an empty
        /// list.
        /// </summary>
        public List<VersionInfo> GetAll()
        {
            var list = _dbContext.VersionInfoes.ToList();

            foreach (var entity in list)
            {
                entity.Dirty = false;
            }
            return list;
        }

        public void Modify(VersionInfo entity)
        {
            // Taken once for the audit row's dates. ModifyDate below asks the context again, so
            // the two times can differ slightly.
            var currentDateTime = _dbContext.GetCurrentDateTime();

            // DBSynch is attached only when no VersionInfo with this Id is already tracked.
            // Otherwise the tracked or freshly loaded row is used, which avoids a duplicate-key
            // attach error.
            VersionInfo original = entity.DBSynch;
            // With no DBSynch snapshot, the row is read by Id. First throws when no row has that
            // Id.
            if (original == null)
            {
                original = _dbContext.VersionInfoes.First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.VersionInfoes.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.VersionInfoes.Attach(original);
            }
            else
            {
                original = _dbContext.VersionInfoes.First(t => t.Id == entity.Id);
            }
            // ReallyDirty, when it has a value, overrides Dirty. For example, ReallyDirty null
            // with Dirty true stamps and copies. ReallyDirty false with Dirty true does nothing.
            // ReallyDirty true with Dirty false still stamps and copies.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Backfills create fields left at their defaults, so an entity that never had
                // create stamps gets the current modify user and time.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = (DateTime)entity.ModifyDate;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = (long)entity.ModifyByUserId;
                entity.Dirty = false;

                // GetObjectType maps an Entity Framework proxy type to its entity type, so both
                // the audit check and TableName use the entity's own name rather than the proxy's.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // OldValue serializes DBSynch whenever it is set, even when the tracked row
                    // was swapped in above, and falls back to original only when there is no
                    // snapshot.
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

                // Copies the entity's values onto the tracked original, which is how the change
                // reaches the context. Without this step, only the detached entity would carry the
                // new values.
                _dbContext.Entry(original).CurrentValues.SetValues(entity);

            }
        }

        public void Delete(VersionInfo entity)
        {
            VersionInfo original;

            // First throws when no row has this Id, before anything is removed or audited.
            original = _dbContext.VersionInfoes.First(t => t.Id == entity.Id);
            _dbContext.VersionInfoes.Remove(original);
            // The audit's OldValue serializes the entity passed in, not the loaded original, so it
            // records the caller's copy of the row.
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

        public void Add(VersionInfo entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();

            // Create and modify get the same user and the same single timestamp, so CreateDate
            // equals ModifyDate on a new row.
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.VersionInfoes.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // This audit goes to NeedToSaveAudits with the entity attached as NeedToSave, not
                // straight into Audits as in Modify and Delete. TableId is read from the entity
                // now, before any save.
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

        public VersionInfo ById(long Id)
        {
            // Returns null when no row matches. A found row gets Dirty cleared and UpdateDBCopy
            // called before it is returned.
            var entity = (from t in _dbContext.VersionInfoes where t.Id == Id select t).FirstOrDefault();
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
    }
}
