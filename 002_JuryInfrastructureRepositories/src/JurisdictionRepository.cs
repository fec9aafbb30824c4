/*
 * Loads, adds, changes and deletes Jurisdiction rows through a shared context and writes an audit
 * row for each change when the context says the table is audited. Modify, Delete and Add stamp the
 * user id set by Init and the time from the context. No method saves anything: changes and audits
 * stay in the context until the caller commits through UnitofWork. Reads clear Dirty, so a row
 * only counts as changed once the caller marks it again.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using System.Transactions;
using Jury.Infrastructure.DBContext;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;

namespace Jury.Infrastructure.Repositories
{
    /// <summary>
    /// Stateful per caller: Init should run before any write, since until then every user stamp and
    /// audit user id is 0.
    /// </summary>
    public class JurisdictionRepository : IJurisdictionRepository
    {
        public JurisdictionRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// The context itself is the unit of work, so committing it also saves the audit rows added
        /// here.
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
       
        public List<Jurisdiction> GetAll()
        {
            // Dirty is cleared on every loaded row so Modify ignores them until the caller marks a
            // real change.
            var result = _dbContext.Jurisdictions.ToList();
            foreach (var item in result)
            {
                item.Dirty = false;
            }
            return result;
        }
        /// <summary>
        /// Applies a detached or changed entity onto the instance the context tracks, which is
        /// taken from the DBSynch copy if present or else loaded by Id.
        /// </summary>
        public void Modify(Jurisdiction entity)
        {
            var curDateTime = _dbContext.GetCurrentDateTime();
            var dbCopyentity = entity.DBSynch;
            if (dbCopyentity== null)
                dbCopyentity = _dbContext.Jurisdictions.First(t => t.Id == entity.Id);
            else
            {
                // The context can track only one instance per key. If a row with this Id is
                // already tracked, attaching the stored copy would fail, so the changes are copied
                // onto the tracked instance instead.
                if (!_dbContext.Jurisdictions.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.Jurisdictions.Attach(dbCopyentity);
                }
                else
                {
                    dbCopyentity = _dbContext.Jurisdictions.First(t => t.Id == entity.Id);
                }
            }

            // ReallyDirty, when set, overrides Dirty: null with Dirty true saves, while false with
            // Dirty true does nothing, so no stamps or audit are written.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // MinValue means the create date was never filled, so it takes the new modify
                // time; a create user id of 0 is filled from the modify user the same way.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;

                }
                if(entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }
                entity.Dirty = false;
                ///
                /// Save Audits Record
                /// 
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var auditRecord = new Audit();
                    auditRecord.TableId = entity.Id;
                    auditRecord.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    auditRecord.Action = "Modified";

                    auditRecord.CreateByUserId = _loggedinUserId;
                    auditRecord.CreateDate = curDateTime;
                    auditRecord.ModifyByUserId = _loggedinUserId;
                    auditRecord.ModifyDate = curDateTime;
                    auditRecord.NewValue = FastSerialize.SerializeObject(entity
                                                        , ObjectContext.GetObjectType(entity.GetType()).Name
                                                        , TypeAccessor.Create(entity.GetType()));

                    // The old value must be serialized here, before SetValues below copies the new
                    // values onto dbCopyentity; otherwise both sides of the audit would match.
                    var oldCopyentity = entity.DBSynch ?? dbCopyentity;
                    auditRecord.OldValue = FastSerialize.SerializeObject(oldCopyentity
                                                        , ObjectContext.GetObjectType(oldCopyentity.GetType()).Name
                                                        , TypeAccessor.Create(oldCopyentity.GetType()));

                    _dbContext.Audits.Add(auditRecord);
                }
                // Copies scalar values only onto the tracked instance; the audit above runs first
                // for the reason given at the old-value step.
                _dbContext.Entry(dbCopyentity).CurrentValues.SetValues(entity);
            }

        }
        public void Delete(Jurisdiction entity)
        {
            // Loads the tracked row by Id, so First throws if no row has this Id.
            var entityToDelete = _dbContext.Jurisdictions.First(t => t.Id == entity.Id);
            _dbContext.Jurisdictions.Remove(entityToDelete);
            ///
            /// Save Audits Record
            /// 
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var auditRecord = new Audit();
                auditRecord.TableId = entity.Id;
                auditRecord.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                auditRecord.Action = "Deleted";
                var curDateTime = _dbContext.GetCurrentDateTime();
                auditRecord.CreateByUserId = _loggedinUserId;
                auditRecord.CreateDate = curDateTime;
                auditRecord.ModifyByUserId = _loggedinUserId;
                auditRecord.ModifyDate = curDateTime;
                // OldValue is built from the entity passed in, not from the row just loaded, and
                // no NewValue is set.
                auditRecord.OldValue = FastSerialize.SerializeObject(entity
                                                    , ObjectContext.GetObjectType(entity.GetType()).Name
                                                    , TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(auditRecord);
            }
        }
        public void Add(Jurisdiction entity)
        {
            // One timestamp is reused for the entity and its audit so both show the same time.
            var CurDateTime = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = CurDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate= entity.CreateDate;
            entity.Dirty = false;
            _dbContext.Jurisdictions.Add(entity);


            ///
            /// save to audit table
            /// 
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var auditRecord = new Audit();
                // This audit goes to NeedToSaveAudits rather than Audits and keeps a reference to
                // the entity; TableId holds whatever Id the entity has before it is saved.
                auditRecord.NeedToSave = entity;
                auditRecord.TableId = entity.Id;
                auditRecord.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                auditRecord.Action = "Added";
                auditRecord.CreateByUserId = _loggedinUserId;
                auditRecord.CreateDate = CurDateTime;
                auditRecord.ModifyByUserId = _loggedinUserId;
                auditRecord.ModifyDate = CurDateTime;
                auditRecord.NewValue = FastSerialize.SerializeObject(entity
                                                    , ObjectContext.GetObjectType(entity.GetType()).Name
                                                    , TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(auditRecord);
            }
        }
        public Jurisdiction ById(long Id)
        {
            // Returns null when no row matches, without touching Dirty or the stored copy.
            var result = _dbContext.Jurisdictions.FirstOrDefault(t => t.Id == Id);
            if (result == null) return null;
            result.Dirty = false;
            result.UpdateDBCopy();
            return result;
        }
        /// <summary>
        /// Runs ById inside a ReadUncommitted transaction, so the read can see rows other
        /// transactions have not committed.
        /// </summary>
        public Jurisdiction ByIdWithNoLock(long id)
        {
            var transaction = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                var result = ById(id);
                return result;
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
        /// <summary>
        /// Shared with the caller through UnitofWork; every read and write here goes through it.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Set only by Init; used for all create, modify and audit user stamps.
        /// </summary>
        private long _loggedinUserId;
    }
}
