/*
 * Moves questionnaire response data between the domain QuestionnaireResponse entity and XML text
 * or files, singly or as a list. A caller maps an entity with GetDTOFromDomainEntity, then
 * serializes it with ToXML or SaveToXML. Loading reverses this through LoadXML or LoadXMLFromFile,
 * followed by GetDomainEntityFromDTO. The QuestionnaireResponseDTOs wrapper calls the single
 * mappers once per element and serializes the whole list as one object. Nothing is cached or
 * shared between calls.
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
    /// Each response links to one questionnaire item through QuestionnaireItemId and carries two
    /// nullable juror ids, PoolJurorId and PanelJurorId. The code here places no rule on which of
    /// them is set.
    /// </summary>
    public class QuestionnaireResponseDTO
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public QuestionnaireResponseDTO()
        {
        }



        public System.Int64 Id { get; set; }
        public System.Int64 QuestionnaireItemId { get; set; }
        public System.String Response { get; set; }
        public System.DateTime CreateDate { get; set; }
        public System.Int64 CreateByUserId { get; set; }
        public Nullable<System.Int64> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public Nullable<System.Int64> PoolJurorId { get; set; }
        public Nullable<System.Int64> PanelJurorId { get; set; }

        /// <summary>
        /// Convierte una entidad de dominio en una entidad DTO
        /// </summary>
        /// <param name="item">Entidad del dominio</param>
        /// <returns>Entidad DTO</returns>
        public static QuestionnaireResponseDTO GetDTOFromDomainEntity(Jury.Domain.Entities.QuestionnaireResponse item)
        {
            // Copies all nine properties one to one, so juror ids that are null on the entity stay
            // null on the DTO. A null item throws NullReferenceException.
            QuestionnaireResponseDTO dto = new QuestionnaireResponseDTO();
            dto.Id = item.Id;
            dto.QuestionnaireItemId = item.QuestionnaireItemId;
            dto.Response = item.Response;
            dto.CreateDate = item.CreateDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.PoolJurorId = item.PoolJurorId;
            dto.PanelJurorId = item.PanelJurorId;
            return dto;
        }

        /// <summary>
        /// Convierte una entidad DTO en una entidad de dominio.
        /// </summary>
        /// <param name="item">Entidad DTO</param>
        /// <returns>Entidad de Dominio</returns>
        public static Jury.Domain.Entities.QuestionnaireResponse GetDomainEntityFromDTO(QuestionnaireResponseDTO item)
        {
            // Mirrors GetDTOFromDomainEntity over the same nine properties, so a round trip from
            // entity to DTO to entity keeps each value, including null juror ids and a null
            // ModifyDate.
            Jury.Domain.Entities.QuestionnaireResponse entity = new Jury.Domain.Entities.QuestionnaireResponse();
            entity.Id = item.Id;
            entity.QuestionnaireItemId = item.QuestionnaireItemId;
            entity.Response = item.Response;
            entity.CreateDate = item.CreateDate;
            entity.CreateByUserId = item.CreateByUserId;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.PoolJurorId = item.PoolJurorId;
            entity.PanelJurorId = item.PanelJurorId;
            return entity;
        }

        public string ToXML()
        {
            // GetType gives the runtime type, so a subclass of this DTO would be serialized with
            // its own type. The result is what SaveToXML writes.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// The XML goes to a temp file first and is then moved into place. An existing target is
        /// replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            // The temp file lives in the system temp folder. When the target is on another volume,
            // File.Move below copies and then deletes rather than renaming.
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            if (File.Exists(file)) File.Delete(file);
            File.Move(TempFile, file);
            File.Delete(TempFile);
        }

        public static QuestionnaireResponseDTO LoadXML(string XML)
        {
            QuestionnaireResponseDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireResponseDTO>(XML);
            return Object;

        }

        public static QuestionnaireResponseDTO LoadXMLFromFile(string file)
        {
            // The file is read whole with ReadAllText, which uses UTF-8 unless a byte order mark
            // says otherwise, and then goes through the same deserialization as LoadXML.
            string Xml = File.ReadAllText(file);
            QuestionnaireResponseDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireResponseDTO>(Xml);
            return Object;
        }

    }

    /// <summary>
    /// Holds many responses under one root so a batch can be saved or loaded as a single XML
    /// document.
    /// </summary>
    public class QuestionnaireResponseDTOs
    {
        public QuestionnaireResponseDTOs()
        {
            // Starting with an empty list lets GetDTOsFromDomainEntities add items without a null
            // check.
            Items = new List<QuestionnaireResponseDTO>();
        }

        public List<QuestionnaireResponseDTO> Items { get; set; }


        /// <summary>
        /// Produces one DTO per entity in enumeration order. For example, responses from two jurors
        /// to the same item give two DTOs, since nothing is merged or deduplicated. Empty input
        /// yields an empty Items list.
        /// </summary>
        public static QuestionnaireResponseDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponses)
        {
            QuestionnaireResponseDTOs dtos = new QuestionnaireResponseDTOs();
            QuestionnaireResponseDTO objDTO = null;
            foreach (Jury.Domain.Entities.QuestionnaireResponse entity in QuestionnaireResponses)
            {
                objDTO = QuestionnaireResponseDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(objDTO);
            }
            return dtos;
        }

        public static List<Jury.Domain.Entities.QuestionnaireResponse> GetDomainEntitiesFromDTOs(QuestionnaireResponseDTOs dtos)
        {
            List<Jury.Domain.Entities.QuestionnaireResponse> QuestionnaireResponses = new List<Jury.Domain.Entities.QuestionnaireResponse>();
            Jury.Domain.Entities.QuestionnaireResponse entity = null;
            // A null dtos or null Items throws before any entity is built. Otherwise the output
            // has the same count and order as Items.
            foreach (QuestionnaireResponseDTO dto in dtos.Items)
            {
                entity = QuestionnaireResponseDTO.GetDomainEntityFromDTO(dto);
                QuestionnaireResponses.Add(entity);
            }
            return QuestionnaireResponses;
        }


        public string ToXML()
        {
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Saves the same way as the single response. An existing target file is replaced.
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

        public static QuestionnaireResponseDTOs LoadXML(string XML)
        {
            QuestionnaireResponseDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireResponseDTOs>(XML);
            return Object;

        }

        public static QuestionnaireResponseDTOs LoadXMLFromFile(string file)
        {
            string Xml = File.ReadAllText(file);
            QuestionnaireResponseDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<QuestionnaireResponseDTOs>(Xml);
            return Object;
        }
    }
}
