/*
 * Carries questionnaire item data between the domain QuestionnaireItem entity and XML, both singly
 * and as a list. GetDTOFromDomainEntity copies an entity into a DTO, which ToXML turns into text
 * and SaveToXML writes to a file. LoadXML and LoadXMLFromFile reverse the XML step, and
 * GetDomainEntityFromDTO turns the result back into an entity. The QuestionnaireItemDTOs wrapper
 * follows the same path for a whole sequence by calling the single-item mappers once per element.
 * The mappers build a new object on each call and keep nothing between calls.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// A plain data holder whose properties are independent get/set pairs with no validation. Any
    /// combination of values, including a zero Id or a null Question, passes through the mappers
    /// unchanged.
    /// </summary>
    public class QuestionnaireItemDTO
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public QuestionnaireItemDTO()
        {
        }



        public System.Int64 Id { get; set; }
        public System.Int64 QuestionnaireId { get; set; }
        public System.String Question { get; set; }
        public System.String DataType { get; set; }
        public System.DateTime CreateDate { get; set; }
        public System.Int64 CreateByUserId { get; set; }
        public Nullable<System.Int64> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<System.Boolean> Required { get; set; }
        public Nullable<System.Int32> Order { get; set; }
        public System.String ComboList { get; set; }
        public System.String AlternateQuestion { get; set; }

        /// <summary>
        /// Convierte una entidad de dominio en una entidad DTO
        /// </summary>
        /// <param name="item">Entidad del dominio</param>
        /// <returns>Entidad DTO</returns>
        public static QuestionnaireItemDTO GetDTOFromDomainEntity(Jury.Domain.Entities.QuestionnaireItem item)
        {
            // Copies each of the twelve properties one to one. Nullable fields such as Required
            // and Order keep null as null instead of turning into false or zero. A null item
            // throws NullReferenceException at the first read.
            QuestionnaireItemDTO dto = new QuestionnaireItemDTO();
            dto.Id = item.Id;
            dto.QuestionnaireId = item.QuestionnaireId;
            dto.Question = item.Question;
            dto.DataType = item.DataType;
            dto.CreateDate = item.CreateDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Required = item.Required;
            dto.Order = item.Order;
            dto.ComboList = item.ComboList;
            dto.AlternateQuestion = item.AlternateQuestion;
            return dto;
        }

        /// <summary>
        /// Convierte una entidad DTO en una entidad de dominio.
        /// </summary>
        /// <param name="item">Entidad DTO</param>
        /// <returns>Entidad de Dominio</returns>
        public static Jury.Domain.Entities.QuestionnaireItem GetDomainEntityFromDTO(QuestionnaireItemDTO item)
        {
            // The exact reverse of GetDTOFromDomainEntity over the same twelve properties, so an
            // entity taken to a DTO and back has equal values in all of them. Strings are shared
            // references, which is harmless because strings are immutable.
            Jury.Domain.Entities.QuestionnaireItem entity = new Jury.Domain.Entities.QuestionnaireItem();
            entity.Id = item.Id;
            entity.QuestionnaireId = item.QuestionnaireId;
            entity.Question = item.Question;
            entity.DataType = item.DataType;
            entity.CreateDate = item.CreateDate;
            entity.CreateByUserId = item.CreateByUserId;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.Required = item.Required;
            entity.Order = item.Order;
            entity.ComboList = item.ComboList;
            entity.AlternateQuestion = item.AlternateQuestion;
            return entity;
        }

        public string ToXML()
        {
            // Passes the runtime type from GetType rather than a fixed type, so the serializer
            // sees the actual object's type. The string returned is the one SaveToXML writes to
            // disk.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Writes to a fresh temp file first, so the target path only ever receives fully written
        /// text. File.Move throws IOException if the target already exists, so an old file is
        /// removed first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            // GetTempFileName creates an empty, uniquely named file in the temp folder, so the
            // WriteAllText call that follows overwrites that file rather than creating a new one.
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            if (File.Exists(file)) File.Delete(file);
            File.Move(TempFile, file);
            File.Delete(TempFile);
        }

        public static QuestionnaireItemDTO LoadXML(string XML)
        {
            QuestionnaireItemDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireItemDTO>(XML);
            return Object;

        }

        public static QuestionnaireItemDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file into memory as text before deserializing, so a missing path
            // fails with an IO exception before the serializer is reached.
            string Xml = File.ReadAllText(file);
            QuestionnaireItemDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireItemDTO>(Xml);
            return Object;
        }

    }

    /// <summary>
    /// A list wrapper that gives a set of items one root object for XML, with the same ToXML,
    /// SaveToXML and load methods as the single item.
    /// </summary>
    public class QuestionnaireItemDTOs
    {
        public QuestionnaireItemDTOs()
        {
            // Items starts as an empty list so GetDTOsFromDomainEntities can call Add straight
            // away.
            Items = new List<QuestionnaireItemDTO>();
        }

        public List<QuestionnaireItemDTO> Items { get; set; }


        /// <summary>
        /// Maps each entity in enumeration order, so three entities give three DTOs in the same
        /// order. An empty sequence gives an empty Items list, a null one throws when foreach
        /// begins, and duplicates are mapped twice.
        /// </summary>
        public static QuestionnaireItemDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItems)
        {
            QuestionnaireItemDTOs dtos = new QuestionnaireItemDTOs();
            QuestionnaireItemDTO objDTO = null;
            foreach (Jury.Domain.Entities.QuestionnaireItem entity in QuestionnaireItems)
            {
                objDTO = QuestionnaireItemDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(objDTO);
            }
            return dtos;
        }

        public static List<Jury.Domain.Entities.QuestionnaireItem> GetDomainEntitiesFromDTOs(QuestionnaireItemDTOs dtos)
        {
            List<Jury.Domain.Entities.QuestionnaireItem> QuestionnaireItems = new List<Jury.Domain.Entities.QuestionnaireItem>();
            Jury.Domain.Entities.QuestionnaireItem entity = null;
            // Reads dtos.Items, so both dtos and its Items must be non-null. Each DTO becomes a
            // new entity, kept in the same order.
            foreach (QuestionnaireItemDTO dto in dtos.Items)
            {
                entity = QuestionnaireItemDTO.GetDomainEntityFromDTO(dto);
                QuestionnaireItems.Add(entity);
            }
            return QuestionnaireItems;
        }


        public string ToXML()
        {
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// The same temp-then-move save as the single item. An existing file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            if (File.Exists(file)) File.Delete(file);
            File.Move(TempFile, file);
            File.Delete(TempFile);
        }

        public static QuestionnaireItemDTOs LoadXML(string XML)
        {
            QuestionnaireItemDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireItemDTOs>(XML);
            return Object;

        }

        public static QuestionnaireItemDTOs LoadXMLFromFile(string file)
        {
            // Follows the same read-then-deserialize path as the single-item loader, but is typed
            // as the wrapper.
            string Xml = File.ReadAllText(file);
            QuestionnaireItemDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireItemDTOs>(Xml);
            return Object;
        }
    }
}
