/*
 * Keeps PaymentBatch rows and their PaymentCheck children in step with the caller's copies through
 * a shared IDBContext. When the context says a table needs them, it writes Audit records for each
 * add, change and delete. Reads load the checks together with each batch and clear every Dirty
 * flag, so Modify can later tell which batch and which checks the caller changed. Modify picks a
 * tracked target for the batch and copies changed batch values onto it. It then compares the
 * stored checks with the caller's list by Id to update, remove or add checks. Init should set the
 * logged-in user first, since all stamps and audit user ids come from it, and no method here saves
 * the context.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;

namespace Jury.Infrastructure.Repositories
{
    public class PaymentBatchRepository : IPaymentBatchRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Holds 0 until Init runs; every create, modify and audit stamp below uses it.
        /// </summary>
        private long _loggedinUserId;
        
        public PaymentBatchRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        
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
        
        public List<PaymentBatch> GetAll()
        {
            // Include loads each batch's checks in the same query, so both levels can be marked
            // clean here and compared later in Modify.
            var result = _dbContext.PaymentBatches.Include(t => t.PaymentChecks).ToList();
            foreach (var item in result)
            {
                item.Dirty = false;
            }
            foreach (var item in result)
            {
                foreach (var item2 in item.PaymentChecks)
                {
                    item2.Dirty = false;
                }
            }
            return result;
        }
        
        public void Modify(PaymentBatch entity)
        {
            var auditDateTime = _dbContext.GetCurrentDateTime();

            // DBSynch, when set, is the snapshot of the batch as stored; oldBatch and storedChecks
            // stay null except in the branch where the caller's entity is itself the tracked
            // instance.
            PaymentBatch PaymentBatchInDB = entity.DBSynch;
            PaymentBatch oldBatch = null;
            List<PaymentCheck> storedChecks = null;

            // Without a snapshot, the batch and its checks are loaded by Id (First throws if the
            // row is missing); an untracked snapshot is attached instead and becomes the target,
            // with its own checks as the stored set.
            if (PaymentBatchInDB == null)
                PaymentBatchInDB = _dbContext.PaymentBatches.Include(t=>t.PaymentChecks).First(t => t.Id == entity.Id);
            else if (!_dbContext.PaymentBatches.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.PaymentBatches.Attach(PaymentBatchInDB);
            }
            else if (ReferenceEquals(_dbContext.PaymentBatches.Local.First(e => e.Id == entity.Id), entity))
            {
                // The tracked instance already holds the new values; it stays the target, and the
                // snapshot tells the old values and which checks were stored, for the diff below.
                oldBatch = PaymentBatchInDB;
                // The caller's collection may already hold added checks and lack removed ones, so
                // the stored set is rebuilt from tracked checks whose Id appears in the snapshot's
                // check list.
                storedChecks = _dbContext.PaymentChecks.Local.Where(c => oldBatch.PaymentChecks.Any(s => s.Id == c.Id)).ToList();
                PaymentBatchInDB = entity;
            }
            else
            {
                // Another instance with this Id is tracked; querying again returns that tracked
                // batch with its checks, and it becomes the target.
                PaymentBatchInDB = _dbContext.PaymentBatches.Include(t=>t.PaymentChecks).First(t => t.Id == entity.Id);

            }

            // ReallyDirty decides alone when it has a value, otherwise Dirty does; a batch skipped
            // here still has its checks processed below.
            if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = this._dbContext.GetCurrentDateTime();
                // Creation stamps missing on the caller's copy (CreateDate at MinValue,
                // CreateByUserId 0) are filled from the modify stamps.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // OldValue comes from the snapshot when the target is the caller's entity,
                    // since that instance already holds the new values; otherwise it comes from
                    // the target before SetValues overwrites it.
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
                        OldValue = FastSerialize.SerializeObject(oldBatch ?? PaymentBatchInDB, ObjectContext.GetObjectType(PaymentBatchInDB.GetType()).Name, TypeAccessor.Create(PaymentBatchInDB.GetType()))
                    };
                    _dbContext.Audits.Add(newAudit);
                }

                // When the target is the caller's entity this copies the values onto themselves;
                // in the other branches it moves the caller's values and stamps onto the tracked
                // batch.
                _dbContext.Entry(PaymentBatchInDB).CurrentValues.SetValues(entity);
            }

            // With SkipSavePaymentChecks set, no check is updated, removed or added, whether or
            // not the batch itself was saved.
            if (!entity.SkipSavePaymentChecks)
            {
                // Example: stored check ids {1, 2} and caller ids {2, 0} update check 2 if it is
                // dirty, remove check 1 unless PreventChildDeletes is set, and add the check with
                // Id 0 as new.
                var PaymentChecksInDB = storedChecks ?? PaymentBatchInDB.PaymentChecks.ToList();
                foreach (var PaymentCheckInDB in PaymentChecksInDB)
                {
                    // SingleOrDefault throws if the caller's list holds two checks with this Id.
                    PaymentCheck PaymentCheck = entity.PaymentChecks.SingleOrDefault(i => i.Id == PaymentCheckInDB.Id);
                    if (PaymentCheck != null)
                    {
                        // The same ReallyDirty-over-Dirty rule as for the batch; an unchanged
                        // check gets no stamps, no audit and no copy.
                        if ((PaymentCheck.ReallyDirty == null && !PaymentCheck.Dirty) || (PaymentCheck.ReallyDirty != null && !PaymentCheck.ReallyDirty.Value)) continue;

                        PaymentCheck.ModifyByUserId = _loggedinUserId;
                        PaymentCheck.ModifyDate = auditDateTime;
                        if (PaymentCheck.CreateDate == DateTime.MinValue) PaymentCheck.CreateDate = PaymentCheck.ModifyDate.Value;
                        if (PaymentCheck.CreateByUserId == 0) PaymentCheck.CreateByUserId = PaymentCheck.ModifyByUserId.Value;
                        PaymentCheck.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PaymentCheck.GetType()).Name))
                        {
                            // Old check values come from the snapshot's check with the same Id
                            // when there is a snapshot branch, because the tracked check may
                            // already hold the new values.
                            var newAudit = new Audit()
                            {
                                TableId = PaymentCheck.Id,
                                TableName = ObjectContext.GetObjectType(PaymentCheck.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = this._loggedinUserId,
                                CreateDate = auditDateTime,
                                ModifyByUserId = this._loggedinUserId,
                                ModifyDate = auditDateTime,
                                NewValue = FastSerialize.SerializeObject(PaymentCheck, ObjectContext.GetObjectType(PaymentCheck.GetType()).Name, TypeAccessor.Create(PaymentCheck.GetType())),
                                OldValue = FastSerialize.SerializeObject(oldBatch?.PaymentChecks.First(s => s.Id == PaymentCheck.Id) ?? PaymentCheckInDB, ObjectContext.GetObjectType(PaymentCheckInDB.GetType()).Name, TypeAccessor.Create(PaymentCheckInDB.GetType()))
                            };
                            _dbContext.Audits.Add(newAudit);
                        }

                        // Copies the caller's check values onto the stored check the context
                        // tracks.
                        _dbContext.Entry(PaymentCheckInDB).CurrentValues.SetValues(PaymentCheck);
                    }
                    else
                    {
                        // A stored check missing from the caller's list is removed and audited as
                        // deleted, unless PreventChildDeletes keeps all such checks.
                        if (entity.PreventChildDeletes) continue;
                        _dbContext.PaymentChecks.Remove(PaymentCheckInDB);

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PaymentCheckInDB.GetType()).Name))
                        {
                            var newAudit = new Audit()
                            {
                                TableId = PaymentCheckInDB.Id,
                                TableName = ObjectContext.GetObjectType(PaymentCheckInDB.GetType()).Name,
                                Action = "Deleted",
                                CreateByUserId = this._loggedinUserId,
                                CreateDate = auditDateTime,
                                ModifyByUserId = this._loggedinUserId,
                                ModifyDate = auditDateTime,
                                OldValue = FastSerialize.SerializeObject(PaymentCheckInDB, ObjectContext.GetObjectType(PaymentCheckInDB.GetType()).Name, TypeAccessor.Create(PaymentCheckInDB.GetType()))
                            };
                            _dbContext.Audits.Add(newAudit);
                        }
                    }
                }
                foreach (var PaymentCheck in entity.PaymentChecks)
                {
                    // Checks whose Id is not in the stored set are treated as new, and their
                    // creation stamps are always overwritten, unlike those of updated checks.
                    if (!PaymentChecksInDB.Any(i => i.Id == PaymentCheck.Id))
                    {
                        PaymentCheck.ModifyByUserId = _loggedinUserId;
                        PaymentCheck.ModifyDate = auditDateTime;
                        PaymentCheck.CreateDate = PaymentCheck.ModifyDate.Value;
                        PaymentCheck.CreateByUserId = PaymentCheck.ModifyByUserId.Value;
                        PaymentCheck.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PaymentCheck.GetType()).Name))
                        {
                            // As with the batch in Add, a new check's audit is queued in
                            // NeedToSaveAudits with the check referenced in NeedToSave, and
                            // TableId takes the Id as it is before any save.
                            var newAudit = new Audit()
                            {
                                NeedToSave = PaymentCheck,
                                TableId = PaymentCheck.Id,
                                TableName = ObjectContext.GetObjectType(PaymentCheck.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = this._loggedinUserId,
                                CreateDate = auditDateTime,
                                ModifyByUserId = this._loggedinUserId,
                                ModifyDate = auditDateTime,
                                NewValue = FastSerialize.SerializeObject(PaymentCheck, ObjectContext.GetObjectType(PaymentCheck.GetType()).Name, TypeAccessor.Create(PaymentCheck.GetType()))
                            };
                            _dbContext.NeedToSaveAudits.Add(newAudit);
                        }

                        // When the target is the caller's entity, the check is already in that
                        // collection, so adding it again is skipped; otherwise the check is added
                        // to the tracked batch's collection.
                        if (!ReferenceEquals(PaymentBatchInDB, entity)) PaymentBatchInDB.PaymentChecks.Add(PaymentCheck);
                    }
                }
            }
        }
        
        public void Delete(PaymentBatch entity)
        {
            // Checks are loaded with the batch so they are tracked alongside it; only the batch
            // gets an audit row here, serialized from the caller's entity.
            PaymentBatch PaymentBatchInDB = _dbContext.PaymentBatches.Include(t=>t.PaymentChecks).First(t => t.Id == entity.Id);
            _dbContext.PaymentBatches.Remove(PaymentBatchInDB);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var dateTime = _dbContext.GetCurrentDateTime();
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

        public void Add(PaymentBatch entity)
        {
            var dateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = this._loggedinUserId;
            entity.CreateDate = dateTime;
            entity.ModifyByUserId = this._loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            // Each check gets the same stamps as the batch and its own queued Added audit before
            // the batch is added.
            foreach (var PaymentCheck in entity.PaymentChecks)
            {
                PaymentCheck.ModifyByUserId = _loggedinUserId;
                PaymentCheck.ModifyDate = dateTime;
                PaymentCheck.CreateDate = PaymentCheck.ModifyDate.Value;
                PaymentCheck.CreateByUserId = PaymentCheck.ModifyByUserId.Value;
                PaymentCheck.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PaymentCheck.GetType()).Name))
                {
                    var newAudit = new Audit()
                    {
                        NeedToSave = PaymentCheck,
                        TableId = PaymentCheck.Id,
                        TableName = ObjectContext.GetObjectType(PaymentCheck.GetType()).Name,
                        Action = "Added",
                        CreateByUserId = this._loggedinUserId,
                        CreateDate = dateTime,
                        ModifyByUserId = this._loggedinUserId,
                        ModifyDate = dateTime,
                        NewValue = FastSerialize.SerializeObject(PaymentCheck, ObjectContext.GetObjectType(PaymentCheck.GetType()).Name, TypeAccessor.Create(PaymentCheck.GetType()))
                    };
                    _dbContext.NeedToSaveAudits.Add(newAudit);
                }
            }

            // DbSet.Add on the batch also marks the checks in its collection as Added.
            _dbContext.PaymentBatches.Add(entity);

            // The batch's audit is queued after its checks' audits, in NeedToSaveAudits with
            // NeedToSave pointing at the batch.
            if (this._dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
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
        
        public PaymentBatch ById(long Id)
        {
            // Returns null when no batch has the Id; otherwise the batch and each loaded check are
            // marked clean and UpdateDBCopy is called on the batch.
            var result = _dbContext.PaymentBatches.Include(t => t.PaymentChecks).FirstOrDefault(t => t.Id == Id);
            if (result != null)
            {
                result.Dirty = false;
            }
            else
            {
                return null;
            }
            foreach (var item in result.PaymentChecks)
            {
                item.Dirty = false;
            }
            result.UpdateDBCopy();
            return result;
        }
        
        public PaymentBatch ByIdWithNoLock(long id)
        {
            // ById, with its check include, runs inside a read-uncommitted scope; on an exception
            // the scope goes to RollBackTransaction and the exception is rethrown, and the finally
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
