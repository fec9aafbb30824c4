/*
 * Repository for PoolGroup rows over a shared IDBContext that also serves as the unit of work.
 * Add, Modify and Delete only stage row changes and audit records in the context, and nothing
 * reaches the store until the caller saves through UnitofWork. Init supplies the user id stamped
 * on rows and audits, so it must run before any write or those ids stay 0. Reads clear Dirty so
 * that Modify acts only on what the caller changed.
 */
namespace Jury.Infrastructure.Repositories {
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Infrastructure;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Transactions;
	using Jury.Domain.Entities;
	using Jury.Domain.Repositories;
	using Jury.Domain.UnitofWork;
	using Jury.Infrastructure.CrossCutting.Utilities;
	using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
	using Jury.Infrastructure.DBContext;

	public class PoolGroupRepository : IPoolGroupRepository {
		private IDBContext _dbContext;
		private long _loggedinUserId;

		public PoolGroupRepository(IDBContext dbContext) {
			_dbContext = dbContext; 
		}

		public IUnitofWork UnitofWork {
			get {
				return _dbContext;
			}
		}

		public void Init(long loggedinUserId) {
			_loggedinUserId = loggedinUserId; 
		}

		public DateTime GetCurrentDateTime() {
			return _dbContext.GetCurrentDateTime(); 
		}

		public List<PoolGroup> GetAll() {
			// ToList loads every row at once, and Dirty is cleared on each so Modify treats it as
			// unchanged until edited.
			var results = _dbContext.PoolGroups.ToList();
			foreach (var item in results) {
				item.Dirty = false;
			}

			return results;
		}

		/// <summary>
		/// Picks a tracked instance in one of three ways. With no DBSynch, the row is loaded by id,
		/// and First throws if it is gone. With a snapshot the context doesn't track yet, the
		/// snapshot itself is attached without a query. If the id is already tracked, First returns
		/// that tracked instance.
		/// </summary>
		public void Modify(PoolGroup entity) {
			var currentDateTime = _dbContext.GetCurrentDateTime();
			var poolGroupInDb = entity.DBSynch;
			// Yes I know that is not necessary, but I just want to support all use cases
			// of updating as soon as possible
			if (poolGroupInDb == null) {
				poolGroupInDb = _dbContext.PoolGroups.First(t => t.Id == entity.Id);
			} else if (!_dbContext.PoolGroups.Local.Any(e => e.Id == entity.Id)) {
				_dbContext.PoolGroups.Attach(poolGroupInDb);
			} else {
				poolGroupInDb = _dbContext.PoolGroups.First(t => t.Id == entity.Id);
			}

			// ReallyDirty, when set, overrides Dirty: null with Dirty true updates, false skips
			// even if Dirty is true, and true updates even if Dirty is false.
			if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)) {
				entity.ModifyByUserId = _loggedinUserId;
				entity.ModifyDate = _dbContext.GetCurrentDateTime();
				// An unset CreateDate or a CreateByUserId of 0 is backfilled from the modify
				// values just stamped.
				if (entity.CreateDate == DateTime.MinValue) {
					entity.CreateDate = entity.ModifyDate.Value;
				}

				if (entity.CreateByUserId == 0) {
					entity.CreateByUserId = entity.ModifyByUserId.Value;
				}

				entity.Dirty = false;
				if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name)) {
					var audit = new Audit {
						TableId = entity.Id,
						TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
						Action = "Modified",
						CreateByUserId = _loggedinUserId,
						CreateDate = currentDateTime,
						ModifyByUserId = _loggedinUserId,
						ModifyDate = currentDateTime
					};

					audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
					// The old value is serialized before SetValues below, because after that copy
					// the tracked instance already holds the new values.
					audit.OldValue = FastSerialize.SerializeObject(poolGroupInDb, ObjectContext.GetObjectType(poolGroupInDb.GetType()).Name, TypeAccessor.Create(poolGroupInDb.GetType()));

					_dbContext.Audits.Add(audit);
				}

				// SetValues copies the entity's scalar values onto the tracked instance, which
				// marks the changed properties as modified for the next save.
				_dbContext.Entry(poolGroupInDb).CurrentValues.SetValues(entity);
			}
		}

		/// <summary>
		/// Loads the row by id, throwing if there is none, and marks it for removal; the audit's
		/// OldValue comes from the passed entity, not the loaded row.
		/// </summary>
		public void Delete(PoolGroup entity) {
			var poolGroupInDb = _dbContext.PoolGroups.First(t => t.Id == entity.Id);

			_dbContext.PoolGroups.Remove(poolGroupInDb);

			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name)) {
				var audit = new Audit {
					TableId = entity.Id,
					TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
					Action = "Deleted"
				};

				var currentDateTime = _dbContext.GetCurrentDateTime();
				audit.CreateByUserId = _loggedinUserId;
				audit.CreateDate = currentDateTime;
				audit.ModifyByUserId = _loggedinUserId;
				audit.ModifyDate = currentDateTime;

				audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

				_dbContext.Audits.Add(audit);
			}
		}

		/// <summary>
		/// Stamps create and modify fields with the same time and user, then stages the insert; the
		/// audit goes to NeedToSaveAudits rather than Audits and holds the entity in NeedToSave.
		/// </summary>
		public void Add(PoolGroup entity) {
			var currentDateTime = _dbContext.GetCurrentDateTime();
			entity.CreateByUserId = _loggedinUserId;
			entity.CreateDate = currentDateTime;
			entity.ModifyByUserId = _loggedinUserId;
			entity.ModifyDate = entity.CreateDate;
			entity.Dirty = false;

			_dbContext.PoolGroups.Add(entity);
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name)) {
				var audit = new Audit {
					NeedToSave = entity,
					TableId = entity.Id,
					TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
					Action = "Added"
				};

				audit.CreateByUserId = _loggedinUserId;
				audit.CreateDate = currentDateTime;
				audit.ModifyByUserId = _loggedinUserId;
				audit.ModifyDate = currentDateTime;

				audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

				_dbContext.NeedToSaveAudits.Add(audit);
			}
		}

		/// <summary>
		/// Returns null when no row matches, unlike Modify and Delete, which throw through First.
		/// </summary>
		public PoolGroup ById(long Id) {
			var entity = _dbContext.PoolGroups.FirstOrDefault(t => t.Id == Id);
			if (entity != null) {
				entity.Dirty = false;
			} else {
				return null;
			}

			entity.UpdateDBCopy();
			return entity;
		}

		/// <summary>
		/// Runs ById inside a ReadUncommitted transaction, so it can see rows other transactions
		/// have not committed; an exception triggers a rollback and is rethrown.
		/// </summary>
		public PoolGroup ByIdWithNoLock(long id) {
			var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
			try {
				return ById(id);
			} catch (Exception) {
				_dbContext.RollBackTransaction(scope);
				throw;
			} finally {
				_dbContext.CommitTransaction(scope);
			}
		}
	}

}
