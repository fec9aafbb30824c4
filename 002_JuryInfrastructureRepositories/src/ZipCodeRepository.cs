/*
 * Reads and writes ZipCode rows through an IDBContext and stamps each write with the user id from
 * Init and the context's current time. For tables that the context marks for auditing, each write
 * also creates an Audit record holding serialized old and/or new values. ById stores a DBSynch
 * copy on the entity, and Modify later uses that copy as the baseline. None of these methods save;
 * they only stage changes in the context that UnitofWork exposes.
 */
namespace Jury.Infrastructure.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;
    using Jury.Domain.Entities;
    using Jury.Domain.Repositories;
    using Jury.Domain.UnitofWork;
    using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
    using Jury.Infrastructure.DBContext;

    public class ZipCodeRepository : IZipCodeRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Set only by Init, so it stays 0 until Init is called and every stamp and audit then
        /// records user 0.
        /// </summary>
        private long _loggedinUserId;

        public ZipCodeRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork => _dbContext;

        public void Init(long loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        public List<ZipCode> GetAll()
        {
            var result = _dbContext.ZipCodes.ToList();

            foreach (var e in result)
            {
                // Freshly loaded rows match the database, so they start clean.
                e.Dirty = false;
            }

            return result;
        }


        public void Modify(ZipCode entity)
        {
            var currentDate = _dbContext.GetCurrentDateTime();

            //تغییر رکورد به یک رکورد دیگر موجود بر روی سرور و به منظو حفظ خواص رکوردهای نال می بایست این مورد رعایت شود.
            var temp = entity.DBSynch;
            // The DBSynch copy, or temp when there is none, is the baseline for the audit's old
            // values. With no DBSynch copy, the row is read from the database.
            if (temp == null)
            {
                // First throws if no row has this Id.
                temp = _dbContext.ZipCodes.First(t => t.Id == entity.Id);
            }
            else if (_dbContext.ZipCodes.Local.Any(e => e.Id == entity.Id) == false)
            {
                // No tracked instance has this key, so the DBSynch copy is attached and becomes
                // the instance that receives the new values; attaching a second instance with a
                // key already tracked would fail in Entity Framework.
                _dbContext.ZipCodes.Attach(temp);
            }
            else
            {
                // An instance with this key is already tracked, so that instance is fetched and
                // updated instead of attaching the copy.
                temp = _dbContext.ZipCodes.First(t => t.Id == entity.Id);
            }

            // ReallyDirty overrides Dirty when it has a value: ReallyDirty false with Dirty true
            // skips the update, and ReallyDirty null falls back to Dirty.
            if ((entity.ReallyDirty.HasValue == false && entity.Dirty) ||
                (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Backfills missing create stamps from the modify stamps. For example, an entity
                // with CreateDate at MinValue and CreateByUserId 0 takes the current time and the
                // logged-in user.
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
                    var eventEntity = new Audit();
                    eventEntity.TableId = entity.Id;
                    eventEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    eventEntity.Action = "Modified";
                    eventEntity.CreateByUserId = _loggedinUserId;
                    eventEntity.CreateDate = currentDate;
                    eventEntity.ModifyByUserId = _loggedinUserId;
                    eventEntity.ModifyDate = currentDate;
                    // The new value is serialized before SetValues runs, so it reflects the
                    // incoming entity.
                    eventEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                    var oldEntity = entity.DBSynch ?? temp;
                    eventEntity.OldValue = FastSerialize.SerializeObject(oldEntity, ObjectContext.GetObjectType(oldEntity.GetType()).Name, TypeAccessor.Create(oldEntity.GetType()));
                    _dbContext.Audits.Add(eventEntity);
                }

                // Copies the scalar values of entity onto the tracked temp, so the context sees
                // the changed columns; when the dirty test fails nothing is copied and no update
                // is staged.
                _dbContext.Entry(temp).CurrentValues.SetValues(entity);
            }

            return;
        }

        public void Delete(ZipCode entity)
        {
            // The tracked row loaded by Id is removed rather than the passed instance, which may
            // not be attached; First throws if the row is missing.
            var temp = _dbContext.ZipCodes.First(t => t.Id == entity.Id);
            _dbContext.ZipCodes.Remove(temp);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var eventEntity = new Audit();
                eventEntity.TableId = entity.Id;
                eventEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                eventEntity.Action = "Deleted";

                var currentDate = _dbContext.GetCurrentDateTime();

                eventEntity.CreateByUserId = _loggedinUserId;
                eventEntity.CreateDate = currentDate;
                eventEntity.ModifyByUserId = _loggedinUserId;
                eventEntity.ModifyDate = currentDate;
                // The old value comes from the caller's entity, not from the row read from the
                // database.
                eventEntity.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(eventEntity);
            }
        }

        public void Add(ZipCode entity)
        {
            var currentDate = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            // Both stamps share one timestamp so a new row's create and modify times are equal.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            _dbContext.ZipCodes.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var eventEntity = new Audit();
                // The audit keeps a reference to the entity it describes.
                eventEntity.NeedToSave = entity;
                eventEntity.TableId = entity.Id;
                eventEntity.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                eventEntity.Action = "Added";
                eventEntity.CreateByUserId = _loggedinUserId;
                eventEntity.CreateDate = currentDate;
                eventEntity.ModifyByUserId = _loggedinUserId;
                eventEntity.ModifyDate = currentDate;
                eventEntity.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                _dbContext.NeedToSaveAudits.Add(eventEntity); // Save audit after object is saved to database
            }
        }

        public ZipCode ById(long Id)
        {
            // Returns null rather than throwing when no row has this Id.
            var temp = _dbContext.ZipCodes.FirstOrDefault(t => t.Id == Id);
            if (temp != null)
            {
                temp.Dirty = false;
            }
            else
            {
                return null;
            }

            // Records the DBSynch copy that Modify uses as its audit baseline and attach target.
            temp.UpdateDBCopy();
            return temp;
        }


        public ZipCode ByIdWithNoLock(long id)
        {
            // Runs ById under read-uncommitted isolation so the read does not wait on locks held
            // by other transactions.
            TransactionScope ts = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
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
