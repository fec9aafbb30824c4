/*
 * Loads and saves a panel together with its jurors, each juror's questionnaire responses, its
 * attendances and each attendance's jurors, all through one shared database context. Reads
 * eager-load all four levels and clear every Dirty flag, so later edits are the only thing that
 * counts as a change. Modify compares the caller's copy with a tracked copy of the stored panel by
 * Id at each level and stages updates, deletes and inserts. Add stages a whole new graph and
 * Delete stages removal of the loaded panel. Each write sets the create and modify user and time
 * fields and, when the context says the table is audited, records an Audit; nothing here saves, so
 * callers call Init first and later commit through UnitofWork.
 */
#region Using Directives

#region System

using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

#endregion

#region Jury 

using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;

#endregion Jury 

#endregion Using Directives

namespace Jury.Infrastructure.Repositories
{
    public class PanelRepository : IPanelRepository
    {
        /// <summary>
        /// The one context behind every query, attach, add and remove in this class. Modify also
        /// checks its Local cache to decide whether the caller's snapshot can be attached or the
        /// panel must be queried again.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// User id written into every CreateByUserId, ModifyByUserId and audit row. It stays 0
        /// until Init is called, and 0 is also the value Modify treats as "no creator recorded"
        /// when it fills creation fields.
        /// </summary>
        private long _loggedinUserId;

        /// <summary>
        /// Only stores the context. Init has to be called before any write, otherwise every stamp
        /// and audit row produced here carries user id 0.
        /// </summary>
        public PanelRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the context itself as the unit of work. The changes staged by Add, Modify and
        /// Delete reach the database only when the caller commits through this object.
        /// </summary>
        public IUnitofWork UnitofWork => _dbContext;

        /// <summary>
        /// Sets the acting user for all later writes. Calling it again on the same instance changes
        /// only the stamps written after that call.
        /// </summary>
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        /// <summary>
        /// Passes through the context's clock, the same source that supplies every ModifyDate,
        /// CreateDate and audit time written in this class.
        /// </summary>
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        /// <summary>
        /// Returns every panel with its full graph loaded and all Dirty flags cleared. Unlike ById,
        /// it does not call UpdateDBCopy on the panels.
        /// </summary>
        public List<Panel> GetAll()
        {
            // The four Include paths pull jurors with their responses and attendances with their
            // attendance jurors in one query. The nested Select paths are what bring the
            // grandchild collections into this query.
            List<Panel> PanelQuery = _dbContext.Panels
                .Include(t => t.PanelJurors)
                .Include(t => t.PanelJurors.Select(j => j.QuestionnaireResponses))
                .Include(t => t.PanelAttendances)
                .Include(t => t.PanelAttendances.Select(a => a.PanelAttendanceJurors))
                .ToList();
            // Clears Dirty on panels, children and grandchildren, so objects fresh from the
            // database do not count as edited. Modify skips any object whose ReallyDirty is unset
            // and whose Dirty is false.
            foreach (var item in PanelQuery)
            {
                item.Dirty = false;
                foreach (var child in item.PanelJurors)
                {
                    child.Dirty = false;
                    foreach (var grandChild in child.QuestionnaireResponses)
                    {
                        grandChild.Dirty = false;
                    }
                }
                foreach (var child in item.PanelAttendances)
                {
                    child.Dirty = false;
                    foreach (var grandChild in child.PanelAttendanceJurors)
                    {
                        grandChild.Dirty = false;
                    }
                }
            }
            return PanelQuery;
        }

        /// <summary>
        /// Reconciles the caller's panel with the stored one in three steps. First it makes dbSynch
        /// a tracked copy of the stored row. Next it copies the panel's scalar values onto that
        /// copy when the panel is dirty. Last it diffs each child collection by Id into updates,
        /// removals and inserts. SkipSavePanelJurors and SkipSavePanelAttendances skip a whole
        /// branch, and PreventChildDeletes turns off removals at every child level.
        /// </summary>
        public void Modify(Panel entity)
        {
            // Taken once so that most stamps and audit rows in this call share one timestamp. The
            // panel's own ModifyDate and the response and attendance-juror delete audits read the
            // clock again instead.
            var dtCurrent = _dbContext.GetCurrentDateTime();

            // DBSynch is a copy of the stored state held by the caller. Null means the stored
            // panel is loaded here. Set but not yet tracked means the snapshot itself is attached.
            // Already tracked means the panel is queried again from the context.
            var dbSynch = entity.DBSynch;
            //not been track by db context
            if (dbSynch == null)
            {
                //this is because there very few use case for this type of differnt branch
                //async does not need to load relationship 
                dbSynch = _dbContext.Panels

                    .Include(t => t.PanelJurors)
                    .Include(t => t.PanelJurors.Select(j => j.QuestionnaireResponses))
                    .Include(t => t.PanelAttendances)
                    .Include(t => t.PanelAttendances.Select(a => a.PanelAttendanceJurors))


                    .First(t => t.Id == entity.Id);

            }
            else if (_dbContext.Panels.Local.Any(e => e.Id == entity.Id) == false)
            {
                // Attaching makes the caller's snapshot the tracked copy, so SetValues below and
                // the child diffs compare against its values and its collections. Those
                // collections therefore decide which children count as removed or new.
                _dbContext.Panels.Attach(dbSynch);
            }

            else
            {
                // A panel with this Id is already tracked, so it is fetched again with all
                // includes. In this branch and in the null branch, First throws if no stored panel
                // has the Id.
                dbSynch = _dbContext.Panels

                    .Include(t => t.PanelJurors)
                    .Include(t => t.PanelJurors.Select(j => j.QuestionnaireResponses))
                    .Include(t => t.PanelAttendances)
                    .Include(t => t.PanelAttendances.Select(a => a.PanelAttendanceJurors))



                    .First(t => t.Id == entity.Id);
            }



            // ReallyDirty overrides Dirty whenever it has a value. Null with Dirty true updates,
            // true updates whatever Dirty says, and false skips even when Dirty is true. Example:
            // ReallyDirty null and Dirty false skips the scalar copy, yet the child reconciliation
            // below still runs.
            if ((entity.ReallyDirty.HasValue == false && entity.Dirty == true) || (entity.ReallyDirty.HasValue == true && entity.ReallyDirty == true))
            {
                entity.ModifyByUserId = _loggedinUserId;
                // Reads the clock again rather than using dtCurrent, so the panel's ModifyDate can
                // differ slightly from the time on its audit row and on its children.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Creation fields are filled only when unset (DateTime.MinValue, or user 0 below),
                // so an existing creator and creation date survive the update.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }
                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }
                // Cleared so that a repeat Modify with the same object skips the scalar copy
                // unless the flag is raised again.
                entity.Dirty = false;

                // ObjectContext.GetObjectType maps an Entity Framework proxy type back to its
                // entity type, so both the audit check and TableName see the entity's name, not
                // the generated proxy's.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // OldValue prefers the caller's snapshot and falls back to the loaded row.
                    // Both values are serialized before SetValues runs, so the loaded row still
                    // holds the stored values at this point.
                    Audit audit = new Audit
                    {
                        TableId = entity.Id,
                        TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                        Action = "Modified",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = dtCurrent,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = dtCurrent,
                        NewValue = FastSerialize.SerializeObject(entity,
                        ObjectContext.GetObjectType(entity.GetType()).Name,

                        TypeAccessor.Create(entity.GetType())
),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? dbSynch,
                        ObjectContext.GetObjectType(dbSynch.GetType()).Name,

                        TypeAccessor.Create(dbSynch.GetType())
)
                    };
                    _dbContext.Audits.Add(audit);
                }


                // Copies the entity's scalar values onto the tracked row, and the context marks
                // the differing columns modified. Collections are not copied this way, which is
                // why the children are reconciled by hand below.
                _dbContext.Entry(dbSynch).CurrentValues.SetValues(entity);
            }

            //If the user wishes to not save PanelJuror navigation properties it is possible to skip them
            //Example Scenario: when the user had made changes to a database in a separate context and wanted to deal with the
            //changes relating to the navigation entities in this context the user may want to ignore the changes.
            if (!entity.SkipSavePanelJurors)
            {
                // Stored jurors are copied into a list first, so removing jurors from the context
                // inside the loop does not change the sequence being walked.
                var panelJurorsInDB = dbSynch
                .PanelJurors
                .ToList();
                //deleted
                foreach (var PanelJurorInDB in panelJurorsInDB)
                {
                    // Matches by Id. SingleOrDefault throws if the caller's collection holds two
                    // jurors with this Id, and returns null when the caller has removed the juror.
                    var PanelJuror = entity.PanelJurors.SingleOrDefault(i => i.Id == PanelJurorInDB.Id);

                    // Responses are reconciled before the juror's own dirty check, so response
                    // changes are applied even when the juror itself is unchanged.
                    var questionnaireResponsesInDB = PanelJurorInDB
                    .QuestionnaireResponses
                    .ToList();
                    //deleted
                    foreach (var QuestionnaireResponseInDB in questionnaireResponsesInDB)
                    {
                        // When the juror is missing from the caller's copy, the null-conditional
                        // gives null for every response. Each stored response then goes to the
                        // delete branch unless PreventChildDeletes is set.
                        var QuestionnaireResponse = PanelJuror?.QuestionnaireResponses.SingleOrDefault(i => i.Id == QuestionnaireResponseInDB.Id);
                        if (QuestionnaireResponse != null)
                        {
                            // Same dirty rule as the panel. An unchanged response is left as
                            // stored, with no stamps, no audit and no value copy.
                            if ((QuestionnaireResponse.ReallyDirty.HasValue == false && QuestionnaireResponse.Dirty == false) || (QuestionnaireResponse.ReallyDirty.HasValue == true && QuestionnaireResponse.ReallyDirty == false))
                            {
                                continue;
                            }

                            QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                            QuestionnaireResponse.ModifyDate = dtCurrent;
                            // As for the panel, creation fields are backfilled only when unset,
                            // and the modify fields always take the acting user and dtCurrent.
                            if (QuestionnaireResponse.CreateDate == DateTime.MinValue)
                            {
                                QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                            }
                            if (QuestionnaireResponse.CreateByUserId == 0)
                            {
                                QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                            }
                            QuestionnaireResponse.Dirty = false;
                            // The Modified audit pairs the caller's response as NewValue with the
                            // stored response as OldValue. Both are serialized before the values
                            // are copied across.
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                            {
                                Audit audit = new Audit
                                {
                                    TableId = QuestionnaireResponse.Id,
                                    TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                    Action = "Modified",

                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = dtCurrent,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = dtCurrent,
                                    NewValue = FastSerialize.SerializeObject(QuestionnaireResponse,
                        ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,

                        TypeAccessor.Create(QuestionnaireResponse.GetType())
),
                                    OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB,
ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,

TypeAccessor.Create(QuestionnaireResponseInDB.GetType())

),
                                };
                                _dbContext.Audits.Add(audit);
                            }
                            // Copies the response's values onto its tracked stored row, after the
                            // audit has already captured the old ones.
                            _dbContext.Entry(QuestionnaireResponseInDB).CurrentValues.SetValues(QuestionnaireResponse);
                        }
                        else if (!entity.PreventChildDeletes)
                        {
                            // Stages removal of a stored response that has no match in the
                            // caller's copy. With PreventChildDeletes set, such a response is left
                            // in place with no audit.
                            _dbContext.QuestionnaireResponses.Remove(QuestionnaireResponseInDB);
                            //Audit optional is it useful
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name))
                            {
                                // Delete audits for responses read the clock afresh rather than
                                // using dtCurrent.
                                var dtDeleted = _dbContext.GetCurrentDateTime();
                                Audit audit = new Audit
                                {
                                    TableId = QuestionnaireResponseInDB.Id,
                                    TableName = ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,
                                    Action = "Deleted",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = dtDeleted,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = dtDeleted,
                                    OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB,
                        ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,

                        TypeAccessor.Create(QuestionnaireResponseInDB.GetType())
)

                                };
                                _dbContext.Audits.Add(audit);
                            }
                        }
                    }

                    // Inserts responses the caller added to a juror that already exists. A
                    // response counts as new when its Id matches no stored response of that juror.
                    if (PanelJuror != null)
                    {
                        foreach (var QuestionnaireResponse in PanelJuror.QuestionnaireResponses)
                        {
                            if (!questionnaireResponsesInDB.Any(i => i.Id == QuestionnaireResponse.Id))
                            {
                                QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                                QuestionnaireResponse.ModifyDate = dtCurrent;
                                // Creation fields are overwritten rather than backfilled, because
                                // the row is new.
                                QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                                QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                                QuestionnaireResponse.Dirty = false;
                                // Adding the response to the tracked juror's collection is what
                                // stages it for insert.
                                PanelJurorInDB.QuestionnaireResponses.Add(QuestionnaireResponse);
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                                {
                                    // Add audits hold a reference to the new entity in NeedToSave
                                    // and go to NeedToSaveAudits. Modify and delete audits go
                                    // straight into Audits instead.
                                    Audit audit = new Audit
                                    {
                                        NeedToSave = QuestionnaireResponse,
                                        TableId = QuestionnaireResponse.Id,
                                        TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                        Action = "Added",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = dtCurrent,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = dtCurrent,
                                        NewValue = FastSerialize.SerializeObject(QuestionnaireResponse,
ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,

TypeAccessor.Create(QuestionnaireResponse.GetType())
)

                                    };
                                    _dbContext.NeedToSaveAudits.Add(audit);
                                }
                            }
                        }
                    }
                    // Only a juror still present in the caller's copy is updated. Because this
                    // check comes after its responses, continue skips only the juror's own stamps,
                    // audit and value copy.
                    if (PanelJuror != null)
                    {
                        if ((PanelJuror.ReallyDirty.HasValue == false && PanelJuror.Dirty == false) || (PanelJuror.ReallyDirty.HasValue == true && PanelJuror.ReallyDirty == false))
                        {
                            continue;
                        }

                        PanelJuror.ModifyByUserId = _loggedinUserId;
                        PanelJuror.ModifyDate = dtCurrent;
                        if (PanelJuror.CreateDate == DateTime.MinValue)
                        {
                            PanelJuror.CreateDate = PanelJuror.ModifyDate.Value;
                        }
                        if (PanelJuror.CreateByUserId == 0)
                        {
                            PanelJuror.CreateByUserId = PanelJuror.ModifyByUserId.Value;
                        }
                        PanelJuror.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelJuror.GetType()).Name))
                        {
                            Audit audit = new Audit
                            {
                                TableId = PanelJuror.Id,
                                TableName = ObjectContext.GetObjectType(PanelJuror.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = dtCurrent,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = dtCurrent,
                                NewValue = FastSerialize.SerializeObject(PanelJuror,
                        ObjectContext.GetObjectType(PanelJuror.GetType()).Name,

                        TypeAccessor.Create(PanelJuror.GetType())
),
                                OldValue = FastSerialize.SerializeObject(PanelJurorInDB,
ObjectContext.GetObjectType(PanelJurorInDB.GetType()).Name,

TypeAccessor.Create(PanelJurorInDB.GetType())

),
                            };
                            _dbContext.Audits.Add(audit);
                        }
                        // Copies the juror's values onto the stored juror once the audit has
                        // captured the old state.
                        _dbContext.Entry(PanelJurorInDB).CurrentValues.SetValues(PanelJuror);
                    }
                    else if (!entity.PreventChildDeletes)
                    {
                        // A stored juror missing from the caller's copy is removed unless
                        // PreventChildDeletes is set. Its stored responses were already sent to
                        // the delete branch earlier in this same pass.
                        _dbContext.PanelJurors.Remove(PanelJurorInDB);
                        //Audit optional is it useful
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelJurorInDB.GetType()).Name))
                        {
                            // Unlike response delete audits, juror delete audits reuse dtCurrent.
                            Audit audit = new Audit
                            {
                                TableId = PanelJurorInDB.Id,
                                TableName = ObjectContext.GetObjectType(PanelJurorInDB.GetType()).Name,
                                Action = "Deleted",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = dtCurrent,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = dtCurrent,
                                OldValue = FastSerialize.SerializeObject(PanelJurorInDB,
                        ObjectContext.GetObjectType(PanelJurorInDB.GetType()).Name,

                        TypeAccessor.Create(PanelJurorInDB.GetType())
)

                            };
                            _dbContext.Audits.Add(audit);
                        }
                    }
                }

                // A second pass finds jurors that exist only in the caller's copy. Example: stored
                // ids {5, 7} and caller ids {5, 0}. Juror 5 was updated above if dirty, 7 was
                // removed, and 0 matches no stored id, so it is stamped and added here.
                foreach (var PanelJuror in entity.PanelJurors)
                {
                    if (!panelJurorsInDB.Any(i => i.Id == PanelJuror.Id))
                    {
                        PanelJuror.ModifyByUserId = _loggedinUserId;
                        PanelJuror.ModifyDate = dtCurrent;
                        PanelJuror.CreateDate = PanelJuror.ModifyDate.Value;
                        PanelJuror.CreateByUserId = PanelJuror.ModifyByUserId.Value;
                        PanelJuror.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelJuror.GetType()).Name))
                        {
                            Audit audit = new Audit
                            {
                                NeedToSave = PanelJuror,
                                TableId = PanelJuror.Id,
                                TableName = ObjectContext.GetObjectType(PanelJuror.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = dtCurrent,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = dtCurrent,
                                NewValue = FastSerialize.SerializeObject(PanelJuror,
ObjectContext.GetObjectType(PanelJuror.GetType()).Name,

TypeAccessor.Create(PanelJuror.GetType())
)

                            };
                            _dbContext.NeedToSaveAudits.Add(audit);
                        }

                        // Every response under a new juror is new as well, so each one is stamped
                        // and audited as Added without a diff.
                        foreach (var QuestionnaireResponse in PanelJuror.QuestionnaireResponses)
                        {
                            QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                            QuestionnaireResponse.ModifyDate = dtCurrent;
                            QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                            QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                            QuestionnaireResponse.Dirty = false;
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                            {
                                Audit audit = new Audit
                                {
                                    NeedToSave = QuestionnaireResponse,
                                    TableId = QuestionnaireResponse.Id,
                                    TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                    Action = "Added",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = dtCurrent,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = dtCurrent,
                                    NewValue = FastSerialize.SerializeObject(QuestionnaireResponse,
ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,

TypeAccessor.Create(QuestionnaireResponse.GetType())
)

                                };
                                _dbContext.NeedToSaveAudits.Add(audit);
                            }
                        }
                        // Adding the new juror to the tracked panel's collection is what stages it
                        // for insert.
                        dbSynch.PanelJurors.Add(PanelJuror);
                    }
                }
            }
            // Attendances go through the same three-way diff as jurors, with attendance jurors in
            // the place of responses. SkipSavePanelAttendances bypasses this block whatever the
            // juror skip flag says.
            if (!entity.SkipSavePanelAttendances)
            {
                var panelAttendancesInDB = dbSynch
                .PanelAttendances
                .ToList();
                //deleted
                foreach (var PanelAttendanceInDB in panelAttendancesInDB)
                {
                    // Matches by Id. It throws on duplicate Ids in the caller's attendances and
                    // returns null when the caller has removed the attendance.
                    var PanelAttendance = entity.PanelAttendances.SingleOrDefault(i => i.Id == PanelAttendanceInDB.Id);

                    var panelAttendanceJurorsInDB = PanelAttendanceInDB
                    .PanelAttendanceJurors
                    .ToList();
                    //deleted
                    foreach (var PanelAttendanceJurorInDB in panelAttendanceJurorsInDB)
                    {
                        // A missing attendance makes every stored attendance juror a delete
                        // candidate, subject to PreventChildDeletes.
                        var PanelAttendanceJuror = PanelAttendance?.PanelAttendanceJurors.SingleOrDefault(i => i.Id == PanelAttendanceJurorInDB.Id);
                        if (PanelAttendanceJuror != null)
                        {
                            // Same ReallyDirty-over-Dirty rule. An unchanged attendance juror
                            // keeps its stored values and gets no audit.
                            if ((PanelAttendanceJuror.ReallyDirty.HasValue == false && PanelAttendanceJuror.Dirty == false) || (PanelAttendanceJuror.ReallyDirty.HasValue == true && PanelAttendanceJuror.ReallyDirty == false))
                            {
                                continue;
                            }

                            PanelAttendanceJuror.ModifyByUserId = _loggedinUserId;
                            PanelAttendanceJuror.ModifyDate = dtCurrent;
                            // Creation fields are backfilled only when unset, so a stored creator
                            // and creation date are kept.
                            if (PanelAttendanceJuror.CreateDate == DateTime.MinValue)
                            {
                                PanelAttendanceJuror.CreateDate = PanelAttendanceJuror.ModifyDate.Value;
                            }
                            if (PanelAttendanceJuror.CreateByUserId == 0)
                            {
                                PanelAttendanceJuror.CreateByUserId = PanelAttendanceJuror.ModifyByUserId.Value;
                            }
                            PanelAttendanceJuror.Dirty = false;
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name))
                            {
                                Audit audit = new Audit
                                {
                                    TableId = PanelAttendanceJuror.Id,
                                    TableName = ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,
                                    Action = "Modified",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = dtCurrent,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = dtCurrent,
                                    NewValue = FastSerialize.SerializeObject(PanelAttendanceJuror,
                        ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,

                        TypeAccessor.Create(PanelAttendanceJuror.GetType())
),
                                    OldValue = FastSerialize.SerializeObject(PanelAttendanceJurorInDB,
ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name,

TypeAccessor.Create(PanelAttendanceJurorInDB.GetType())

),
                                };
                                _dbContext.Audits.Add(audit);
                            }
                            // Copies the attendance juror's values onto its stored row after the
                            // Modified audit has captured the old values.
                            _dbContext.Entry(PanelAttendanceJurorInDB).CurrentValues.SetValues(PanelAttendanceJuror);
                        }
                        else if (!entity.PreventChildDeletes)
                        {
                            // Stages removal of a stored attendance juror that is absent from the
                            // caller's attendance, unless PreventChildDeletes is set.
                            _dbContext.PanelAttendanceJurors.Remove(PanelAttendanceJurorInDB);
                            //Audit optional is it useful
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name))
                            {
                                // As with responses, the delete audit time is read fresh from the
                                // clock.
                                var dtDeleted = _dbContext.GetCurrentDateTime();
                                Audit audit = new Audit
                                {
                                    TableId = PanelAttendanceJurorInDB.Id,
                                    TableName = ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name,
                                    Action = "Deleted",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = dtDeleted,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = dtDeleted,
                                    OldValue = FastSerialize.SerializeObject(PanelAttendanceJurorInDB,
                        ObjectContext.GetObjectType(PanelAttendanceJurorInDB.GetType()).Name,

                        TypeAccessor.Create(PanelAttendanceJurorInDB.GetType())
)

                                };
                                _dbContext.Audits.Add(audit);
                            }
                        }
                    }

                    // Inserts attendance jurors the caller added to an existing attendance,
                    // meaning those whose Id matches none stored under it.
                    if (PanelAttendance != null)
                    {
                        foreach (var PanelAttendanceJuror in PanelAttendance.PanelAttendanceJurors)
                        {
                            if (!panelAttendanceJurorsInDB.Any(i => i.Id == PanelAttendanceJuror.Id))
                            {
                                PanelAttendanceJuror.ModifyByUserId = _loggedinUserId;
                                PanelAttendanceJuror.ModifyDate = dtCurrent;
                                PanelAttendanceJuror.CreateDate = PanelAttendanceJuror.ModifyDate.Value;
                                PanelAttendanceJuror.CreateByUserId = PanelAttendanceJuror.ModifyByUserId.Value;
                                PanelAttendanceJuror.Dirty = false;
                                // Adding to the tracked attendance's collection stages the insert.
                                PanelAttendanceInDB.PanelAttendanceJurors.Add(PanelAttendanceJuror);
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name))
                                {
                                    Audit audit = new Audit
                                    {
                                        NeedToSave = PanelAttendanceJuror,
                                        TableId = PanelAttendanceJuror.Id,
                                        TableName = ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,
                                        Action = "Added",
                                        CreateByUserId = _loggedinUserId,
                                        CreateDate = dtCurrent,
                                        ModifyByUserId = _loggedinUserId,
                                        ModifyDate = dtCurrent,
                                        NewValue = FastSerialize.SerializeObject(PanelAttendanceJuror,
ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,

TypeAccessor.Create(PanelAttendanceJuror.GetType())
)

                                    };
                                    _dbContext.NeedToSaveAudits.Add(audit);
                                }
                            }
                        }
                    }
                    // The attendance's own dirty check comes after its attendance jurors, so
                    // continue skips only the attendance's stamps, audit and value copy.
                    if (PanelAttendance != null)
                    {
                        if ((PanelAttendance.ReallyDirty.HasValue == false && PanelAttendance.Dirty == false) || (PanelAttendance.ReallyDirty.HasValue == true && PanelAttendance.ReallyDirty == false))
                        {
                            continue;
                        }

                        PanelAttendance.ModifyByUserId = _loggedinUserId;
                        PanelAttendance.ModifyDate = dtCurrent;
                        if (PanelAttendance.CreateDate == DateTime.MinValue)
                        {
                            PanelAttendance.CreateDate = PanelAttendance.ModifyDate.Value;
                        }
                        if (PanelAttendance.CreateByUserId == 0)
                        {
                            PanelAttendance.CreateByUserId = PanelAttendance.ModifyByUserId.Value;
                        }
                        PanelAttendance.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendance.GetType()).Name))
                        {
                            Audit audit = new Audit
                            {
                                TableId = PanelAttendance.Id,
                                TableName = ObjectContext.GetObjectType(PanelAttendance.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = dtCurrent,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = dtCurrent,
                                NewValue = FastSerialize.SerializeObject(PanelAttendance,
                        ObjectContext.GetObjectType(PanelAttendance.GetType()).Name,

                        TypeAccessor.Create(PanelAttendance.GetType())
),
                                OldValue = FastSerialize.SerializeObject(PanelAttendanceInDB,
ObjectContext.GetObjectType(PanelAttendanceInDB.GetType()).Name,

TypeAccessor.Create(PanelAttendanceInDB.GetType())

),
                            };
                            _dbContext.Audits.Add(audit);
                        }
                        // Copies the attendance's values onto its tracked stored row.
                        _dbContext.Entry(PanelAttendanceInDB).CurrentValues.SetValues(PanelAttendance);
                    }
                    else if (!entity.PreventChildDeletes)
                    {
                        // A stored attendance missing from the caller's copy is removed unless
                        // PreventChildDeletes is set. Its attendance jurors were already handled
                        // in the loop above.
                        _dbContext.PanelAttendances.Remove(PanelAttendanceInDB);
                        //Audit optional is it useful
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceInDB.GetType()).Name))
                        {
                            Audit audit = new Audit
                            {
                                TableId = PanelAttendanceInDB.Id,
                                TableName = ObjectContext.GetObjectType(PanelAttendanceInDB.GetType()).Name,
                                Action = "Deleted",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = dtCurrent,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = dtCurrent,
                                OldValue = FastSerialize.SerializeObject(PanelAttendanceInDB,
                        ObjectContext.GetObjectType(PanelAttendanceInDB.GetType()).Name,

                        TypeAccessor.Create(PanelAttendanceInDB.GetType())
)

                            };
                            _dbContext.Audits.Add(audit);
                        }
                    }
                }

                // Attendances whose Id matches no stored attendance are new. Example: stored ids
                // {3} and caller ids {3, 0}. Attendance 3 was reconciled above, and 0 is stamped,
                // audited and added here.
                foreach (var PanelAttendance in entity.PanelAttendances)
                {
                    if (!panelAttendancesInDB.Any(i => i.Id == PanelAttendance.Id))
                    {
                        PanelAttendance.ModifyByUserId = _loggedinUserId;
                        PanelAttendance.ModifyDate = dtCurrent;
                        PanelAttendance.CreateDate = PanelAttendance.ModifyDate.Value;
                        PanelAttendance.CreateByUserId = PanelAttendance.ModifyByUserId.Value;
                        PanelAttendance.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendance.GetType()).Name))
                        {
                            Audit audit = new Audit
                            {
                                NeedToSave = PanelAttendance,
                                TableId = PanelAttendance.Id,
                                TableName = ObjectContext.GetObjectType(PanelAttendance.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = dtCurrent,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = dtCurrent,
                                NewValue = FastSerialize.SerializeObject(PanelAttendance,
ObjectContext.GetObjectType(PanelAttendance.GetType()).Name,

TypeAccessor.Create(PanelAttendance.GetType())
)

                            };
                            _dbContext.NeedToSaveAudits.Add(audit);
                        }

                        // All attendance jurors of a new attendance are new too, so they are
                        // stamped and audited as Added with no comparison.
                        foreach (var PanelAttendanceJuror in PanelAttendance.PanelAttendanceJurors)
                        {
                            PanelAttendanceJuror.ModifyByUserId = _loggedinUserId;
                            PanelAttendanceJuror.ModifyDate = dtCurrent;
                            PanelAttendanceJuror.CreateDate = PanelAttendanceJuror.ModifyDate.Value;
                            PanelAttendanceJuror.CreateByUserId = PanelAttendanceJuror.ModifyByUserId.Value;
                            PanelAttendanceJuror.Dirty = false;
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name))
                            {
                                Audit audit = new Audit
                                {
                                    NeedToSave = PanelAttendanceJuror,
                                    TableId = PanelAttendanceJuror.Id,
                                    TableName = ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,
                                    Action = "Added",
                                    CreateByUserId = _loggedinUserId,
                                    CreateDate = dtCurrent,
                                    ModifyByUserId = _loggedinUserId,
                                    ModifyDate = dtCurrent,
                                    NewValue = FastSerialize.SerializeObject(PanelAttendanceJuror,
ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,

TypeAccessor.Create(PanelAttendanceJuror.GetType())
)

                                };
                                _dbContext.NeedToSaveAudits.Add(audit);
                            }
                        }
                        // Adding to the tracked panel's attendances stages the new attendance for
                        // insert.
                        dbSynch.PanelAttendances.Add(PanelAttendance);
                    }
                }
            }
        }



        /// <summary>
        /// Loads the stored panel with its whole graph and stages its removal. First throws when no
        /// panel has the entity's Id. The audit serializes the object passed in as OldValue, not
        /// the loaded row.
        /// </summary>
        public void Delete(Panel entity)
        {


            var dbSynch = _dbContext.Panels

                .Include(t => t.PanelJurors)
                .Include(t => t.PanelJurors.Select(j => j.QuestionnaireResponses))
                .Include(t => t.PanelAttendances)
                .Include(t => t.PanelAttendances.Select(a => a.PanelAttendanceJurors))

                .First(t => t.Id == entity.Id);
            // Removes the loaded, tracked instance rather than the caller's object, so the
            // caller's copy need not be tracked by this context.
            _dbContext.Panels.Remove(dbSynch);
            //Audit optional is it useful
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // The delete audit time is read fresh from the clock.
                var dtDeleted = _dbContext.GetCurrentDateTime();
                Audit audit = new Audit
                {
                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Deleted",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = dtDeleted,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = dtDeleted,
                    OldValue = FastSerialize.SerializeObject(entity,
                        ObjectContext.GetObjectType(entity.GetType()).Name,

                        TypeAccessor.Create(entity.GetType())
)

                };
                _dbContext.Audits.Add(audit);
            }
        }

        /// <summary>
        /// Stages a new panel graph. Every level gets the same timestamp and the acting user as
        /// both creator and modifier, Dirty is cleared, and each audited object gets an Added audit
        /// in NeedToSaveAudits.
        /// </summary>
        public void Add(Panel entity)
        {
            var dtCurrent = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = dtCurrent;
            entity.ModifyByUserId = _loggedinUserId;
            // ModifyDate copies CreateDate, so a new panel starts with both equal.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            // Every juror of a new panel is new, so creation fields are overwritten rather than
            // backfilled.
            foreach (var PanelJuror in entity.PanelJurors)
            {
                PanelJuror.ModifyByUserId = _loggedinUserId;
                PanelJuror.ModifyDate = dtCurrent;
                PanelJuror.CreateDate = PanelJuror.ModifyDate.Value;
                PanelJuror.CreateByUserId = PanelJuror.ModifyByUserId.Value;
                PanelJuror.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelJuror.GetType()).Name))
                {
                    Audit audit = new Audit
                    {
                        NeedToSave = PanelJuror,

                        TableId = PanelJuror.Id,
                        TableName = ObjectContext.GetObjectType(PanelJuror.GetType()).Name,
                        Action = "Added",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = dtCurrent,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = dtCurrent,
                        NewValue = FastSerialize.SerializeObject(PanelJuror,
ObjectContext.GetObjectType(PanelJuror.GetType()).Name,

TypeAccessor.Create(PanelJuror.GetType())
)

                    };
                    _dbContext.NeedToSaveAudits.Add(audit);
                }

                // Responses of each new juror are stamped and audited the same way.
                foreach (var QuestionnaireResponse in PanelJuror.QuestionnaireResponses)
                {
                    QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                    QuestionnaireResponse.ModifyDate = dtCurrent;
                    QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                    QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
                    QuestionnaireResponse.Dirty = false;
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                    {
                        Audit audit = new Audit
                        {
                            NeedToSave = QuestionnaireResponse,

                            TableId = QuestionnaireResponse.Id,
                            TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                            Action = "Added",
                            CreateByUserId = _loggedinUserId,
                            CreateDate = dtCurrent,
                            ModifyByUserId = _loggedinUserId,
                            ModifyDate = dtCurrent,
                            NewValue = FastSerialize.SerializeObject(QuestionnaireResponse,
ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,

TypeAccessor.Create(QuestionnaireResponse.GetType())
)

                        };
                        _dbContext.NeedToSaveAudits.Add(audit);
                    }
                }
            }

            // Attendances and their attendance jurors follow the same pattern as jurors and
            // responses.
            foreach (var PanelAttendance in entity.PanelAttendances)
            {
                PanelAttendance.ModifyByUserId = _loggedinUserId;
                PanelAttendance.ModifyDate = dtCurrent;
                PanelAttendance.CreateDate = PanelAttendance.ModifyDate.Value;
                PanelAttendance.CreateByUserId = PanelAttendance.ModifyByUserId.Value;
                PanelAttendance.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendance.GetType()).Name))
                {
                    Audit audit = new Audit
                    {
                        NeedToSave = PanelAttendance,

                        TableId = PanelAttendance.Id,
                        TableName = ObjectContext.GetObjectType(PanelAttendance.GetType()).Name,
                        Action = "Added",
                        CreateByUserId = _loggedinUserId,
                        CreateDate = dtCurrent,
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = dtCurrent,
                        NewValue = FastSerialize.SerializeObject(PanelAttendance,
ObjectContext.GetObjectType(PanelAttendance.GetType()).Name,

TypeAccessor.Create(PanelAttendance.GetType())
)

                    };
                    _dbContext.NeedToSaveAudits.Add(audit);
                }

                foreach (var PanelAttendanceJuror in PanelAttendance.PanelAttendanceJurors)
                {
                    PanelAttendanceJuror.ModifyByUserId = _loggedinUserId;
                    PanelAttendanceJuror.ModifyDate = dtCurrent;
                    PanelAttendanceJuror.CreateDate = PanelAttendanceJuror.ModifyDate.Value;
                    PanelAttendanceJuror.CreateByUserId = PanelAttendanceJuror.ModifyByUserId.Value;
                    PanelAttendanceJuror.Dirty = false;
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name))
                    {
                        Audit audit = new Audit
                        {
                            NeedToSave = PanelAttendanceJuror,

                            TableId = PanelAttendanceJuror.Id,
                            TableName = ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,
                            Action = "Added",
                            CreateByUserId = _loggedinUserId,
                            CreateDate = dtCurrent,
                            ModifyByUserId = _loggedinUserId,
                            ModifyDate = dtCurrent,
                            NewValue = FastSerialize.SerializeObject(PanelAttendanceJuror,
ObjectContext.GetObjectType(PanelAttendanceJuror.GetType()).Name,

TypeAccessor.Create(PanelAttendanceJuror.GetType())
)

                        };
                        _dbContext.NeedToSaveAudits.Add(audit);
                    }
                }
            }
            // Added only after every level is stamped. Adding the root to the set also stages the
            // jurors, responses, attendances and attendance jurors reachable from it.
            _dbContext.Panels.Add(entity);
            //Audit optional is it useful
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                // The root's own Added audit, queued with the child audits and holding the panel
                // in NeedToSave.
                Audit audit = new Audit
                {
                    NeedToSave = entity,

                    TableId = entity.Id,
                    TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
                    Action = "Added",
                    CreateByUserId = _loggedinUserId,
                    CreateDate = dtCurrent,
                    ModifyByUserId = _loggedinUserId,
                    ModifyDate = dtCurrent,
                    NewValue = FastSerialize.SerializeObject(entity,
                        ObjectContext.GetObjectType(entity.GetType()).Name,

                        TypeAccessor.Create(entity.GetType())
)

                };
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }

        /// <summary>
        /// Returns null when no panel has the Id. Otherwise it returns the panel with its full
        /// graph loaded and every Dirty flag cleared.
        /// </summary>
        public Panel ById(long Id)
        {


            var state = _dbContext.Panels
                .Include(t => t.PanelJurors)
                .Include(t => t.PanelJurors.Select(j => j.QuestionnaireResponses))
                .Include(t => t.PanelAttendances)
                .Include(t => t.PanelAttendances.Select(a => a.PanelAttendanceJurors))

                .FirstOrDefault(t => t.Id == Id);
            // FirstOrDefault gives null for an unknown Id, and null is returned before any
            // collection is touched.
            if (state != null)
            {
                state.Dirty = false;
            }
            else
            {
                return null;
            }
            foreach (var child in state.PanelJurors)
            {
                child.Dirty = false;
                foreach (var grandChild in child.QuestionnaireResponses)
                {
                    grandChild.Dirty = false;
                }
            }
            foreach (var child in state.PanelAttendances)
            {
                child.Dirty = false;
                foreach (var grandChild in child.PanelAttendanceJurors)
                {
                    grandChild.Dirty = false;
                }
            }
            // Called only after all flags are cleared and only on this path; GetAll returns panels
            // without this call.
            state.UpdateDBCopy();
            return state;
        }

        /// <summary>
        /// Runs ById inside a transaction opened at read-uncommitted isolation, so the read may see
        /// rows that other transactions have not yet committed.
        /// </summary>
        public Panel ByIdWithNoLock(long id)
        {
            var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                // The panel, or null, is computed inside the transaction before the finally block
                // runs.
                return ById(id);
            }

            catch (Exception)
            {
                // On failure the scope is rolled back and the exception is rethrown with its
                // original stack.
                _dbContext.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // Runs whenever the try block is left, so after a successful read the scope is
                // committed before the result reaches the caller.
                _dbContext.CommitTransaction(scope);
            }
        }
    }
}
