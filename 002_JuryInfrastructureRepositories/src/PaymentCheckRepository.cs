/*
 * Stores and fetches PaymentCheck rows through an IDBContext, which also serves as the unit of
 * work. Init sets the user id stamped on created and modified records and on audit rows, and it
 * stays 0 if Init is never called. Reads clear the Dirty flag, and ById also takes a snapshot that
 * Modify later uses as the unchanged copy. Add, Modify and Delete only stage changes and Audit
 * rows in the context, and none of them saves.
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
    public class PaymentCheckRepository : IPaymentCheckRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Copied into CreateByUserId, ModifyByUserId and every audit row written here.
        /// </summary>
        private Int64 _loggedinUserId;

		public PaymentCheckRepository(IDBContext dbContext)
		{
			this._dbContext = dbContext;
		}

        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        public void Init(Int64 loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

		public List<PaymentCheck> GetAll()
		{
			// Loads the whole table; clearing Dirty keeps Modify from treating freshly loaded
			// items as edited when ReallyDirty is unset.
			var entities = _dbContext.PaymentChecks.ToList();
			foreach (var item in entities)
			{
				item.Dirty = false;
			}

			return entities;
		}

       	public void Modify(PaymentCheck entity)
        {
            DateTime currentDateTime = _dbContext.GetCurrentDateTime();
            // The copy that receives the changes is found in one of three ways. With no snapshot,
            // it is queried by Id. With a snapshot and no tracked item of that Id, the snapshot is
            // attached, so no query is needed. Otherwise the item the context already tracks is
            // used, since a second instance with the same key cannot be attached.
            PaymentCheck originalEntity = entity.DBSynch;

            if (originalEntity == null)
                originalEntity = _dbContext.PaymentChecks.First(t => t.Id == entity.Id);
            else if (!_dbContext.PaymentChecks.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.PaymentChecks.Attach(originalEntity);
            }
            else
                originalEntity = _dbContext.PaymentChecks.First(t => t.Id == entity.Id);

            // ReallyDirty, when set, overrides Dirty: ReallyDirty = false skips the update even if
            // Dirty is true. An unchanged entity produces no update and no audit.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) ||
                (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                //set modifyByUserId and modifyDate
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // Backfills creation stamps on entities that did not come through Add, treating
                // DateTime.MinValue and a user id of 0 as unset.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;

                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;

                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable((ObjectContext.GetObjectType(entity.GetType())).Name))
                {
                    Audit audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = (ObjectContext.GetObjectType(entity.GetType())).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = currentDateTime;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = currentDateTime;
                    audit.NewValue = FastSerialize.SerializeObject(entity, (ObjectContext.GetObjectType(entity.GetType())).Name, TypeAccessor.Create(entity.GetType()));
                    
                    // Uses the snapshot when one exists, otherwise the fetched original. This runs
                    // before SetValues below, so the original still holds the old values.
                    audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? originalEntity, (ObjectContext.GetObjectType(originalEntity.GetType())).Name, TypeAccessor.Create(originalEntity.GetType()));
                    _dbContext.Audits.Add(audit);
                }

                // Copies the incoming values onto the tracked copy; the passed entity itself is
                // never attached.
                _dbContext.Entry(originalEntity).CurrentValues.SetValues(entity);
            }
        }

        public void Delete(PaymentCheck entity)
        {
            // Removes the tracked row looked up by Id; First throws if no row has that Id.
            PaymentCheck original = _dbContext.PaymentChecks.First(t => t.Id == entity.Id);
            _dbContext.PaymentChecks.Remove(original);

            if (_dbContext.NeedToAuditTable((ObjectContext.GetObjectType(entity.GetType())).Name))
            {
                Audit audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = (ObjectContext.GetObjectType(entity.GetType())).Name;
                audit.Action = "Deleted";
                var currentDateTime = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                // A deletion audit records only the old values; NewValue is left unset.
                audit.OldValue = FastSerialize.SerializeObject(entity, (ObjectContext.GetObjectType(entity.GetType())).Name, TypeAccessor.Create(entity.GetType()));
                
                _dbContext.Audits.Add(audit);
            }
        }

		public void Add(PaymentCheck entity)
        {
            DateTime currentDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = entity.CreateByUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            // Stamps are set before the entity is added, so both audit and row share one
            // timestamp.
            _dbContext.PaymentChecks.Add(entity);
            // Add audit
            if (_dbContext.NeedToAuditTable((ObjectContext.GetObjectType(entity.GetType())).Name))
            {
                Audit audit = new Audit();
                // Unlike Modify and Delete, this audit goes to NeedToSaveAudits with a reference
                // to the entity, and its TableId is read before the entity is saved.
                audit.NeedToSave = entity;
                audit.TableId = entity.Id;
                audit.TableName = (ObjectContext.GetObjectType(entity.GetType())).Name;
                audit.Action = "Added";
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                audit.NewValue = FastSerialize.SerializeObject(entity, (ObjectContext.GetObjectType(entity.GetType())).Name, TypeAccessor.Create(entity.GetType()));
                
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }

        /// <summary>
        /// Returns null when no row matches, without touching any state.
        /// </summary>
        public PaymentCheck ById(Int64 Id)
        {
            PaymentCheck entity = _dbContext.PaymentChecks.FirstOrDefault(t => t.Id == Id);
            if (entity == null)
                return null;
            else
                entity.Dirty = false;

            // Records the loaded values as the snapshot that Modify reads through DBSynch.
            entity.UpdateDBCopy();

            return entity;
        }
        public PaymentCheck ByIdWithNoLock(Int64 id)
        {
            // Runs ById inside a ReadUncommitted transaction scope, so the read can see
            // uncommitted rows.
            TransactionScope ts = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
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
