/*
 * Stores a juror together with its documents, document images, histories and notes through an
 * Entity Framework context. Every object it writes gets the current user and time as create and
 * modify stamps, and an audit row is added whenever the context reports that the object's table
 * needs auditing. The reads, GetAll and ById, eager-load the whole four-part graph and clear every
 * Dirty flag, so Modify later acts only on objects edited since loading. Modify matches the
 * incoming graph to a baseline graph by Id: dirty matches are updated, baseline children missing
 * from the input are removed, and unmatched input children are added. Init must run before any
 * write, and this class never calls a save method; the caller commits through UnitofWork.
 */
using System;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using Jury.Domain.UnitofWork;
using System.Data.Entity;                                                                        
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Collections.Generic;

namespace Jury.Infrastructure.Repositories
{
    public class JurorRepository : IJurorRepository
    {

        /// <summary>
        /// Every query, attach, add, remove and audit in this class goes through this one context.
        /// It is also handed out as the unit of work, so everything staged here is saved together
        /// by whoever commits it.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// User id written into CreateByUserId, ModifyByUserId and every audit row. It stays at the
        /// default 0 until Init sets it.
        /// </summary>
        private long _loggedinUserId;

        /// <summary>
        /// The context is supplied by the caller and never disposed here, so its lifetime belongs
        /// to whoever created it.
        /// </summary>
        public JurorRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the very same context object as the unit of work. Changes staged by Modify, Add
        /// and Delete sit in it until the caller saves through this property.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        /// <summary>
        /// Call this before Modify, Add or Delete. Otherwise every stamp and audit carries user id
        /// 0, and Modify's back-fill of a zero CreateByUserId just copies that same 0.
        /// </summary>
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

          /// <summary>
          /// Time comes from the context rather than the local clock, the same source every stamp
          /// in this class uses.
          /// </summary>
          public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }


        /// <summary>
        /// Loads every juror in one query with all four child collections; the nested
        /// Documents.DocumentImages path pulls in the images of each document. Dirty is then reset
        /// across the whole graph. Without the reset, any loaded object left with Dirty true and
        /// ReallyDirty null would look edited to Modify and be rewritten and audited.
        /// </summary>
        public List<Jury.Domain.Entities.Juror> GetAll()
        {
            var results = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").ToList();
            foreach(var r in results)
            {
                r.Dirty = false;
                // The nested loop reaches images through their documents, mirroring the nested
                // Include path above.
                foreach (var Document in r.Documents)
                {
                    Document.Dirty = false;
                    foreach (var DocumentImage in Document.DocumentImages)
                    {
                        DocumentImage.Dirty = false;
                    }
                }
                foreach (var History in r.Histories)
                {
                    History.Dirty = false;
                }
                foreach (var Note in r.Notes)
                {
                    Note.Dirty = false;
                }
            }

            return results;
        }        

        /// <summary>
        /// Merges an edited juror graph into the context. The baseline is DBSynch when it is
        /// present, otherwise a fresh load. The juror's scalar values are copied onto the baseline
        /// when it is dirty. Then each child collection whose Skip flag is false is reconciled by
        /// Id: dirty matches are updated, baseline children absent from the input are removed
        /// unless PreventChildDeletes is set, and input children whose Id is not in the baseline
        /// are added.
        /// </summary>
        public void Modify(Jury.Domain.Entities.Juror entity)
        {
            // One timestamp for the whole call, so every child stamped or audited here shares it.
            // The juror's own ModifyDate and the image deletion audits read the clock again
            // instead.
            DateTime dtNow = _dbContext.GetCurrentDateTime();
            #region[Concurrency Check Modify]            
            Jury.Domain.Entities.Juror DBEntity = null;
            // A supplied DBSynch copy becomes the baseline that the incoming graph is compared
            // against, with no query needed.
            if (entity.DBSynch != null)
            {
                DBEntity = entity.DBSynch;
                // Attach only when no juror with this Id is already tracked. Entity Framework
                // throws when a second instance with a tracked key is attached, so in that case
                // the tracked juror is fetched instead.
                if (_dbContext.Jurors.Local.Any(e => e.Id == entity.Id) == false)
                {
                    _dbContext.Jurors.Attach(DBEntity);
                }
                else
                {
                    // The juror is already tracked, so this query hands back that same tracked
                    // instance. DBSynch is then used only as the source of the audit's old value.
                    DBEntity = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").First(t => t.Id == entity.Id);
                }
            }
            else
            {
                // With no baseline copy, load the juror and its full graph. First throws
                // InvalidOperationException when no row has this Id.
                DBEntity = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").First(t => t.Id == entity.Id);
            }
            // A non-null ReallyDirty decides on its own, and Dirty counts only when ReallyDirty is
            // null. For example, ReallyDirty=false with Dirty=true skips the update, and
            // ReallyDirty=null with Dirty=true runs it. The same test gates every child update
            // below.
            if (((entity.ReallyDirty == null && entity.Dirty == true) || (entity.ReallyDirty != null && entity.ReallyDirty == true)))
            {
                {
                    entity.ModifyByUserId = _loggedinUserId;
                    entity.ModifyDate = _dbContext.GetCurrentDateTime();
                    // Back-fill creation stamps that were never set on the incoming object. A
                    // CreateDate still at DateTime.MinValue becomes this ModifyDate, and a
                    // CreateByUserId of 0 becomes the current user.
                    if (entity.CreateDate == DateTime.MinValue)
                    {
                        entity.CreateDate = (DateTime)entity.ModifyDate;
                    }

                    if (entity.CreateByUserId == 0)
                    {
                        entity.CreateByUserId = (long)entity.ModifyByUserId;
                    }
                    entity.Dirty = false;
                    // GetObjectType maps an Entity Framework proxy type back to its entity type.
                    // That way the name tested here and stored in TableName is the entity class
                    // name, not a generated proxy name.
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) ) 
                    {
                        Audit auditrecord = new Audit();
                        auditrecord.TableId = entity.Id;
                        auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name;
                        auditrecord.Action = "Modified";
                        auditrecord.CreateByUserId = _loggedinUserId;
                        auditrecord.CreateDate = dtNow;
                        auditrecord.ModifyByUserId = _loggedinUserId;
                        auditrecord.ModifyDate = dtNow;
                        auditrecord.NewValue = FastSerialize.SerializeObject(entity, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                        // The old value is taken from DBSynch when present, otherwise from the
                        // loaded row. It must be serialized before SetValues below, because when
                        // DBSynch was attached it is the same object SetValues overwrites.
                        auditrecord.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? DBEntity, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DBEntity.GetType()).Name, TypeAccessor.Create(DBEntity.GetType()));
                        // Modify and delete audits go straight into Audits. Audits of added
                        // objects go to NeedToSaveAudits instead, with NeedToSave set.
                        _dbContext.Audits.Add(auditrecord);
                    }
                    // Copies the incoming juror's scalar property values onto the tracked
                    // instance, so the context marks the changed columns modified. Navigation
                    // collections are not copied this way, which is why each child collection is
                    // reconciled separately below.
                    _dbContext.Entry(DBEntity).CurrentValues.SetValues(entity);
                }
            }
            #endregion[Concurrency Check Modify]

            #region[Document]
            // With SkipSaveDocuments set, documents and their images are left entirely untouched:
            // no updates, deletes or inserts.
            if(entity.SkipSaveDocuments == false)
            {
                // Take a snapshot of the tracked collection. The loop below removes rows and the
                // insert step adds to DBEntity.Documents, either of which can change the live
                // collection. The snapshot also records which Ids existed before this call.
                List<Document> existingDocuments = DBEntity.Documents.ToList();
                foreach (var DocumentInDB in existingDocuments)
                {
                    // SingleOrDefault throws if two incoming documents share this Id, so a
                    // duplicate Id fails the whole call rather than one copy winning. A null
                    // result means the document was dropped from the input.
                    Document Document = entity.Documents.SingleOrDefault(i => i.Id == DocumentInDB.Id); //Use SingleOrDefault with ID!!!
                    #region[DocumentImage]
                    // Images are reconciled before their parent document is updated or removed.
                    List<DocumentImage> existingDocumentImages = DocumentInDB.DocumentImages.ToList();
                    foreach (var DocumentImageInDB in existingDocumentImages)
                    {
                        // When the parent document is missing from the input, each of its baseline
                        // images falls to the else branch and is deleted (unless deletes are
                        // prevented) ahead of the document itself.
                        if(Document != null)
                        {
                            DocumentImage DocumentImage = Document.DocumentImages.SingleOrDefault(i => i.Id == DocumentImageInDB.Id); //Use SingleOrDefault with ID!!!
                            if (DocumentImage != null)
                            {
                                // Same dirty test as for the juror. A matched image that is not
                                // dirty is left as it is.
                                if (((DocumentImage.ReallyDirty == null && DocumentImage.Dirty == true) || (DocumentImage.ReallyDirty != null && DocumentImage.ReallyDirty == true)))
                                {
                                    {
                                        DocumentImage.ModifyByUserId = _loggedinUserId;
                                        DocumentImage.ModifyDate = dtNow;
                                        if (DocumentImage.CreateDate == DateTime.MinValue)
                                        {
                                            DocumentImage.CreateDate = (DateTime)DocumentImage.ModifyDate;
                                        }

                                        if (DocumentImage.CreateByUserId == 0)
                                        {
                                            DocumentImage.CreateByUserId = (long)DocumentImage.ModifyByUserId;
                                        }
                                        DocumentImage.Dirty = false;
                                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImage.GetType()).Name) ) 
                                        {
                                            Audit auditrecord = new Audit();
                                            auditrecord.TableId = DocumentImage.Id;
                                            auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name;
                                            auditrecord.Action = "Modified";
                                            auditrecord.CreateByUserId = _loggedinUserId;
                                            auditrecord.CreateDate = dtNow;
                                            auditrecord.ModifyByUserId = _loggedinUserId;
                                            auditrecord.ModifyDate = dtNow;
                                            auditrecord.NewValue = FastSerialize.SerializeObject(DocumentImage, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name, TypeAccessor.Create(DocumentImage.GetType()));
                                            auditrecord.OldValue = FastSerialize.SerializeObject(DocumentImageInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name, TypeAccessor.Create(DocumentImageInDB.GetType()));
                                            _dbContext.Audits.Add(auditrecord);
                                        }
                                        // Copies the incoming image's scalar values onto the
                                        // tracked image, after its old values were serialized into
                                        // the audit.
                                        _dbContext.Entry(DocumentImageInDB).CurrentValues.SetValues(DocumentImage);
                                    }
                                }
                            }
                            else
                            {
                                // An image the input omits is deleted only when
                                // PreventChildDeletes is false. With the flag set, leaving a child
                                // out of the input means leave it alone.
                                if(entity.PreventChildDeletes == false)
                                {
                                    // The removal is only staged in the context. The audit below
                                    // serializes the removed object, which still holds its last
                                    // loaded values.
                                    _dbContext.DocumentImages.Remove(DocumentImageInDB);
                                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name) ) 
                                    {
                                        Audit auditrecord = new Audit();
                                        auditrecord.TableId = DocumentImageInDB.Id;
                                        auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name;
                                        auditrecord.Action = "Deleted";
                                        DateTime dtModifyDate = _dbContext.GetCurrentDateTime();
                                        auditrecord.CreateByUserId = _loggedinUserId;
                                        auditrecord.CreateDate = dtModifyDate;
                                        auditrecord.ModifyByUserId = _loggedinUserId;
                                        auditrecord.ModifyDate = dtModifyDate;
                                        auditrecord.OldValue = FastSerialize.SerializeObject(DocumentImageInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name, TypeAccessor.Create(DocumentImageInDB.GetType()));
                                        _dbContext.Audits.Add(auditrecord);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same staged delete and audit as above, reached here because the
                            // whole parent document is absent from the input.
                            if(entity.PreventChildDeletes == false)
                            {
                                _dbContext.DocumentImages.Remove(DocumentImageInDB);
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name) ) 
                                {
                                    Audit auditrecord = new Audit();
                                    auditrecord.TableId = DocumentImageInDB.Id;
                                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name;
                                    auditrecord.Action = "Deleted";
                                    DateTime dtModifyDate = _dbContext.GetCurrentDateTime();
                                    auditrecord.CreateByUserId = _loggedinUserId;
                                    auditrecord.CreateDate = dtModifyDate;
                                    auditrecord.ModifyByUserId = _loggedinUserId;
                                    auditrecord.ModifyDate = dtModifyDate;
                                    auditrecord.OldValue = FastSerialize.SerializeObject(DocumentImageInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImageInDB.GetType()).Name, TypeAccessor.Create(DocumentImageInDB.GetType()));
                                    _dbContext.Audits.Add(auditrecord);
                                }
                            }
                        }
                    }
                    #endregion[DocumentImage]

                    #region[Insert]
                    // Insert images added under a document that already exists. An image counts as
                    // new when its Id is not in the snapshot. For example, an unsaved image with
                    // Id 0 is inserted as long as no baseline image has Id 0.
                    if (Document != null)
                    {
                        foreach (var DocumentImage in Document.DocumentImages)
                        {
                            if (!existingDocumentImages.Any(i => i.Id == DocumentImage.Id))
                            {
                                DocumentImage.ModifyByUserId = _loggedinUserId;
                                DocumentImage.ModifyDate = dtNow;
                                // New objects get both creation stamps fresh, overwriting any
                                // CreateDate or CreateByUserId they carried in.
                                DocumentImage.CreateDate = (DateTime)DocumentImage.ModifyDate;
                                DocumentImage.CreateByUserId = (long)DocumentImage.ModifyByUserId;
                                DocumentImage.Dirty = false;
                                // Adding the image to the tracked document's collection is what
                                // makes the context insert it.
                                DocumentInDB.DocumentImages.Add(DocumentImage);
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImage.GetType()).Name))
                                {
                                    Audit auditrecord = new Audit();
                                    // The audit keeps a reference to the object in NeedToSave and
                                    // is queued in NeedToSaveAudits rather than Audits. TableId is
                                    // read now, before the object has been saved.
                                    auditrecord.NeedToSave = DocumentImage;
                                    auditrecord.TableId = DocumentImage.Id;
                                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name;
                                    auditrecord.Action = "Added";
                                    auditrecord.CreateByUserId = _loggedinUserId;
                                    auditrecord.CreateDate = dtNow;
                                    auditrecord.ModifyByUserId = _loggedinUserId;
                                    auditrecord.ModifyDate = dtNow;
                                    auditrecord.NewValue = FastSerialize.SerializeObject(DocumentImage, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name, TypeAccessor.Create(DocumentImage.GetType()));
                                    _dbContext.NeedToSaveAudits.Add(auditrecord);
                                }
                            }
                        }
                    }
                    #endregion[Insert]

                    // The document's own update runs after its images. It follows the juror's
                    // pattern: dirty test, stamps, back-fill, then audit before the copy.
                    if (Document != null)
                    {
                        if (((Document.ReallyDirty == null && Document.Dirty == true) || (Document.ReallyDirty != null && Document.ReallyDirty == true)))
                        {
                            {
                                Document.ModifyByUserId = _loggedinUserId;
                                Document.ModifyDate = dtNow;
                                if (Document.CreateDate == DateTime.MinValue)
                                {
                                    Document.CreateDate = (DateTime)Document.ModifyDate;
                                }

                                if (Document.CreateByUserId == 0)
                                {
                                    Document.CreateByUserId = (long)Document.ModifyByUserId;
                                }
                                Document.Dirty = false;
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(Document.GetType()).Name) ) 
                                {
                                    Audit auditrecord = new Audit();
                                    auditrecord.TableId = Document.Id;
                                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Document.GetType()).Name;
                                    auditrecord.Action = "Modified";
                                    auditrecord.CreateByUserId = _loggedinUserId;
                                    auditrecord.CreateDate = dtNow;
                                    auditrecord.ModifyByUserId = _loggedinUserId;
                                    auditrecord.ModifyDate = dtNow;
                                    auditrecord.NewValue = FastSerialize.SerializeObject(Document, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Document.GetType()).Name, TypeAccessor.Create(Document.GetType()));
                                    auditrecord.OldValue = FastSerialize.SerializeObject(DocumentInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentInDB.GetType()).Name, TypeAccessor.Create(DocumentInDB.GetType()));
                                    _dbContext.Audits.Add(auditrecord);
                                }
                                // Scalar values only; image changes for this document were already
                                // applied in the loop above.
                                _dbContext.Entry(DocumentInDB).CurrentValues.SetValues(Document);
                            }
                        }
                    }
                    else
                    {
                        // A document missing from the input is removed after its images were
                        // removed in the loop above, unless deletes are prevented.
                        if(entity.PreventChildDeletes == false)
                        {
                            _dbContext.Documents.Remove(DocumentInDB);
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentInDB.GetType()).Name) ) 
                            {
                                Audit auditrecord = new Audit();
                                auditrecord.TableId = DocumentInDB.Id;
                                auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentInDB.GetType()).Name;
                                auditrecord.Action = "Deleted";
                                auditrecord.CreateByUserId = _loggedinUserId;
                                auditrecord.CreateDate = dtNow;
                                auditrecord.ModifyByUserId = _loggedinUserId;
                                auditrecord.ModifyDate = dtNow;
                                auditrecord.OldValue = FastSerialize.SerializeObject(DocumentInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentInDB.GetType()).Name, TypeAccessor.Create(DocumentInDB.GetType()));
                                _dbContext.Audits.Add(auditrecord);
                            }
                        }
                    }
                }

                #region[Insert]
                // Second pass over the input: documents whose Id is not in the pre-call snapshot
                // are new. Every image under a new document is then treated as new, with no Id
                // check.
                foreach (var Document in entity.Documents)
                {
                    if (!existingDocuments.Any(i => i.Id == Document.Id))
                    {
                        Document.ModifyByUserId = _loggedinUserId;
                        Document.ModifyDate = dtNow;
                        Document.CreateDate = (DateTime)Document.ModifyDate;
                        Document.CreateByUserId = (long)Document.ModifyByUserId;
                        Document.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(Document.GetType()).Name))
                        {
                            Audit auditrecord = new Audit();
                            auditrecord.NeedToSave = Document;
                            auditrecord.TableId = Document.Id;
                            auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Document.GetType()).Name;
                            auditrecord.Action = "Added";
                            auditrecord.CreateByUserId = _loggedinUserId;
                            auditrecord.CreateDate = dtNow;
                            auditrecord.ModifyByUserId = _loggedinUserId;
                            auditrecord.ModifyDate = dtNow;
                            auditrecord.NewValue = FastSerialize.SerializeObject(Document, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Document.GetType()).Name, TypeAccessor.Create(Document.GetType()));
                            _dbContext.NeedToSaveAudits.Add(auditrecord);
                        }
                        // The images are only stamped and audited here. Adding the document below
                        // brings its DocumentImages collection into the context with it.
                        foreach (var DocumentImage in Document.DocumentImages)
                        {
                                DocumentImage.ModifyByUserId = _loggedinUserId;
                                DocumentImage.ModifyDate = dtNow;
                                DocumentImage.CreateDate = (DateTime)DocumentImage.ModifyDate;
                                DocumentImage.CreateByUserId = (long)DocumentImage.ModifyByUserId;
                                DocumentImage.Dirty = false;
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImage.GetType()).Name))
                                {
                                    Audit auditrecord = new Audit();
                                    auditrecord.NeedToSave = DocumentImage;
                                    auditrecord.TableId = DocumentImage.Id;
                                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name;
                                    auditrecord.Action = "Added";
                                    auditrecord.CreateByUserId = _loggedinUserId;
                                    auditrecord.CreateDate = dtNow;
                                    auditrecord.ModifyByUserId = _loggedinUserId;
                                    auditrecord.ModifyDate = dtNow;
                                    auditrecord.NewValue = FastSerialize.SerializeObject(DocumentImage, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name, TypeAccessor.Create(DocumentImage.GetType()));
                                    _dbContext.NeedToSaveAudits.Add(auditrecord);
                                }
                        }
                        // Adding the document to the tracked juror's collection stages it, along
                        // with its images, as new.
                        DBEntity.Documents.Add(Document); 
                    }
                }
                #endregion[Insert]
            }
            #endregion[Document]

            #region[History]
            // Histories follow the document pattern at one level: dirty matches are updated,
            // absent ones are deleted unless PreventChildDeletes is set, and Ids not in the
            // snapshot are inserted. SkipSaveHistories skips all three steps.
            if(entity.SkipSaveHistories == false)
            {
                // The snapshot is taken before removals and inserts change the live collection,
                // and it defines which Ids count as existing.
                List<History> existingHistories = DBEntity.Histories.ToList();
                foreach (var HistoryInDB in existingHistories)
                {
                    // SingleOrDefault throws if two incoming histories share this Id.
                    History History = entity.Histories.SingleOrDefault(i => i.Id == HistoryInDB.Id); //Use SingleOrDefault with ID!!!
                    if (History != null)
                    {
                        if (((History.ReallyDirty == null && History.Dirty == true) || (History.ReallyDirty != null && History.ReallyDirty == true)))
                        {
                            {
                                History.ModifyByUserId = _loggedinUserId;
                                History.ModifyDate = dtNow;
                                if (History.CreateDate == DateTime.MinValue)
                                {
                                    History.CreateDate = (DateTime)History.ModifyDate;
                                }

                                if (History.CreateByUserId == 0)
                                {
                                    History.CreateByUserId = (long)History.ModifyByUserId;
                                }
                                History.Dirty = false;
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(History.GetType()).Name) ) 
                                {
                                    Audit auditrecord = new Audit();
                                    auditrecord.TableId = History.Id;
                                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(History.GetType()).Name;
                                    auditrecord.Action = "Modified";
                                    auditrecord.CreateByUserId = _loggedinUserId;
                                    auditrecord.CreateDate = dtNow;
                                    auditrecord.ModifyByUserId = _loggedinUserId;
                                    auditrecord.ModifyDate = dtNow;
                                    auditrecord.NewValue = FastSerialize.SerializeObject(History, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(History.GetType()).Name, TypeAccessor.Create(History.GetType()));
                                    auditrecord.OldValue = FastSerialize.SerializeObject(HistoryInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(HistoryInDB.GetType()).Name, TypeAccessor.Create(HistoryInDB.GetType()));
                                    _dbContext.Audits.Add(auditrecord);
                                }
                                // Audit first, then copy, so OldValue holds the tracked values
                                // from before this update.
                                _dbContext.Entry(HistoryInDB).CurrentValues.SetValues(History);
                            }
                        }
                    }
                    else
                    {
                        // A history omitted from the input is removed only when child deletes are
                        // allowed.
                        if(entity.PreventChildDeletes == false)
                        {
                            _dbContext.Histories.Remove(HistoryInDB);
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(HistoryInDB.GetType()).Name) ) 
                            {
                                Audit auditrecord = new Audit();
                                auditrecord.TableId = HistoryInDB.Id;
                                auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(HistoryInDB.GetType()).Name;
                                auditrecord.Action = "Deleted";
                                auditrecord.CreateByUserId = _loggedinUserId;
                                auditrecord.CreateDate = dtNow;
                                auditrecord.ModifyByUserId = _loggedinUserId;
                                auditrecord.ModifyDate = dtNow;
                                auditrecord.OldValue = FastSerialize.SerializeObject(HistoryInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(HistoryInDB.GetType()).Name, TypeAccessor.Create(HistoryInDB.GetType()));
                                _dbContext.Audits.Add(auditrecord);
                            }
                        }
                    }
                }

                #region[Insert]
                foreach (var History in entity.Histories)
                {
                    // Example: baseline Ids {5, 7} and input Ids {5, 0}. Then 5 is updated if
                    // dirty, 7 is removed unless deletes are prevented, and 0 is inserted here.
                    if (!existingHistories.Any(i => i.Id == History.Id))
                    {
                        History.ModifyByUserId = _loggedinUserId;
                        History.ModifyDate = dtNow;
                        History.CreateDate = (DateTime)History.ModifyDate;
                        History.CreateByUserId = (long)History.ModifyByUserId;
                        History.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(History.GetType()).Name))
                        {
                            Audit auditrecord = new Audit();
                            auditrecord.NeedToSave = History;
                            auditrecord.TableId = History.Id;
                            auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(History.GetType()).Name;
                            auditrecord.Action = "Added";
                            auditrecord.CreateByUserId = _loggedinUserId;
                            auditrecord.CreateDate = dtNow;
                            auditrecord.ModifyByUserId = _loggedinUserId;
                            auditrecord.ModifyDate = dtNow;
                            auditrecord.NewValue = FastSerialize.SerializeObject(History, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(History.GetType()).Name, TypeAccessor.Create(History.GetType()));
                            _dbContext.NeedToSaveAudits.Add(auditrecord);
                        }
                        // Adding to the tracked juror's collection makes the context insert this
                        // history.
                        DBEntity.Histories.Add(History); 
                    }
                }
                #endregion[Insert]
            }
            #endregion[History]

            #region[Note]
            // Notes are handled exactly like histories, and SkipSaveNotes leaves them untouched.
            if(entity.SkipSaveNotes == false)
            {
                // The snapshot guards against the removals and inserts below changing the live
                // collection, and it defines which Ids count as existing.
                List<Note> existingNotes = DBEntity.Notes.ToList();
                foreach (var NoteInDB in existingNotes)
                {
                    // Duplicate incoming note Ids make SingleOrDefault throw.
                    Note Note = entity.Notes.SingleOrDefault(i => i.Id == NoteInDB.Id); //Use SingleOrDefault with ID!!!
                    if (Note != null)
                    {
                        if (((Note.ReallyDirty == null && Note.Dirty == true) || (Note.ReallyDirty != null && Note.ReallyDirty == true)))
                        {
                            {
                                Note.ModifyByUserId = _loggedinUserId;
                                Note.ModifyDate = dtNow;
                                if (Note.CreateDate == DateTime.MinValue)
                                {
                                    Note.CreateDate = (DateTime)Note.ModifyDate;
                                }

                                if (Note.CreateByUserId == 0)
                                {
                                    Note.CreateByUserId = (long)Note.ModifyByUserId;
                                }
                                Note.Dirty = false;
                                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(Note.GetType()).Name) ) 
                                {
                                    Audit auditrecord = new Audit();
                                    auditrecord.TableId = Note.Id;
                                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Note.GetType()).Name;
                                    auditrecord.Action = "Modified";
                                    auditrecord.CreateByUserId = _loggedinUserId;
                                    auditrecord.CreateDate = dtNow;
                                    auditrecord.ModifyByUserId = _loggedinUserId;
                                    auditrecord.ModifyDate = dtNow;
                                    auditrecord.NewValue = FastSerialize.SerializeObject(Note, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Note.GetType()).Name, TypeAccessor.Create(Note.GetType()));
                                    auditrecord.OldValue = FastSerialize.SerializeObject(NoteInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(NoteInDB.GetType()).Name, TypeAccessor.Create(NoteInDB.GetType()));
                                    _dbContext.Audits.Add(auditrecord);
                                }
                                // Copies the note's scalar values only after its old state was
                                // serialized above.
                                _dbContext.Entry(NoteInDB).CurrentValues.SetValues(Note);
                            }
                        }
                    }
                    else
                    {
                        // With PreventChildDeletes set, a note missing from the input stays in the
                        // database.
                        if(entity.PreventChildDeletes == false)
                        {
                            _dbContext.Notes.Remove(NoteInDB);
                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(NoteInDB.GetType()).Name) ) 
                            {
                                Audit auditrecord = new Audit();
                                auditrecord.TableId = NoteInDB.Id;
                                auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(NoteInDB.GetType()).Name;
                                auditrecord.Action = "Deleted";
                                auditrecord.CreateByUserId = _loggedinUserId;
                                auditrecord.CreateDate = dtNow;
                                auditrecord.ModifyByUserId = _loggedinUserId;
                                auditrecord.ModifyDate = dtNow;
                                auditrecord.OldValue = FastSerialize.SerializeObject(NoteInDB, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(NoteInDB.GetType()).Name, TypeAccessor.Create(NoteInDB.GetType()));
                                _dbContext.Audits.Add(auditrecord);
                            }
                        }
                    }
                }

                #region[Insert]
                foreach (var Note in entity.Notes)
                {
                    // A note is new when its Id is absent from the pre-call snapshot. It is
                    // stamped fresh and added to DBEntity.Notes.
                    if (!existingNotes.Any(i => i.Id == Note.Id))
                    {
                        Note.ModifyByUserId = _loggedinUserId;
                        Note.ModifyDate = dtNow;
                        Note.CreateDate = (DateTime)Note.ModifyDate;
                        Note.CreateByUserId = (long)Note.ModifyByUserId;
                        Note.Dirty = false;
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(Note.GetType()).Name))
                        {
                            Audit auditrecord = new Audit();
                            auditrecord.NeedToSave = Note;
                            auditrecord.TableId = Note.Id;
                            auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Note.GetType()).Name;
                            auditrecord.Action = "Added";
                            auditrecord.CreateByUserId = _loggedinUserId;
                            auditrecord.CreateDate = dtNow;
                            auditrecord.ModifyByUserId = _loggedinUserId;
                            auditrecord.ModifyDate = dtNow;
                            auditrecord.NewValue = FastSerialize.SerializeObject(Note, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Note.GetType()).Name, TypeAccessor.Create(Note.GetType()));
                            _dbContext.NeedToSaveAudits.Add(auditrecord);
                        }
                        DBEntity.Notes.Add(Note); 
                    }
                }
                #endregion[Insert]
            }
            #endregion[Note]

        }

        /// <summary>
        /// Reloads the juror by Id with its full graph and removes that tracked instance. A
        /// detached or stale input object therefore works as long as its Id exists, and First
        /// throws if it does not. Only the juror gets a Deleted audit, and its OldValue is
        /// serialized from the passed-in entity rather than the loaded one.
        /// </summary>
        public void Delete(Jury.Domain.Entities.Juror entity)
        {
            // The Includes bring every child collection into the context along with the juror
            // before it is removed.
            Jury.Domain.Entities.Juror QuickDelete = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").First(t => t.Id == entity.Id);
            _dbContext.Jurors.Remove(QuickDelete);
            #region[Audit]
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) ) 
            {
                Audit auditrecord = new Audit();
                auditrecord.TableId = entity.Id;
                auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name;
                auditrecord.Action = "Deleted";
                // The deletion audit reads the clock directly, since this method takes no shared
                // timestamp.
                DateTime dtModifyDate = _dbContext.GetCurrentDateTime();
                auditrecord.CreateByUserId = _loggedinUserId;
                auditrecord.CreateDate = dtModifyDate;
                auditrecord.ModifyByUserId = _loggedinUserId;
                auditrecord.ModifyDate = dtModifyDate;
                auditrecord.OldValue = FastSerialize.SerializeObject(entity, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(auditrecord);
            }
            #endregion[Audit]
        }

        /// <summary>
        /// Stages a new juror with its entire graph. Every object is stamped with the current user
        /// and one shared timestamp, and an Added audit is queued in NeedToSaveAudits for each
        /// object whose table is audited. Skip flags and PreventChildDeletes play no part here, and
        /// unlike Modify, any existing creation stamps are overwritten.
        /// </summary>
        public void Add(Jury.Domain.Entities.Juror entity)
        {
            DateTime dtNow = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = dtNow;
            entity.ModifyByUserId = _loggedinUserId;
            // ModifyDate copies CreateDate, so both stamps are equal on a new juror.
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            // Children are stamped and audited before the juror joins the context. Adding the
            // juror afterwards brings the whole graph in.
            foreach (var Document in entity.Documents)
            {
                Document.ModifyByUserId = _loggedinUserId;
                Document.ModifyDate = dtNow;
                Document.CreateDate = (DateTime)Document.ModifyDate;
                Document.CreateByUserId = (long)Document.ModifyByUserId;
                Document.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(Document.GetType()).Name))
                {
                    Audit auditrecord = new Audit();
                    auditrecord.NeedToSave = Document;
                    auditrecord.TableId = Document.Id;
                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Document.GetType()).Name;
                    auditrecord.Action = "Added";
                    auditrecord.CreateByUserId = _loggedinUserId;
                    auditrecord.CreateDate = dtNow;
                    auditrecord.ModifyByUserId = _loggedinUserId;
                    auditrecord.ModifyDate = dtNow;
                    auditrecord.NewValue = FastSerialize.SerializeObject(Document, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Document.GetType()).Name, TypeAccessor.Create(Document.GetType()));
                    _dbContext.NeedToSaveAudits.Add(auditrecord);
                }
                // Each image of each document is stamped and, if its table is audited, gets its
                // own Added audit.
                foreach (var DocumentImage in Document.DocumentImages)
                {
                    DocumentImage.ModifyByUserId = _loggedinUserId;
                    DocumentImage.ModifyDate = dtNow;
                    DocumentImage.CreateDate = (DateTime)DocumentImage.ModifyDate;
                    DocumentImage.CreateByUserId = (long)DocumentImage.ModifyByUserId;
                    DocumentImage.Dirty = false;
                    if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(DocumentImage.GetType()).Name))
                    {
                        Audit auditrecord = new Audit();
                        auditrecord.NeedToSave = DocumentImage;
                        auditrecord.TableId = DocumentImage.Id;
                        auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name;
                        auditrecord.Action = "Added";
                        auditrecord.CreateByUserId = _loggedinUserId;
                        auditrecord.CreateDate = dtNow;
                        auditrecord.ModifyByUserId = _loggedinUserId;
                        auditrecord.ModifyDate = dtNow;
                        auditrecord.NewValue = FastSerialize.SerializeObject(DocumentImage, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(DocumentImage.GetType()).Name, TypeAccessor.Create(DocumentImage.GetType()));
                        _dbContext.NeedToSaveAudits.Add(auditrecord);
                    }
                }
            }

            // Histories get the same stamping and audit as documents.
            foreach (var History in entity.Histories)
            {
                History.ModifyByUserId = _loggedinUserId;
                History.ModifyDate = dtNow;
                History.CreateDate = (DateTime)History.ModifyDate;
                History.CreateByUserId = (long)History.ModifyByUserId;
                History.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(History.GetType()).Name))
                {
                    Audit auditrecord = new Audit();
                    auditrecord.NeedToSave = History;
                    auditrecord.TableId = History.Id;
                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(History.GetType()).Name;
                    auditrecord.Action = "Added";
                    auditrecord.CreateByUserId = _loggedinUserId;
                    auditrecord.CreateDate = dtNow;
                    auditrecord.ModifyByUserId = _loggedinUserId;
                    auditrecord.ModifyDate = dtNow;
                    auditrecord.NewValue = FastSerialize.SerializeObject(History, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(History.GetType()).Name, TypeAccessor.Create(History.GetType()));
                    _dbContext.NeedToSaveAudits.Add(auditrecord);
                }
            }
            // Notes get the same stamping and audit as documents.
            foreach (var Note in entity.Notes)
            {
                Note.ModifyByUserId = _loggedinUserId;
                Note.ModifyDate = dtNow;
                Note.CreateDate = (DateTime)Note.ModifyDate;
                Note.CreateByUserId = (long)Note.ModifyByUserId;
                Note.Dirty = false;
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(Note.GetType()).Name))
                {
                    Audit auditrecord = new Audit();
                    auditrecord.NeedToSave = Note;
                    auditrecord.TableId = Note.Id;
                    auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Note.GetType()).Name;
                    auditrecord.Action = "Added";
                    auditrecord.CreateByUserId = _loggedinUserId;
                    auditrecord.CreateDate = dtNow;
                    auditrecord.ModifyByUserId = _loggedinUserId;
                    auditrecord.ModifyDate = dtNow;
                    auditrecord.NewValue = FastSerialize.SerializeObject(Note, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(Note.GetType()).Name, TypeAccessor.Create(Note.GetType()));
                    _dbContext.NeedToSaveAudits.Add(auditrecord);
                }
            }
            // Adding the root stages every reachable document, image, history and note as new, so
            // the children need no separate Add calls.
            _dbContext.Jurors.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name) ) 
            {
                Audit auditrecord = new Audit();
                // The juror's own Added audit is queued last, after it has joined the context, and
                // keeps a reference to it in NeedToSave.
                auditrecord.NeedToSave = entity;
                auditrecord.TableId = entity.Id;
                auditrecord.TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name;
                auditrecord.Action = "Added";
                auditrecord.CreateByUserId = _loggedinUserId;
                auditrecord.CreateDate = dtNow;
                auditrecord.ModifyByUserId = _loggedinUserId;
                auditrecord.ModifyDate = dtNow;
                auditrecord.NewValue = FastSerialize.SerializeObject(entity, System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(auditrecord);
            }
        }

        /// <summary>
        /// Loads one juror with its full graph, or returns null when no row has this Id. Dirty is
        /// cleared on every loaded object so a later Modify sees no edits, and UpdateDBCopy is
        /// called last so it runs on the cleared graph.
        /// </summary>
        public Jury.Domain.Entities.Juror ById(long Id)
        {
            // FirstOrDefault rather than First, so a missing Id yields null instead of an
            // exception.
            Jury.Domain.Entities.Juror dbEntity = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").FirstOrDefault(t => t.Id == Id);
            if (dbEntity != null)
            {
                dbEntity.Dirty = false;
                #region[Document]
                foreach(var dbDocument in dbEntity.Documents)
                {
                   dbDocument.Dirty = false; 
                   #region[DocumentImage]
                   foreach(var dbDocumentImage in dbDocument.DocumentImages)
                   {
                      dbDocumentImage.Dirty = false; 
                   }
                   #endregion[DocumentImage]
                }
                #endregion[Document]
                #region[History]
                foreach(var dbHistory in dbEntity.Histories)
                {
                   dbHistory.Dirty = false; 
                }
                #endregion[History]
                #region[Note]
                foreach(var dbNote in dbEntity.Notes)
                {
                   dbNote.Dirty = false; 
                }
                #endregion[Note]
                dbEntity.UpdateDBCopy();
            }

            return dbEntity;
        }

        /// <summary>
        /// Reads the juror through ById inside a ReadUncommitted transaction. That isolation level
        /// lets the query see rows other transactions have not yet committed, and not wait on their
        /// locks.
        /// </summary>
        public Jury.Domain.Entities.Juror ByIdWithNoLock(long id)
        {
            var trans = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
                var JurorDbQuery = ById(id);
                return JurorDbQuery;
            }
            catch (Exception)
            {
                // On failure the transaction is rolled back, and the original exception is
                // rethrown with its stack trace intact.
                _dbContext.RollBackTransaction(trans);
                throw;
            }
            finally
            {
                // On the normal path this runs after ById has returned, ending the transaction
                // before the caller receives the juror.
                _dbContext.CommitTransaction(trans);
            }
            
        }

    }
}
