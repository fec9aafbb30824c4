/*
 * Reads and changes Right entities through the EF context, stamping user ids and database time
 * and, when the context says the table is audited, recording Audit rows. None of these methods
 * saves; changes are staged in the context, which is also exposed as UnitofWork. Init sets the
 * user id used for every stamp. Modify relies on the snapshot that ById stores through
 * UpdateDBCopy, and it falls back to loading the row when no snapshot exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Jury.Infrastructure.DBContext;
using Jury.Domain.UnitofWork;
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;

namespace Jury.Infrastructure.Repositories
{
    public class RightRepository : IRightRepository
    {
        private IDBContext _dbContext;
        private long _loggedinUserId;

        public RightRepository(IDBContext dbContext)
        {
            this._dbContext = dbContext;
        }


        #region IRepository<Right> Members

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

        public List<Right> GetAll()
        {
            // Loaded rows are marked clean so an unchanged one passed to Modify is skipped.
            var x = _dbContext.Rights.ToList();
            foreach (var rec in x)
            {
                rec.Dirty = false;
            }

            return x;
        }

        public void Modify(Right entity)
        {
            var currentDbDateTime = _dbContext.GetCurrentDateTime();

            // Without a snapshot, the tracked row is loaded. With a snapshot for a row the context
            // is not tracking, the snapshot is attached and becomes the original. If the row is
            // already tracked, the tracked instance is used, because attaching a second instance
            // with the same key would fail.
            var original = entity.DBSynch;
            if (original == null)
            {
                original = _dbContext.Rights.First(t => t.Id == entity.Id);
            }
            else if (_dbContext.Rights.Local.Any(e => e.Id == entity.Id) == false)
            {
                _dbContext.Rights.Attach(original);
            }
            else
            {
                original = _dbContext.Rights.First(t => t.Id == entity.Id);
            }

            // ReallyDirty overrides Dirty when it has a value; a clean entity leaves the context
            // untouched.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // An entity never stamped gets its create fields from this modification.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }

                if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = currentDbDateTime;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = currentDbDateTime;
                    audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    // The old value comes from the snapshot when there is one, otherwise from the
                    // loaded or attached original. GetObjectType unwraps EF proxy types so the
                    // table name is the entity's name.
                    audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? original, ObjectContext.GetObjectType(original.GetType()).Name, TypeAccessor.Create(original.GetType()));
                    _dbContext.Audits.Add(audit);
                }


                // Copying the entity's values onto the tracked original marks the changed columns
                // for the next save.
                _dbContext.Entry(original).CurrentValues.SetValues(entity);
            }
        }

        public void Delete(Right entity)
        {
            // First throws when no row has this Id.
            var original = _dbContext.Rights.First(t => t.Id == entity.Id);
            _dbContext.Rights.Remove(original);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                var currentDateTime = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                // The audit records the entity as passed in, not the loaded row.
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);
            }
        }


        public void Add(Right entity)
        {
            var currentDbDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDbDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.Rights.Add(entity);


            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                // Unlike Modify and Delete, this audit is queued in NeedToSaveAudits and keeps a
                // reference to the entity. TableId is copied from entity.Id as it stands before
                // any save.
                audit.NeedToSave = entity;
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Added";
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDbDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDbDateTime;
                audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }

        public Right ById(long Id)
        {
            // A missing row gives null, with no snapshot taken.
            var right = _dbContext.Rights.FirstOrDefault(t => t.Id == Id);

            if (right != null)
                right.Dirty = false;
            else
                return null;

            // Stores the copy that Modify later reads as DBSynch.
            right.UpdateDBCopy();
            return right;
        }


        #endregion

        public Right ByIdWithNoLock(long id)
        {
            // The lookup runs in a read-uncommitted transaction, so it can return rows that other
            // transactions have not yet committed.
            var ts = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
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
