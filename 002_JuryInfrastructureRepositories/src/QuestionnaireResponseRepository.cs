/*
 * Persists QuestionnaireResponse records through the shared IDBContext, setting creator and
 * modifier ids and times and writing Audit rows for tables that NeedToAuditTable selects. It
 * follows the questionnaire repository's pattern without any child collection: readers clear
 * Dirty, and ById also calls UpdateDBCopy. Modify picks a tracked baseline row and copies changed
 * values onto it, while Add and Delete queue context changes with matching audits. Init must
 * supply the user id before writes, and saving happens only when the caller commits UnitofWork.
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
    public class QuestionnaireResponseRepository : IQuestionnaireResponseRepository
    {
        IDBContext _dbContext;
        /// <summary>
        /// Remains 0 until Init runs; every stamp and audit row takes its user id from here.
        /// </summary>
        long _loggedinUserId;

        public QuestionnaireResponseRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork => _dbContext;

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        public List<QuestionnaireResponse> GetAll()
        {
            var result = _dbContext.QuestionnaireResponses.ToList();
            foreach (var item in result)
            {
                item.Dirty = false;
            }
            return result;
        }

        public void Modify(QuestionnaireResponse entity)
        {
            var CurrentDateTime = _dbContext.GetCurrentDateTime();
            var DBEntity = entity.DBSynch;
            if (DBEntity.IsNull())
            {
                // With no DBSynch snapshot, the current row is loaded; First throws if none has
                // this Id.
                DBEntity = _dbContext.QuestionnaireResponses.First(t => t.Id == entity.Id);
            }
            else if (_dbContext.QuestionnaireResponses.Local.Any(e => e.Id == entity.Id))
            {
                // An instance with this key is already tracked, so it is reused, since attaching a
                // second instance with the same key would make the context throw.
                DBEntity = _dbContext.QuestionnaireResponses.First(t => t.Id == entity.Id);
            }
            else
            {
                // The snapshot is attached as unchanged, so SetValues later flags only the values
                // that differ from it.
                _dbContext.QuestionnaireResponses.Attach(DBEntity);
            }

            // A non-null ReallyDirty decides alone; otherwise Dirty does. For example,
            // ReallyDirty=true with Dirty=false still updates.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // MinValue and 0 stand for unset creation fields, which take the modifier's
                // values.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }
                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var AuditEntity = new Audit();
                    AuditEntity.TableId = entity.Id;
                    AuditEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    AuditEntity.Action = "Modified";
                    AuditEntity.CreateByUserId = _loggedinUserId;
                    AuditEntity.CreateDate = CurrentDateTime;
                    AuditEntity.ModifyByUserId = _loggedinUserId;
                    AuditEntity.ModifyDate = CurrentDateTime;
                    AuditEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    // Prefers the snapshot as the old value; the type name comes from DBEntity,
                    // which is the same type in both cases.
                    AuditEntity.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? DBEntity, ObjectContext.GetObjectType(DBEntity.GetType()).Name, TypeAccessor.Create(DBEntity.GetType()));
                    _dbContext.Audits.Add(AuditEntity);
                }

                // Runs after serialization, so the audit's old value is captured before the
                // tracked row changes.
                _dbContext.Entry(DBEntity).CurrentValues.SetValues(entity);
            }
        }

        public void Delete(QuestionnaireResponse entity)
        {
            // The tracked row is reloaded by Id, and First throws if it no longer exists.
            var EntityToDelete = _dbContext.QuestionnaireResponses.First(t => t.Id == entity.Id);
            
            _dbContext.QuestionnaireResponses.Remove(EntityToDelete);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var AuditEntity = new Audit();
                AuditEntity.TableId = entity.Id;
                AuditEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                AuditEntity.Action = "Deleted";
                var dateTime = _dbContext.GetCurrentDateTime();
                AuditEntity.CreateByUserId = _loggedinUserId;
                AuditEntity.CreateDate = dateTime;
                AuditEntity.ModifyByUserId = _loggedinUserId;
                AuditEntity.ModifyDate = dateTime;
                // The caller's instance, not the reloaded row, is serialized as the deleted state.
                AuditEntity.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(AuditEntity);
            }
        }

        public void Add(QuestionnaireResponse entity)
        {
            var CurrentDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = CurrentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.QuestionnaireResponses.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var AuditEntity = new Audit();
                // The added entity travels with its audit in NeedToSaveAudits, and its Id may not
                // be final before saving.
                AuditEntity.NeedToSave = entity;
                AuditEntity.TableId = entity.Id;
                AuditEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                AuditEntity.Action = "Added";
                AuditEntity.CreateByUserId = _loggedinUserId;
                AuditEntity.CreateDate = CurrentDateTime;
                AuditEntity.ModifyByUserId = _loggedinUserId;
                AuditEntity.ModifyDate = CurrentDateTime;
                AuditEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(AuditEntity);
            }
        }
        public QuestionnaireResponse ById(long Id)
        {
            // An unknown Id gives null, which is returned immediately.
            var entity = _dbContext.QuestionnaireResponses.FirstOrDefault(t => t.Id == Id);
            if (entity.IsNotNull())
            {
                entity.Dirty = false;
            }
            else
            {
                return entity;
            }
            entity.UpdateDBCopy();

            return entity;
        }

        public QuestionnaireResponse ByIdWithNoLock(long id)
        {
            // Reads under ReadUncommitted, so uncommitted changes from other transactions can be
            // returned.
            var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Failures roll the scope back, then the exception propagates unchanged.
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
