/*
 * Persists single JudgeUser rows through an IDBContext in the same way as the judge repository,
 * but with no child collections. Init sets the user id used for create, modify and audit stamps,
 * and reads clear Dirty. Modify copies a changed entity onto a tracked row, while Add and Delete
 * queue inserts and removals. Audit rows are written only for tables the context flags: inserts go
 * to NeedToSaveAudits and all other actions to Audits. No method saves; callers commit through
 * UnitofWork.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Transactions;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;

namespace Jury.Infrastructure.Repositories
{
    public class JudgeUserRepository : IJudgeUserRepository
    {
        #region Fields
        /// <summary>
        /// Shared context that is also returned as the unit of work.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Stamp user id, zero until Init is called.
        /// </summary>
        private long _loggedinUserId;
        #endregion

        #region Constructor

        public JudgeUserRepository(IDBContext dbContext)
        {
                _dbContext = dbContext;
        }
        #endregion

        #region Methods

        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        #region General
        public void Init(long loggedinUserId) => _loggedinUserId = loggedinUserId;
        public DateTime GetCurrentDateTime() => _dbContext.GetCurrentDateTime();
        /// <summary>
        /// Loads every JudgeUser and clears Dirty on each, without calling UpdateDBCopy.
        /// </summary>
        public List<JudgeUser> GetAll()
        {
            var entities = _dbContext.JudgeUsers.ToList();
            foreach (var entity in entities)
            {
                entity.Dirty = false;
            }
            return entities;
        }
        #endregion

        #region Modify
        public void Modify(JudgeUser entity)
        {
            var now = _dbContext.GetCurrentDateTime();

            // Same three-way choice as for judges. Load the row when there is no DBSynch copy;
            // attach the copy when no row with that Id is tracked; otherwise query again to get
            // the tracked instance. First throws if the Id is missing.
            var dbEntity = entity.DBSynch;
            if (dbEntity == null) dbEntity = _dbContext.JudgeUsers.First(t => t.Id == entity.Id);
            else if (!_dbContext.JudgeUsers.Local.Any(e => e.Id == entity.Id)) _dbContext.JudgeUsers.Attach(dbEntity);
            else dbEntity = _dbContext.JudgeUsers.First(t => t.Id == entity.Id);

            // A set ReallyDirty decides whether to update; only when it is null does Dirty decide.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Fills the creation fields only when they still hold their defaults,
                // DateTime.MinValue and 0, taking them from this modification.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var _audit = new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = now,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = now,
                        NewValue = FastSerialize.SerializeObject(entity,
                            ObjectContext.GetObjectType(entity.GetType()).Name,
                            TypeAccessor.Create(entity.GetType()))
                        ,
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? dbEntity,
                            ObjectContext.GetObjectType(dbEntity.GetType()).Name,
                            TypeAccessor.Create(dbEntity.GetType()))
                        ,
                    };
                    _dbContext.Audits.Add(_audit);
                }
                // Copies scalar values onto the tracked row only after the old values have been
                // serialized for the audit.
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }

        }

        #endregion

        #region Delete
        public void Delete(JudgeUser entity)
        {
            // First throws if no row has that Id. The audit's OldValue comes from the entity
            // passed in, not from this loaded row.
            var dbEntity = _dbContext.JudgeUsers.First(t => t.Id == entity.Id);
            _dbContext.JudgeUsers.Remove(dbEntity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var _audit = new Audit()
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                };
                var now = _dbContext.GetCurrentDateTime();

                _audit.CreateByUserId = _loggedinUserId;
                _audit.CreateDate = now;
                _audit.ModifyByUserId = _loggedinUserId;
                _audit.ModifyDate = now;
                _audit.OldValue = FastSerialize.SerializeObject(entity,
                    ObjectContext.GetObjectType(entity.GetType()).Name,
                    TypeAccessor.Create(entity.GetType()))
                ;
                _dbContext.Audits.Add(_audit);
            }
        }
        #endregion

        #region Add
        public void Add(JudgeUser entity)
        {
            // CreateDate and ModifyDate get the same timestamp, and the audit keeps a reference to
            // the entity in NeedToSave because TableId is copied before any save.
            var now = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = now;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.JudgeUsers.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var _audit = new Audit
                {
                    NeedToSave = entity,
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = now,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = now,
                    NewValue = FastSerialize.SerializeObject(entity,
                        ObjectContext.GetObjectType(entity.GetType()).Name,
                        TypeAccessor.Create(entity.GetType()))
                    ,
                };
                _dbContext.NeedToSaveAudits.Add(_audit);
            }
        }
        #endregion

        #region ById
        public JudgeUser ById(long Id)
        {

            // Returns null for an unknown Id; a found row has Dirty cleared before UpdateDBCopy.
            var entity = _dbContext.JudgeUsers.FirstOrDefault(t => t.Id == Id);
            if (entity != null)
                entity.Dirty = false;
            else
                return null;
            entity.UpdateDBCopy();
            return entity;
        }
        #endregion

        #region ByIdWithNoLock

        public JudgeUser ByIdWithNoLock(long id)
        {
            // ById runs inside a ReadUncommitted transaction; the finally block calls
            // CommitTransaction on both the return path and the rethrow path.
            var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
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
        #endregion
        #endregion
    }


}
