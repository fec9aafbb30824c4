/*
 * Stages inserts, updates and deletes of Notification rows in an Entity Framework context,
 * stamping creator, modifier and timestamp fields on each. For tables the context flags for
 * auditing, it also queues an Audit row holding the serialized entity values. Init must run first,
 * or every stamp and audit row records user 0. Reads clear the Dirty flag, and ById also calls
 * UpdateDBCopy; Modify then uses ReallyDirty or Dirty to decide whether to write anything. No
 * method here saves: staged changes stay in the shared context exposed as UnitofWork.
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

    public class NotificationRepository : INotificationRepository
    {
        #region Fields
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called; Add, Modify and Delete copy it into entity and audit
        /// fields.
        /// </summary>
        private long _loggedinUserId;
        #endregion

        #region Constructors
        public NotificationRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        #endregion 

        #region INotificationRepository implementation
        public IUnitofWork UnitofWork
        {
            get
            {
                // The context itself is returned as the unit of work, so everything these methods
                // stage waits there until something saves it.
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
        public List<Notification> GetAll()
        {
            // Loads the whole table with no filter. Dirty is cleared on each row, so a row passed
            // unchanged to Modify while ReallyDirty is null is skipped.
            List<Notification> tNotifications = _dbContext.Notifications.ToList();
            foreach (Notification _Notification in tNotifications)
            {
                _Notification.Dirty = false;
            }
            return tNotifications;
        }
        public void Modify(Notification entity)
        {
            var now = _dbContext.GetCurrentDateTime();
            // DBSynch picks which object becomes the tracked row. When it is null, the row is
            // loaded by Id, and First throws if no row has that Id.
            var dbEntity = entity.DBSynch;
            if (dbEntity == null)
            {
                dbEntity = _dbContext.Notifications.Where(t => t.Id == entity.Id).First();
            }
                
            else
            {
                // If the context tracks no row with this Id, the DBSynch copy is attached as the
                // tracked original. Otherwise the tracked instance is fetched, so two objects with
                // one key are never attached.
                if (!_dbContext.Notifications.Local.Any(e => e.Id == entity.Id))
                    _dbContext.Notifications.Attach(dbEntity);
                else
                    dbEntity = _dbContext.Notifications.Where(t => t.Id == entity.Id).First();
            }
            

            // Null ReallyDirty falls back to Dirty. True always writes. False skips the write even
            // when Dirty is true.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)) // No ReallyDirty flag in place, so use the old Dity flag :(
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                // Backfills the creator from the modifier. If Init was never called, both end up
                // as 0.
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
                    // OldValue above came from DBSynch when present, else from dbEntity. dbEntity
                    // still holds its earlier values because SetValues runs only after this block.
                    _dbContext.Audits.Add(_Audit);
                }
                // Copies the entity's values onto the tracked row. This whole step is skipped when
                // the dirty test fails.
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }
        }
        public void Delete(Notification entity)
        {
            // First throws when the Id is missing. The tracked row is removed, but the audit's
            // OldValue serializes the caller's entity instead.
            Notification dbEntity = _dbContext.Notifications.Where(t => t.Id == entity.Id).First();
            _dbContext.Notifications.Remove(dbEntity);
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
        public void Add(Notification entity)
        {
            var now = _dbContext.GetCurrentDateTime();
            // Overwrites any creator, modifier or timestamps the caller had set; ModifyDate equals
            // CreateDate.
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = now;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.Notifications.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // Write out an audit row
                Audit _Audit = new Audit();
                // The audit keeps a reference to the entity and goes to NeedToSaveAudits, not
                // Audits as in Modify and Delete. TableId is read here, before anything is saved.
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
        public Notification ById(long Id)
        {
            // When no row matches, null is returned early, skipping the Dirty reset and
            // UpdateDBCopy.
            Notification tNotification = _dbContext.Notifications.Where(t => t.Id == Id).FirstOrDefault();
            if (tNotification != null)
                tNotification.Dirty = false;
            else
                return null;

            tNotification.UpdateDBCopy();
            return tNotification;
        }
        public Notification ByIdWithNoLock(long id)
        {
            // Runs ById under read-uncommitted isolation. The finally block calls
            // CommitTransaction on every exit, including after the catch has rolled back and
            // before the exception propagates.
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
