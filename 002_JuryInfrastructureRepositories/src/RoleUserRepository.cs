/*
 * Stages inserts, updates and deletes of RoleUser rows in a shared database context, filling
 * creator and modifier fields from the user id given to Init and the context's clock. If the
 * context marks the table as audited, each change also creates an Audit record with serialized new
 * and/or old values. Loads clear Dirty, the flag Modify reads to decide whether to write. Saving
 * is left to the unit of work returned by UnitofWork; no method here saves.
 */
#region Code to Set

using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;

#endregion Code to Set

namespace Jury.Infrastructure.Repositories
{
    /// <summary>
    /// Call Init before Add, Modify or Delete; until then the user id written everywhere is 0.
    /// </summary>
    public class RoleUserRepository : IRoleUserRepository
    {
        #region Constructor

        /// <summary>
        /// Single context used for reading RoleUser rows and for staging both row changes and audit
        /// records.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Holds 0, the default for long, until Init sets it.
        /// </summary>
        private long _loggedinUserId;

        public RoleUserRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        #endregion Constructor

        /// <summary>
        /// Returns the same context, since it also implements the unit of work through which staged
        /// changes are committed.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        /// <summary>
        /// Time is taken from the context so it matches the stamps written by Add, Modify and
        /// Delete.
        /// </summary>
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        #region Load

        /// <summary>
        /// Materializes every RoleUser row and marks each as unchanged; an empty table gives an
        /// empty list.
        /// </summary>
        public List<RoleUser> GetAll()
        {
            var tempDbList = _dbContext.RoleUsers.ToList();
            foreach (var item in tempDbList)
                item.Dirty = false;
            return tempDbList;
        }

        #endregion Load

        /// <summary>
        /// Applies the entity's values to a tracked copy of its row when the entity counts as
        /// changed, adding a Modified audit when auditing is on.
        /// </summary>
        public void Modify(RoleUser entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();
            // Three cases: no DBSynch loads the row by Id; DBSynch with no tracked row of that Id
            // gets attached as the copy; a tracked row of that Id already present is reused, since
            // attaching a duplicate key would throw.
            var tempDBCopy = entity.DBSynch;
            if (tempDBCopy == null)
            {
                // First throws if the Id is not in the table.
                tempDBCopy = _dbContext.RoleUsers.First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.RoleUsers.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.RoleUsers.Attach(tempDBCopy);
            }
            else
            {
                tempDBCopy = _dbContext.RoleUsers.First(t => t.Id == entity.Id);
            }

            // Example: ReallyDirty null and Dirty true writes; ReallyDirty false skips whatever
            // Dirty says; ReallyDirty true writes even if Dirty is false.
            if (!entity.ReallyDirty.HasValue && entity.Dirty ||
                entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)
            {
                //MaintainAuditFields
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // MinValue stands for an unset create date and 0 for an unset creator; both take
                // the modify stamp just written.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
                // GetObjectType turns a proxy type into the real entity type, so the audit check
                // and TableName use the entity's name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var tempAudit = new Audit();
                    tempAudit.TableId = entity.Id;
                    tempAudit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    tempAudit.Action = "Modified";
                    tempAudit.CreateByUserId = _loggedinUserId;
                    tempAudit.CreateDate = currentDateTime;
                    tempAudit.ModifyByUserId = _loggedinUserId;
                    tempAudit.ModifyDate = currentDateTime;
                    tempAudit.NewValue =
                        FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name,
                            TypeAccessor.Create(entity.GetType()));
                    // Uses DBSynch when present, else the tracked row, which still holds the
                    // stored values because SetValues runs only afterwards.
                    tempAudit.OldValue =
                        FastSerialize.SerializeObject(entity.DBSynch ?? tempDBCopy, ObjectContext.GetObjectType(tempDBCopy.GetType()).Name,
                            TypeAccessor.Create(tempDBCopy.GetType()));
                    _dbContext.Audits.Add(tempAudit);
                }

                // SetValues copies matching properties from the entity onto the tracked row, which
                // the context then treats as modified; it must follow the audit so OldValue is
                // taken first.
                _dbContext.Entry(tempDBCopy).CurrentValues.SetValues(entity);
            }
        }

        /// <summary>
        /// Stages deletion of the row whose Id matches the entity.
        /// </summary>
        public void Delete(RoleUser entity)
        {
            // Throws through First if the row does not exist.
            var tempDbTable = _dbContext.RoleUsers.First(t => t.Id == entity.Id);
            _dbContext.RoleUsers.Remove(tempDbTable);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var tempAudit = new Audit();
                tempAudit.TableId = entity.Id;
                tempAudit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                tempAudit.Action = "Deleted";
                var currentDate = _dbContext.GetCurrentDateTime();
                tempAudit.CreateByUserId = _loggedinUserId;
                tempAudit.CreateDate = currentDate;
                tempAudit.ModifyByUserId = _loggedinUserId;
                tempAudit.ModifyDate = currentDate;
                // OldValue is serialized from the caller's entity, not from the row fetched above;
                // NewValue stays unset.
                tempAudit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(tempAudit);
            }
        }

        /// <summary>
        /// Creator and modifier are set to the same user and the same time, Dirty is cleared, and
        /// the entity is staged for insert.
        /// </summary>
        public void Add(RoleUser entity)
        {
            var currentDate = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.RoleUsers.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {

                var tempAudit = new Audit();
                // The audit keeps a reference to the entity and is queued in NeedToSaveAudits
                // rather than Audits.
                tempAudit.NeedToSave = entity;
                // Taken before any save, so it is the Id the entity holds right now.
                tempAudit.TableId = entity.Id;
                tempAudit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                tempAudit.Action = "Added";
                tempAudit.CreateByUserId = _loggedinUserId;
                tempAudit.CreateDate = currentDate;
                tempAudit.ModifyByUserId = _loggedinUserId;
                tempAudit.ModifyDate = currentDate;
                tempAudit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(tempAudit);
            }
        }

        /// <summary>
        /// Null when nothing matches; otherwise Dirty is cleared and UpdateDBCopy is called before
        /// returning.
        /// </summary>
        public RoleUser ById(long Id)
        {
            var retType = _dbContext.RoleUsers.FirstOrDefault(t => t.Id == Id);
            if (retType != null)
            {
                retType.Dirty = false;
            }
            else
            {
                return null;
            }

            retType.UpdateDBCopy();
            return retType;
        }

        /// <summary>
        /// Runs ById inside a ReadUncommitted transaction on the context, so uncommitted rows of
        /// other transactions are visible.
        /// </summary>
        public RoleUser ByIdWithNoLock(long id)
        {
            var scope = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Rolls the scope back and rethrows the original exception.
                _dbContext.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // Runs on every exit path, after ById has returned or thrown.
                _dbContext.CommitTransaction(scope);
            }
        }
    }
}
