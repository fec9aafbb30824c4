/*
 * Repository for Role records and their two child collections, RoleRights and RoleUsers, built on
 * the shared IDBContext. Reads load a role together with both collections and clear the Dirty
 * flags. Writes stamp who changed a record and when, and record Audit rows for tables the context
 * says need auditing. Modify compares the incoming graph with the stored one to decide which
 * children to update, delete or add. None of these methods saves: every change stays pending in
 * the context exposed as UnitofWork. Init should run before any write, because the stamped user id
 * comes from it.
 */
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.DBContext;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Data.Entity.Core.Objects;

namespace Jury.Infrastructure.Repositories
{
    public class RoleRepository : IRoleRepository
    {
        /// <summary>
        /// Shared with the caller through UnitofWork, so everything this repository adds, attaches
        /// or removes ends up in the same pending change set.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Keeps its default of 0 until Init is called, and that 0 is then what every create,
        /// modify and audit stamp receives.
        /// </summary>
        private Int64 _loggedinUserId;

        public RoleRepository(IDBContext dbContext)
        {
            this._dbContext = dbContext;
        }
        /// <summary>
        /// Returns the same context the repository writes into, so committing through it persists
        /// the changes staged here.
        /// </summary>
        public Domain.UnitofWork.IUnitofWork UnitofWork { get { return _dbContext; } }
		public void Init(Int64 loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
        /// <summary>
        /// Loads every role with both child collections eagerly and clears Dirty on all of them, so
        /// loaded values count as unchanged. Unlike ById, it does not call UpdateDBCopy.
        /// </summary>
        public List<Role> GetAll()
        {
            List<Role> entities = _dbContext.Roles
                                .Include(e => e.RoleRights)
                                .Include(e => e.RoleUsers)
                                .ToList();
            foreach (Role e in entities)
            {
                e.Dirty = false;
                foreach (RoleRight i in e.RoleRights)
                {
                    i.Dirty = false;
                }
                foreach (RoleUser j in e.RoleUsers)
                {
                    j.Dirty = false;
                }
            }
            return entities;
        }
        /// <summary>
        /// Merges an incoming role graph into the tracked stored role. It copies scalar values when
        /// the role is dirty, then reconciles each child collection unless its Skip flag is set.
        /// Children are matched to stored ones by Id: a match is updated if dirty, a stored child
        /// with no match is deleted unless PreventChildDeletes is set, and an incoming child with
        /// no stored match is added.
        /// </summary>
        public void Modify(Role entity)
        {
            // One timestamp for this call, used on child stamps and audit rows so they agree with
            // each other.
            var now = _dbContext.GetCurrentDateTime();
            var entityInDB = entity.DBSynch;
            // With no DBSynch snapshot, the stored role and its children are read from the
            // database. First throws if no row has this Id.
            if (entityInDB == null)
            {
                entityInDB = _dbContext.Roles
                    .Include(e => e.RoleRights)
                    .Include(e => e.RoleUsers)
                    .First(t => t.Id == entity.Id);
            }
            else
            {
                // Attaching the snapshot is done only when the context does not already track a
                // role with this key. EF6 refuses to attach a second instance with a key it
                // already tracks, so in that case the role is queried, and the query returns the
                // instance already being tracked.
                if (!_dbContext.Roles.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.Roles.Attach(entityInDB);
                }
                else
                {
                    entityInDB = _dbContext.Roles
                        .Include(e => e.RoleRights)
                        .Include(e => e.RoleUsers)
                        .First(t => t.Id == entity.Id);
                }
            }
            // ReallyDirty overrides Dirty whenever it has a value. For example, Dirty=true with
            // ReallyDirty=false skips the update, and Dirty=false with ReallyDirty=true performs
            // it.
            if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Creation stamps are filled in only when unset (MinValue date or user id 0), so a
                // role that arrives without them takes the modify stamp.
                if (entity.CreateDate == DateTime.MinValue) { entity.CreateDate = entity.ModifyDate.Value; }
                if (entity.CreateByUserId == 0) { entity.CreateByUserId = entity.ModifyByUserId.Value; }
                entity.Dirty = false;
                if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    Audit audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = now;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = now;
                    audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    // The old value comes from the DBSynch snapshot when there is one, and
                    // otherwise from the stored instance just loaded.
                    audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? entityInDB, ObjectContext.GetObjectType(entityInDB.GetType()).Name, TypeAccessor.Create(entityInDB.GetType()));
                    _dbContext.Audits.Add(audit);
                }
                // SetValues copies only scalar properties onto the tracked instance and leaves
                // navigation collections alone, which is why the children are reconciled
                // separately below.
                _dbContext.Entry(entityInDB).CurrentValues.SetValues(entity);
            }
            if (!entity.SkipSaveRoleRights)
            {
            // Copied to a list so the removals and additions below do not change the sequence
            // being walked. The add loop further down also compares against this pre-change list.
            var RoleRightsInDB = entityInDB.RoleRights.ToList();
            foreach (var RoleRightInDB in RoleRightsInDB)
            {
                // SingleOrDefault throws if the incoming collection holds two children with this
                // stored Id.
                var RoleRight = entity.RoleRights.SingleOrDefault(i => i.Id == RoleRightInDB.Id);
                if (RoleRight != null)
                {
                    // This is the negation of the role's dirty test: the child is skipped unless
                    // it is Dirty with ReallyDirty null, or ReallyDirty is true.
                    if ((RoleRight.ReallyDirty != null || !RoleRight.Dirty) && (RoleRight.ReallyDirty == null || !RoleRight.ReallyDirty.Value))
                    {
                        continue;
                    }
                    RoleRight.ModifyByUserId = _loggedinUserId;
                    RoleRight.ModifyDate = now;
                    if (RoleRight.CreateDate == DateTime.MinValue) { RoleRight.CreateDate = RoleRight.ModifyDate.Value; }
                    if (RoleRight.CreateByUserId == 0) { RoleRight.CreateByUserId = RoleRight.ModifyByUserId.Value; }
                    RoleRight.Dirty = false;
                    if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleRight.GetType()).Name))
                    {
                        Audit audit = new Audit();
                        audit.TableId = RoleRight.Id;
                        audit.TableName = ObjectContext.GetObjectType(RoleRight.GetType()).Name;
                        audit.Action = "Modified";
                        audit.CreateByUserId = _loggedinUserId;
                        audit.CreateDate = now;
                        audit.ModifyByUserId = _loggedinUserId;
                        audit.ModifyDate = now;
                        audit.NewValue = FastSerialize.SerializeObject(RoleRight, ObjectContext.GetObjectType(RoleRight.GetType()).Name, TypeAccessor.Create(RoleRight.GetType()));
                        audit.OldValue = FastSerialize.SerializeObject(RoleRightInDB, ObjectContext.GetObjectType(RoleRightInDB.GetType()).Name, TypeAccessor.Create(RoleRightInDB.GetType()));
                        _dbContext.Audits.Add(audit);
                    }
                    // Values go onto the tracked stored child, not the incoming one, so the
                    // context records the changes against the instance it tracks.
                    _dbContext.Entry(RoleRightInDB).CurrentValues.SetValues(RoleRight);
                    continue;
                }
                // A stored child that is missing from the incoming list counts as removed by the
                // caller. PreventChildDeletes keeps it instead, which lets a caller send only part
                // of the collection.
                if (!entity.PreventChildDeletes)
                {
                    _dbContext.RoleRights.Remove(RoleRightInDB);
                    if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleRightInDB.GetType()).Name))
                    {
                        Audit audit = new Audit();
                        audit.TableId = RoleRightInDB.Id;
                        audit.TableName = ObjectContext.GetObjectType(RoleRightInDB.GetType()).Name;
                        audit.Action = "Deleted";
                        audit.CreateByUserId = _loggedinUserId;
                        audit.CreateDate = now;
                        audit.ModifyByUserId = _loggedinUserId;
                        audit.ModifyDate = now;
                        audit.OldValue = FastSerialize.SerializeObject(RoleRightInDB, ObjectContext.GetObjectType(RoleRightInDB.GetType()).Name, TypeAccessor.Create(RoleRightInDB.GetType()));
                        _dbContext.Audits.Add(audit);
                    }
                }
            }
            // An incoming child whose Id matches no stored child is treated as new, for example
            // one still carrying the default Id 0.
            foreach (var RoleRight in entity.RoleRights)
            {
                if (!RoleRightsInDB.Any(i => i.Id == RoleRight.Id))
                {
                    RoleRight.ModifyByUserId = _loggedinUserId;
                    RoleRight.ModifyDate = now;
                    // New children always get fresh creation stamps, and any values they arrived
                    // with are overwritten.
                    RoleRight.CreateDate = RoleRight.ModifyDate.Value;
                    RoleRight.CreateByUserId = RoleRight.ModifyByUserId.Value;
                    RoleRight.Dirty = false;
                    if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleRight.GetType()).Name))
                    {
                        Audit audit = new Audit();
                        // Audits of added rows keep a reference to the entity in NeedToSave and go
                        // into NeedToSaveAudits rather than Audits. TableId is read here, before
                        // the row is saved.
                        audit.NeedToSave = RoleRight;
                        audit.TableId = RoleRight.Id;
                        audit.TableName = ObjectContext.GetObjectType(RoleRight.GetType()).Name;
                        audit.Action = "Added";
                        audit.CreateByUserId = _loggedinUserId;
                        audit.CreateDate = now;
                        audit.ModifyByUserId = _loggedinUserId;
                        audit.ModifyDate = now;
                        audit.NewValue = FastSerialize.SerializeObject(RoleRight, ObjectContext.GetObjectType(RoleRight.GetType()).Name, TypeAccessor.Create(RoleRight.GetType()));
                        _dbContext.NeedToSaveAudits.Add(audit);
                    }
                    // Adding the child to the tracked role's collection is what makes the context
                    // insert it.
                    entityInDB.RoleRights.Add(RoleRight);
                }
            }
            }
            // Same reconciliation as RoleRights above, applied to RoleUsers and controlled by its
            // own Skip flag.
            if (!entity.SkipSaveRoleUsers)
            {
            var RoleUsersInDB = entityInDB.RoleUsers.ToList();
            foreach (var RoleUserInDB in RoleUsersInDB)
            {
                var RoleUser = entity.RoleUsers.SingleOrDefault(i => i.Id == RoleUserInDB.Id);
                if (RoleUser != null)
                {
                    // Skipped unless Dirty with ReallyDirty null, or ReallyDirty is true, as for
                    // RoleRights.
                    if ((RoleUser.ReallyDirty != null || !RoleUser.Dirty) && (RoleUser.ReallyDirty == null || !RoleUser.ReallyDirty.Value))
                    {
                        continue;
                    }
                    RoleUser.ModifyByUserId = _loggedinUserId;
                    RoleUser.ModifyDate = now;
                    if (RoleUser.CreateDate == DateTime.MinValue) { RoleUser.CreateDate = RoleUser.ModifyDate.Value; }
                    if (RoleUser.CreateByUserId == 0) { RoleUser.CreateByUserId = RoleUser.ModifyByUserId.Value; }
                    RoleUser.Dirty = false;
                    if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleUser.GetType()).Name))
                    {
                        Audit audit = new Audit();
                        audit.TableId = RoleUser.Id;
                        audit.TableName = ObjectContext.GetObjectType(RoleUser.GetType()).Name;
                        audit.Action = "Modified";
                        audit.CreateByUserId = _loggedinUserId;
                        audit.CreateDate = now;
                        audit.ModifyByUserId = _loggedinUserId;
                        audit.ModifyDate = now;
                        audit.NewValue = FastSerialize.SerializeObject(RoleUser, ObjectContext.GetObjectType(RoleUser.GetType()).Name, TypeAccessor.Create(RoleUser.GetType()));
                        audit.OldValue = FastSerialize.SerializeObject(RoleUserInDB, ObjectContext.GetObjectType(RoleUserInDB.GetType()).Name, TypeAccessor.Create(RoleUserInDB.GetType()));
                        _dbContext.Audits.Add(audit);
                    }
                    _dbContext.Entry(RoleUserInDB).CurrentValues.SetValues(RoleUser);
                    continue;
                }
                // Stored RoleUsers missing from the incoming list are removed unless
                // PreventChildDeletes is set.
                if (!entity.PreventChildDeletes)
                {
                    _dbContext.RoleUsers.Remove(RoleUserInDB);
                    if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleUserInDB.GetType()).Name))
                    {
                        Audit audit = new Audit();
                        audit.TableId = RoleUserInDB.Id;
                        audit.TableName = ObjectContext.GetObjectType(RoleUserInDB.GetType()).Name;
                        audit.Action = "Deleted";
                        audit.CreateByUserId = _loggedinUserId;
                        audit.CreateDate = now;
                        audit.ModifyByUserId = _loggedinUserId;
                        audit.ModifyDate = now;
                        audit.OldValue = FastSerialize.SerializeObject(RoleUserInDB, ObjectContext.GetObjectType(RoleUserInDB.GetType()).Name, TypeAccessor.Create(RoleUserInDB.GetType()));
                        _dbContext.Audits.Add(audit);
                    }
                }
            }
            foreach (var RoleUser in entity.RoleUsers)
            {
                // Matched against the list taken before any removal, so a stored child deleted
                // above is not counted as new.
                if (!RoleUsersInDB.Any(i => i.Id == RoleUser.Id))
                {
                    RoleUser.ModifyByUserId = _loggedinUserId;
                    RoleUser.ModifyDate = now;
                    RoleUser.CreateDate = RoleUser.ModifyDate.Value;
                    RoleUser.CreateByUserId = RoleUser.ModifyByUserId.Value;
                    RoleUser.Dirty = false;
                    if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleUser.GetType()).Name))
                    {
                        Audit audit = new Audit();
                        audit.NeedToSave = RoleUser;
                        audit.TableId = RoleUser.Id;
                        audit.TableName = ObjectContext.GetObjectType(RoleUser.GetType()).Name;
                        audit.Action = "Added";
                        audit.CreateByUserId = _loggedinUserId;
                        audit.CreateDate = now;
                        audit.ModifyByUserId = _loggedinUserId;
                        audit.ModifyDate = now;
                        audit.NewValue = FastSerialize.SerializeObject(RoleUser, ObjectContext.GetObjectType(RoleUser.GetType()).Name, TypeAccessor.Create(RoleUser.GetType()));
                        _dbContext.NeedToSaveAudits.Add(audit);
                    }
                    entityInDB.RoleUsers.Add(RoleUser);
                }
            }
            }
        }
        /// <summary>
        /// Loads the stored role with both collections, throwing if no row has the Id, and marks it
        /// for removal. The audit's old value is serialized from the entity passed in, not from the
        /// loaded one.
        /// </summary>
        public void Delete(Role entity)
        {
            var entityInDB = _dbContext.Roles.Include(e => e.RoleRights).Include(e => e.RoleUsers).First(t => t.Id == entity.Id);
            _dbContext.Roles.Remove(entityInDB);
            if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                var now = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = now;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = now;
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);
            }
        }
        /// <summary>
        /// Stamps the new role and every child with the same creator, time and Dirty=false, queues
        /// Added audits for each audited table, and then adds the role. Adding the root lets EF6
        /// mark the attached children as added too.
        /// </summary>
        public void Add(Role entity)
        {
            var now = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = now;
            entity.ModifyByUserId = _loggedinUserId;
            // Copied from CreateDate so the role's create and modify times are identical.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            foreach (var RoleRight in entity.RoleRights)
            {
                RoleRight.ModifyByUserId = _loggedinUserId;
                RoleRight.ModifyDate = now;
                RoleRight.CreateDate = RoleRight.ModifyDate.Value;
                RoleRight.CreateByUserId = RoleRight.ModifyByUserId.Value;
                RoleRight.Dirty = false;
                if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleRight.GetType()).Name))
                {
                    Audit audit = new Audit();
                    audit.NeedToSave = RoleRight;
                    audit.TableId = RoleRight.Id;
                    audit.TableName = ObjectContext.GetObjectType(RoleRight.GetType()).Name;
                    audit.Action = "Added";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = now;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = now;
                    audit.NewValue = FastSerialize.SerializeObject(RoleRight, ObjectContext.GetObjectType(RoleRight.GetType()).Name, TypeAccessor.Create(RoleRight.GetType()));
                    _dbContext.NeedToSaveAudits.Add(audit);
                }
            }
            foreach (var RoleUser in entity.RoleUsers)
            {
                RoleUser.ModifyByUserId = _loggedinUserId;
                RoleUser.ModifyDate = now;
                RoleUser.CreateDate = RoleUser.ModifyDate.Value;
                RoleUser.CreateByUserId = RoleUser.ModifyByUserId.Value;
                RoleUser.Dirty = false;
                if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(RoleUser.GetType()).Name))
                {
                    Audit audit = new Audit();
                    audit.NeedToSave = RoleUser;
                    audit.TableId = RoleUser.Id;
                    audit.TableName = ObjectContext.GetObjectType(RoleUser.GetType()).Name;
                    audit.Action = "Added";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = now;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = now;
                    audit.NewValue = FastSerialize.SerializeObject(RoleUser, ObjectContext.GetObjectType(RoleUser.GetType()).Name, TypeAccessor.Create(RoleUser.GetType()));
                    _dbContext.NeedToSaveAudits.Add(audit);
                }
            }
            // The role's own audit is queued after its children's, just after the role is handed
            // to the context.
            _dbContext.Roles.Add(entity);
            if(_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit audit = new Audit();
                audit.NeedToSave = entity;
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Added";
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = now;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = now;
                audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }
        /// <summary>
        /// Returns null when no role has the Id. Otherwise it clears Dirty on the role and on all
        /// of its children, then calls UpdateDBCopy on the role before returning it.
        /// </summary>
        public Role ById(Int64 Id)
        {
            var entity = _dbContext.Roles
                        .Include(e => e.RoleRights)
                        .Include(e => e.RoleUsers)
                        .FirstOrDefault(t => t.Id == Id);
            if(entity != null)
            {
                entity.Dirty = false;
            }
            else
            {
                return null;
            }
            foreach (RoleRight i in entity.RoleRights)
            {
                i.Dirty = false;
            }
            foreach (RoleUser j in entity.RoleUsers)
            {
                j.Dirty = false;
            }
            entity.UpdateDBCopy();
            return entity;
        }
        /// <summary>
        /// Runs ById inside a ReadUncommitted transaction, so the read can see rows other
        /// transactions have not yet committed. Exceptions are rethrown after RollBackTransaction.
        /// </summary>
        public Role ByIdWithNoLock(Int64 id)
        {
            var transaction = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(transaction);
            }
        }
    }
}
