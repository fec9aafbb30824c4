/*
 * Stages create, update and delete changes for juror stage rows in a shared database context and
 * writes an audit record for each one when the context says the table is audited. Nothing is saved
 * here; callers commit through the context exposed as UnitofWork. Init must run first, because
 * every user stamp and audit takes the stored user id. Reads clear the Dirty flag so that Modify
 * only stamps and writes entities changed after loading. All timestamps come from the context
 * rather than the local clock.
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
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;


namespace Jury.Infrastructure.Repositories
{
	public class JurorStageRepository : IJurorStageRepository
	{
		private readonly IDBContext _dbContext;
		/// <summary>
		/// Set only by Init; until then it keeps the default 0, and that 0 is what gets stamped.
		/// </summary>
		private long _loggedinUserId;

		public JurorStageRepository(IDBContext dbContext)
		{
			_dbContext = dbContext;
		}

		public Domain.UnitofWork.IUnitofWork UnitofWork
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

		public List<JurorStage> GetAll()
		{
			// Clearing Dirty on each loaded row makes a fresh read count as unchanged, so Modify
			// skips it until the caller edits it.
			var entities = _dbContext.JurorStages.ToList();
			foreach (var entity in entities)
			{
				entity.Dirty = false;
			}
			return entities;
		}

		public void Modify(JurorStage entity)
		{
			var currentDate = _dbContext.GetCurrentDateTime();
			var dbValues = entity.DBSynch;

			// Chooses the tracked instance to update: load it when no snapshot exists; attach the
			// snapshot when no local entity has this Id; otherwise reuse the already tracked row.
			if (dbValues == null)
			{
				dbValues = _dbContext.JurorStages.First(t => t.Id == entity.Id);
			}
			else if (_dbContext.JurorStages.Local.Any(e => e.Id == entity.Id) == false)
			{
				_dbContext.JurorStages.Attach(dbValues);
			}
			else
			{
				dbValues = _dbContext.JurorStages.First(t => t.Id == entity.Id);
			}
			// A non-null ReallyDirty overrides Dirty: ReallyDirty=false with Dirty=true skips the
			// update, and null with Dirty=true performs it.
			if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && entity.ReallyDirty.Value))
			{
				entity.ModifyByUserId = _loggedinUserId;
				// This is a second clock read, so ModifyDate can differ slightly from the audit's
				// currentDate.
				entity.ModifyDate = _dbContext.GetCurrentDateTime();
				// Fills the creation stamps when the caller left them empty, using the values just
				// set for modification.
				if (entity.CreateDate == DateTime.MinValue)
					entity.CreateDate = entity.ModifyDate.Value;
				if (entity.CreateByUserId == 0)
					entity.CreateByUserId = entity.ModifyByUserId.Value;
				entity.Dirty = false;
				if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
				{
					var audit = new Audit();
					audit.TableId = entity.Id;
					audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
					audit.Action = "Modified";
					audit.CreateByUserId = _loggedinUserId;
					audit.CreateDate = currentDate;
					audit.ModifyByUserId = _loggedinUserId;
					audit.ModifyDate = currentDate;
					audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
					// The old value prefers the caller's snapshot and falls back to the tracked
					// row.
					audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? dbValues, ObjectContext.GetObjectType(dbValues.GetType()).Name, TypeAccessor.Create(dbValues.GetType()));
					_dbContext.Audits.Add(audit);
				}
				// Copying the values onto the tracked instance is what makes the context detect
				// the change; the caller's object itself is not attached.
				_dbContext.Entry(dbValues).CurrentValues.SetValues(entity);
			}
		}

		public void Delete(JurorStage entity)
		{
			// First throws when no row has this Id.
			var dbentity = _dbContext.JurorStages.First(t => t.Id == entity.Id);
			_dbContext.JurorStages.Remove(dbentity);
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
			{
				var audit = new Audit();
				audit.TableId = entity.Id;
				audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
				audit.Action = "Deleted";
				var currentDate = _dbContext.GetCurrentDateTime();
				audit.CreateByUserId = _loggedinUserId;
				audit.CreateDate = currentDate;
				audit.ModifyByUserId = _loggedinUserId;
				audit.ModifyDate = currentDate;
				// The caller's object is recorded as the old value, not the row loaded above.
				audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
				_dbContext.Audits.Add(audit);
			}
		}

		public void Add(JurorStage entity)
		{
			var leadTime = _dbContext.GetCurrentDateTime();
			entity.CreateByUserId = _loggedinUserId;
			entity.CreateDate = leadTime;
			entity.ModifyByUserId = _loggedinUserId;
			entity.ModifyDate = entity.CreateDate;
			entity.Dirty = false;

			_dbContext.JurorStages.Add(entity);
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
			{
				var audit = new Audit();
				audit.NeedToSave = entity;
				audit.TableId = entity.Id;
				audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
				audit.Action = "Added";
				audit.CreateByUserId = _loggedinUserId;
				audit.CreateDate = leadTime;
				audit.ModifyByUserId = _loggedinUserId;
				audit.ModifyDate = leadTime;
				audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
				// Added audits go to NeedToSaveAudits with a reference to the entity instead of
				// straight into Audits.
				_dbContext.NeedToSaveAudits.Add(audit);
			}
		}

		public JurorStage ById(long Id)
		{
			var entity = _dbContext.JurorStages.FirstOrDefault(t => t.Id == Id);
			if (entity != null)
			{
				entity.Dirty = false;
			}
			else
			{
				return null;
			}
			// UpdateDBCopy runs only for a found row, after Dirty has been cleared.
			entity.UpdateDBCopy();
			return entity;
		}

		public JurorStage ByIdWithNoLock(long id)
		{
			// The read-uncommitted scope wraps ById, and the scope is passed to CommitTransaction
			// in finally after the result is produced.
			TransactionScope scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
			try
			{
				return ById(id);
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
