/*
 * Stages reads, edits, removals and inserts of FeeDisbursement entities in an IDBContext and adds
 * an audit entry for each write to a table the context marks for auditing. Init must supply the
 * acting user's id before any write, because that id is stamped on entities and audits alike.
 * Loaded entities have Dirty cleared, and Modify applies values only when the dirty flags say the
 * entity changed. Nothing is saved here; the caller commits through UnitofWork, which is the same
 * context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;

namespace Jury.Infrastructure.Repositories
{
    public class FeeDisbursementRepository : IFeeDisbursementRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Defaults to 0 before Init, so writes made earlier would record user 0.
        /// </summary>
        private long _loggedinUserId;

        public FeeDisbursementRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Exposes the injected context, so one commit through it saves the entity changes and
        /// their audits together.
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
        /// FeeDisbursementRepository GetAll
        /// </summary>
        public List<FeeDisbursement> GetAll()
        {

            // Materializes every row; when there are none, an empty list is returned.
            var feeDisbursements = _dbContext.FeeDisbursements.ToList();

            // Marks each loaded entity clean so it counts as unchanged in Modify.
            foreach (var feeDisbursement in feeDisbursements)
                feeDisbursement.Dirty = false;

            return feeDisbursements;
        }

        /// <summary>
        /// Modify FeeDisbursement
        /// </summary>
        public void Modify(FeeDisbursement entity)
        {
            var auditDate = _dbContext.GetCurrentDateTime();

            // A DBSynch copy is attached and used directly only when no entity with the same Id is
            // already tracked locally. In every other case, including a missing DBSynch, the row
            // is fetched with First, which throws if the Id does not exist.
            FeeDisbursement dbEntity;
            if (entity.DBSynch == null)
            {
                dbEntity = _dbContext.FeeDisbursements.First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.FeeDisbursements.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.FeeDisbursements.Attach(entity.DBSynch);
                dbEntity = entity.DBSynch;
            }
            else
            {
                dbEntity = _dbContext.FeeDisbursements.First(t => t.Id == entity.Id);
            }
            // A set ReallyDirty overrides Dirty: ReallyDirty true updates even when Dirty is
            // false, and ReallyDirty false skips even when Dirty is true. Only when ReallyDirty is
            // null does Dirty decide.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty == true) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value == true))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // A CreateDate still at DateTime.MinValue, or a CreateByUserId of 0, is treated as
                // unset and copied from the modify fields just written.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;

                entity.Dirty = false;

                //Audit
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified"; //modified
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = auditDate;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = auditDate;
                    audit.NewValue = CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                    // Serialized before SetValues below, so the tracked row still holds its
                    // previous values; a present DBSynch copy is preferred.
                    audit.OldValue = CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? dbEntity, ObjectContext.GetObjectType(dbEntity.GetType()).Name, CrossCutting.Utilities.FastMember.TypeAccessor.Create(dbEntity.GetType()));

                    _dbContext.Audits.Add(audit);
                }
                // Runs only inside the dirty branch, after the entity's modify fields are set, so
                // those fields reach the tracked row too.
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }

        }

        public void Delete(FeeDisbursement entity)
        {
            // First throws when the Id is absent, before any removal or audit is staged.
            var dbEntity = _dbContext.FeeDisbursements.First(t => t.Id == entity.Id);

            _dbContext.FeeDisbursements.Remove(dbEntity);


            //Audit
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted"; //deleted
                var auditDate = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = auditDate;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = auditDate;
                audit.OldValue = CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));

                _dbContext.Audits.Add(audit); 
            }
        }


        /// <summary>
        /// Overwrites any creation and modification fields the caller set with the current user and
        /// one shared timestamp.
        /// </summary>
        public void Add(FeeDisbursement entity)
        {
            var auditDate = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = auditDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.FeeDisbursements.Add(entity);


            //Audit
            //New FeeDisbursement
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                // This audit goes to NeedToSaveAudits with the new entity attached, while Modify
                // and Delete use Audits.
                audit.NeedToSave = entity;
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Added"; //added
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = auditDate;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = auditDate;
                audit.NewValue = CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));

                _dbContext.NeedToSaveAudits.Add(audit);
            }


        }

        public FeeDisbursement ById(long Id)
        {
            // A missing Id returns null without calling UpdateDBCopy; a found entity is marked
            // clean, then UpdateDBCopy is called on it.
            var result = _dbContext.FeeDisbursements.FirstOrDefault(t => t.Id == Id);
            if (result != null)
                result.Dirty = false;
            else
                return null;
            result.UpdateDBCopy();
            return result;
        }

        public FeeDisbursement ByIdWithNoLock(long id)
        {
            // Wraps ById in a transaction requested at ReadUncommitted isolation, letting the read
            // see data that is not yet committed.
            var transaction = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Rolls back, then rethrows the caught exception unchanged to the caller.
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
