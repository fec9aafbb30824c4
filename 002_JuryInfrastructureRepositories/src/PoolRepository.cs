/*
 * Persists Pool aggregates through a shared IDBContext: a pool with its attendances and their
 * attendance jurors, its groups, and its jurors with their questionnaire responses. It stamps
 * creator and modifier fields with the user id set by Init, and writes Audit rows for any table
 * that NeedToAuditTable accepts. The reads (GetAll, ById, ByIdWithNoLock) eager-load the whole
 * graph and clear every Dirty flag, so later edits stand out. Modify reconciles an edited graph
 * against a tracked baseline level by level: rows matched by Id are updated only when dirty,
 * stored rows missing from the edit are removed unless PreventChildDeletes is set, and rows with
 * unknown Ids are added. Added audits are queued in NeedToSaveAudits, while Modified and Deleted
 * audits go straight into Audits. No method here saves; every change waits in the context that
 * UnitofWork exposes, and Init should run before any write because the user id otherwise stays 0.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;

namespace Jury.Infrastructure.Repositories
{
public class PoolRepository : IPoolRepository
{
    /// <summary>
    /// The single context behind every query, attach, add, remove and audit in this class;
    /// UnitofWork hands this same object back, so all staged work lands in one place.
    /// </summary>
    private IDBContext _dbContext;    
    /// <summary>
    /// Written into every CreateByUserId, ModifyByUserId and audit user field; it is a long, so it
    /// stays 0 until Init assigns it.
    /// </summary>
    private long _loggedinUserId;
    
    /// <summary>
    /// Keeps the context as given; nothing in this class creates, replaces or disposes it.
    /// </summary>
    public PoolRepository(IDBContext dbContext)
    { 
        _dbContext = dbContext;
    }
    
    /// <summary>
    /// Returns the very context this repository stages changes in, typed as IUnitofWork, so the
    /// caller commits exactly what Add, Modify and Delete left pending.
    /// </summary>
    public IUnitofWork UnitofWork
    {
        get { return _dbContext; }
    }
    
    /// <summary>
    /// Sets the user for all later stamps and audits; calling it again changes the user only for
    /// writes made after the call, because each write reads the field at that moment.
    /// </summary>
    public void Init(long loggedinUserId)
    {        
        _loggedinUserId = loggedinUserId;
    }
    
    /// <summary>
    /// Delegates to the context, so callers read the same clock that Modify, Add and Delete use for
    /// their stamps.
    /// </summary>
    public DateTime GetCurrentDateTime()
    {
        return _dbContext.GetCurrentDateTime();
    }

        /// <summary>
        /// Loads every pool with all five Include paths in one query and returns them with every
        /// Dirty flag cleared. Unlike ById, it does not call UpdateDBCopy, so pools from here reach
        /// Modify without whatever that call prepares on the entity.
        /// </summary>
        public List<Pool> GetAll()
        {
            // Include strings must match the navigation property names exactly. The dotted paths
            // pull in the grandchildren, so the loops below walk collections that are already
            // loaded.
            var entity = _dbContext.Pools.Include("PoolAttendances")
                .Include("PoolAttendances.PoolAttendanceJurors")
                .Include("PoolGroups")
                .Include("PoolJurors")
                .Include("PoolJurors.QuestionnaireResponses").ToList();
            // Every loaded node gets Dirty reset. Modify treats Dirty as the change signal
            // whenever ReallyDirty is null, so an untouched pool from here reads as unchanged.
            foreach (var t in entity)
            {
                t.Dirty = false;
                
                foreach (var attendance in t.PoolAttendances)
                {
                    attendance.Dirty = false;
                
                    foreach (var attendanceJuror in attendance.PoolAttendanceJurors)
                    {
                        attendanceJuror.Dirty = false;
                    }
                }
                
                foreach (var group in t.PoolGroups)
                {
                    group.Dirty = false;
                }
                
                foreach (var juror in t.PoolJurors)
                {
                    juror.Dirty = false;
                
                    foreach (var response in juror.QuestionnaireResponses)
                    {
                        response.Dirty = false;
                    }
                }
            }
            // The list is materialized by ToList, so an empty table yields an empty list rather
            // than null.
            return entity;
        }
    
        /// <summary>
        /// Reconciles the edited graph in entity with a tracked copy of the stored one. The root
        /// and each child and grandchild collection are matched by Id: dirty matches are copied
        /// onto tracked rows, stored rows absent from the edit are removed, and unknown Ids are
        /// added. SkipSavePoolAttendances, SkipSavePoolGroups and SkipSavePoolJurors each leave one
        /// whole branch untouched.
        /// </summary>
        public void Modify(Pool entity)
        {        
            // One timestamp shared by all child stamps and most audits in this call, so rows
            // changed together carry the same ModifyDate.
            var currentDate = _dbContext.GetCurrentDateTime();
            
            // A baseline copy carried on the entity; when set, it can serve as the stored row
            // without a database query.
            var entityInDatabase = entity.DBSynch;
            
            // With no baseline, the stored graph is loaded; First throws InvalidOperationException
            // if no pool has this Id.
            if (entityInDatabase == null)
            {
                entityInDatabase = _dbContext.Pools.Include("PoolAttendances")
                .Include("PoolAttendances.PoolAttendanceJurors")
                .Include("PoolGroups")
                .Include("PoolJurors")
                .Include("PoolJurors.QuestionnaireResponses").First(t => t.Id == entity.Id);
            }
            else if (!_dbContext.Pools.Local.Any(e => e.Id == entity.Id))
            {
                // There is a baseline and the context tracks no pool with this Id. Attaching makes
                // the baseline the tracked row in Unchanged state, so SetValues below marks only
                // the columns that differ.
                _dbContext.Pools.Attach(entityInDatabase);
            }
            else
            {
                // A pool with this Id is already tracked. Attaching a second instance with the
                // same key would be refused by EF, so the graph is queried instead, and the query
                // resolves to the instance the context already holds.
                entityInDatabase = _dbContext.Pools.Include("PoolAttendances")
                .Include("PoolAttendances.PoolAttendanceJurors")
                .Include("PoolGroups")
                .Include("PoolJurors")
                .Include("PoolJurors.QuestionnaireResponses").First(t => t.Id == entity.Id);
            }
                
            // && binds before ||. A set ReallyDirty decides alone; only when it is null does Dirty
            // decide. For example, ReallyDirty false with Dirty true skips the root, while
            // ReallyDirty null with Dirty true updates it.
            if (entity.ReallyDirty == null && entity.Dirty || entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)
            {
                // Stamps go onto the incoming entity, not the tracked row; SetValues below carries
                // them across.
                entity.ModifyByUserId = _loggedinUserId;
                // The root's ModifyDate comes from a fresh clock call rather than currentDate,
                // while its audit row below uses currentDate.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // DateTime.MinValue is the default of an unset DateTime. A root that never
                // received a CreateDate takes its modify time instead of being stored with the
                // minimum date.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }
                // A zero creator is back-filled with the modifier in the same way; if Init was
                // never called, both remain 0.
                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }
                // Cleared here so the caller's entity no longer reads as edited once this call
                // returns.
                entity.Dirty = false;
                
                // ObjectContext.GetObjectType maps a generated EF proxy type back to its entity
                // type. The name checked and recorded is therefore the entity's own type name, not
                // the proxy's.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // Both sides are serialized now, before SetValues overwrites the tracked row.
                    // OldValue prefers the DBSynch baseline and falls back to the loaded row;
                    // without this order, the loaded case would record the new values twice.
                    _dbContext.Audits.Add(new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = currentDate,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentDate,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? entityInDatabase, ObjectContext.GetObjectType(entityInDatabase.GetType()).Name, TypeAccessor.Create(entityInDatabase.GetType()))
                    });
                }                

                // Copies the root's scalar properties onto the tracked row, and EF flags as
                // modified only those that differ. Navigation collections are not copied, which is
                // why each one is reconciled in the blocks below.
                _dbContext.Entry(entityInDatabase).CurrentValues.SetValues(entity);
            }

            // The child blocks run even when the root was clean, so edits made only to children
            // still persist. For example, with stored attendances 1 and 2 and incoming ones 2 and
            // 5: 1 is removed unless PreventChildDeletes is set, 2 is updated if dirty, and 5 is
            // added.
            if (!entity.SkipSavePoolAttendances)
            {
                // A snapshot of the stored attendances. Removals and additions below can change
                // the tracked navigation collection; this list keeps both the loop and the later
                // new-row check stable.
                var PoolAttendanceInDBs = entityInDatabase.PoolAttendances.ToList();

                foreach (var PoolAttendanceInDB in PoolAttendanceInDBs)
                {
                    // null means the edit dropped this stored attendance. SingleOrDefault throws
                    // if two incoming attendances carry the same stored Id.
                    var PoolAttendance = entity.PoolAttendances.SingleOrDefault(i => i.Id == PoolAttendanceInDB.Id);
                    
                    // This attendance's stored jurors are settled before the attendance row
                    // itself. A clean attendance that later continues out of the loop has
                    // therefore already had its jurors processed.
                    var PoolAttendanceJurorInDBs = PoolAttendanceInDB.PoolAttendanceJurors.ToList();
                    foreach (var PoolAttendanceJurorInDB in PoolAttendanceJurorInDBs)
                    {
			            // Jurors are matched only inside the incoming attendance with the same Id.
			            // A juror moved to another attendance is deleted from this one and added
			            // as new under the other.
			            if (PoolAttendance != null)
			            {
                            var PoolAttendanceJuror = PoolAttendance.PoolAttendanceJurors.SingleOrDefault(i => i.Id == PoolAttendanceJurorInDB.Id);                            
                        
                            if (PoolAttendanceJuror != null)
                            {
                                // The same test as for the root: skip when ReallyDirty is false,
                                // or when it is null and Dirty is false. This continue moves on to
                                // the next stored juror of the same attendance only.
                                if (PoolAttendanceJuror.ReallyDirty.HasValue
                                    && !PoolAttendanceJuror.ReallyDirty.Value
                                    || (!PoolAttendanceJuror.ReallyDirty.HasValue && !PoolAttendanceJuror.Dirty))
                                {
                                    continue;
                                }
                                // Stamped with currentDate, shared with every other change in this
                                // call.
                                PoolAttendanceJuror.ModifyByUserId = _loggedinUserId;
                                PoolAttendanceJuror.ModifyDate = currentDate;
                                // Back-fill as for the root: an unset CreateDate or a zero creator
                                // takes the modify values, while existing creation data is kept.
                                if (PoolAttendanceJuror.CreateDate == DateTime.MinValue)
                                {
                                    PoolAttendanceJuror.CreateDate = PoolAttendanceJuror.ModifyDate.Value;
                                }
                                if (PoolAttendanceJuror.CreateByUserId == 0)
                                {
                                    PoolAttendanceJuror.CreateByUserId = PoolAttendanceJuror.ModifyByUserId.Value;
                                }
                                PoolAttendanceJuror.Dirty = false;
                            
                                // The audit is built before SetValues so that OldValue still holds
                                // the stored juror's values.
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name))
                                {
                                    _dbContext.Audits.Add(new Audit
                                    {
                                        TableId = PoolAttendanceJuror.Id,
                                        TableName = ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name,
                                        Action = "Modified",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = currentDate,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = currentDate,
                                        NewValue = FastSerialize.SerializeObject(PoolAttendanceJuror, ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name, TypeAccessor.Create(PoolAttendanceJuror.GetType())),
                                        OldValue = FastSerialize.SerializeObject(PoolAttendanceJurorInDB, ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceJurorInDB.GetType()))
                                    });
                                }                                
                                
                                // Copies scalars onto the tracked juror; the incoming juror object
                                // itself is never attached on this path.
                                _dbContext.Entry(PoolAttendanceJurorInDB).CurrentValues.SetValues(PoolAttendanceJuror);
                            }
                            else
                            {
				                // The stored juror is missing from the incoming attendance. It is
				                // removed unless the root sets PreventChildDeletes; with the flag
				                // set, it stays and no audit is written.
				                if (!entity.PreventChildDeletes)
				                {
                                    _dbContext.PoolAttendanceJurors.Remove(PoolAttendanceJurorInDB);
                                    
                                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name))
                                    {
                                        // Deleted audits at this level take a fresh clock reading
                                        // per row, so their dates can differ slightly from
                                        // currentDate.
                                        var deletedDate = _dbContext.GetCurrentDateTime();
                                        _dbContext.Audits.Add(new Audit
                                        {
                                            TableId = PoolAttendanceJurorInDB.Id,
                                            TableName = ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name,
                                            Action = "Deleted",
                                            CreateByUserId = _loggedinUserId,
                                            CreateDate = deletedDate,
                                            ModifyByUserId = _loggedinUserId,
                                            ModifyDate = deletedDate,
                                            OldValue = FastSerialize.SerializeObject(PoolAttendanceJurorInDB, ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceJurorInDB.GetType()))
                                        });
                                    }
				                }			                
			                }
                        }
                        else
			            {
				            // The whole attendance was dropped from the edit, so each of its
				            // stored jurors is removed here, again only when PreventChildDeletes
				            // is false. The attendance row itself is removed further down.
				            if (!entity.PreventChildDeletes)
				            {
                                _dbContext.PoolAttendanceJurors.Remove(PoolAttendanceJurorInDB);
                                
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name))
                                {
                                    var deletedDate = _dbContext.GetCurrentDateTime();
                                    _dbContext.Audits.Add(new Audit
                                    {
                                        TableId = PoolAttendanceJurorInDB.Id,
                                        TableName = ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name,
                                        Action = "Deleted",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = deletedDate,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = deletedDate,
                                        OldValue = FastSerialize.SerializeObject(PoolAttendanceJurorInDB, ObjectContext.GetObjectType(PoolAttendanceJurorInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceJurorInDB.GetType()))
                                    });
                                }
				            }
			            }
                    }
                    
                    // New jurors are incoming jurors whose Id matches no stored juror of this
                    // attendance; they are looked for only when the attendance itself was kept.
                    if (PoolAttendance != null)
                    {
                        foreach (var PoolAttendanceJuror in PoolAttendance.PoolAttendanceJurors)
                        {
                            // The check runs against the snapshot taken before any additions, so a
                            // juror added in this loop is never mistaken for a stored one.
                            if (!PoolAttendanceJurorInDBs.Any(i => i.Id == PoolAttendanceJuror.Id))
                            {
                                // New rows are stamped unconditionally, overwriting any creator or
                                // CreateDate they carried, unlike the back-fill used for updated
                                // rows.
                                PoolAttendanceJuror.ModifyByUserId = _loggedinUserId;
                                PoolAttendanceJuror.ModifyDate = currentDate;
                                PoolAttendanceJuror.CreateDate = PoolAttendanceJuror.ModifyDate.Value;
                                PoolAttendanceJuror.CreateByUserId = PoolAttendanceJuror.ModifyByUserId.Value;
                                PoolAttendanceJuror.Dirty = false;
                                // Adding the juror to the tracked attendance's collection lets EF
                                // pick it up as a new row linked to that attendance.
                                PoolAttendanceInDB.PoolAttendanceJurors.Add(PoolAttendanceJuror);
                            
			                    // Added audits go to NeedToSaveAudits with the object itself in
			                    // NeedToSave, not straight into Audits. TableId here holds
			                    // whatever Id the object has at this point, before any save.
			                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name))
                                {
                                    _dbContext.NeedToSaveAudits.Add(new Audit
                                        {
                                            NeedToSave = PoolAttendanceJuror,
                                            TableId = PoolAttendanceJuror.Id,
                                            TableName = ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name,
                                            Action = "Added",
                                            CreateByUserId = _loggedinUserId,
                                            CreateDate = currentDate,
                                            ModifyByUserId = _loggedinUserId,
                                            ModifyDate = currentDate,
                                            NewValue = FastSerialize.SerializeObject(PoolAttendanceJuror, ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name, TypeAccessor.Create(PoolAttendanceJuror.GetType()))
                                        }
                                    );
                                }                                
                            }
                        }
                    }
                    
                    // The attendance's own update runs only after its jurors. The continue below
                    // skips the attendance row, not the juror work already done.
                    if (PoolAttendance != null)
                    {
                        if (PoolAttendance.ReallyDirty.HasValue
                            && !PoolAttendance.ReallyDirty.Value
                            || (!PoolAttendance.ReallyDirty.HasValue && !PoolAttendance.Dirty))
                        {
                            continue;
                        }
                        PoolAttendance.ModifyByUserId = _loggedinUserId;
                        PoolAttendance.ModifyDate = currentDate;
                        // Back-fill rule as for the root: only a default CreateDate or a zero
                        // creator is replaced.
                        if (PoolAttendance.CreateDate == DateTime.MinValue)
                        {
                            PoolAttendance.CreateDate = PoolAttendance.ModifyDate.Value;
                        }
                        if (PoolAttendance.CreateByUserId == 0)
                        {
                            PoolAttendance.CreateByUserId = PoolAttendance.ModifyByUserId.Value;
                        }
                        PoolAttendance.Dirty = false;
                        
                        // Audited before SetValues so that OldValue captures the stored attendance
                        // as it was.
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendance.GetType()).Name))
                        {
                            _dbContext.Audits.Add(new Audit
                            {
                                TableId = PoolAttendance.Id,
                                TableName = ObjectContext.GetObjectType(PoolAttendance.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentDate,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentDate,
                                NewValue = FastSerialize.SerializeObject(PoolAttendance, ObjectContext.GetObjectType(PoolAttendance.GetType()).Name, TypeAccessor.Create(PoolAttendance.GetType())),
                                OldValue = FastSerialize.SerializeObject(PoolAttendanceInDB, ObjectContext.GetObjectType(PoolAttendanceInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceInDB.GetType()))
                            });
                        }                        
                        
                        // SetValues copies scalars only; the juror collection was reconciled
                        // above.
                        _dbContext.Entry(PoolAttendanceInDB).CurrentValues.SetValues(PoolAttendance);
                    }
                    else
                    {
				        // Attendance dropped from the edit: it is removed unless
				        // PreventChildDeletes is set. Its stored jurors were already removed in
				        // the loop above under the same flag.
				        if (!entity.PreventChildDeletes)
				        {
                            _dbContext.PoolAttendances.Remove(PoolAttendanceInDB);

                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceInDB.GetType()).Name))
                            {
                                // Unlike the juror deletes, this audit uses the shared
                                // currentDate.
                                _dbContext.Audits.Add(new Audit
                                {
                                    TableId = PoolAttendanceInDB.Id,
                                    TableName = ObjectContext.GetObjectType(PoolAttendanceInDB.GetType()).Name,
                                    Action = "Deleted",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = currentDate,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = currentDate,
                                    OldValue = FastSerialize.SerializeObject(PoolAttendanceInDB, ObjectContext.GetObjectType(PoolAttendanceInDB.GetType()).Name, TypeAccessor.Create(PoolAttendanceInDB.GetType()))
                                });
                            }
				        }			            
			        }
                }
                
                // A second pass over the incoming list adds attendances whose Id is missing from
                // the stored snapshot.
                foreach (var PoolAttendance in entity.PoolAttendances)
                {
                    if (!PoolAttendanceInDBs.Any(i => i.Id == PoolAttendance.Id))
                    {
                        PoolAttendance.ModifyByUserId = _loggedinUserId;
                        PoolAttendance.ModifyDate = currentDate;
                        // Creation fields are overwritten here, as for any new row.
                        PoolAttendance.CreateDate = PoolAttendance.ModifyDate.Value;
                        PoolAttendance.CreateByUserId = PoolAttendance.ModifyByUserId.Value;
                        PoolAttendance.Dirty = false;
                        
                        // The parent's audit is queued before its jurors' audits, so
                        // NeedToSaveAudits holds parents ahead of their children.
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendance.GetType()).Name))
                        {
                            _dbContext.NeedToSaveAudits.Add(new Audit
                                {
                                    NeedToSave = PoolAttendance,
                                    TableId = PoolAttendance.Id,
                                    TableName = ObjectContext.GetObjectType(PoolAttendance.GetType()).Name,
                                    Action = "Added",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = currentDate,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = currentDate,
                                    NewValue = FastSerialize.SerializeObject(PoolAttendance, ObjectContext.GetObjectType(PoolAttendance.GetType()).Name, TypeAccessor.Create(PoolAttendance.GetType()))
                                }
                            );
                        }                        
                        
                        // Every juror under a new attendance is new as well. None is compared or
                        // checked for Dirty; each is stamped and queued as Added.
                        foreach (var PoolAttendanceJuror in PoolAttendance.PoolAttendanceJurors)
                        {
                            PoolAttendanceJuror.ModifyByUserId = _loggedinUserId;
                            PoolAttendanceJuror.ModifyDate = currentDate;
                            PoolAttendanceJuror.CreateDate = PoolAttendanceJuror.ModifyDate.Value;
                            PoolAttendanceJuror.CreateByUserId = PoolAttendanceJuror.ModifyByUserId.Value;
                            PoolAttendanceJuror.Dirty = false;
                            
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name))
                            {
                                _dbContext.NeedToSaveAudits.Add(new Audit
                                    {
                                        NeedToSave = PoolAttendanceJuror,
                                        TableId = PoolAttendanceJuror.Id,
                                        TableName = ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name,
                                        Action = "Added",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = currentDate,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = currentDate,
                                        NewValue = FastSerialize.SerializeObject(PoolAttendanceJuror, ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name, TypeAccessor.Create(PoolAttendanceJuror.GetType()))
                                    }
                                );
                            }                            
                        }
                        
                        // Adding the attendance to the tracked pool brings its juror collection
                        // along, so the jurors need no Add of their own.
                        entityInDatabase.PoolAttendances.Add(PoolAttendance);
                    }
                }                
            }

            // Groups have no nested level, so this block follows the attendance pattern without an
            // inner loop: update dirty matches, remove dropped ones unless PreventChildDeletes,
            // and add unknown Ids.
            if (!entity.SkipSavePoolGroups)
            {
                // Snapshot taken for the same reason as the attendance list: the removals and
                // additions below must not disturb the loop or the new-row check.
                var PoolGroupInDBs = entityInDatabase.PoolGroups.ToList();

                foreach (var PoolGroupInDB in PoolGroupInDBs)
                {
                    // null when the edit dropped this group; SingleOrDefault throws if two
                    // incoming groups share the stored Id.
                    var PoolGroup = entity.PoolGroups.SingleOrDefault(i => i.Id == PoolGroupInDB.Id);
                    if (PoolGroup != null)
                    {
                        // A clean matched group is skipped, leaving its tracked row as loaded.
                        if (PoolGroup.ReallyDirty.HasValue
                            && !PoolGroup.ReallyDirty.Value
                            || (!PoolGroup.ReallyDirty.HasValue && !PoolGroup.Dirty))
                        {
                            continue;
                        }
                        PoolGroup.ModifyByUserId = _loggedinUserId;
                        PoolGroup.ModifyDate = currentDate;
                        // An unset CreateDate or a zero creator is back-filled from the modify
                        // values.
                        if (PoolGroup.CreateDate == DateTime.MinValue)
                        {
                            PoolGroup.CreateDate = PoolGroup.ModifyDate.Value;
                        }
                        if (PoolGroup.CreateByUserId == 0)
                        {
                            PoolGroup.CreateByUserId = PoolGroup.ModifyByUserId.Value;
                        }
                        PoolGroup.Dirty = false;
                        
                        // Audited before SetValues so that OldValue is the stored group.
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolGroup.GetType()).Name))
                        {
                            _dbContext.Audits.Add(new Audit
                            {
                                TableId = PoolGroup.Id,
                                TableName = ObjectContext.GetObjectType(PoolGroup.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentDate,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentDate,
                                NewValue = FastSerialize.SerializeObject(PoolGroup, ObjectContext.GetObjectType(PoolGroup.GetType()).Name, TypeAccessor.Create(PoolGroup.GetType())),
                                OldValue = FastSerialize.SerializeObject(PoolGroupInDB, ObjectContext.GetObjectType(PoolGroupInDB.GetType()).Name, TypeAccessor.Create(PoolGroupInDB.GetType()))
                            });
                        }                        
                        
                        // Only scalar values reach the tracked group.
                        _dbContext.Entry(PoolGroupInDB).CurrentValues.SetValues(PoolGroup);
                    }
                    else
                    {
				        // A dropped group is removed only when PreventChildDeletes is false;
				        // otherwise it stays with no audit.
				        if (!entity.PreventChildDeletes)
				        {
                            _dbContext.PoolGroups.Remove(PoolGroupInDB);

                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolGroupInDB.GetType()).Name))
                            {
                                _dbContext.Audits.Add(new Audit
                                {
                                    TableId = PoolGroupInDB.Id,
                                    TableName = ObjectContext.GetObjectType(PoolGroupInDB.GetType()).Name,
                                    Action = "Deleted",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = currentDate,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = currentDate,
                                    OldValue = FastSerialize.SerializeObject(PoolGroupInDB, ObjectContext.GetObjectType(PoolGroupInDB.GetType()).Name, TypeAccessor.Create(PoolGroupInDB.GetType()))
                                });
                            }
				        }			            
			        }
                }
                
                // Groups whose Id matches no stored group are stamped as new, queued as Added, and
                // linked through the tracked pool's collection.
                foreach (var PoolGroup in entity.PoolGroups)
                {
                    if (!PoolGroupInDBs.Any(i => i.Id == PoolGroup.Id))
                    {
                        PoolGroup.ModifyByUserId = _loggedinUserId;
                        PoolGroup.ModifyDate = currentDate;
                        PoolGroup.CreateDate = PoolGroup.ModifyDate.Value;
                        PoolGroup.CreateByUserId = PoolGroup.ModifyByUserId.Value;
                        PoolGroup.Dirty = false;
                        
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolGroup.GetType()).Name))
                        {
                            _dbContext.NeedToSaveAudits.Add(new Audit
                                {
                                    NeedToSave = PoolGroup,
                                    TableId = PoolGroup.Id,
                                    TableName = ObjectContext.GetObjectType(PoolGroup.GetType()).Name,
                                    Action = "Added",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = currentDate,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = currentDate,
                                    NewValue = FastSerialize.SerializeObject(PoolGroup, ObjectContext.GetObjectType(PoolGroup.GetType()).Name, TypeAccessor.Create(PoolGroup.GetType()))
                                }
                            );
                        }                        
                        
                        entityInDatabase.PoolGroups.Add(PoolGroup);
                    }
                }                
            }

            // Jurors follow the attendance pattern, with questionnaire responses as the nested
            // level: responses are settled first, then the juror row, and new jurors are added
            // last.
            if (!entity.SkipSavePoolJurors)
            {
                // The snapshot keeps the loop and the later new-juror check independent of changes
                // made below.
                var PoolJurorInDBs = entityInDatabase.PoolJurors.ToList();

                foreach (var PoolJurorInDB in PoolJurorInDBs)
                {
                    // null when the edit dropped this stored juror, which sends all of its stored
                    // responses to the delete branch below.
                    var PoolJuror = entity.PoolJurors.SingleOrDefault(i => i.Id == PoolJurorInDB.Id);
                    
                    // A snapshot of this juror's stored responses, used both for the loop and for
                    // spotting new responses afterwards.
                    var QuestionnaireResponseInDBs = PoolJurorInDB.QuestionnaireResponses.ToList();
                    foreach (var QuestionnaireResponseInDB in QuestionnaireResponseInDBs)
                    {
			            // Responses are matched only inside the incoming juror with the same Id.
			            if (PoolJuror != null)
			            {
                            var QuestionnaireResponse = PoolJuror.QuestionnaireResponses.SingleOrDefault(i => i.Id == QuestionnaireResponseInDB.Id);                            
                        
                            if (QuestionnaireResponse != null)
                            {
                                // A clean response is skipped on its own; the juror's later
                                // responses are still checked.
                                if (QuestionnaireResponse.ReallyDirty.HasValue
                                    && !QuestionnaireResponse.ReallyDirty.Value
                                    || (!QuestionnaireResponse.ReallyDirty.HasValue && !QuestionnaireResponse.Dirty))
                                {
                                    continue;
                                }
                                // Stamped with the shared currentDate.
                                QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                                QuestionnaireResponse.ModifyDate = currentDate;
                                // Back-fill as for the root; existing creation data is kept.
                                if (QuestionnaireResponse.CreateDate == DateTime.MinValue)
                                {
                                    QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                                }
                                if (QuestionnaireResponse.CreateByUserId == 0)
                                {
                                    QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                                }
                                QuestionnaireResponse.Dirty = false;
                            
                                // Audited before SetValues so that OldValue is the stored
                                // response.
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                                {
                                    _dbContext.Audits.Add(new Audit
                                    {
                                        TableId = QuestionnaireResponse.Id,
                                        TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                        Action = "Modified",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = currentDate,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = currentDate,
                                        NewValue = FastSerialize.SerializeObject(QuestionnaireResponse, ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name, TypeAccessor.Create(QuestionnaireResponse.GetType())),
                                        OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB, ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireResponseInDB.GetType()))
                                    });
                                }                                
                                
                                // Copies the incoming response's scalars onto the tracked one.
                                _dbContext.Entry(QuestionnaireResponseInDB).CurrentValues.SetValues(QuestionnaireResponse);
                            }
                            else
                            {
				                // A response missing from the kept juror is removed unless
				                // PreventChildDeletes is set.
				                if (!entity.PreventChildDeletes)
				                {
                                    _dbContext.QuestionnaireResponses.Remove(QuestionnaireResponseInDB);
                                    
                                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name))
                                    {
                                        // A fresh clock reading per deleted response, as with
                                        // deleted attendance jurors.
                                        var deletedDate = _dbContext.GetCurrentDateTime();
                                        _dbContext.Audits.Add(new Audit
                                        {
                                            TableId = QuestionnaireResponseInDB.Id,
                                            TableName = ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,
                                            Action = "Deleted",
                                            CreateByUserId = _loggedinUserId,
                                            CreateDate = deletedDate,
                                            ModifyByUserId = _loggedinUserId,
                                            ModifyDate = deletedDate,
                                            OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB, ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireResponseInDB.GetType()))
                                        });
                                    }
				                }			                
			                }
                        }
                        else
			            {
				            // The juror itself was dropped, so each of its stored responses is
				            // removed first under the same PreventChildDeletes rule.
				            if (!entity.PreventChildDeletes)
				            {
                                _dbContext.QuestionnaireResponses.Remove(QuestionnaireResponseInDB);
                                
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name))
                                {
                                    var deletedDate = _dbContext.GetCurrentDateTime();
                                    _dbContext.Audits.Add(new Audit
                                    {
                                        TableId = QuestionnaireResponseInDB.Id,
                                        TableName = ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,
                                        Action = "Deleted",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = deletedDate,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = deletedDate,
                                        OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB, ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireResponseInDB.GetType()))
                                    });
                                }
				            }
			            }
                    }
                    
                    // New responses under a kept juror are linked through the tracked juror's
                    // collection.
                    if (PoolJuror != null)
                    {
                        foreach (var QuestionnaireResponse in PoolJuror.QuestionnaireResponses)
                        {
                            if (!QuestionnaireResponseInDBs.Any(i => i.Id == QuestionnaireResponse.Id))
                            {
                                // New responses get all four stamps unconditionally.
                                QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                                QuestionnaireResponse.ModifyDate = currentDate;
                                QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                                QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                                QuestionnaireResponse.Dirty = false;
                                // Added to the tracked juror's collection before the audit is
                                // queued; the queued audit still carries the Id the response holds
                                // at this point.
                                PoolJurorInDB.QuestionnaireResponses.Add(QuestionnaireResponse);
                            
			                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                                {
                                    _dbContext.NeedToSaveAudits.Add(new Audit
                                        {
                                            NeedToSave = QuestionnaireResponse,
                                            TableId = QuestionnaireResponse.Id,
                                            TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                            Action = "Added",
                                            CreateByUserId = _loggedinUserId,
                                            CreateDate = currentDate,
                                            ModifyByUserId = _loggedinUserId,
                                            ModifyDate = currentDate,
                                            NewValue = FastSerialize.SerializeObject(QuestionnaireResponse, ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name, TypeAccessor.Create(QuestionnaireResponse.GetType()))
                                        }
                                    );
                                }                                
                            }
                        }
                    }
                    
                    // The juror row is updated after its responses, so a clean juror still keeps
                    // the response changes made above.
                    if (PoolJuror != null)
                    {
                        if (PoolJuror.ReallyDirty.HasValue
                            && !PoolJuror.ReallyDirty.Value
                            || (!PoolJuror.ReallyDirty.HasValue && !PoolJuror.Dirty))
                        {
                            continue;
                        }
                        PoolJuror.ModifyByUserId = _loggedinUserId;
                        PoolJuror.ModifyDate = currentDate;
                        // Back-fill rule as for the root.
                        if (PoolJuror.CreateDate == DateTime.MinValue)
                        {
                            PoolJuror.CreateDate = PoolJuror.ModifyDate.Value;
                        }
                        if (PoolJuror.CreateByUserId == 0)
                        {
                            PoolJuror.CreateByUserId = PoolJuror.ModifyByUserId.Value;
                        }
                        PoolJuror.Dirty = false;
                        
                        // Audited before SetValues so that OldValue is the stored juror.
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolJuror.GetType()).Name))
                        {
                            _dbContext.Audits.Add(new Audit
                            {
                                TableId = PoolJuror.Id,
                                TableName = ObjectContext.GetObjectType(PoolJuror.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentDate,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentDate,
                                NewValue = FastSerialize.SerializeObject(PoolJuror, ObjectContext.GetObjectType(PoolJuror.GetType()).Name, TypeAccessor.Create(PoolJuror.GetType())),
                                OldValue = FastSerialize.SerializeObject(PoolJurorInDB, ObjectContext.GetObjectType(PoolJurorInDB.GetType()).Name, TypeAccessor.Create(PoolJurorInDB.GetType()))
                            });
                        }                        
                        
                        // Scalars only; the responses were handled above.
                        _dbContext.Entry(PoolJurorInDB).CurrentValues.SetValues(PoolJuror);
                    }
                    else
                    {
				        // A dropped juror is removed unless PreventChildDeletes is set; with the
				        // flag set, the juror and all its stored responses stay.
				        if (!entity.PreventChildDeletes)
				        {
                            _dbContext.PoolJurors.Remove(PoolJurorInDB);

                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolJurorInDB.GetType()).Name))
                            {
                                _dbContext.Audits.Add(new Audit
                                {
                                    TableId = PoolJurorInDB.Id,
                                    TableName = ObjectContext.GetObjectType(PoolJurorInDB.GetType()).Name,
                                    Action = "Deleted",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = currentDate,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = currentDate,
                                    OldValue = FastSerialize.SerializeObject(PoolJurorInDB, ObjectContext.GetObjectType(PoolJurorInDB.GetType()).Name, TypeAccessor.Create(PoolJurorInDB.GetType()))
                                });
                            }
				        }			            
			        }
                }
                
                // Jurors absent from the stored snapshot are new, together with every response
                // they carry.
                foreach (var PoolJuror in entity.PoolJurors)
                {
                    if (!PoolJurorInDBs.Any(i => i.Id == PoolJuror.Id))
                    {
                        PoolJuror.ModifyByUserId = _loggedinUserId;
                        PoolJuror.ModifyDate = currentDate;
                        PoolJuror.CreateDate = PoolJuror.ModifyDate.Value;
                        PoolJuror.CreateByUserId = PoolJuror.ModifyByUserId.Value;
                        PoolJuror.Dirty = false;
                        
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolJuror.GetType()).Name))
                        {
                            _dbContext.NeedToSaveAudits.Add(new Audit
                                {
                                    NeedToSave = PoolJuror,
                                    TableId = PoolJuror.Id,
                                    TableName = ObjectContext.GetObjectType(PoolJuror.GetType()).Name,
                                    Action = "Added",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = currentDate,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = currentDate,
                                    NewValue = FastSerialize.SerializeObject(PoolJuror, ObjectContext.GetObjectType(PoolJuror.GetType()).Name, TypeAccessor.Create(PoolJuror.GetType()))
                                }
                            );
                        }                        
                        
                        // Responses of a new juror are all treated as new, with no Dirty check.
                        foreach (var QuestionnaireResponse in PoolJuror.QuestionnaireResponses)
                        {
                            QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                            QuestionnaireResponse.ModifyDate = currentDate;
                            QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                            QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                            QuestionnaireResponse.Dirty = false;
                            
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                            {
                                _dbContext.NeedToSaveAudits.Add(new Audit
                                    {
                                        NeedToSave = QuestionnaireResponse,
                                        TableId = QuestionnaireResponse.Id,
                                        TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                        Action = "Added",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = currentDate,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = currentDate,
                                        NewValue = FastSerialize.SerializeObject(QuestionnaireResponse, ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name, TypeAccessor.Create(QuestionnaireResponse.GetType()))
                                    }
                                );
                            }                            
                        }
                        
                        // Adding the new juror to the tracked pool brings its responses into the
                        // context as well.
                        entityInDatabase.PoolJurors.Add(PoolJuror);
                    }
                }                
            }        
        }
    
        /// <summary>
        /// Loads the stored pool with its full graph, removes it from the context and records a
        /// single Deleted audit for the pool; no child audits are written here. First throws if the
        /// Id is not found.
        /// </summary>
        public void Delete(Pool entity)
        {
            // The Include paths load the children too, so they are tracked in the context when the
            // pool is removed.
            var entityInDatabase = _dbContext.Pools.Include("PoolAttendances")
                .Include("PoolAttendances.PoolAttendanceJurors")
                .Include("PoolGroups")
                .Include("PoolJurors")
                .Include("PoolJurors.QuestionnaireResponses").First(t => t.Id == entity.Id);
                
            _dbContext.Pools.Remove(entityInDatabase);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var deletedDate = _dbContext.GetCurrentDateTime();
                // OldValue serializes the entity the caller passed, not the loaded row.
                _dbContext.Audits.Add(new Audit
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = deletedDate,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = deletedDate,
                    OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
                });
            }
        }

    
        /// <summary>
        /// Stages a new pool graph. Every node gets creator, creation and modification fields from
        /// one timestamp and the current user, and an Added audit is queued for each audited table,
        /// children before the root.
        /// </summary>
        public void Add(Pool entity)
        {
            var currentDate = _dbContext.GetCurrentDateTime();
            // Any creator or dates already on the incoming pool are overwritten.
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            // Copied from CreateDate, so both fields are identical.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
            
            // Children are stamped before the pool is added, and their audits are queued ahead of
            // the root's.
            foreach(var PoolAttendance in entity.PoolAttendances)
            {
                PoolAttendance.ModifyByUserId = _loggedinUserId;
                PoolAttendance.ModifyDate = currentDate;
                PoolAttendance.CreateDate = PoolAttendance.ModifyDate.Value;
                PoolAttendance.CreateByUserId = PoolAttendance.ModifyByUserId.Value;
                PoolAttendance.Dirty = false;
                
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendance.GetType()).Name))
                {
                    _dbContext.NeedToSaveAudits.Add(new Audit
                        {
                            NeedToSave = PoolAttendance,
                            TableId = PoolAttendance.Id,
                            TableName = ObjectContext.GetObjectType(PoolAttendance.GetType()).Name,
                            Action = "Added",
                            CreateByUserId = _loggedinUserId,
                            CreateDate = currentDate,
                            ModifyByUserId = _loggedinUserId,
                            ModifyDate = currentDate,
                            NewValue = FastSerialize.SerializeObject(PoolAttendance, ObjectContext.GetObjectType(PoolAttendance.GetType()).Name, TypeAccessor.Create(PoolAttendance.GetType()))
                        }
                    );
                }                
                
                // Each attendance juror is stamped and queued in the same way, directly after its
                // attendance.
                foreach (var PoolAttendanceJuror in PoolAttendance.PoolAttendanceJurors)
                {
                    PoolAttendanceJuror.ModifyByUserId = _loggedinUserId;
                    PoolAttendanceJuror.ModifyDate = currentDate;
                    PoolAttendanceJuror.CreateDate = PoolAttendanceJuror.ModifyDate.Value;
                    PoolAttendanceJuror.CreateByUserId = PoolAttendanceJuror.ModifyByUserId.Value;
                    PoolAttendanceJuror.Dirty = false;
                    
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name))
                    {
                        _dbContext.NeedToSaveAudits.Add(new Audit
                            {
                                NeedToSave = PoolAttendanceJuror,
                                TableId = PoolAttendanceJuror.Id,
                                TableName = ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentDate,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentDate,
                                NewValue = FastSerialize.SerializeObject(PoolAttendanceJuror, ObjectContext.GetObjectType(PoolAttendanceJuror.GetType()).Name, TypeAccessor.Create(PoolAttendanceJuror.GetType()))
                            }
                        );
                    }                    
                }
            }
            
            // Groups get the same stamping and Added audit, with no nested level.
            foreach(var PoolGroup in entity.PoolGroups)
            {
                PoolGroup.ModifyByUserId = _loggedinUserId;
                PoolGroup.ModifyDate = currentDate;
                PoolGroup.CreateDate = PoolGroup.ModifyDate.Value;
                PoolGroup.CreateByUserId = PoolGroup.ModifyByUserId.Value;
                PoolGroup.Dirty = false;
                
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolGroup.GetType()).Name))
                {
                    _dbContext.NeedToSaveAudits.Add(new Audit
                        {
                            NeedToSave = PoolGroup,
                            TableId = PoolGroup.Id,
                            TableName = ObjectContext.GetObjectType(PoolGroup.GetType()).Name,
                            Action = "Added",
                            CreateByUserId = _loggedinUserId,
                            CreateDate = currentDate,
                            ModifyByUserId = _loggedinUserId,
                            ModifyDate = currentDate,
                            NewValue = FastSerialize.SerializeObject(PoolGroup, ObjectContext.GetObjectType(PoolGroup.GetType()).Name, TypeAccessor.Create(PoolGroup.GetType()))
                        }
                    );
                }                
            }
            
            // Jurors are stamped and queued like attendances, each followed by its responses.
            foreach(var PoolJuror in entity.PoolJurors)
            {
                PoolJuror.ModifyByUserId = _loggedinUserId;
                PoolJuror.ModifyDate = currentDate;
                PoolJuror.CreateDate = PoolJuror.ModifyDate.Value;
                PoolJuror.CreateByUserId = PoolJuror.ModifyByUserId.Value;
                PoolJuror.Dirty = false;
                
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PoolJuror.GetType()).Name))
                {
                    _dbContext.NeedToSaveAudits.Add(new Audit
                        {
                            NeedToSave = PoolJuror,
                            TableId = PoolJuror.Id,
                            TableName = ObjectContext.GetObjectType(PoolJuror.GetType()).Name,
                            Action = "Added",
                            CreateByUserId = _loggedinUserId,
                            CreateDate = currentDate,
                            ModifyByUserId = _loggedinUserId,
                            ModifyDate = currentDate,
                            NewValue = FastSerialize.SerializeObject(PoolJuror, ObjectContext.GetObjectType(PoolJuror.GetType()).Name, TypeAccessor.Create(PoolJuror.GetType()))
                        }
                    );
                }                
                
                foreach (var QuestionnaireResponse in PoolJuror.QuestionnaireResponses)
                {
                    QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                    QuestionnaireResponse.ModifyDate = currentDate;
                    QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                    QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                    QuestionnaireResponse.Dirty = false;
                    
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                    {
                        _dbContext.NeedToSaveAudits.Add(new Audit
                            {
                                NeedToSave = QuestionnaireResponse,
                                TableId = QuestionnaireResponse.Id,
                                TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentDate,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentDate,
                                NewValue = FastSerialize.SerializeObject(QuestionnaireResponse, ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name, TypeAccessor.Create(QuestionnaireResponse.GetType()))
                            }
                        );
                    }                    
                }                
            }
            
            // Adding the root puts the whole reachable graph, children and grandchildren included,
            // into the context as Added.
            _dbContext.Pools.Add(entity);
            
            // The root's audit is queued last. Its TableId is the Id the entity holds at this
            // point.
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                _dbContext.NeedToSaveAudits.Add(new Audit
                    {
                        NeedToSave = entity,
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Added",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = currentDate,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentDate,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
                    }
                );
            }            
        }

    
        /// <summary>
        /// Returns the pool with its full graph, or null when no pool has this Id. A found pool
        /// comes back with every Dirty flag false and UpdateDBCopy already called.
        /// </summary>
        public Pool ById(long Id)
        {        
            // FirstOrDefault rather than First, so a missing Id yields null instead of an
            // exception.
            var entity = _dbContext.Pools.Include("PoolAttendances")
                .Include("PoolAttendances.PoolAttendanceJurors")
                .Include("PoolGroups")
                .Include("PoolJurors")
                .Include("PoolJurors.QuestionnaireResponses").FirstOrDefault(t => t.Id == Id);

            if (entity != null)
            {
                // Resets Dirty across the graph, as GetAll does, so Modify sees an untouched pool
                // as clean.
                entity.Dirty = false;
				
                foreach(var attendance in entity.PoolAttendances)
                {
                    attendance.Dirty = false;
					
                    foreach(var attendanceJuror in attendance.PoolAttendanceJurors)
                    {
                        attendanceJuror.Dirty = false;
                    }
                }
				
                foreach(var group in entity.PoolGroups)
                {
                    group.Dirty = false;
                }
				
                foreach(var juror in entity.PoolJurors)
                {
                    juror.Dirty = false;
					
                    foreach(var response in juror.QuestionnaireResponses)
                    {
                        response.Dirty = false;
                    }
                }
				                
                // Runs last, once every Dirty flag in the graph is false; Modify later uses
                // entity.DBSynch as its baseline when it is set.
                entity.UpdateDBCopy();
            }
            else
            {
                // A missing pool returns null here, without touching any flags.
                return null;
            }

            return entity;
        }

        /// <summary>
        /// Runs ById inside a transaction opened at ReadUncommitted, so the read can see rows that
        /// other transactions have not yet committed.
        /// </summary>
        public Pool ByIdWithNoLock(long id)
        {
            var transaction = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                // The result is computed before the finally block runs, so the commit happens
                // after ById has finished.
                return ById(id);
            }
            catch
            {
                // On failure the transaction is rolled back, and the original exception is
                // rethrown with its stack intact.
                _dbContext.RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // The finally block runs on every path, so CommitTransaction is also reached after
                // RollBackTransaction when ById threw.
                _dbContext.CommitTransaction(transaction);
            }
        }
    }
}
