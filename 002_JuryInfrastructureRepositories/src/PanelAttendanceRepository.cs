/*
 * Stores and loads PanelAttendance records together with their PanelAttendanceJuror children
 * through an IDBContext, using the Entity Framework DbContext API. Reads load each parent with its
 * children eagerly and clear their Dirty flags. Add, Modify and Delete stamp user and database
 * time on the records, stage the changes in the context, and write Audit rows when
 * NeedToAuditTable says the table is audited. No method here saves changes; the caller commits
 * through the context returned by UnitofWork. Init should run before any write, because every
 * stamp and audit uses the user id it stores.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using System;
using System.Linq;
using Jury.Domain.Repositories;
using System.Transactions;
using System.Data.Entity;

using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;

using System.Data.Entity.Core.Objects;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;




using System.Data.Entity.SqlServer;

namespace Jury.Infrastructure.Repositories
{
    public class PanelAttendanceRepository : IPanelAttendanceRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called, and 0 is also what Modify treats as an unset
        /// CreateByUserId.
        /// </summary>
        private long _loggedinUserId;

        public PanelAttendanceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the same context the repository writes into, so committing it also persists the
        /// Audits and NeedToSaveAudits staged here.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            // Every stamp and audit time comes from the database clock rather than the local
            // machine, so records written from different servers agree.
            return _dbContext.GetCurrentDateTime(); // Get Current Database DateTime
        }

        public List<PanelAttendance> GetAll()
        {
            // Loads every row and all of its children in one eager query, then marks each one
            // unchanged so that a later Modify only acts on edits the caller makes afterwards.
            List<PanelAttendance> query = _dbContext.PanelAttendances.Include(t => t.PanelAttendanceJurors).ToList();

            foreach (PanelAttendance entity in query)
            {
                entity.Dirty = false;
                foreach (PanelAttendanceJuror PanelAttendanceJurorss in entity.PanelAttendanceJurors)
                {
                    PanelAttendanceJurorss.Dirty = false;
                }
            }

            return query;
        }

        /// <summary>
        /// Merges a client-side copy into the tracked row: first the parent's scalar values, then
        /// its child list, split into modified, deleted and added children, each with optional
        /// audits.
        /// </summary>
        public void Modify(PanelAttendance entity)
        {



            var utcDatetime = _dbContext.GetCurrentDateTime();


            PanelAttendance entityInDB = entity.DBSynch;
            // With no snapshot the row is read from the database; First throws if no row has this
            // Id.
            if (entityInDB == null)
            {
                entityInDB = _dbContext.PanelAttendances.Include(t => t.PanelAttendanceJurors).First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.PanelAttendances.Local.Any(e => e.Id == entity.Id))
            {
                // When the context tracks no instance with this Id, the snapshot is attached as
                // the unchanged original, which saves a query.
                _dbContext.PanelAttendances.Attach(entityInDB);
            }
            else
            {
                // The context already tracks an instance with this key, and attaching a second one
                // would throw, so the query returns the tracked instance instead.
                entityInDB = _dbContext.PanelAttendances.Include(t => t.PanelAttendanceJurors).First(t => t.Id == entity.Id); // one more expensive operation 
            }


            //Parent Modified?
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value))
            {
                // ReallyDirty, when it has a value, overrides Dirty: ReallyDirty=false with
                // Dirty=true skips the parent, while ReallyDirty=null with Dirty=true updates it.
                entity.ModifyByUserId = _loggedinUserId;

                // This is a second call to the database clock, so ModifyDate can differ slightly
                // from the utcDatetime used in the audit rows.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // MinValue and 0 count as unset; they are filled from the modify values, and
                // SetValues below copies them onto the tracked row.
                if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;

                entity.Dirty = false;


                // OldValue prefers the snapshot over the row read from the database, so in the
                // reload branch the old value is the snapshot, not the reloaded instance.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var myAuditd = new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = utcDatetime,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = utcDatetime,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? entityInDB, ObjectContext.GetObjectType(entityInDB.GetType()).Name, TypeAccessor.Create(entityInDB.GetType()))
                    };
                    _dbContext.Audits.Add(myAuditd);

                }
                // Copies the client's scalar properties onto the tracked instance by name; only
                // values that differ are marked modified, and the child collection is handled
                // below.
                _dbContext.Entry(entityInDB).CurrentValues.SetValues(entity); // only modify

            }






            //one to many





            if (!entity.SkipSavePanelAttendanceJurors)
            {
                // A copied list is needed because the loops below remove children from the context
                // and add children to this same collection while iterating.
                IList<PanelAttendanceJuror> PanelAttendanceJurorssInDB = entityInDB.PanelAttendanceJurors.ToList();
                //Deleted and Modified
                foreach (PanelAttendanceJuror PanelAttendanceJurorInDB in PanelAttendanceJurorssInDB)
                {
                    //Refresh value from the client
                    var PanelAttendanceJurors = entity
                        .PanelAttendanceJurors
                        .SingleOrDefault(i => i.Id == PanelAttendanceJurorInDB.Id);
                    // Children are matched by Id; SingleOrDefault throws if the client list holds
                    // two children with the same Id.
                    if (PanelAttendanceJurors != null)
                    {
                        // Uses the same ReallyDirty/Dirty rule as the parent; unchanged children
                        // get no stamps, no audit and no value copy.
                        if ((!PanelAttendanceJurors.ReallyDirty.HasValue && !PanelAttendanceJurors.Dirty) || (PanelAttendanceJurors.ReallyDirty.HasValue && !PanelAttendanceJurors.ReallyDirty.Value)) continue;

                        PanelAttendanceJurors.ModifyByUserId = _loggedinUserId;
                        PanelAttendanceJurors.ModifyDate = utcDatetime;
                        if (PanelAttendanceJurors.CreateDate == DateTime.MinValue) PanelAttendanceJurors.CreateDate = PanelAttendanceJurors.ModifyDate.Value;
                        if (PanelAttendanceJurors.CreateByUserId == 0) PanelAttendanceJurors.CreateByUserId = PanelAttendanceJurors.ModifyByUserId.Value;
                        PanelAttendanceJurors.Dirty = false;



                        // Need to save Audit
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJurors.GetType()).Name))
                        {
                            var myAudit = new Audit
                            {
                                TableId = PanelAttendanceJurors.Id,
                                TableName = ObjectContext.GetObjectType(PanelAttendanceJurors.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = utcDatetime,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = utcDatetime,
                                NewValue = FastSerialize.SerializeObject(PanelAttendanceJurors, ObjectContext.GetObjectType(PanelAttendanceJurors.GetType()).Name, TypeAccessor.Create(PanelAttendanceJurors.GetType())),
                                OldValue = FastSerialize.SerializeObject(PanelAttendanceJurorInDB, ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PanelAttendanceJurorInDB.GetType()))
                            };
                            _dbContext.Audits.Add(myAudit);


                        }



                        // The stored child is the tracked one, so it receives the client values,
                        // as the parent did.
                        _dbContext.Entry(PanelAttendanceJurorInDB).CurrentValues.SetValues(PanelAttendanceJurors);
                    }
                    else
                    {

                        // Need to save Audit
                        if (!entity.PreventChildDeletes)
                        {
                            // A stored child missing from the client list is removed, unless
                            // PreventChildDeletes is set, in which case it is left as it is; its
                            // audit keeps the stored copy as OldValue and has no NewValue.
                            _dbContext.PanelAttendanceJurors.Remove(PanelAttendanceJurorInDB);

                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name))
                            {
                                var audit = new Audit
                                {
                                    TableId = PanelAttendanceJurorInDB.Id,
                                    TableName = ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name,
                                    Action = "Deleted",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = utcDatetime,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = utcDatetime,
                                    OldValue = FastSerialize.SerializeObject(PanelAttendanceJurorInDB, ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PanelAttendanceJurorInDB.GetType()))
                                };
                                _dbContext.Audits.Add(audit);
                            }
                        }
                    }
                }
                //Added
                foreach (var PanelAttendanceJuror in entity.PanelAttendanceJurors)
                {
                    // A client child whose Id matches no stored child counts as new, for example
                    // Id 0 when no stored child has Id 0. Unlike modified children, its create
                    // fields are overwritten unconditionally.
                    if (!PanelAttendanceJurorssInDB.Any(i => i.Id == PanelAttendanceJuror.Id))
                    {

                        PanelAttendanceJuror.ModifyByUserId = (_loggedinUserId);
                        PanelAttendanceJuror.ModifyDate = utcDatetime;
                        PanelAttendanceJuror.CreateDate = PanelAttendanceJuror.ModifyDate.Value;
                        PanelAttendanceJuror.CreateByUserId = PanelAttendanceJuror.ModifyByUserId.Value;
                        PanelAttendanceJuror.Dirty = false;

                        // Need to save Audit
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name))
                        {
                            var audit = new Audit
                            {
                                NeedToSave = PanelAttendanceJuror,
                                TableId = PanelAttendanceJuror.Id,
                                TableName = ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = utcDatetime,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = utcDatetime,
                                NewValue = FastSerialize.SerializeObject(PanelAttendanceJuror, ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name, TypeAccessor.Create(PanelAttendanceJuror.GetType()))
                            };
                            // Added-row audits go to NeedToSaveAudits with a reference to the
                            // entity, while TableId holds the Id as it stands at staging time.
                            _dbContext.NeedToSaveAudits.Add(audit);
                        }
                        // Adding to the tracked parent's collection makes the context insert the
                        // child on save.
                        entityInDB.PanelAttendanceJurors.Add(PanelAttendanceJuror);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the parent by loading it with its children so that they are tracked too. Only
        /// the parent gets an audit row here, and its OldValue comes from the caller's entity
        /// rather than the loaded row. First throws if the Id is missing.
        /// </summary>
        public void Delete(PanelAttendance entity)
        {
            PanelAttendance entityInDB = _dbContext.PanelAttendances.Include(t => t.PanelAttendanceJurors).First(t => t.Id == entity.Id);
            _dbContext.PanelAttendances.Remove(entityInDB);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                // The clock is read only when an audit is written, since nothing else in Delete
                // needs a time.
                var utcDatetime = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = utcDatetime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = utcDatetime;
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                _dbContext.Audits.Add(audit);
            }
        }

        /// <summary>
        /// Stamps the parent and every child with one database time and the current user, replacing
        /// any create fields the client sent. It then stages the whole graph and queues Added
        /// audits for each child and then for the parent.
        /// </summary>
        public void Add(PanelAttendance entity)
        {
            var utcDatetime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = utcDatetime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;


            //Navigation Property?
            foreach (var PanelAttendanceJuror in entity.PanelAttendanceJurors)
            {
                PanelAttendanceJuror.ModifyByUserId = _loggedinUserId;
                PanelAttendanceJuror.ModifyDate = utcDatetime;

                PanelAttendanceJuror.CreateDate = PanelAttendanceJuror.ModifyDate.Value;
                PanelAttendanceJuror.CreateByUserId = PanelAttendanceJuror.ModifyByUserId.Value;
                PanelAttendanceJuror.Dirty = false;


                //Need To Save
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name))
                {
                    var audit = new Audit
                    {
                        NeedToSave = PanelAttendanceJuror,
                        TableId = PanelAttendanceJuror.Id,
                        TableName = ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,
                        Action = "Added",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = utcDatetime,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = utcDatetime,
                        NewValue = FastSerialize.SerializeObject(PanelAttendanceJuror, ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name, TypeAccessor.Create(PanelAttendanceJuror.GetType()))
                    };
                    _dbContext.NeedToSaveAudits.Add(audit);
                }
            }
            // DbSet.Add also puts children reachable through the navigation collection into the
            // Added state, so the children need no separate Add.
            _dbContext.PanelAttendances.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit
                {
                    NeedToSave = entity,
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = utcDatetime,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = utcDatetime,
                    NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
                };
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }

        /// <summary>
        /// Returns null when no row has the Id. Otherwise the parent and its children are marked
        /// unchanged before UpdateDBCopy runs, so it sees the cleared flags.
        /// </summary>
        public PanelAttendance ById(long Id)
        {
            PanelAttendance query = _dbContext.PanelAttendances.Include(t => t.PanelAttendanceJurors).FirstOrDefault(t => t.Id == Id);
            if (query != null)
            {
                query.Dirty = false;
            }
            else
            {
                return null;
            }

            foreach (PanelAttendanceJuror PanelAttendanceJurorss in query.PanelAttendanceJurors)
            {
                PanelAttendanceJurorss.Dirty = false;
            }

            query.UpdateDBCopy();
            return query;
        }

        /// <summary>
        /// Runs ById inside a ReadUncommitted transaction, so the read takes no shared locks and
        /// can return rows other transactions have not committed.
        /// </summary>
        public PanelAttendance ByIdWithNoLock(long id)
        {
            var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the transaction is rolled back and the original exception rethrown;
                // the finally block calls CommitTransaction on both the success and the failure
                // path.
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
