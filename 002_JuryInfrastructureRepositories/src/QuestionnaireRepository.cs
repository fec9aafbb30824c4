/*
 * Persists Questionnaire aggregates, each with its QuestionnaireItems, through the shared
 * IDBContext, stamping creator and modifier ids and times and writing Audit rows wherever
 * NeedToAuditTable asks for them. Readers (GetAll, ById, ByIdWithNoLock) clear the Dirty flags,
 * and ById also calls UpdateDBCopy; Modify later reads entity.DBSynch as its baseline. Modify
 * updates the parent, then reconciles the children against the database copy: it updates matching
 * items, removes missing ones and adds unknown ones. Init must run before any write, because every
 * stamp and audit row uses the user id it stores. Nothing here saves; the caller commits through
 * UnitofWork.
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
    public class QuestionnaireRepository : IQuestionnaireRepository
    {
        IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called, and 0 is also the value Modify treats as an unset
        /// CreateByUserId.
        /// </summary>
        long _loggedinUserId;

        public QuestionnaireRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Exposes the same context object as the unit of work, so pending adds, removes and audits
        /// made here are saved together when the caller commits it.
        /// </summary>
        public IUnitofWork UnitofWork => _dbContext;

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        public List<Questionnaire> GetAll()
        {
            // Include loads the items in the same query, so the loop below touches already loaded
            // children rather than lazy-loading per questionnaire.
            var result = _dbContext.Questionnaires.Include(t => t.QuestionnaireItems).ToList();
            foreach (var item in result)
            {
                item.Dirty = false;
                foreach (var item1 in item.QuestionnaireItems)
                {
                    item1.Dirty = false;
                }
            }
            return result;
        }

        public void Modify(Questionnaire entity)
        {
            var CurrentDateTime = _dbContext.GetCurrentDateTime();
            var DBEntity = entity.DBSynch;
            if (DBEntity.IsNull())
            {
                // With no snapshot, the tracked row is loaded with its items; First throws if no
                // row has this Id.
                DBEntity = _dbContext.Questionnaires.Include(t => t.QuestionnaireItems).First(t => t.Id == entity.Id);
            }
            else if (_dbContext.Questionnaires.Local.Any(e => e.Id == entity.Id))
            {
                // An instance with this key is already tracked, and attaching a second one would
                // make the context throw, so the tracked row is used instead.
                DBEntity = _dbContext.Questionnaires.Include(t => t.QuestionnaireItems).First(t => t.Id == entity.Id);
            }
            else
            {
                // Attaching the snapshot as unchanged lets the later SetValues mark only the
                // properties that differ from it.
                _dbContext.Questionnaires.Attach(DBEntity);
            }
            // The audit baseline prefers the caller's snapshot even when DBEntity was reloaded
            // from the context.
            var OldEntity = entity.DBSynch ?? DBEntity;

            // ReallyDirty overrides Dirty whenever it has a value: ReallyDirty=false with
            // Dirty=true skips the update, and ReallyDirty=null with Dirty=true runs it.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                // This reads the clock again, so ModifyDate can differ slightly from the
                // CurrentDateTime used in the audit rows.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // DateTime.MinValue and user id 0 mark creation fields that were never set, so an
                // entity that reaches Modify without them gets the modifier's values.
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
                    // Both values are serialized before SetValues runs, so OldValue still holds
                    // the pre-change state when OldEntity is the tracked DBEntity.
                    AuditEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    AuditEntity.OldValue = FastSerialize.SerializeObject(OldEntity, ObjectContext.GetObjectType(OldEntity.GetType()).Name, TypeAccessor.Create(OldEntity.GetType()));
                    _dbContext.Audits.Add(AuditEntity);
                }

                // Copies the scalar values onto the tracked row; the items collection is
                // reconciled separately below.
                _dbContext.Entry(DBEntity).CurrentValues.SetValues(entity);
            }
            // Setting SkipSaveQuestionnaireItems leaves all children untouched, both updates and
            // deletes.
            if (!entity.SkipSaveQuestionnaireItems)
            {
                // Copying the collection to a list keeps Remove and Add on
                // DBEntity.QuestionnaireItems from disturbing this loop and the new-item check
                // below.
                var ToDeleteListQuestionnaireItem = DBEntity.QuestionnaireItems.ToList();
                foreach (var QuestionnaireItemInDB in ToDeleteListQuestionnaireItem)
                {
                    // SingleOrDefault throws if two incoming items share one Id.
                    var QuestionnaireItem = entity.QuestionnaireItems.SingleOrDefault(i => i.Id == QuestionnaireItemInDB.Id);
                    if (QuestionnaireItem.IsNotNull()) //This is to make sure the entry is in the database from the UI, if not then delete
                    {
                        // This is the negation of the parent's dirty test: an item with
                        // ReallyDirty=false, or with ReallyDirty null and Dirty false, is left as
                        // stored.
                        if ((QuestionnaireItem.ReallyDirty.HasValue || !QuestionnaireItem.Dirty) &&
                            (!QuestionnaireItem.ReallyDirty.HasValue || !QuestionnaireItem.ReallyDirty.Value))
                        {
                            continue;
                        }
                        QuestionnaireItem.ModifyByUserId = _loggedinUserId;
                        QuestionnaireItem.ModifyDate = CurrentDateTime;
                        if (QuestionnaireItem.CreateDate == DateTime.MinValue)
                        {
                            QuestionnaireItem.CreateDate = QuestionnaireItem.ModifyDate.Value;
                        }
                        if (QuestionnaireItem.CreateByUserId == 0)
                        {
                            QuestionnaireItem.CreateByUserId = QuestionnaireItem.ModifyByUserId.Value;
                        }
                        QuestionnaireItem.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name))
                        {
                            var AuditEntity = new Audit();
                            AuditEntity.TableId = QuestionnaireItem.Id;
                            AuditEntity.TableName = ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name;
                            AuditEntity.Action = "Modified";
                            AuditEntity.CreateByUserId = _loggedinUserId;
                            AuditEntity.CreateDate = CurrentDateTime;
                            AuditEntity.ModifyByUserId = _loggedinUserId;
                            AuditEntity.ModifyDate = CurrentDateTime;
                            AuditEntity.NewValue = FastSerialize.SerializeObject(QuestionnaireItem, ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name, TypeAccessor.Create(QuestionnaireItem.GetType()));
                            // The tracked database item serves as the old value here, not a
                            // snapshot.
                            AuditEntity.OldValue = FastSerialize.SerializeObject(QuestionnaireItemInDB, ObjectContext.GetObjectType(QuestionnaireItemInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireItemInDB.GetType()));
                            _dbContext.Audits.Add(AuditEntity);
                        }

                        _dbContext.Entry(QuestionnaireItemInDB).CurrentValues.SetValues(QuestionnaireItem);
                    }
                    else if (!entity.PreventChildDeletes)
                    {
                        _dbContext.QuestionnaireItems.Remove(QuestionnaireItemInDB);

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireItemInDB.GetType()).Name))
                        {
                            var AuditEntity = new Audit();
                            AuditEntity.TableId = QuestionnaireItemInDB.Id;
                            AuditEntity.TableName = ObjectContext.GetObjectType(QuestionnaireItemInDB.GetType()).Name;
                            AuditEntity.Action = "Deleted";
                            AuditEntity.CreateByUserId = _loggedinUserId;
                            AuditEntity.CreateDate = CurrentDateTime;
                            AuditEntity.ModifyByUserId = _loggedinUserId;
                            AuditEntity.ModifyDate = CurrentDateTime;
                            AuditEntity.OldValue = FastSerialize.SerializeObject(QuestionnaireItemInDB, ObjectContext.GetObjectType(QuestionnaireItemInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireItemInDB.GetType()));
                            _dbContext.Audits.Add(AuditEntity);
                        }
                    }
                }

                // Any incoming item whose Id matches none of the loaded database items is treated
                // as new, for example an item with Id 0 that has not been saved yet.
                foreach (var QuestionnaireItem in entity.QuestionnaireItems)
                {
                    if (!ToDeleteListQuestionnaireItem.Any(i => i.Id == QuestionnaireItem.Id))
                    {
                        QuestionnaireItem.ModifyByUserId = _loggedinUserId;
                        QuestionnaireItem.ModifyDate = CurrentDateTime;
                        // Unlike the update path, creation fields are overwritten unconditionally
                        // for new items.
                        QuestionnaireItem.CreateDate = QuestionnaireItem.ModifyDate.Value;
                        QuestionnaireItem.CreateByUserId = QuestionnaireItem.ModifyByUserId.Value;
                        QuestionnaireItem.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name))
                        {
                            var AuditEntity = new Audit();
                            // Added audits keep the entity itself in NeedToSave and go to
                            // NeedToSaveAudits rather than Audits, so TableId read here may not be
                            // the final key.
                            AuditEntity.NeedToSave = QuestionnaireItem;
                            AuditEntity.TableId = QuestionnaireItem.Id;
                            AuditEntity.TableName = ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name;
                            AuditEntity.Action = "Added";
                            AuditEntity.CreateByUserId = _loggedinUserId;
                            AuditEntity.CreateDate = CurrentDateTime;
                            AuditEntity.ModifyByUserId = _loggedinUserId;
                            AuditEntity.ModifyDate = CurrentDateTime;
                            AuditEntity.NewValue = FastSerialize.SerializeObject(QuestionnaireItem, ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name, TypeAccessor.Create(QuestionnaireItem.GetType()));
                            _dbContext.NeedToSaveAudits.Add(AuditEntity);
                        }
                        // Adding to the tracked parent's collection is how the new item gets
                        // attached to the context.
                        DBEntity.QuestionnaireItems.Add(QuestionnaireItem);
                    }
                }
            }
        }

        public void Delete(Questionnaire entity)
        {
            // Reloads the tracked row with its items, so the caller's instance need not be
            // attached; First throws if the Id is gone.
            var EntityToDelete = _dbContext.Questionnaires.Include(t => t.QuestionnaireItems).First(t => t.Id == entity.Id);
            
            _dbContext.Questionnaires.Remove(EntityToDelete);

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
                // The audit serializes the caller's instance, not the row loaded above.
                AuditEntity.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(AuditEntity);
            }
        }

        public void Add(Questionnaire entity)
        {
            var CurrentDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = CurrentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            // Copying CreateDate makes creation and modification times identical for a new record.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            // Children are stamped and audited before the parent is added, so all of them share
            // CurrentDateTime.
            foreach (var QuestionnaireItem in entity.QuestionnaireItems)
            {
                QuestionnaireItem.ModifyByUserId = _loggedinUserId;
                QuestionnaireItem.ModifyDate = CurrentDateTime;
                QuestionnaireItem.CreateDate = QuestionnaireItem.ModifyDate.Value;
                QuestionnaireItem.CreateByUserId = QuestionnaireItem.ModifyByUserId.Value;
                QuestionnaireItem.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name))
                {
                    var AuditEntity = new Audit();
                    AuditEntity.NeedToSave = QuestionnaireItem;
                    AuditEntity.TableId = QuestionnaireItem.Id;
                    AuditEntity.TableName = ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name;
                    AuditEntity.Action = "Added";
                    AuditEntity.CreateByUserId = _loggedinUserId;
                    AuditEntity.CreateDate = CurrentDateTime;
                    AuditEntity.ModifyByUserId = _loggedinUserId;
                    AuditEntity.ModifyDate = CurrentDateTime;
                    AuditEntity.NewValue = FastSerialize.SerializeObject(QuestionnaireItem, ObjectContext.GetObjectType(QuestionnaireItem.GetType()).Name, TypeAccessor.Create(QuestionnaireItem.GetType()));
                    _dbContext.NeedToSaveAudits.Add(AuditEntity);
                }
            }
            // Adding the parent adds its item graph to the context as well.
            _dbContext.Questionnaires.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var AuditEntity = new Audit();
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
        public Questionnaire ById(long Id)
        {
            // FirstOrDefault returns null for an unknown Id, and that null is passed back to the
            // caller as is.
            var entity = _dbContext.Questionnaires.Include(t => t.QuestionnaireItems).FirstOrDefault(t => t.Id == Id);
            if (entity.IsNotNull())
            {
                entity.Dirty = false;
            }
            else
            {
                return entity;
            }
            foreach (var item in entity.QuestionnaireItems)
            {
                item.Dirty = false;
            }
            // Dirty flags are cleared on the parent and its items before UpdateDBCopy runs.
            entity.UpdateDBCopy();

            return entity;
        }

        public Questionnaire ByIdWithNoLock(long id)
        {
            // ReadUncommitted lets this read see uncommitted rows from other transactions instead
            // of waiting on their locks.
            var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the scope is rolled back and the original exception is rethrown
                // unchanged.
                _dbContext.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // On success the scope is committed after ById has produced its result.
                _dbContext.CommitTransaction(scope);
            }
        }
    }
}
