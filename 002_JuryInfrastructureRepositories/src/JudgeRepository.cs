/*
 * Persists Judge records and their JudgeUsers children through an IDBContext, stamping creator and
 * modifier ids and times, and writes audit rows for the tables the context says need auditing.
 * Init must be called first so that every stamp and audit carries the logged-in user id; until
 * then the id stays zero. Reads clear the Dirty flags so that values just loaded do not count as
 * edits. Modify compares the caller's entity with a tracked database row, copies changed values
 * onto it and reconciles the child list by Id. Audits for existing rows go straight into Audits,
 * while audits for new rows go into NeedToSaveAudits together with the entity they describe. No
 * method here saves; changes stay pending in the context exposed through UnitofWork.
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
    public class JudgeRepository : IJudgeRepository
    {
        #region Fields
        /// <summary>
        /// Shared context: every read, change and audit in this repository goes through it, and
        /// UnitofWork hands the same object back to callers.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// User id written into the create, modify and audit fields. It is set only by Init and is
        /// zero until Init is called.
        /// </summary>
        private long _loggedinUserId;
        #endregion

        #region Constructor

        public JudgeRepository(IDBContext dbContext)
        {
                _dbContext = dbContext;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the context itself, so committing the unit of work saves whatever Add, Modify
        /// and Delete have queued in it.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        #region General
        public void Init(long loggedinUserId) => _loggedinUserId = loggedinUserId;
        public DateTime GetCurrentDateTime() => _dbContext.GetCurrentDateTime();
        /// <summary>
        /// Loads every judge with its JudgeUsers eagerly and clears Dirty on each parent and child,
        /// so values just read are not seen as edits. Unlike ById, it does not call UpdateDBCopy.
        /// </summary>
        public List<Judge> GetAll()
        {
            var entities = _dbContext.Judges.Include(nameof(Judge.JudgeUsers)).ToList();
            foreach (var entity in entities)
            {
                entity.Dirty = false;
                foreach (var i in entity.JudgeUsers)
                    i.Dirty = false;
            }
            return entities;
        }
        #endregion

        #region Modify
        public void Modify(Judge entity)
        {
            // One timestamp shared by the audit rows and the child stamps; the parent's own
            // ModifyDate is read again separately below.
            var now = _dbContext.GetCurrentDateTime();

            // Picks the tracked row to copy values onto. With no DBSynch copy, the row is loaded
            // with its children. If the context is not yet tracking a judge with that Id, the copy
            // is attached. Otherwise the row is queried again so the tracked instance is used
            // instead of attaching a second one with the same key. First throws when no judge has
            // that Id.
            var dbEntity = entity.DBSynch;
            if (dbEntity == null) dbEntity = _dbContext.Judges.Include(nameof(Judge.JudgeUsers)).First(t => t.Id == entity.Id);
            else if (!_dbContext.Judges.Local.Any(e => e.Id == entity.Id)) _dbContext.Judges.Attach(dbEntity);
            else dbEntity = _dbContext.Judges.Include(nameof(Judge.JudgeUsers)).First(t => t.Id == entity.Id);

            // ReallyDirty, when it has a value, overrides Dirty: ReallyDirty false skips the
            // update even if Dirty is true, and null falls back to Dirty.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // DateTime.MinValue and 0 are the unset defaults, so an entity never stamped on
                // creation takes its creation fields from this modification; for example,
                // CreateByUserId 0 becomes the logged-in id.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // The old value is the DBSynch copy when there is one, otherwise the row just
                    // loaded, and it is serialized before SetValues overwrites the tracked row.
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
                // Copies the entity's scalar values onto the tracked row so the context marks the
                // changed columns as modified. Navigation collections are not copied, which is why
                // the children are reconciled separately below.
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }

            // SkipSaveJudgeUsers leaves the stored children untouched: no updates, deletions or
            // additions.
            if (!entity.SkipSaveJudgeUsers)
            {

                // Snapshot of the stored children taken before any Remove, so removals in the loop
                // do not change the sequence being walked, and the additions check below still
                // sees the original set.
                var judgeUsersInDb = dbEntity.JudgeUsers.ToList();
                foreach (var JudgeUserInDB in judgeUsersInDb)
                {
                    // Children are matched by Id; SingleOrDefault throws if the incoming list
                    // holds two children with the same Id.
                    var item = entity.JudgeUsers.SingleOrDefault(i => i.Id == JudgeUserInDB.Id);
                    if (item != null)
                    {
                        // Same dirty rule as the parent: a set ReallyDirty decides, otherwise
                        // Dirty does.
                        if (item.ReallyDirty.HasValue && item.ReallyDirty.Value || !item.ReallyDirty.HasValue && item.Dirty)
                        {
                            item.ModifyByUserId = _loggedinUserId;
                            item.ModifyDate = now;
                            if (item.CreateDate == DateTime.MinValue)
                                item.CreateDate = item.ModifyDate.Value;
                            if (item.CreateByUserId == 0)
                                item.CreateByUserId = item.ModifyByUserId.Value;
                            item.Dirty = false;
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(item.GetType()).Name))
                            {
                                var _audit = new Audit
                                {
                                    TableId = item.Id,
                                    TableName = ObjectContext.GetObjectType(item.GetType()).Name,
                                    Action = "Modified",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = now,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = now,
                                    NewValue = FastSerialize.SerializeObject(item,
                                        ObjectContext.GetObjectType(item.GetType()).Name,
                                        TypeAccessor.Create(item.GetType()))
                                    ,
                                    OldValue = FastSerialize.SerializeObject(JudgeUserInDB,
                                        ObjectContext.GetObjectType(JudgeUserInDB.GetType()).Name,
                                        TypeAccessor.Create(JudgeUserInDB.GetType()))
                                    ,
                                };
                                _dbContext.Audits.Add(_audit);
                            }
                            _dbContext.Entry(JudgeUserInDB).CurrentValues.SetValues(item);
                        }
                    }
                    else if (!entity.PreventChildDeletes)
                    {
                        // A stored child missing from the incoming list is deleted unless
                        // PreventChildDeletes is set, in which case it is left as is.
                        _dbContext.JudgeUsers.Remove(JudgeUserInDB);
                        // For a deletion only OldValue is serialized, and the audit goes straight
                        // into Audits.
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(JudgeUserInDB.GetType()).Name))
                        {
                            var _audit = new Audit
                            {
                                TableId = JudgeUserInDB.Id,
                                TableName = ObjectContext.GetObjectType(JudgeUserInDB.GetType()).Name,
                                Action = "Deleted",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = now,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = now,
                                OldValue = FastSerialize.SerializeObject(JudgeUserInDB,
                                    ObjectContext.GetObjectType(JudgeUserInDB.GetType()).Name,
                                    TypeAccessor.Create(JudgeUserInDB.GetType()))
                                ,
                            };
                            _dbContext.Audits.Add(_audit);
                        }
                    }
                }

                // Children whose Id is not among the stored ones are treated as new and get a full
                // create stamp, overwriting any CreateDate or CreateByUserId they already had.
                foreach (var JudgeUser in entity.JudgeUsers)
                {
                    if (!judgeUsersInDb.Any(i => i.Id == JudgeUser.Id))
                    {
                        JudgeUser.ModifyByUserId = _loggedinUserId;
                        JudgeUser.ModifyDate = now;
                        JudgeUser.CreateDate = JudgeUser.ModifyDate.Value;
                        JudgeUser.CreateByUserId = JudgeUser.ModifyByUserId.Value;
                        JudgeUser.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(JudgeUser.GetType()).Name))
                        {
                            // Added audits go to NeedToSaveAudits with a reference to the child,
                            // because TableId is copied here before the context has saved the row.
                            var _audit = new Audit
                            {
                                NeedToSave = JudgeUser,
                                TableId = JudgeUser.Id,
                                TableName = ObjectContext.GetObjectType(JudgeUser.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = now,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = now,
                                NewValue = FastSerialize.SerializeObject(JudgeUser,
                                        ObjectContext.GetObjectType(JudgeUser.GetType()).Name,
                                        TypeAccessor.Create(JudgeUser.GetType()))
                                ,
                            };
                            _dbContext.NeedToSaveAudits.Add(_audit);
                        }
                        // Adding to the tracked parent's collection lets the context insert the
                        // child under that judge.
                        dbEntity.JudgeUsers.Add(JudgeUser);
                    }
                }
            }
        }

        #endregion

        #region Delete
        public void Delete(Judge entity)
        {
            // The row is loaded with its children before Remove; First throws if no judge has that
            // Id.
            var dbEntity = _dbContext.Judges.Include(nameof(Judge.JudgeUsers)).First(t => t.Id == entity.Id);
            _dbContext.Judges.Remove(dbEntity);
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
                // OldValue is serialized from the entity passed in, not from the row just loaded.
                _audit.OldValue = FastSerialize.SerializeObject(entity,
                    ObjectContext.GetObjectType(entity.GetType()).Name,
                    TypeAccessor.Create(entity.GetType()))
                ;
                _dbContext.Audits.Add(_audit);
            }
        }
        #endregion

        #region Add
        public void Add(Judge entity)
        {
            // All stamps on the judge and its children share this one timestamp, so CreateDate and
            // ModifyDate start out equal.
            var now = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = now;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            // Each child is stamped and audited before the judge is added. No child is added to a
            // set on its own, because adding the judge brings its reachable JudgeUsers into the
            // context with it.
            foreach (var i in entity.JudgeUsers)
            {
                i.ModifyByUserId = _loggedinUserId;
                i.ModifyDate = now;
                i.CreateDate = i.ModifyDate.Value;
                i.CreateByUserId = i.ModifyByUserId.Value;
                i.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(i.GetType()).Name))
                {
                    var _audit = new Audit
                    {
                        NeedToSave = i,
                        TableId = i.Id,
                        TableName = ObjectContext.GetObjectType(i.GetType()).Name,
                        Action = "Added",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = now,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = now,
                        NewValue = FastSerialize.SerializeObject(i,
                            ObjectContext.GetObjectType(i.GetType()).Name,
                            TypeAccessor.Create(i.GetType()))
                        ,
                    };
                    _dbContext.NeedToSaveAudits.Add(_audit);
                }
            }
            _dbContext.Judges.Add(entity);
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
        /// <summary>
        /// Returns null when no judge has the Id. Otherwise it clears Dirty on the judge and its
        /// children, then calls UpdateDBCopy last.
        /// </summary>
        public Judge ById(long Id)
        {

            var entity = _dbContext.Judges.Include(nameof(Judge.JudgeUsers)).FirstOrDefault(t => t.Id == Id);
            if (entity != null)
                entity.Dirty = false;
            else
                return null;
            foreach (var i in entity.JudgeUsers)
                i.Dirty = false;
            entity.UpdateDBCopy();
            return entity;
        }
        #endregion

        #region ByIdWithNoLock

        public Judge ByIdWithNoLock(long id)
        {
            // Runs ById inside a transaction at ReadUncommitted isolation; the finally block runs
            // on both the return path and the rethrow path.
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
