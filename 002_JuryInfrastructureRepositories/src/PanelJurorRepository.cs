/*
 * Maps PanelJuror records and their QuestionnaireResponses between callers and an Entity Framework
 * context. Along the way it stamps create and modify user ids and times, and writes Audit rows for
 * the tables the context marks as audited. Reads load jurors with their responses and clear Dirty;
 * ById also calls UpdateDBCopy, and Modify then reads DBSynch to find the stored juror and the old
 * audit values. Modify, Add and Delete only change tracked state and queue audits, and nothing
 * here saves, so changes wait in the context that UnitofWork returns. Init must run first, because
 * every stamp and audit uses the user id it stores.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
namespace Jury.Infrastructure.Repositories
{
    public class PanelJurorRepository: IPanelJurorRepository 
    {
        /// <summary>
        /// Shared with the caller through UnitofWork; every query, tracked change and audit in this
        /// class goes into this one context.
        /// </summary>
        private IDBContext _dbContext ;
        /// <summary>
        /// Stays 0 until Init is called; Add, Modify and Delete copy it into the create, modify and
        /// audit user ids.
        /// </summary>
        private Int64 _loggedinUserId;
        public PanelJurorRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// Returns the context itself as the unit of work; this class never saves, so changes
        /// queued here wait in that context for the caller.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }  
        }
	
        public void Init( Int64 loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }
        /// <summary>
        /// Reads the context's clock, the same source Add, Modify and Delete use for their stamps.
        /// </summary>
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
        /// <summary>
        /// Loads every juror with its responses in one query and sets Dirty false on all of them;
        /// unlike ById, it does not call UpdateDBCopy.
        /// </summary>
        public List<PanelJuror> GetAll()
        {
            List<PanelJuror> tList = _dbContext.PanelJurors
                .Include(p=>p.QuestionnaireResponses)
                .ToList();

            foreach (PanelJuror item in tList)
            {
                item.Dirty = false;

                foreach (var item2 in item.QuestionnaireResponses)
                {
                    item2.Dirty = false;
                }
            }

            return tList;
    }
        /// <summary>
        /// Merges an edited juror into the tracked stored juror in three steps: pick the tracked
        /// instance, copy scalar values onto it when the juror counts as dirty, then reconcile the
        /// response collection unless SkipSaveQuestionnaireResponses is set. Every audit and child
        /// stamp uses the one currentDate, while the juror's own ModifyDate reads the clock a
        /// second time.
        /// </summary>
        public void Modify(PanelJuror entity)
        {
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            // Three cases choose dbEntity. With no snapshot, the stored juror is queried, and
            // First throws if the Id is absent. A snapshot whose Id the context does not track yet
            // is attached and used as the stored state without a query. A juror that is already
            // tracked is queried again, which can return the edited instance itself.
            PanelJuror dbEntity = entity.DBSynch;
            if (dbEntity == null)
            {
                dbEntity = _dbContext.PanelJurors
                .Include(p => p.QuestionnaireResponses)
                .First(t => t.Id == entity.Id); //getting current db version 
            }
            else if (!_dbContext.PanelJurors.Local.Any(e => e.Id == entity.Id))
                _dbContext.PanelJurors.Attach(dbEntity);
            else
            {
                dbEntity = _dbContext.PanelJurors
                .Include(p => p.QuestionnaireResponses)
                .First(t => t.Id == entity.Id); //getting current db version 
            }
            //In some strange situations when we set Dirty flag to true we really want to save it to Database or some times Set Dirty flag to false but we really want to save the related Entity to Data base! 
            if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && (bool)entity.ReallyDirty))
            {
                // Reached when ReallyDirty is null and Dirty is true, or when ReallyDirty is true.
                // For example, Dirty false with ReallyDirty true still saves, and Dirty true with
                // ReallyDirty false skips the scalar copy.
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // A CreateDate left at DateTime.MinValue, or a CreateByUserId of 0, is treated as
                // never set and is filled from the new modify values.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;

                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;

                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    Audit au = new Audit();
                    au.TableId = entity.Id;
                    au.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    au.Action = "Modified";

                    au.CreateByUserId = _loggedinUserId;
                    au.CreateDate = currentDate;
                    au.ModifyByUserId = _loggedinUserId;
                    au.ModifyDate = currentDate;

                    au.NewValue = FastSerialize.SerializeObject(entity,
                        ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                    // Old audit values come from the DBSynch snapshot when there is one, otherwise
                    // from the stored juror chosen above.
                    PanelJuror oldEntity = entity.DBSynch ?? dbEntity;
                    au.OldValue = FastSerialize.SerializeObject(oldEntity,
                        ObjectContext.GetObjectType(oldEntity.GetType()).Name, TypeAccessor.Create(oldEntity.GetType()));
                    _dbContext.Audits.Add(au);
                }

                //We can only set Current values for tracked items in Db
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }
            // When this flag is set, the response collection is left untouched even if it changed,
            // and only the juror's own values are merged.
            if (!entity.SkipSaveQuestionnaireResponses)
            {
                #region Child Collection: QuestionnaireResponses

                // Copied to a list so that the Remove calls below do not change the sequence being
                // walked; the snapshot step may append stored responses to it.
                IList<QuestionnaireResponse> dbQuestionnaireResponses = dbEntity.QuestionnaireResponses.ToList();
                // A juror already tracked is the edited instance itself, so the responses it no
                // longer holds are found through its snapshot.
                if (dbEntity == entity && entity.DBSynch != null)
                    foreach (QuestionnaireResponse stored in entity.DBSynch.QuestionnaireResponses.Where(r => !dbQuestionnaireResponses.Any(i => i.Id == r.Id)).ToList())
                        dbQuestionnaireResponses.Add(_dbContext.QuestionnaireResponses.Find(stored.Id));

                //Delete children
                foreach (QuestionnaireResponse QuestionnaireResponseInDB in dbQuestionnaireResponses)
                {
                    // Matches by Id, and SingleOrDefault throws if the edited juror holds two
                    // responses with the same Id; no match means the caller removed that response.
                    QuestionnaireResponse QuestionnaireResponse = entity.QuestionnaireResponses
                        .SingleOrDefault(i => i.Id == QuestionnaireResponseInDB.Id);


                    if (QuestionnaireResponse != null)
                    {
                        // Applies the same ReallyDirty-over-Dirty rule as the juror, so unchanged
                        // responses keep their stored values and get no audit.
                        if ((QuestionnaireResponse.ReallyDirty == null && !QuestionnaireResponse.Dirty) || (QuestionnaireResponse.ReallyDirty != null && !(bool)QuestionnaireResponse.ReallyDirty))
                            continue;



                        QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                        QuestionnaireResponse.ModifyDate = currentDate;

                        if (QuestionnaireResponse.CreateDate == DateTime.MinValue)
                            QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;

                        if (QuestionnaireResponse.CreateByUserId == 0)
                            QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;

                        QuestionnaireResponse.Dirty = false;


                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                        {
                            Audit au = new Audit();
                            au.TableId = QuestionnaireResponse.Id;
                            au.TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name;
                            au.Action = "Modified";

                            au.CreateByUserId = _loggedinUserId;
                            au.CreateDate = currentDate;
                            au.ModifyByUserId = _loggedinUserId;
                            au.ModifyDate = currentDate;

                            au.NewValue = FastSerialize.SerializeObject(QuestionnaireResponse,
                                ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                TypeAccessor.Create(QuestionnaireResponse.GetType()));

                            // Old audit values prefer the snapshot's response with this Id and
                            // fall back to the stored response.
                            QuestionnaireResponse oldResponse = entity.DBSynch?.QuestionnaireResponses.FirstOrDefault(r => r.Id == QuestionnaireResponseInDB.Id) ?? QuestionnaireResponseInDB;
                            au.OldValue = FastSerialize.SerializeObject(oldResponse,
                                ObjectContext.GetObjectType(oldResponse.GetType()).Name,
                                TypeAccessor.Create(oldResponse.GetType()));
                            _dbContext.Audits.Add(au);
                        }




                        //We can only set Current values for tracked items in Db

                        _dbContext.Entry(QuestionnaireResponseInDB).CurrentValues.SetValues(QuestionnaireResponse);
                    }
                    else if (!entity.PreventChildDeletes)
                    {
                        // Responses missing from the edited juror are removed and audited as
                        // Deleted; with PreventChildDeletes set they stay stored and unchanged.
                        _dbContext.QuestionnaireResponses.Remove(QuestionnaireResponseInDB);

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name))
                        {
                            Audit au = new Audit();
                            au.TableId = QuestionnaireResponseInDB.Id;
                            au.TableName = ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name;
                            au.Action = "Deleted";

                            au.CreateByUserId = _loggedinUserId;
                            au.CreateDate = currentDate;
                            au.ModifyByUserId = _loggedinUserId;
                            au.ModifyDate = currentDate;

                            au.OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB,
                                ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,
                                TypeAccessor.Create(QuestionnaireResponseInDB.GetType()));
                            _dbContext.Audits.Add(au);
                        }

                    }

                }


                // Responses whose Id matches no stored response are treated as new. They get full
                // create and modify stamps, overwriting any earlier ones.
                foreach (QuestionnaireResponse QuestionnaireResponse in entity.QuestionnaireResponses)
                {
                    // Is this a new child?
                    if (!dbQuestionnaireResponses.Any(i => i.Id == QuestionnaireResponse.Id))
                    {
                        QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
                        QuestionnaireResponse.ModifyDate = currentDate;
                        QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
                        QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;


                        QuestionnaireResponse.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name))
                        {
                            Audit au = new Audit();
                            // Added audits go to NeedToSaveAudits rather than Audits and keep the
                            // response in NeedToSave; TableId is copied before the context has
                            // saved the new row.
                            au.NeedToSave = QuestionnaireResponse;
                            au.TableId = QuestionnaireResponse.Id;
                            au.TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name;
                            au.Action = "Added";

                            au.CreateByUserId = _loggedinUserId;
                            au.CreateDate = currentDate;
                            au.ModifyByUserId = _loggedinUserId;
                            au.ModifyDate = currentDate;

                            au.NewValue = FastSerialize.SerializeObject(QuestionnaireResponse,
                                ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
                                TypeAccessor.Create(QuestionnaireResponse.GetType()));
                            _dbContext.NeedToSaveAudits.Add(au);
                        }


                        // Linked through dbEntity, the tracked instance, so that the context picks
                        // up the new response together with the juror.
                        dbEntity.QuestionnaireResponses.Add(QuestionnaireResponse);
                    }
                }

                #endregion Child Collection: QuestionnaireResponses

            }
        }
        /// <summary>
        /// Loads the stored juror with its responses and removes it, and First throws if the Id is
        /// absent. Only the juror gets a Deleted audit, and its OldValue is serialized from the
        /// caller's instance, not from the loaded one.
        /// </summary>
        public void Delete(PanelJuror entity)
        {
            PanelJuror dbEntity = _dbContext.PanelJurors
                .Include(p => p.QuestionnaireResponses)
                .First(t => t.Id == entity.Id);

            _dbContext.PanelJurors.Remove(dbEntity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit au = new Audit();
                au.TableId = entity.Id;
                au.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                au.Action = "Deleted";

                DateTime currentDate = _dbContext.GetCurrentDateTime();

                au.CreateByUserId = _loggedinUserId;
                au.CreateDate = currentDate;
                au.ModifyByUserId = _loggedinUserId;
                au.ModifyDate = currentDate;

                au.OldValue = FastSerialize.SerializeObject(entity,
                    ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(au);
            }
        }
        /// <summary>
        /// Stamps the new juror and each response with one shared time and the Init user id,
        /// overwriting any stamps already set. Response audits are queued before the juror's audit,
        /// and all of them go to NeedToSaveAudits with the entity held in NeedToSave.
        /// </summary>
        public void Add(PanelJuror entity)
        {
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            
            entity.Dirty = false;



            foreach (QuestionnaireResponse qr in entity.QuestionnaireResponses)
            {
                qr.ModifyByUserId = _loggedinUserId;
                qr.ModifyDate = currentDate;
                qr.CreateDate = qr.ModifyDate.Value;
                qr.CreateByUserId = qr.ModifyByUserId.Value;

                qr.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(qr.GetType()).Name))
                {
                    Audit au = new Audit();
                    au.NeedToSave = qr;
                    au.TableId = qr.Id;
                    au.TableName = ObjectContext.GetObjectType(qr.GetType()).Name;
                    au.Action = "Added";

                    au.CreateByUserId = _loggedinUserId;
                    au.CreateDate = currentDate;
                    au.ModifyByUserId = _loggedinUserId;
                    au.ModifyDate = currentDate;

                    au.NewValue = FastSerialize.SerializeObject(qr,
                        ObjectContext.GetObjectType(qr.GetType()).Name, TypeAccessor.Create(qr.GetType()));
                    _dbContext.NeedToSaveAudits.Add(au);
                }

            }

            // Adding the juror brings its attached responses into the context as well, so the
            // responses are not added separately.
            _dbContext.PanelJurors.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit au = new Audit();
                au.NeedToSave = entity;
                au.TableId = entity.Id;
                au.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                au.Action = "Added";

                au.CreateByUserId = _loggedinUserId;
                au.CreateDate = currentDate;
                au.ModifyByUserId = _loggedinUserId;
                au.ModifyDate = currentDate;

                au.NewValue = FastSerialize.SerializeObject(entity,
                    ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(au);
            }

        }
        /// <summary>
        /// Returns null when no juror has this Id. Otherwise it clears Dirty on the juror and every
        /// response before calling UpdateDBCopy, in that order.
        /// </summary>
        public PanelJuror ById(Int64 Id)
        {
            PanelJuror tail =   _dbContext.PanelJurors
                .Include(p=>p.QuestionnaireResponses)
                .FirstOrDefault(t => t.Id == Id);
            if (tail == null)
                return null;

            tail.Dirty = false;
            foreach (var item in tail.QuestionnaireResponses)
            {
                item.Dirty = false;
            }
            tail.UpdateDBCopy();
            return tail;
        }
        
        /// <summary>
        /// Runs ById inside a read-uncommitted transaction scope from the context. If ById throws,
        /// RollBackTransaction runs before the exception is rethrown, and the finally block calls
        /// CommitTransaction on every exit.
        /// </summary>
        public PanelJuror ByIdWithNoLock(Int64 id)
        {
            TransactionScope scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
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

 
 

    }

    
}
