/*
 * Converts report parameter records between the domain ReportParameter entity and a DTO that can
 * be written to or read from XML, singly or as a list. Mapping is a field-for-field copy in each
 * direction. ToXML serializes through the shared Serializer, and SaveToXML stores that text at a
 * path. LoadXML and LoadXMLFromFile rebuild a DTO from text, which GetDomainEntityFromDTO can turn
 * back into an entity. The ReportParameterDTOs wrapper repeats the single-item mappers for each
 * element.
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
    /// Parameter, Prompt, ParameterType, ComboListValue and DefaultValue are all free strings.
    /// Nothing here checks that DefaultValue fits ParameterType or appears in ComboListValue.
    /// </summary>
    public class ReportParameterDTO
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public ReportParameterDTO()
        {
        }



        public System.Int64 Id { get; set; }
        /// <summary>
        /// ReportId is nullable, so a parameter may exist with no report attached. The mappers
        /// carry null through unchanged.
        /// </summary>
        public Nullable<System.Int64> ReportId { get; set; }
        public System.String Parameter { get; set; }
        public System.String Prompt { get; set; }
        public System.String ParameterType { get; set; }
        public Nullable<System.Boolean> Required { get; set; }
        public System.String ComboListValue { get; set; }
        public System.String DefaultValue { get; set; }
        public System.Int64 CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<System.Int64> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }

        /// <summary>
        /// Convierte una entidad de dominio en una entidad DTO
        /// </summary>
        /// <param name="item">Entidad del dominio</param>
        /// <returns>Entidad DTO</returns>
        public static ReportParameterDTO GetDTOFromDomainEntity(Jury.Domain.Entities.ReportParameter item)
        {
            // Copies all twelve properties one to one, so a null Required stays null rather than
            // becoming false. A null item throws NullReferenceException at the first read.
            ReportParameterDTO dto = new ReportParameterDTO();
            dto.Id = item.Id;
            dto.ReportId = item.ReportId;
            dto.Parameter = item.Parameter;
            dto.Prompt = item.Prompt;
            dto.ParameterType = item.ParameterType;
            dto.Required = item.Required;
            dto.ComboListValue = item.ComboListValue;
            dto.DefaultValue = item.DefaultValue;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            return dto;
        }

        /// <summary>
        /// Convierte una entidad DTO en una entidad de dominio.
        /// </summary>
        /// <param name="item">Entidad DTO</param>
        /// <returns>Entidad de Dominio</returns>
        public static Jury.Domain.Entities.ReportParameter GetDomainEntityFromDTO(ReportParameterDTO item)
        {
            // Reverses GetDTOFromDomainEntity over the same twelve properties. For example, an
            // entity with ReportId 5 and Required null comes back from a round trip with ReportId
            // 5 and Required null.
            Jury.Domain.Entities.ReportParameter entity = new Jury.Domain.Entities.ReportParameter();
            entity.Id = item.Id;
            entity.ReportId = item.ReportId;
            entity.Parameter = item.Parameter;
            entity.Prompt = item.Prompt;
            entity.ParameterType = item.ParameterType;
            entity.Required = item.Required;
            entity.ComboListValue = item.ComboListValue;
            entity.DefaultValue = item.DefaultValue;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            return entity;
        }

        public string ToXML()
        {
            // Serializes using the runtime type, and the returned text is what SaveToXML writes to
            // disk.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// The file is written to a temp path and then moved, so a partial write never lands at the
        /// target. An existing target is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            // GetTempFileName creates an empty unique file in the temp folder and throws
            // IOException if it cannot, which happens before the target is touched.
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            if (File.Exists(file)) File.Delete(file);
            File.Move(TempFile, file);
            File.Delete(TempFile);
        }

        public static ReportParameterDTO LoadXML(string XML)
        {
            ReportParameterDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<ReportParameterDTO>(XML);
            return Object;

        }

        public static ReportParameterDTO LoadXMLFromFile(string file)
        {
            // Loads the entire file into one string first, so a missing file raises
            // FileNotFoundException before deserialization starts.
            string Xml = File.ReadAllText(file);
            ReportParameterDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<ReportParameterDTO>(Xml);
            return Object;
        }

    }

    /// <summary>
    /// Lets a set of parameters be mapped, saved and loaded as one object.
    /// </summary>
    public class ReportParameterDTOs
    {
        public ReportParameterDTOs()
        {
            // Items is non-null from construction, which the Add calls below depend on.
            Items = new List<ReportParameterDTO>();
        }

        public List<ReportParameterDTO> Items { get; set; }


        /// <summary>
        /// Produces one DTO per entity in the same order, so three parameters give Items with a
        /// count of three. Empty input gives an empty list, and null input throws at foreach.
        /// </summary>
        public static ReportParameterDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.ReportParameter> ReportParameters)
        {
            ReportParameterDTOs dtos = new ReportParameterDTOs();
            ReportParameterDTO objDTO = null;
            foreach (Jury.Domain.Entities.ReportParameter entity in ReportParameters)
            {
                objDTO = ReportParameterDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(objDTO);
            }
            return dtos;
        }

        public static List<Jury.Domain.Entities.ReportParameter> GetDomainEntitiesFromDTOs(ReportParameterDTOs dtos)
        {
            List<Jury.Domain.Entities.ReportParameter> ReportParameters = new List<Jury.Domain.Entities.ReportParameter>();
            Jury.Domain.Entities.ReportParameter entity = null;
            // Both dtos and dtos.Items must be non-null. The result is a new list owned by the
            // caller, in Items order.
            foreach (ReportParameterDTO dto in dtos.Items)
            {
                entity = ReportParameterDTO.GetDomainEntityFromDTO(dto);
                ReportParameters.Add(entity);
            }
            return ReportParameters;
        }


        public string ToXML()
        {
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Saves the same way as the single parameter. An existing file is replaced.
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

        public static ReportParameterDTOs LoadXML(string XML)
        {
            ReportParameterDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<ReportParameterDTOs>(XML);
            return Object;

        }

        public static ReportParameterDTOs LoadXMLFromFile(string file)
        {
            string Xml = File.ReadAllText(file);
            // Works like LoadXML after reading the whole file as text.
            ReportParameterDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<ReportParameterDTOs>(Xml);
            return Object;
        }
    }
}
