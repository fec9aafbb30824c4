/*
 * Converts document records, their images and document types between domain entities and flat data
 * objects, and writes those objects to XML text or files and reads them back. Each single-item
 * class pairs a static mapper in each direction with ToXML, SaveToXML, LoadXML and
 * LoadXMLFromFile. Each plural class wraps an Items list and sends every element through the
 * single-item mapper, keeping input order. A DocumentDTO carries its images inside it, so mapping
 * or saving one document takes all its image bytes along. All XML work goes through the shared
 * Serializer, and LoadXMLFromFile of a class is the reader that matches SaveToXML of the same
 * class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Flat copy of a document together with its images.
    /// </summary>
    public class DocumentDTO
    {
        /// <summary>
        /// Starting with an empty list lets GetDTOFromDomainEntity add images straight away, and
        /// lets callers enumerate DocumentImages without a null check unless someone later assigns
        /// null.
        /// </summary>
        public DocumentDTO()
        {
            this.DocumentImages = new List<DocumentImageDTO>();
        }

        /// <summary>
        /// Id, CreateByUserId and CreateDate are non-nullable, so an object built by the
        /// constructor alone holds 0, 0 and DateTime.MinValue there until they are set.
        /// </summary>
        public long Id { get; set; }

        public long? JurorId { get; set; }

        public string Description { get; set; }

        public int? Sequence { get; set; }

        public long CreateByUserId { get; set; }

        public DateTime CreateDate { get; set; }

        /// <summary>
        /// The Modify pair is nullable; a record that was never modified maps across as null in
        /// both directions.
        /// </summary>
        public long? ModifyByUserId { get; set; }

        public DateTime? ModifyDate { get; set; }

        public long? PoolJurorId { get; set; }

        public long? DocumentTypeId { get; set; }

        public long? PaymentBatchId { get; set; }

        /// <summary>
        /// The public setter lets a caller or deserializer replace the list, including with null,
        /// which would make the foreach in GetDomainEntityFromDTO throw.
        /// </summary>
        public List<DocumentImageDTO> DocumentImages { get; set; }


        /// <summary>
        /// Copies the scalar fields one by one, then builds a new DocumentImageDTO for each entity
        /// image in the entity's enumeration order. The image copy here repeats
        /// DocumentImageDTO.GetDTOFromDomainEntity field for field, so a field added to images must
        /// be added in both places. A null item, or a null item.DocumentImages, throws
        /// NullReferenceException.
        /// </summary>
        public static DocumentDTO GetDTOFromDomainEntity(Entities.Document item)
        {
            DocumentDTO _DTO = new DocumentDTO();
            _DTO.Id = item.Id;
            _DTO.JurorId = item.JurorId;
            _DTO.Description = item.Description;
            _DTO.Sequence = item.Sequence;
            _DTO.CreateByUserId = item.CreateByUserId;
            _DTO.CreateDate = item.CreateDate;
            _DTO.ModifyByUserId = item.ModifyByUserId;
            _DTO.ModifyDate = item.ModifyDate;
            _DTO.PoolJurorId = item.PoolJurorId;
            _DTO.DocumentTypeId = item.DocumentTypeId;
            _DTO.PaymentBatchId = item.PaymentBatchId;
            // Each image's DocumentId is copied as stored on the image, not taken from the
            // parent's Id, so any mismatch between them passes through unchanged.
            foreach (Entities.DocumentImage subItem in item.DocumentImages)
            {
                DocumentImageDTO _SubItemDTO = new DocumentImageDTO();
                _SubItemDTO.Id = subItem.Id;
                _SubItemDTO.DocumentId = subItem.DocumentId;
                _SubItemDTO.ImageType = subItem.ImageType;
                _SubItemDTO.ImageSequence = subItem.ImageSequence;
                _SubItemDTO.ImageShare = subItem.ImageShare;
                _SubItemDTO.ImagePath = subItem.ImagePath;
                _SubItemDTO.ImageExtension = subItem.ImageExtension;
                // Only the array reference is copied: the DTO and the entity share one byte array,
                // so writing into it through one is seen through the other.
                _SubItemDTO.ImageBytes = subItem.ImageBytes;
                _SubItemDTO.Security = subItem.Security;
                _SubItemDTO.HideFromWeb = subItem.HideFromWeb;
                _SubItemDTO.Deleted = subItem.Deleted;
                _SubItemDTO.CreateByUserId = subItem.CreateByUserId;
                _SubItemDTO.CreateDate = subItem.CreateDate;
                _SubItemDTO.ModifyByUserId = subItem.ModifyByUserId;
                _SubItemDTO.ModifyDate = subItem.ModifyDate;
                _DTO.DocumentImages.Add(_SubItemDTO);
            }
            return _DTO;
        }

        /// <summary>
        /// Reverses GetDTOFromDomainEntity and produces a new entity with the same scalar values
        /// and one new DocumentImage per DTO image. It adds into the DocumentImages collection of a
        /// freshly constructed entity, so that collection must exist after construction or Add
        /// throws. Id and the user and date fields are copied as they are; nothing here assigns or
        /// checks them.
        /// </summary>
        public static Entities.Document GetDomainEntityFromDTO(DocumentDTO item)
        {
            Entities.Document _Entity = new Entities.Document();
            _Entity.Id = item.Id;
            _Entity.JurorId = item.JurorId;
            _Entity.Description = item.Description;
            _Entity.Sequence = item.Sequence;
            _Entity.CreateByUserId = item.CreateByUserId;
            _Entity.CreateDate = item.CreateDate;
            _Entity.ModifyByUserId = item.ModifyByUserId;
            _Entity.ModifyDate = item.ModifyDate;
            _Entity.PoolJurorId = item.PoolJurorId;
            _Entity.DocumentTypeId = item.DocumentTypeId;
            _Entity.PaymentBatchId = item.PaymentBatchId;
            foreach (DocumentImageDTO subItem in item.DocumentImages)
            {
                DocumentImage _SubItem = new DocumentImage();
                _SubItem.Id = subItem.Id;
                _SubItem.DocumentId = subItem.DocumentId;
                _SubItem.ImageType = subItem.ImageType;
                _SubItem.ImageSequence = subItem.ImageSequence;
                _SubItem.ImageShare = subItem.ImageShare;
                _SubItem.ImagePath = subItem.ImagePath;
                _SubItem.ImageExtension = subItem.ImageExtension;
                // Same shared-array rule as the other direction: the image data itself is not
                // duplicated.
                _SubItem.ImageBytes = subItem.ImageBytes;
                _SubItem.Security = subItem.Security;
                _SubItem.HideFromWeb = subItem.HideFromWeb;
                _SubItem.Deleted = subItem.Deleted;
                _SubItem.CreateByUserId = subItem.CreateByUserId;
                _SubItem.CreateDate = subItem.CreateDate;
                _SubItem.ModifyByUserId = subItem.ModifyByUserId;
                _SubItem.ModifyDate = subItem.ModifyDate;
                _Entity.DocumentImages.Add(_SubItem);
            }
            return _Entity;
        }


        /// <summary>
        /// Hands the shared Serializer this object and its runtime type from GetType, not a fixed
        /// declared type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Serializes the whole object, including every image's ImageBytes, so the file grows with
        /// the scanned images. An existing target is replaced. Output is UTF-8 without a byte order
        /// mark.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            // GetTempFileName creates an empty, uniquely named file in the temp folder;
            // WriteAllText then overwrites it with the XML.
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            // The delete is needed because the two-argument File.Move does not overwrite. Between
            // this delete and the move no file exists at the target, so if Move fails the target
            // stays absent.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        /// <summary>
        /// Expects XML in the form ToXML writes and returns a new DocumentDTO, images included.
        /// </summary>
        public static DocumentDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file as text first, so a missing file throws FileNotFoundException
        /// before the serializer is reached.
        /// </summary>
        public static DocumentDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentDTO>(System.IO.File.ReadAllText(file));
        }
    }


    /// <summary>
    /// Wrapper around a list of DocumentDTO so that a whole set can be mapped and saved as one XML
    /// document.
    /// </summary>
    [Serializable]
    public class DocumentDTOs
    {
        public DocumentDTOs()
        {
            this.Items = new List<DocumentDTO>();
        }

        public List<DocumentDTO> Items { get; set; }

        /// <summary>
        /// Maps each entity through DocumentDTO.GetDTOFromDomainEntity in input order. For example,
        /// three entities give Items with three DTOs, each holding its own images. An empty
        /// sequence gives an empty Items list; a null sequence throws.
        /// </summary>
        public static DocumentDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.Document> Documents)
        {
            DocumentDTOs _DTOs = new DocumentDTOs();
            DocumentDTO _DTO = null;
            foreach (Entities.Document _Entity in Documents)
            {
                _DTO = DocumentDTO.GetDTOFromDomainEntity(_Entity);
                _DTOs.Items.Add(_DTO);
            }

            return _DTOs;
        }

        /// <summary>
        /// Maps each element of Items back to an entity in the same order; a null dtos or null
        /// Items throws NullReferenceException.
        /// </summary>
        public static List<Entities.Document> GetDomainEntitiesFromDTOs(DocumentDTOs dtos)
        {
            List<Entities.Document> _Entities = new List<Entities.Document>();
            Entities.Document _Entity = null;
            foreach (DocumentDTO _DTO in dtos.Items)
            {
                _Entity = DocumentDTO.GetDomainEntityFromDTO(_DTO);
                _Entities.Add(_Entity);
            }

            return _Entities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same save steps as DocumentDTO.SaveToXML, so an existing target file is replaced.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentDTOs>(xml);
        }

        /// <summary>
        /// The file is read completely into memory before parsing, including every image's bytes
        /// for every document.
        /// </summary>
        public static DocumentDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentDTOs>(System.IO.File.ReadAllText(file));
        }
    }


    /// <summary>
    /// Flat copy of one document image, including its raw content in ImageBytes.
    /// </summary>
    public class DocumentImageDTO
    {
        public DocumentImageDTO()
        {
        }

        public long Id { get; set; }

        public long DocumentId { get; set; }

        public string ImageType { get; set; }

        /// <summary>
        /// ImageSequence, Security, HideFromWeb and Deleted are nullable, and the mappers carry
        /// null across unchanged; nothing here reads null as zero or false.
        /// </summary>
        public int? ImageSequence { get; set; }

        public string ImageShare { get; set; }

        public string ImagePath { get; set; }

        public string ImageExtension { get; set; }

        /// <summary>
        /// Holds the image content itself. ImageShare, ImagePath and ImageExtension are copied
        /// beside it, and nothing here checks that they agree with the bytes.
        /// </summary>
        public byte[] ImageBytes { get; set; }

        public int? Security { get; set; }

        public bool? HideFromWeb { get; set; }

        public bool? Deleted { get; set; }

        public long CreateByUserId { get; set; }

        public DateTime CreateDate { get; set; }

        public long? ModifyByUserId { get; set; }

        public DateTime? ModifyDate { get; set; }


        /// <summary>
        /// Standalone image mapper used by DocumentImageDTOs; DocumentDTO does the same copy inline
        /// for its nested images.
        /// </summary>
        public static DocumentImageDTO GetDTOFromDomainEntity(Entities.DocumentImage item)
        {
            DocumentImageDTO _DTO = new DocumentImageDTO();
            _DTO.Id = item.Id;
            _DTO.DocumentId = item.DocumentId;
            _DTO.ImageType = item.ImageType;
            _DTO.ImageSequence = item.ImageSequence;
            _DTO.ImageShare = item.ImageShare;
            _DTO.ImagePath = item.ImagePath;
            _DTO.ImageExtension = item.ImageExtension;
            _DTO.ImageBytes = item.ImageBytes;
            _DTO.Security = item.Security;
            _DTO.HideFromWeb = item.HideFromWeb;
            _DTO.Deleted = item.Deleted;
            _DTO.CreateByUserId = item.CreateByUserId;
            _DTO.CreateDate = item.CreateDate;
            _DTO.ModifyByUserId = item.ModifyByUserId;
            _DTO.ModifyDate = item.ModifyDate;
            return _DTO;
        }

        /// <summary>
        /// Builds a new entity from the DTO's values. DocumentId is whatever the DTO holds, with no
        /// check against any parent document.
        /// </summary>
        public static Entities.DocumentImage GetDomainEntityFromDTO(DocumentImageDTO item)
        {
            Entities.DocumentImage _Entity = new Entities.DocumentImage();
            _Entity.Id = item.Id;
            _Entity.DocumentId = item.DocumentId;
            _Entity.ImageType = item.ImageType;
            _Entity.ImageSequence = item.ImageSequence;
            _Entity.ImageShare = item.ImageShare;
            _Entity.ImagePath = item.ImagePath;
            _Entity.ImageExtension = item.ImageExtension;
            _Entity.ImageBytes = item.ImageBytes;
            _Entity.Security = item.Security;
            _Entity.HideFromWeb = item.HideFromWeb;
            _Entity.Deleted = item.Deleted;
            _Entity.CreateByUserId = item.CreateByUserId;
            _Entity.CreateDate = item.CreateDate;
            _Entity.ModifyByUserId = item.ModifyByUserId;
            _Entity.ModifyDate = item.ModifyDate;
            return _Entity;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// An existing target file is replaced.
        /// ImageBytes is included in the output.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentImageDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentImageDTO>(xml);
        }

        public static DocumentImageDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentImageDTO>(System.IO.File.ReadAllText(file));
        }
    }

    /// <summary>
    /// List wrapper for images mapped and saved on their own, outside a DocumentDTO.
    /// </summary>
    [Serializable]
    public class DocumentImageDTOs
    {
        public DocumentImageDTOs()
        {
            this.Items = new List<DocumentImageDTO>();
        }

        public List<DocumentImageDTO> Items { get; set; }

        /// <summary>
        /// Maps each image in input order through DocumentImageDTO.GetDTOFromDomainEntity; an empty
        /// sequence yields an empty Items list.
        /// </summary>
        public static DocumentImageDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.DocumentImage> DocumentImages)
        {
            DocumentImageDTOs _DTOs = new DocumentImageDTOs();
            DocumentImageDTO _DTO = null;
            foreach (Entities.DocumentImage _Entity in DocumentImages)
            {
                _DTO = DocumentImageDTO.GetDTOFromDomainEntity(_Entity);
                _DTOs.Items.Add(_DTO);
            }

            return _DTOs;
        }

        public static List<Entities.DocumentImage> GetDomainEntitiesFromDTOs(DocumentImageDTOs dtos)
        {
            List<Entities.DocumentImage> _Entities = new List<Entities.DocumentImage>();
            Entities.DocumentImage _Entity = null;
            foreach (DocumentImageDTO _DTO in dtos.Items)
            {
                _Entity = DocumentImageDTO.GetDomainEntityFromDTO(_DTO);
                _Entities.Add(_Entity);
            }

            return _Entities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the XML to a new temp file, removes any existing target, then moves the temp file
        /// onto the target path.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentImageDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentImageDTOs>(xml);
        }

        public static DocumentImageDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentImageDTOs>(System.IO.File.ReadAllText(file));
        }
    }


    /// <summary>
    /// Flat copy of a document type. It has no child collection, so its mappers copy scalar fields
    /// only.
    /// </summary>
    public class DocumentTypeDTO
    {
        public DocumentTypeDTO()
        {
        }

        public long Id { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string ProgramControl { get; set; }

        /// <summary>
        /// Active is nullable, and null is carried through the mappers rather than read as false.
        /// </summary>
        public bool? Active { get; set; }

        public long CreateByUserId { get; set; }

        public DateTime CreateDate { get; set; }

        public long? ModifyByUserId { get; set; }

        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Copies all nine properties into a new DTO; a null item throws NullReferenceException.
        /// </summary>
        public static DocumentTypeDTO GetDTOFromDomainEntity(Entities.DocumentType item)
        {
            DocumentTypeDTO _DTO = new DocumentTypeDTO();
            _DTO.Id = item.Id;
            _DTO.Code = item.Code;
            _DTO.Description = item.Description;
            _DTO.ProgramControl = item.ProgramControl;
            _DTO.Active = item.Active;
            _DTO.CreateByUserId = item.CreateByUserId;
            _DTO.CreateDate = item.CreateDate;
            _DTO.ModifyByUserId = item.ModifyByUserId;
            _DTO.ModifyDate = item.ModifyDate;
            return _DTO;
        }

        public static Entities.DocumentType GetDomainEntityFromDTO(DocumentTypeDTO item)
        {
            Entities.DocumentType _Entity = new Entities.DocumentType();
            _Entity.Id = item.Id;
            _Entity.Code = item.Code;
            _Entity.Description = item.Description;
            _Entity.ProgramControl = item.ProgramControl;
            _Entity.Active = item.Active;
            _Entity.CreateByUserId = item.CreateByUserId;
            _Entity.CreateDate = item.CreateDate;
            _Entity.ModifyByUserId = item.ModifyByUserId;
            _Entity.ModifyDate = item.ModifyDate;
            return _Entity;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// An existing target file is replaced.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentTypeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTO>(xml);
        }

        public static DocumentTypeDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTO>(System.IO.File.ReadAllText(file));
        }
    }


    /// <summary>
    /// Wrapper holding a list of DocumentTypeDTO for mapping and XML storage as one unit.
    /// </summary>
    [Serializable]
    public class DocumentTypeDTOs
    {
        public DocumentTypeDTOs()
        {
            this.Items = new List<DocumentTypeDTO>();
        }

        public List<DocumentTypeDTO> Items { get; set; }

        /// <summary>
        /// Keeps input order. For example, an empty list of types yields an Items.Count of 0, not a
        /// null Items.
        /// </summary>
        public static DocumentTypeDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.DocumentType> DocumentTypes)
        {
            DocumentTypeDTOs _DTOs = new DocumentTypeDTOs();
            DocumentTypeDTO _DTO = null;
            foreach (Entities.DocumentType _Entity in DocumentTypes)
            {
                _DTO = DocumentTypeDTO.GetDTOFromDomainEntity(_Entity);
                _DTOs.Items.Add(_DTO);
            }

            return _DTOs;
        }

        /// <summary>
        /// Each DTO becomes a new entity through DocumentTypeDTO.GetDomainEntityFromDTO; a null
        /// Items throws.
        /// </summary>
        public static List<Entities.DocumentType> GetDomainEntitiesFromDTOs(DocumentTypeDTOs dtos)
        {
            List<Entities.DocumentType> _Entities = new List<Entities.DocumentType>();
            Entities.DocumentType _Entity = null;
            foreach (DocumentTypeDTO _DTO in dtos.Items)
            {
                _Entity = DocumentTypeDTO.GetDomainEntityFromDTO(_DTO);
                _Entities.Add(_Entity);
            }

            return _Entities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same as the other saves: an existing target file is replaced.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentTypeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTOs>(xml);
        }

        public static DocumentTypeDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentTypeDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
