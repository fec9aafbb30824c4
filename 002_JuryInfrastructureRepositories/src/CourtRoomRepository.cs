/*
 * Repository for CourtRoom rows that stages reads and writes in a shared IDBContext. Loaded
 * entities are marked clean. Writes stamp user ids and times taken from the context clock, and
 * they queue an Audit row when NeedToAuditTable reports the CourtRoom table as audited. Saving is
 * left to the caller through UnitofWork, which is the same context object. Init sets the user id
 * that all writes record, so it belongs before any Add, Modify or Delete.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using System.Linq;
using System;
using System.Transactions;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;

namespace Jury.Infrastructure.Repositories
{

    public class CourtRoomRepository : ICourtRoomRepository
    {
        private readonly IDBContext _dbContext;

        /// <summary>
        /// Defaults to 0 until Init is called.
        /// </summary>
        private long _loggedinUserId;

        public CourtRoomRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public IUnitofWork UnitofWork
        {
            // Returning the context means a single save commits work from every repository built
            // on this context.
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
    

        public List<CourtRoom> GetAll()
        {
            // Reads the whole table; no rows gives an empty list.
            var courtRooms = _dbContext.CourtRooms.ToList();

            foreach (var entity in courtRooms)
            {
                // Marking each entity clean keeps an untouched entity from being treated as
                // changed by Modify.
                entity.Dirty = false;
            }
            return courtRooms;
        }

        public void Modify(CourtRoom entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();

            // DBSynch is the copy the entity carries of its earlier loaded state, and it may be
            // null.
            CourtRoom original = entity.DBSynch;
            // Captured before the branches below can replace original, so the audit's old value is
            // the carried copy whenever one exists.
            CourtRoom oldState = original;
            if (original == null)
            {
                original = _dbContext.CourtRooms.First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.CourtRooms.Local.Any(e => e.Id == entity.Id))
            {
                // Attaching makes the carried copy the tracked baseline, avoiding a database round
                // trip.
                _dbContext.CourtRooms.Attach(original);
            }
            else
            {
                original = _dbContext.CourtRooms.First(t => t.Id == entity.Id);
            }
            // With no carried copy, the row fetched by Id serves as the old state.
            if (oldState == null) oldState = original;
            // A set ReallyDirty decides alone: false skips the update even when Dirty is true.
            // When ReallyDirty is null, Dirty decides.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // An entity with no creation time or creator gets the just-stamped modify values,
                // so both pairs match.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = (DateTime)entity.ModifyDate;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = (long)entity.ModifyByUserId;
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // NewValue serializes the incoming entity and OldValue serializes oldState,
                    // each under the CourtRoom type name, with the proxy type unwrapped by
                    // GetObjectType.
                    var audit = new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = currentDateTime,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentDateTime,
                        NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType())),
                        OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(oldState, ObjectContext.GetObjectType(oldState.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(oldState.GetType()))
                    };
                    _dbContext.Audits.Add(audit);
                }

                // Pushes the entity's values onto the tracked object; only properties that differ
                // become modified columns on the next save.
                _dbContext.Entry(original).CurrentValues.SetValues(entity);

            }
        }

        public void Delete(CourtRoom entity)
        {
            CourtRoom original;

            // First throws if the Id no longer exists, so the removal and audit happen only for an
            // existing row.
            original = _dbContext.CourtRooms.First(t => t.Id == entity.Id);
            _dbContext.CourtRooms.Remove(original);
            // Only OldValue is filled, from the entity passed in rather than the fetched row.
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var currentDateTime = _dbContext.GetCurrentDateTime();
                var audit = new Audit
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDateTime,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDateTime,
                    OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.Audits.Add(audit);
            }
        }

        public void Add(CourtRoom entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            // CreateDate and ModifyDate share the same timestamp on a new row.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            _dbContext.CourtRooms.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // This audit is added to NeedToSaveAudits and keeps a reference to the entity in
                // NeedToSave, while Modify and Delete add theirs to Audits. TableId is read from
                // the entity before any save.
                var audit = new Audit
                {
                    NeedToSave = entity,
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = currentDateTime,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = currentDateTime,
                    NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }

        public CourtRoom ById(long Id)
        {
            // FirstOrDefault yields null when nothing matches, and that null is returned as is.
            var entity = (from t in _dbContext.CourtRooms where t.Id == Id select t).FirstOrDefault();
            if (entity != null)
            {
                entity.Dirty = false;
            }
            else
            {
                return null;
            }
            // Reached only for a found entity, after Dirty is reset.
            entity.UpdateDBCopy();
            return entity;
        }

        public CourtRoom ByIdWithNoLock(long id)
        {
            // Reads at ReadUncommitted, so rows changed by other open transactions are visible and
            // their locks are not waited on.
            var trans = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // A failing read rolls the transaction back, and the bare throw keeps the original
                // stack trace.
                _dbContext.RollBackTransaction(trans);
                throw;
            }
            finally
            {
                // The finally block ends the transaction once ById has returned its value.
                _dbContext.CommitTransaction(trans);
            }
        }




    }
}
