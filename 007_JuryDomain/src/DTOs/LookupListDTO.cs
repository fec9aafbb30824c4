/*
 * Converts lookup list rows between the LookupList entity and an XML-serializable DTO, singly and
 * in lists. LookupListDTO copies all thirteen properties one by one both ways. LookupListDTOs
 * applies those converters to each element in order. Each class can serialize itself through the
 * shared Serializer, save that XML by writing a temp file and moving it over the target, and load
 * itself back from a string or file.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;
using System.IO;

namespace Jury.Domain.DTOs
{
    public class LookupListDTO
    {
        public LookupListDTO()
        {
        }
        
        public long Id
        { get; set; } 

        public string ListName
        { get; set; } 

        public string ListValue
        { get; set; } 

        public long CreateByUserId
        { get; set; } 

        public DateTime CreateDate
        { get; set; } 

        public Int64? ModifyByUserId
        { get; set; } 

        public DateTime? ModifyDate
        { get; set; } 

        public string Description
        { get; set; } 

        /// <summary>
        /// StringValue, IntegerValue and DateValue are three separately typed value slots. The
        /// mappers copy all three regardless of which are set, so an entity with IntegerValue 5 and
        /// the other two null yields a DTO with exactly those values.
        /// </summary>
        public string StringValue
        { get; set; } 

        public Int32? IntegerValue
        { get; set; } 

        public DateTime? DateValue
        { get; set; } 

        /// <summary>
        /// Nullable, so code that sorts on it has to decide where rows without an order go.
        /// </summary>
        public Int32? DisplayOrder
        { get; set; } 

        public Boolean? Active
        { get; set; } 
        /// <summary>
        /// Creates a new DTO and assigns each property from the entity unchanged. A null item
        /// throws NullReferenceException.
        /// </summary>
        public static LookupListDTO GetDTOFromDomainEntity(LookupList item)
        {
            LookupListDTO dto = new LookupListDTO();
            dto.Id = item.Id;
            dto.ListName = item.ListName;
            dto.ListValue = item.ListValue;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Description = item.Description;
            dto.StringValue = item.StringValue;
            dto.IntegerValue = item.IntegerValue;
            dto.DateValue = item.DateValue;
            dto.DisplayOrder = item.DisplayOrder;
            dto.Active = item.Active;
            return dto;
        }
        /// <summary>
        /// Always returns a new LookupList built from the DTO's values, including Id and the audit
        /// fields CreateByUserId and CreateDate, copied as they are.
        /// </summary>
        public static LookupList GetDomainEntityFromDTO(LookupListDTO item)
        {
            LookupList itemm = new LookupList();
            itemm.Id = item.Id;
            itemm.ListName = item.ListName;
            itemm.ListValue = item.ListValue;
            itemm.CreateByUserId = item.CreateByUserId;
            itemm.CreateDate = item.CreateDate;
            itemm.ModifyByUserId = item.ModifyByUserId;
            itemm.ModifyDate = item.ModifyDate;
            itemm.Description = item.Description;
            itemm.StringValue = item.StringValue;
            itemm.IntegerValue = item.IntegerValue;
            itemm.DateValue = item.DateValue;
            itemm.DisplayOrder = item.DisplayOrder;
            itemm.Active = item.Active;
            return itemm;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// ToXML runs first, so a serialization failure leaves an existing target unchanged. The
        /// existing target is deleted before the move because the two-argument File.Move throws
        /// when the destination exists.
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

        public static LookupListDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LookupListDTO>(xml);
        }

        /// <summary>
        /// Loads the whole file as text before deserializing. A missing file throws
        /// FileNotFoundException.
        /// </summary>
        public static LookupListDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<LookupListDTO>(File.ReadAllText(file));
        }

    }

    /// <summary>
    /// Holds many LookupListDTO items for one XML document. Items starts as an empty list.
    /// </summary>
    public class LookupListDTOs
    {
        public LookupListDTOs()
        {
            this.Items = new List<LookupListDTO>();
        }
        
        public List<LookupListDTO> Items { get; set; }

        /// <summary>
        /// Keeps the input's order and count, including duplicates. An empty sequence gives an
        /// empty Items list, and a null sequence throws at the foreach.
        /// </summary>
        public static LookupListDTOs GetDTOsFromDomainEntities(IEnumerable<LookupList> LookupLists)
        {
            LookupListDTOs dtos = new LookupListDTOs();
            LookupListDTO dto = null;
            foreach (LookupList item in LookupLists)
            {
                dto = LookupListDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Builds new LookupList entities in the order of dtos.Items. A null dtos or a null Items
        /// list throws NullReferenceException.
        /// </summary>
        public static List<LookupList> GetDomainEntitiesFromDTOs(LookupListDTOs dtos)
        {
            List<LookupList> Items = new List<LookupList>();
            LookupList item = null;
            foreach (LookupListDTO dto in dtos.Items)
            {
                item = LookupListDTO.GetDomainEntityFromDTO(dto);
                Items.Add(item);
            }
            return Items;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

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
        /// Expects the wrapper's XML, not that of a single LookupListDTO.
        /// </summary>
        public static LookupListDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LookupListDTOs>(xml);
        }

        public static LookupListDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<LookupListDTOs>(File.ReadAllText(file));
        }

    }
}
