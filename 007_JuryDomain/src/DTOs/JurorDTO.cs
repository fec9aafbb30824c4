/*
 * Carries one juror record as a set of plain properties, together with the juror's documents (each
 * with its images), history entries and notes. It can be built from the Entities.Juror graph,
 * turned back into one, and written to or read from XML. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO walk the same three child lists in the same order, copying field by
 * field, so a field added to one direction needs the matching line in the other. The XML methods
 * pass the whole object, nested lists included, to the shared Serializer. LoadXMLFromFile reads
 * text and hands it to LoadXML, and SaveToXML renders through ToXML before it touches the file
 * system.
 */
using System;
using System.Collections.Generic;

namespace Jury.Domain.DTOs
{
    public class JurorDTO
    {
        #region Constructor
        /// <summary>
        /// Creates the three child lists empty, so the mapping loops can Add to them directly and a
        /// juror with no children still has empty lists rather than null. Example: a new JurorDTO
        /// has Documents.Count == 0, and its non-nullable Id, CreateByUserId and CreateDate hold 0,
        /// 0 and DateTime.MinValue until they are set.
        /// </summary>
        public JurorDTO()
        {
            Documents = new List<DocumentDTO>();
            Histories = new List<HistoryDTO>();
            Notes = new List<NoteDTO>();
        }
        #endregion
        #region Properties
        public long Id { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Nullable dates and flags such as DOB, Active and ExcusePermanently pass through both
        /// mappings as they are; null is never replaced with a default.
        /// </summary>
        public DateTime? DOB { get; set; }
        public string Race { get; set; }
        public string Gender { get; set; }
        public string DLNumber { get; set; }
        public string SSN { get; set; }
        public long? JurorStatusId { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are the only audit fields that cannot be null, while
        /// ModifyByUserId and ModifyDate are nullable.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public bool? Active { get; set; }
        public DateTime? DateLastSummoned { get; set; }
        public DateTime? DateLastServed { get; set; }
        public DateTime? ReScheduleDate { get; set; }
        public bool? ExcusePermanently { get; set; }
        public string Phone { get; set; }
        public string TextingNumber { get; set; }
        public string Email { get; set; }
        public string VoterCrossRefNum { get; set; }
        public string DataSource { get; set; }
        public string LoadStatus { get; set; }
        public DateTime? ExcuseStartDate { get; set; }
        public DateTime? ExcuseEndDate { get; set; }
        /// <summary>
        /// DateRanges is held as a plain string; nothing in this class parses or checks it.
        /// </summary>
        public string DateRanges { get; set; }
        public int? NotificationLevel { get; set; }
        public string District { get; set; }
        public DateTime? NCOAUpdateDate { get; set; }
        public long? SequencePosition { get; set; }
        public DateTime? DOD { get; set; }
        public string WorkPhone { get; set; }
        public int? PhoneNumberType { get; set; }
        public string Occupation { get; set; }
        public string IdentifiesAsHispanic { get; set; }
        public string ResidentialAddress1 { get; set; }
        public string ResidentialAddress2 { get; set; }
        public string ResidentialCity { get; set; }
        public string ResidentialState { get; set; }
        public string ResidentialZip { get; set; }

        /// <summary>
        /// The child lists have setters, so a caller can replace them. If one is set to null,
        /// GetDomainEntityFromDTO throws when it iterates that list.
        /// </summary>
        public List<DocumentDTO> Documents { get; set; }
        public List<HistoryDTO> Histories { get; set; }
        public List<NoteDTO> Notes { get; set; }
        #endregion

        /// <summary>
        /// Builds a new DTO from an entity: first every scalar property, then one DTO for each
        /// document (with its images), each history entry and each note, appended in the entity's
        /// enumeration order. item must be non-null, and so must its Documents, Histories and Notes
        /// and each document's DocumentImages, or the foreach throws NullReferenceException.
        /// Example: a juror with two documents holding three and one images, one history entry and
        /// no notes yields Documents.Count 2, image counts 3 and 1, Histories.Count 1 and an empty
        /// Notes list.
        /// </summary>
        public static JurorDTO GetDTOFromDomainEntity(Entities.Juror item)
        {
            JurorDTO dto = new JurorDTO();

            dto.Id = item.Id;
            dto.FirstName = item.FirstName;
            dto.MiddleName = item.MiddleName;
            dto.LastName = item.LastName;
            dto.Suffix = item.Suffix;
            dto.Address1 = item.Address1;
            dto.Address2 = item.Address2;
            dto.City = item.City;
            dto.State = item.State;
            dto.Zip = item.Zip;
            dto.DOB = item.DOB;
            dto.Race = item.Race;
            dto.Gender = item.Gender;
            dto.DLNumber = item.DLNumber;
            dto.SSN = item.SSN;
            dto.JurorStatusId = item.JurorStatusId;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Active = item.Active;
            dto.DateLastSummoned = item.DateLastSummoned;
            dto.DateLastServed = item.DateLastServed;
            dto.ReScheduleDate = item.ReScheduleDate;
            dto.ExcusePermanently = item.ExcusePermanently;
            dto.Phone = item.Phone;
            dto.TextingNumber = item.TextingNumber;
            dto.Email = item.Email;
            dto.VoterCrossRefNum = item.VoterCrossRefNum;
            dto.DataSource = item.DataSource;
            dto.LoadStatus = item.LoadStatus;
            dto.ExcuseStartDate = item.ExcuseStartDate;
            dto.ExcuseEndDate = item.ExcuseEndDate;
            dto.DateRanges = item.DateRanges;
            dto.NotificationLevel = item.NotificationLevel;
            dto.District = item.District;
            dto.NCOAUpdateDate = item.NCOAUpdateDate;
            dto.SequencePosition = item.SequencePosition;
            dto.DOD = item.DOD;
            dto.WorkPhone = item.WorkPhone;
            dto.PhoneNumberType = item.PhoneNumberType;
            dto.Occupation = item.Occupation;
            dto.IdentifiesAsHispanic = item.IdentifiesAsHispanic;
            dto.ResidentialAddress1 = item.ResidentialAddress1;
            dto.ResidentialAddress2 = item.ResidentialAddress2;
            dto.ResidentialCity = item.ResidentialCity;
            dto.ResidentialState = item.ResidentialState;
            dto.ResidentialZip = item.ResidentialZip;

            // Each Entities.Document becomes a new DocumentDTO. The DTO never holds the entity
            // objects themselves, only values assigned from them.
            foreach (Entities.Document document in item.Documents)
            {
                DocumentDTO dtod = new DocumentDTO();
                dtod.Id = document.Id;
                dtod.JurorId = document.JurorId;
                dtod.Description = document.Description;
                dtod.Sequence = document.Sequence;
                dtod.CreateByUserId = document.CreateByUserId;
                dtod.CreateDate = document.CreateDate;
                dtod.ModifyByUserId = document.ModifyByUserId;
                dtod.ModifyDate = document.ModifyDate;
                dtod.PoolJurorId = document.PoolJurorId;
                dtod.DocumentTypeId = document.DocumentTypeId;
                dtod.PaymentBatchId = document.PaymentBatchId;

                // The document DTO is added before its images are filled in. Because the list
                // holds a reference to dtod, images added below still appear on the entry in
                // dto.Documents.
                dto.Documents.Add(dtod);

                // Relies on DocumentDTO providing a non-null DocumentImages list, since images are
                // appended to it without a check.
                foreach (Entities.DocumentImage documentImage in document.DocumentImages)
                {
                    DocumentImageDTO dtoi = new DocumentImageDTO();
                    dtoi.Id = documentImage.Id;
                    dtoi.DocumentId = documentImage.DocumentId;
                    dtoi.ImageType = documentImage.ImageType;
                    dtoi.ImageSequence = documentImage.ImageSequence;
                    dtoi.ImageShare = documentImage.ImageShare;
                    dtoi.ImagePath = documentImage.ImagePath;
                    dtoi.ImageExtension = documentImage.ImageExtension;
                    dtoi.ImageBytes = documentImage.ImageBytes;
                    dtoi.Security = documentImage.Security;
                    dtoi.HideFromWeb = documentImage.HideFromWeb;
                    dtoi.Deleted = documentImage.Deleted;
                    dtoi.CreateByUserId = documentImage.CreateByUserId;
                    dtoi.CreateDate = documentImage.CreateDate;
                    dtoi.ModifyByUserId = documentImage.ModifyByUserId;
                    dtoi.ModifyDate = documentImage.ModifyDate;

                    dtod.DocumentImages.Add(dtoi);
                }
            }

            // Histories are copied field by field with no sorting by ActivityDate, so the DTO
            // keeps the entity collection's order.
            foreach (Entities.History history in item.Histories)
            {
                HistoryDTO dtoh = new HistoryDTO();
                dtoh.Id = history.Id;
                dtoh.JurorId = history.JurorId;
                dtoh.ActivityDate = history.ActivityDate;
                dtoh.Description = history.Description;
                dtoh.CreateByUserId = history.CreateByUserId;
                dtoh.CreateDate = history.CreateDate;
                dtoh.ModifyByUserId = history.ModifyByUserId;
                dtoh.ModifyDate = history.ModifyDate;
                // history.Notes is a member of the history entry itself and is separate from the
                // juror-level Notes list handled below.
                dtoh.Notes = history.Notes;
                dtoh.ActivityUserId = history.ActivityUserId;
                dtoh.PoolJurorId = history.PoolJurorId;
                dtoh.PaymentBatchId = history.PaymentBatchId;
                dtoh.JurorStatusId = history.JurorStatusId;

                dto.Histories.Add(dtoh);
            }

            // Excuse, postponement and lock fields on each note (ExcuseQueue, ExcuseStatus,
            // LockDate, LockByUserId, PostponeDate) are copied straight across; no status is
            // interpreted here.
            foreach (Entities.Note note in item.Notes)
            {
                NoteDTO dton = new NoteDTO();
                dton.Id = note.Id;
                dton.JurorId = note.JurorId;
                dton.NoteDate = note.NoteDate;
                dton.Description = note.Description;
                dton.CreateByUserId = note.CreateByUserId;
                dton.CreateDate = note.CreateDate;
                dton.ModifyByUserId = note.ModifyByUserId;
                dton.ModifyDate = note.ModifyDate;
                dton.PoolJurorId = note.PoolJurorId;
                dton.ExcuseQueue = note.ExcuseQueue;
                dton.ExcuseStatus = note.ExcuseStatus;
                dton.LockDate = note.LockDate;
                dton.LockByUserId = note.LockByUserId;
                dton.PaymentBatchId = note.PaymentBatchId;
                dton.JurorStatusId = note.JurorStatusId;
                dton.PostponeDate = note.PostponeDate;
                dton.ExcusePermanent = note.ExcusePermanent;
                dton.ExcuseSource = note.ExcuseSource;
                dton.Comment = note.Comment;

                dto.Notes.Add(dton);
            }

            // The returned DTO is a new object, so later edits to its scalar properties do not
            // change item's.
            return dto;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity: builds a new Entities.Juror with every DTO property,
        /// then new Document, DocumentImage, History and Note entities in list order. Ids,
        /// including the children's JurorId and DocumentId links, are copied as given and not
        /// recomputed, so a child whose JurorId differs from item.Id keeps its own value. item and
        /// its three lists must be non-null.
        /// </summary>
        public static Entities.Juror GetDomainEntityFromDTO(JurorDTO item)
        {
            // The loops below Add to entity.Documents, entity.Histories and entity.Notes directly,
            // and to each new Document's DocumentImages. The new entities must therefore start
            // with those collections created, or Add throws.
            Entities.Juror entity = new Entities.Juror();
            entity.Id = item.Id;
            entity.FirstName = item.FirstName;
            entity.MiddleName = item.MiddleName;
            entity.LastName = item.LastName;
            entity.Suffix = item.Suffix;
            entity.Address1 = item.Address1;
            entity.Address2 = item.Address2;
            entity.City = item.City;
            entity.State = item.State;
            entity.Zip = item.Zip;
            entity.DOB = item.DOB;
            entity.Race = item.Race;
            entity.Gender = item.Gender;
            entity.DLNumber = item.DLNumber;
            entity.SSN = item.SSN;
            entity.JurorStatusId = item.JurorStatusId;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.Active = item.Active;
            entity.DateLastSummoned = item.DateLastSummoned;
            entity.DateLastServed = item.DateLastServed;
            entity.ReScheduleDate = item.ReScheduleDate;
            entity.ExcusePermanently = item.ExcusePermanently;
            entity.Phone = item.Phone;
            entity.TextingNumber = item.TextingNumber;
            entity.Email = item.Email;
            entity.VoterCrossRefNum = item.VoterCrossRefNum;
            entity.DataSource = item.DataSource;
            entity.LoadStatus = item.LoadStatus;
            entity.ExcuseStartDate = item.ExcuseStartDate;
            entity.ExcuseEndDate = item.ExcuseEndDate;
            entity.DateRanges = item.DateRanges;
            entity.NotificationLevel = item.NotificationLevel;
            entity.District = item.District;
            entity.NCOAUpdateDate = item.NCOAUpdateDate;
            entity.SequencePosition = item.SequencePosition;
            entity.DOD = item.DOD;
            entity.WorkPhone = item.WorkPhone;
            entity.PhoneNumberType = item.PhoneNumberType;
            entity.Occupation = item.Occupation;
            entity.IdentifiesAsHispanic = item.IdentifiesAsHispanic;
            entity.ResidentialAddress1 = item.ResidentialAddress1;
            entity.ResidentialAddress2 = item.ResidentialAddress2;
            entity.ResidentialCity = item.ResidentialCity;
            entity.ResidentialState = item.ResidentialState;
            entity.ResidentialZip = item.ResidentialZip;
            
            // Walks the DTO's documents in list order and builds a new Document for each entry.
            foreach (DocumentDTO doctDTO in item.Documents)
            {
                Entities.Document doct = new Entities.Document();
                doct.Id = doctDTO.Id;
                doct.JurorId = doctDTO.JurorId;
                doct.Description = doctDTO.Description;
                doct.Sequence = doctDTO.Sequence;
                doct.CreateByUserId = doctDTO.CreateByUserId;
                doct.CreateDate = doctDTO.CreateDate;
                doct.ModifyByUserId = doctDTO.ModifyByUserId;
                doct.ModifyDate = doctDTO.ModifyDate;
                doct.PoolJurorId = doctDTO.PoolJurorId;
                doct.DocumentTypeId = doctDTO.DocumentTypeId;
                doct.PaymentBatchId = doctDTO.PaymentBatchId;

                // Added before its images, as in the forward mapping; the images reach doct
                // through the reference held in entity.Documents.
                entity.Documents.Add(doct);

                // The images of each DocumentDTO become new DocumentImage entities attached to the
                // matching Document.
                foreach (DocumentImageDTO doctImgDTO in doctDTO.DocumentImages)
                {
                    Entities.DocumentImage doctImg = new Entities.DocumentImage();
                    doctImg.Id = doctImgDTO.Id;
                    doctImg.DocumentId = doctImgDTO.DocumentId;
                    doctImg.ImageType = doctImgDTO.ImageType;
                    doctImg.ImageSequence = doctImgDTO.ImageSequence;
                    doctImg.ImageShare = doctImgDTO.ImageShare;
                    doctImg.ImagePath = doctImgDTO.ImagePath;
                    doctImg.ImageExtension = doctImgDTO.ImageExtension;
                    doctImg.ImageBytes = doctImgDTO.ImageBytes;
                    doctImg.Security = doctImgDTO.Security;
                    doctImg.HideFromWeb = doctImgDTO.HideFromWeb;
                    doctImg.Deleted = doctImgDTO.Deleted;
                    doctImg.CreateByUserId = doctImgDTO.CreateByUserId;
                    doctImg.CreateDate = doctImgDTO.CreateDate;
                    doctImg.ModifyByUserId = doctImgDTO.ModifyByUserId;
                    doctImg.ModifyDate = doctImgDTO.ModifyDate;

                    doct.DocumentImages.Add(doctImg);
                }
            }

            foreach (HistoryDTO hist in item.Histories)
            {
                Entities.History histItem = new Entities.History();
                histItem.Id = hist.Id;
                histItem.JurorId = hist.JurorId;
                histItem.ActivityDate = hist.ActivityDate;
                histItem.Description = hist.Description;
                histItem.CreateByUserId = hist.CreateByUserId;
                histItem.CreateDate = hist.CreateDate;
                histItem.ModifyByUserId = hist.ModifyByUserId;
                histItem.ModifyDate = hist.ModifyDate;
                histItem.Notes = hist.Notes;
                histItem.ActivityUserId = hist.ActivityUserId;
                histItem.PoolJurorId = hist.PoolJurorId;
                histItem.PaymentBatchId = hist.PaymentBatchId;
                histItem.JurorStatusId = hist.JurorStatusId;

                entity.Histories.Add(histItem);
            }

            // Note entities are rebuilt from the same field set the forward mapping copies, in the
            // same order.
            foreach (NoteDTO noteDTO in item.Notes)
            {
                Entities.Note note = new Entities.Note();
                note.Id = noteDTO.Id;
                note.JurorId = noteDTO.JurorId;
                note.NoteDate = noteDTO.NoteDate;
                note.Description = noteDTO.Description;
                note.CreateByUserId = noteDTO.CreateByUserId;
                note.CreateDate = noteDTO.CreateDate;
                note.ModifyByUserId = noteDTO.ModifyByUserId;
                note.ModifyDate = noteDTO.ModifyDate;
                note.PoolJurorId = noteDTO.PoolJurorId;
                note.ExcuseQueue = noteDTO.ExcuseQueue;
                note.ExcuseStatus = noteDTO.ExcuseStatus;
                note.LockDate = noteDTO.LockDate;
                note.LockByUserId = noteDTO.LockByUserId;
                note.PaymentBatchId = noteDTO.PaymentBatchId;
                note.JurorStatusId = noteDTO.JurorStatusId;
                note.PostponeDate = noteDTO.PostponeDate;
                note.ExcusePermanent = noteDTO.ExcusePermanent;
                note.ExcuseSource = noteDTO.ExcuseSource;
                note.Comment = noteDTO.Comment;

                entity.Notes.Add(note);
            }

            return entity;
        }

        #region XML
        /// <summary>
        /// Serializes the whole object, child lists included, by passing the runtime type to the
        /// shared Serializer; because of GetType(), a subclass instance would be serialized as its
        /// own type.
        /// </summary>
        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the XML to a fresh temp file and then moves it to the target path, so the target
        /// path only receives a fully written file. An existing target file is deleted first, so
        /// a new save replaces it. The temp file is deleted whether or not the move succeeds.
        /// After a successful move, Delete on the temp path finds nothing there, and
        /// File.Delete does not throw for a missing file.
        /// </summary>
        public void SaveToXML(string file)
        {
            // ToXML runs before any file is created, so a serialization failure leaves both the
            // temp folder and the target untouched.
            string xml = this.ToXML();
            // GetTempFileName creates an empty, uniquely named file in the user's temp folder and
            // returns its path; WriteAllText then overwrites that file.
            string temp = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(temp, xml);
                // File.Move without an overwrite option throws IOException when the destination
                // exists, so the old file has to be removed first.
                if (System.IO.File.Exists(file))
                    System.IO.File.Delete(file);
                System.IO.File.Move(temp, file);
            }
            finally
            {
                System.IO.File.Delete(temp);
            }
        }

        /// <summary>
        /// Parses an XML string into a new JurorDTO through the shared Serializer; the child lists
        /// come from the XML content.
        /// </summary>
        public static JurorDTO LoadXML(string xml)
        {
            var ret = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<JurorDTO>(xml);
            return ret;
        }
        /// <summary>
        /// Reads the whole file into memory with File.ReadAllText and parses it with LoadXML. A
        /// missing file makes ReadAllText throw FileNotFoundException before any parsing.
        /// </summary>
        public static JurorDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            JurorDTO ret = JurorDTO.LoadXML(xml);
            return ret;
        }
        #endregion
    }
}
