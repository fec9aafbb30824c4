/*
 * Keeps the PanelAttendanceJuror table in step with in-memory edits by staging adds, updates and
 * removals in the shared context. Each write stamps user and time fields taken from Init and the
 * context clock. When the context says the table needs auditing, it records an Audit row with
 * serialized new and/or old values. ById clears Dirty and refreshes the entity's database copy.
 * Modify reads that copy (DBSynch) to choose the tracked row before applying changes. Saving is
 * left to whoever uses UnitofWork.
 */
namespace Jury.Infrastructure.Repositories
{
  using System;
  using System.Collections.Generic;
  using System.Data.Entity.Core.Objects;
  using System.Linq;
  using System.Transactions;
  using Domain.Entities;
  using Domain.Repositories;
  using Domain.UnitofWork;
  using CrossCutting.Utilities.FastMember;
  using Infrastructure.DBContext;

    public class PanelAttendanceJurorRepository : IPanelAttendanceJurorRepository
    {
        #region Fields
        private IDBContext _dbContext;
        /// <summary>
        /// Defaults to 0; Init sets it. Until then, creator, modifier and audit user ids are all
        /// written as 0.
        /// </summary>
        private long _loggedinUserId;
        #endregion

        #region Constructors
        public PanelAttendanceJurorRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        #endregion 

        #region IPanelAttendanceJurorRepository implementation
        public IUnitofWork UnitofWork
        {
            get
            {
                // Returns the same context the repository writes into, so staged changes and
                // audits share one save.
                return _dbContext;
            }
        }
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
        public List<PanelAttendanceJuror> GetAll()
        {
            // Reads every row. Resetting Dirty means Modify treats them as unchanged unless
            // ReallyDirty is true or the caller sets Dirty again.
            List<PanelAttendanceJuror> tPanelAttendanceJurors = _dbContext.PanelAttendanceJurors.ToList();
            foreach (PanelAttendanceJuror _PanelAttendanceJuror in tPanelAttendanceJurors)
            {
                _PanelAttendanceJuror.Dirty = false;
            }
            return tPanelAttendanceJurors;
        }
        public void Modify(PanelAttendanceJuror entity)
        {
            var now = _dbContext.GetCurrentDateTime();
            // When DBSynch is null, the row is queried by Id and First throws
            // InvalidOperationException if none exists.
            var dbEntity = entity.DBSynch;
            if (dbEntity == null)
            {
                dbEntity = _dbContext.PanelAttendanceJurors.Where(t => t.Id == entity.Id).First();
            }
                
            else
            {
                // An untracked DBSynch copy is attached to stand in for the stored row. If a row
                // with this Id is already tracked locally, that tracked instance is used instead,
                // to avoid attaching a second object with the same key.
                if (!_dbContext.PanelAttendanceJurors.Local.Any(e => e.Id == entity.Id))
                    _dbContext.PanelAttendanceJurors.Attach(dbEntity);
                else
                    dbEntity = _dbContext.PanelAttendanceJurors.Where(t => t.Id == entity.Id).First();
            }
            

            // Example: ReallyDirty null with Dirty true writes; ReallyDirty false with Dirty true
            // does nothing; ReallyDirty true writes regardless of Dirty.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)) // No ReallyDirty flag in place, so use the old Dity flag :(
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Only a default (MinValue) creation date is backfilled, using the modify time
                // just set.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                // A creator of 0 takes the modifier's id, which is itself 0 if Init was never
                // called.
                if( entity.CreateByUserId == 0 )
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;


                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // Write out an audit row
                    Audit _Audit = new Audit();
                    _Audit.TableId = entity.Id;
                    _Audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    _Audit.Action = "Modified";
                    _Audit.CreateByUserId = _loggedinUserId;
                    _Audit.CreateDate = now;
                    _Audit.ModifyByUserId = _loggedinUserId;
                    _Audit.ModifyDate = now;
                    _Audit.NewValue = entity.SerializeObject(ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    // Save the old data
                    _Audit.OldValue = (entity.DBSynch ?? dbEntity).SerializeObject(ObjectContext.GetObjectType(dbEntity.GetType()).Name, TypeAccessor.Create(dbEntity.GetType()));
                    // The old values were serialized before SetValues runs, so when DBSynch is
                    // null they reflect the row as loaded from the database.
                    _dbContext.Audits.Add(_Audit);
                }
                // Pushes the entity's current values onto the tracked row; nothing reaches the
                // context when the dirty test fails.
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }
        }
        public void Delete(PanelAttendanceJuror entity)
        {
            // The row must already exist: First throws otherwise. The audit then serializes the
            // passed entity, not the loaded row.
            PanelAttendanceJuror dbEntity = _dbContext.PanelAttendanceJurors.Where(t => t.Id == entity.Id).First();
            _dbContext.PanelAttendanceJurors.Remove(dbEntity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // Write out an audit row
                Audit _Audit = new Audit();
                _Audit.TableId = entity.Id;
                _Audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                _Audit.Action = "Deleted";
                DateTime now = _dbContext.GetCurrentDateTime();
                _Audit.CreateByUserId = _loggedinUserId;
                _Audit.CreateDate = now;
                _Audit.ModifyByUserId = _loggedinUserId;
                _Audit.ModifyDate = now;
                _Audit.OldValue = entity.SerializeObject(ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(_Audit);
            }
        }
        public void Add(PanelAttendanceJuror entity)
        {
            var now = _dbContext.GetCurrentDateTime();
            // Any values the caller put in these audit fields are replaced with the current user
            // and one shared timestamp.
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = now;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.PanelAttendanceJurors.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // Write out an audit row
                Audit _Audit = new Audit();
                // Unlike Modify and Delete, this audit is queued in NeedToSaveAudits and keeps the
                // entity itself. TableId is copied now, before any save has run.
                _Audit.NeedToSave = entity;
                _Audit.TableId = entity.Id;
                _Audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                _Audit.Action = "Added";
                _Audit.CreateByUserId = _loggedinUserId;
                _Audit.CreateDate = now;
                _Audit.ModifyByUserId = _loggedinUserId;
                _Audit.ModifyDate = now;
                _Audit.NewValue = entity.SerializeObject(ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(_Audit);
            }
        }
        public PanelAttendanceJuror ById(long Id)
        {
            // FirstOrDefault makes a missing Id return null instead of throwing; UpdateDBCopy then
            // runs only for a found row.
            PanelAttendanceJuror tPanelAttendanceJuror = _dbContext.PanelAttendanceJurors.Where(t => t.Id == Id).FirstOrDefault();
            if (tPanelAttendanceJuror != null)
                tPanelAttendanceJuror.Dirty = false;
            else
                return null;

            tPanelAttendanceJuror.UpdateDBCopy();
            return tPanelAttendanceJuror;
        }
        public PanelAttendanceJuror ByIdWithNoLock(long id)
        {
            // The lookup runs inside a read-uncommitted TransactionScope. The catch rolls back and
            // rethrows, and the finally block still calls CommitTransaction on both the normal and
            // the exception path.
            TransactionScope _TransactionScope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return this.ById(id);
            }
            catch (Exception) { _dbContext.RollBackTransaction(_TransactionScope); throw; }
            finally { _dbContext.CommitTransaction(_TransactionScope); }
        }
        #endregion
    }
}
