/*
 * Carries juror status records between the JurorStatus domain entity and an XML-serializable
 * shape, for single records and for whole lists. JurorStatusDTO copies each property one by one in
 * both directions, and JurorStatusDTOs loops over a sequence and calls those single-item
 * converters. Adding a property therefore means declaring it and adding it to both copy methods,
 * or it is silently dropped. Both classes turn themselves into XML through the shared Serializer,
 * using their runtime type. They read XML back with the matching generic deserialize call.
 * SaveToXML builds the XML, writes it to a temporary file, and only then replaces the target path.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;
using System.IO;

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Properties start at their type defaults until set: Id and CreateByUserId are 0, CreateDate
    /// is DateTime.MinValue, and every nullable property is null.
    /// </summary>
    public class JurorStatusDTO
    {
        public JurorStatusDTO()
        {
        }
        
        public long Id
        { get; set; } 

        public string Description
        { get; set; } 

        public string ProgramControl
        { get; set; } 

        /// <summary>
        /// Nullable, so it has three states: true, false, and null for a value that was never set.
        /// Code reading it must handle null rather than assume false.
        /// </summary>
        public Boolean? Active
        { get; set; } 

        public long CreateByUserId
        { get; set; } 

        public DateTime CreateDate
        { get; set; } 

        public Int64? ModifyByUserId
        { get; set; } 

        public DateTime? ModifyDate
        { get; set; } 

        public string Code
        { get; set; } 

        public string StatusType
        { get; set; } 

        public Int32? Days
        { get; set; } 

        public Boolean? AvailableForService
        { get; set; } 

        public Boolean? PaidExcuse
        { get; set; } 

        public Boolean? Reschedule
        { get; set; } 

        public Boolean? ShowOnWeb
        { get; set; } 

        public string WebGroupDescription
        { get; set; } 

        public string WebItemDescription
        { get; set; } 

        public Int32? WebSequenceOrder
        { get; set; } 

        public Boolean? WebRequireExtraInfo
        { get; set; } 

        public Boolean? WebShowExcusePermanant
        { get; set; } 

        public string OMRLocation
        { get; set; } 

        public string OMRPermanentOptionLocation
        { get; set; } 

        public Boolean? WebRequireDocument
        { get; set; } 
        /// <summary>
        /// Builds a new DTO and copies all 23 properties from the entity unchanged, with no
        /// conversion or defaulting. A null item throws NullReferenceException at the first read.
        /// </summary>
        public static JurorStatusDTO GetDTOFromDomainEntity(JurorStatus item)
        {
            JurorStatusDTO dto = new JurorStatusDTO();
            dto.Id = item.Id;
            dto.Description = item.Description;
            dto.ProgramControl = item.ProgramControl;
            dto.Active = item.Active;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Code = item.Code;
            dto.StatusType = item.StatusType;
            dto.Days = item.Days;
            dto.AvailableForService = item.AvailableForService;
            dto.PaidExcuse = item.PaidExcuse;
            dto.Reschedule = item.Reschedule;
            dto.ShowOnWeb = item.ShowOnWeb;
            dto.WebGroupDescription = item.WebGroupDescription;
            dto.WebItemDescription = item.WebItemDescription;
            dto.WebSequenceOrder = item.WebSequenceOrder;
            dto.WebRequireExtraInfo = item.WebRequireExtraInfo;
            dto.WebShowExcusePermanant = item.WebShowExcusePermanant;
            dto.OMRLocation = item.OMRLocation;
            dto.OMRPermanentOptionLocation = item.OMRPermanentOptionLocation;
            dto.WebRequireDocument = item.WebRequireDocument;
            return dto;
        }
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity. Each call returns a new JurorStatus, and no existing
        /// entity with the same Id is read or changed. Id is copied as is, so a DTO never given an
        /// Id yields an entity with Id 0.
        /// </summary>
        public static JurorStatus GetDomainEntityFromDTO(JurorStatusDTO item)
        {
            JurorStatus itemm = new JurorStatus();
            itemm.Id = item.Id;
            itemm.Description = item.Description;
            itemm.ProgramControl = item.ProgramControl;
            itemm.Active = item.Active;
            itemm.CreateByUserId = item.CreateByUserId;
            itemm.CreateDate = item.CreateDate;
            itemm.ModifyByUserId = item.ModifyByUserId;
            itemm.ModifyDate = item.ModifyDate;
            itemm.Code = item.Code;
            itemm.StatusType = item.StatusType;
            itemm.Days = item.Days;
            itemm.AvailableForService = item.AvailableForService;
            itemm.PaidExcuse = item.PaidExcuse;
            itemm.Reschedule = item.Reschedule;
            itemm.ShowOnWeb = item.ShowOnWeb;
            itemm.WebGroupDescription = item.WebGroupDescription;
            itemm.WebItemDescription = item.WebItemDescription;
            itemm.WebSequenceOrder = item.WebSequenceOrder;
            itemm.WebRequireExtraInfo = item.WebRequireExtraInfo;
            itemm.WebShowExcusePermanant = item.WebShowExcusePermanant;
            itemm.OMRLocation = item.OMRLocation;
            itemm.OMRPermanentOptionLocation = item.OMRPermanentOptionLocation;
            itemm.WebRequireDocument = item.WebRequireDocument;
            return itemm;
        }
        /// <summary>
        /// Passes GetType(), the runtime type, so an instance of a derived class would be
        /// serialized with that class's shape rather than JurorStatusDTO's.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// The XML string is built before any file is touched, so a failure in ToXML or in writing
        /// the temp file leaves an existing target unchanged.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xmlString = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(tempFile, xmlString);
            // Any existing target is removed first because the two-argument File.Move throws
            // IOException when the destination already exists.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Expects XML for a single JurorStatusDTO, as ToXML produces. What happens on malformed or
        /// empty input is decided by the Serializer.
        /// </summary>
        public static JurorStatusDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<JurorStatusDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file into one string with File.ReadAllText before deserializing. A
        /// missing file throws FileNotFoundException before the Serializer is reached.
        /// </summary>
        public static JurorStatusDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<JurorStatusDTO>(File.ReadAllText(file));
        }

    }

    /// <summary>
    /// Wraps a list of JurorStatusDTO so that a whole set can be written and loaded as one XML
    /// document.
    /// </summary>
    public class JurorStatusDTOs
    {
        public JurorStatusDTOs()
        {
            // Starting with an empty list lets the converters add to Items without a null check.
            // The public setter can still replace it with null.
            this.Items = new List<JurorStatusDTO>();
        }
        
        public List<JurorStatusDTO> Items { get; set; }

        /// <summary>
        /// Converts each entity in input order through JurorStatusDTO.GetDTOFromDomainEntity, so
        /// order, count and duplicates are kept: three entities give three DTOs. An empty sequence
        /// yields an empty Items list. A null sequence throws at the foreach, and a null element
        /// throws inside the single-item converter.
        /// </summary>
        public static JurorStatusDTOs GetDTOsFromDomainEntities(IEnumerable<JurorStatus> JurorStatuss)
        {
            JurorStatusDTOs dtos = new JurorStatusDTOs();
            JurorStatusDTO dto = null;
            foreach (JurorStatus item in JurorStatuss)
            {
                dto = JurorStatusDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Reverse of GetDTOsFromDomainEntities, but it returns a plain List rather than a wrapper.
        /// It reads dtos.Items, so a null dtos or a null Items list throws NullReferenceException.
        /// </summary>
        public static List<JurorStatus> GetDomainEntitiesFromDTOs(JurorStatusDTOs dtos)
        {
            List<JurorStatus> Items = new List<JurorStatus>();
            JurorStatus item = null;
            foreach (JurorStatusDTO dto in dtos.Items)
            {
                item = JurorStatusDTO.GetDomainEntityFromDTO(dto);
                Items.Add(item);
            }
            return Items;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// Same steps as JurorStatusDTO.SaveToXML: build the XML, write it to a temp file, remove
        /// any existing target, then move the temp file into place.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xmlString = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(tempFile, xmlString);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Expects XML for the wrapper type, not for a single JurorStatusDTO.
        /// </summary>
        public static JurorStatusDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<JurorStatusDTOs>(xml);
        }

        public static JurorStatusDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<JurorStatusDTOs>(File.ReadAllText(file));
        }

    }
}
