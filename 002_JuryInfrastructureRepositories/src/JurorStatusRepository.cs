/*
 * Stages create, update and delete changes for juror status rows in a shared database context, and
 * records an audit entry whenever the context reports that the table needs auditing. Callers save
 * through UnitofWork, which is the same context. Init supplies the user id that every stamp and
 * audit uses, so it must be called before any write. Loading clears Dirty, and Modify only stamps,
 * audits and copies values when the entity is flagged as changed. Time values are taken from the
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
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;


namespace Jury.Infrastructure.Repositories
{
	public class JurorStatusRepository : IJurorStatusRepository
	{
		private readonly IDBContext _dbContext;
		/// <summary>
		/// Stays 0 until Init runs, and that value ends up in the create and modify stamps.
		/// </summary>
		private long _loggedinUserId;

		public JurorStatusRepository(IDBContext dbContext)
		{
			_dbContext = dbContext;
		}

		/// <summary>
		/// Returns the context itself, so committing the unit of work saves what these methods
		/// stage.
		/// </summary>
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

		public List<JurorStatus> GetAll()
		{
			var entities = _dbContext.JurorStatuses.ToList();
			foreach (var entity in entities)
			{
				// Loaded rows are marked clean, so Modify ignores them unless they are edited
				// afterwards.
				entity.Dirty = false;
			}
			return entities;
		}

		public void Modify(JurorStatus entity)
		{
			var currentDate = _dbContext.GetCurrentDateTime();
			var dbValues = entity.DBSynch;

			// Without a snapshot, the tracked row is loaded. A snapshot is attached only when no
			// local entity shares the Id, and otherwise the tracked row is fetched.
			if (dbValues == null)
			{
				dbValues = _dbContext.JurorStatuses.First(t => t.Id == entity.Id);
			}
			else if (_dbContext.JurorStatuses.Local.Any(e => e.Id == entity.Id) == false)
			{
				_dbContext.JurorStatuses.Attach(dbValues);
			}
			else
			{
				dbValues = _dbContext.JurorStatuses.First(t => t.Id == entity.Id);
			}
			// When ReallyDirty has a value it decides on its own. Only a null ReallyDirty lets
			// Dirty decide; for example, null with Dirty=false does nothing.
			if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && entity.ReallyDirty.Value))
			{
				entity.ModifyByUserId = _loggedinUserId;
				entity.ModifyDate = _dbContext.GetCurrentDateTime();
				// Missing creation stamps are copied from the modification values just set.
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
					// The snapshot is used when present and the tracked row otherwise; its own
					// runtime type names and serializes it.
					var oldValues = entity.DBSynch ?? dbValues;
					audit.OldValue = FastSerialize.SerializeObject(oldValues, ObjectContext.GetObjectType(oldValues.GetType()).Name, TypeAccessor.Create(oldValues.GetType()));
					_dbContext.Audits.Add(audit);
				}
				// SetValues writes the caller's values onto the tracked instance, which is what
				// the context will persist.
				_dbContext.Entry(dbValues).CurrentValues.SetValues(entity);
			}
		}

		public void Delete(JurorStatus entity)
		{
			// Throws if no row with this Id exists.
			var dbentity = _dbContext.JurorStatuses.First(t => t.Id == entity.Id);
			_dbContext.JurorStatuses.Remove(dbentity);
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
				// The old value is taken from the object the caller passed in.
				audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
				_dbContext.Audits.Add(audit);
			}
		}

		public void Add(JurorStatus entity)
		{
			var leadTime = _dbContext.GetCurrentDateTime();
			entity.CreateByUserId = _loggedinUserId;
			entity.CreateDate = leadTime;
			entity.ModifyByUserId = _loggedinUserId;
			entity.ModifyDate = entity.CreateDate;
			entity.Dirty = false;

			_dbContext.JurorStatuses.Add(entity);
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
				// Add audits are kept in NeedToSaveAudits together with the entity reference,
				// separately from Audits.
				_dbContext.NeedToSaveAudits.Add(audit);
			}
		}

		public JurorStatus ById(long Id)
		{
			// Returns null for a missing Id; UpdateDBCopy runs only for found rows.
			var entity = _dbContext.JurorStatuses.FirstOrDefault(t => t.Id == Id);
			if (entity != null)
			{
				entity.Dirty = false;
			}
			else
			{
				return null;
			}
			entity.UpdateDBCopy();
			return entity;
		}

		public JurorStatus ByIdWithNoLock(long id)
		{
			// ById runs inside a read-uncommitted scope, and the finally block hands that scope to
			// CommitTransaction.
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
