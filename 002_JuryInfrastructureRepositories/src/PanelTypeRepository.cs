/*
 * Loads, adds, updates and deletes PanelType rows through a shared IDBContext. When the context
 * says the table needs auditing, each change also gets an Audit record. Reads set each entity's
 * Dirty flag to false, so Modify only writes the entities whose Dirty or ReallyDirty flag was set
 * again afterwards. Modify copies the caller's values onto the instance the context tracks and
 * takes the old audit values from a stored snapshot when there is one. Init should set the
 * logged-in user before any write, because every create stamp, modify stamp and audit user id
 * comes from it; none of these methods save the context themselves.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;

namespace Jury.Infrastructure.Repositories
{
    public class PanelTypeRepository : IPanelTypeRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called; Add, Modify and Delete stamp and audit with whatever value
        /// it holds at that moment.
        /// </summary>
        private long _loggedinUserId;
        
        public PanelTypeRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        
        /// <summary>
        /// Hands back the same context object, so the caller works with exactly the changes these
        /// methods left in it.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get
            {
                return this._dbContext;
            }
        }
        
        public void Init(long loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }
        
        public DateTime GetCurrentDateTime()
        {
            return this._dbContext.GetCurrentDateTime();
        }
        
        public List<PanelType> GetAll()
        {
            // Every loaded row gets Dirty = false, so Modify treats it as unchanged until the
            // caller sets the flag again.
            var result = _dbContext.PanelTypes.ToList();
            foreach (var item in result)
            {
                item.Dirty = false;
            }
            return result;
        }
        
        public void Modify(PanelType entity)
        {
            var auditDateTime = _dbContext.GetCurrentDateTime();

            // DBSynch, when set, is the snapshot of the row as stored and decides the target: with
            // no snapshot the row is loaded by Id (First throws if it is missing), an untracked
            // snapshot is attached and becomes the target, and an Id the context already tracks is
            // queried again, which returns that tracked instance.
            PanelType PanelTypeInDB = entity.DBSynch;

            if (PanelTypeInDB == null)
                PanelTypeInDB = _dbContext.PanelTypes.First(t => t.Id == entity.Id);
            else if (!_dbContext.PanelTypes.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.PanelTypes.Attach(PanelTypeInDB);
            }
            else
            {
                PanelTypeInDB = _dbContext.PanelTypes.First(t => t.Id == entity.Id);

            }

            // ReallyDirty overrides Dirty when it has a value: ReallyDirty null with Dirty true
            // saves, ReallyDirty false skips even with Dirty true, and a skipped entity leaves the
            // tracked row and audits untouched.
            if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = this._dbContext.GetCurrentDateTime();
                // A row that never had creation stamps (CreateDate at DateTime.MinValue,
                // CreateByUserId 0) takes them from the modify stamps just set.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;

                // GetObjectType maps an EF proxy type to its entity type, so the audit check and
                // TableName use the plain class name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // The audit is built before SetValues below, so OldValue, taken from the
                    // snapshot or else from the target row, still shows the stored values while
                    // NewValue shows the caller's entity.
                    var newAudit = new Audit()
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = this._loggedinUserId,
                        CreateDate = auditDateTime,
                        ModifyByUserId = this._loggedinUserId,
                        ModifyDate = auditDateTime,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? PanelTypeInDB, ObjectContext.GetObjectType(PanelTypeInDB.GetType()).Name, TypeAccessor.Create(PanelTypeInDB.GetType()))
                    };
                    _dbContext.Audits.Add(newAudit);
                }

                // Copies the caller's property values, including the fresh stamps, onto the
                // tracked entry so the context records them as changes.
                _dbContext.Entry(PanelTypeInDB).CurrentValues.SetValues(entity);
            }
        }
        
        public void Delete(PanelType entity)
        {
            // The row is looked up by Id so the instance removed is the one the context tracks;
            // First throws if no row has that Id.
            PanelType PanelTypeInDB = _dbContext.PanelTypes.First(t => t.Id == entity.Id);
            _dbContext.PanelTypes.Remove(PanelTypeInDB);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var dateTime = _dbContext.GetCurrentDateTime();
                // A delete audit carries only OldValue, serialized from the caller's entity rather
                // than from the loaded row.
                var newAudit = new Audit()
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                    CreateByUserId = this._loggedinUserId,
                    CreateDate = dateTime,
                    ModifyByUserId = this._loggedinUserId,
                    ModifyDate = dateTime,
                    OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.Audits.Add(newAudit);
            }
        }

        public void Add(PanelType entity)
        {
            var dateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = this._loggedinUserId;
            entity.CreateDate = dateTime;
            entity.ModifyByUserId = this._loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            _dbContext.PanelTypes.Add(entity);

            if (this._dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // Added audits go to NeedToSaveAudits with the entity referenced in NeedToSave
                // instead of straight into Audits; TableId is read from entity.Id as it stands
                // before any save.
                var newAudit = new Audit()
                {
                    NeedToSave = entity,
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = this._loggedinUserId,
                    CreateDate = dateTime,
                    ModifyByUserId = this._loggedinUserId,
                    ModifyDate = dateTime,
                    NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.NeedToSaveAudits.Add(newAudit);
            }
        }
        
        public PanelType ById(long Id)
        {
            // Returns null when no row has the Id; otherwise the row is marked clean and
            // UpdateDBCopy is called on it before it is returned.
            var result = _dbContext.PanelTypes.FirstOrDefault(t => t.Id == Id);
            if (result != null)
            {
                result.Dirty = false;
            }
            else
            {
                return null;
            }
            result.UpdateDBCopy();
            return result;
        }
        
        public PanelType ByIdWithNoLock(long id)
        {
            // ById runs inside a read-uncommitted scope from the context; when it throws, the
            // scope goes to RollBackTransaction and the exception is rethrown, and the finally
            // block passes the scope to CommitTransaction.
            TransactionScope scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(scope);
            }
        }
    }
}
