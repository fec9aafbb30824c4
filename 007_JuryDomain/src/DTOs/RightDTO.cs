/*
 * Maps rights, each holding a name, a description and audit fields, between the domain Right
 * entity and a DTO that can be serialized to XML, with a list wrapper for batches. Data goes from
 * entity to DTO through GetDTOFromDomainEntity, then to text through ToXML or to a file through
 * SaveToXML. LoadXML or LoadXMLFromFile, followed by GetDomainEntityFromDTO, take it back.
 * RightDTOs runs the same mappers once per element.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public class RightDTO
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public RightDTO()
        {
        }



        /// <summary>
        /// Id is a plain Int64 and nothing here generates it, so a newly built DTO has Id 0 until
        /// it is set.
        /// </summary>
        public System.Int64 Id { get; set; }
        public System.String RightName { get; set; }
        public System.String RightDescription { get; set; }
        public System.Int64 CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<System.Int64> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }

        /// <summary>
        /// Convierte una entidad de dominio en una entidad DTO
        /// </summary>
        /// <param name="item">Entidad del dominio</param>
        /// <returns>Entidad DTO</returns>
        public static RightDTO GetDTOFromDomainEntity(Jury.Domain.Entities.Right item)
        {
            // Copies all seven properties one to one, so ModifyByUserId and ModifyDate stay null
            // when they are null on the entity. A null item throws NullReferenceException.
            RightDTO dto = new RightDTO();
            dto.Id = item.Id;
            dto.RightName = item.RightName;
            dto.RightDescription = item.RightDescription;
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
        public static Jury.Domain.Entities.Right GetDomainEntityFromDTO(RightDTO item)
        {
            // Mirrors GetDTOFromDomainEntity, so after a round trip all seven values match. For
            // example, CreateDate keeps its ticks and Kind because DateTime is copied as a value.
            Jury.Domain.Entities.Right entity = new Jury.Domain.Entities.Right();
            entity.Id = item.Id;
            entity.RightName = item.RightName;
            entity.RightDescription = item.RightDescription;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            return entity;
        }

        public string ToXML()
        {
            // Passes the runtime type from GetType, so the serializer works on the actual class.
            // SaveToXML writes this text.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Writes to a temp file, then moves it into place, replacing an existing target.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            // The temp file is created empty and uniquely named, so two saves running at once do
            // not share a temp path.
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            if (File.Exists(file)) File.Delete(file);
            File.Move(TempFile, file);
            File.Delete(TempFile);
        }

        public static RightDTO LoadXML(string XML)
        {
            RightDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RightDTO>(XML);
            return Object;

        }

        public static RightDTO LoadXMLFromFile(string file)
        {
            // Reads the file whole, then deserializes it like LoadXML. A missing or locked file
            // throws from ReadAllText.
            string Xml = File.ReadAllText(file);
            RightDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RightDTO>(Xml);
            return Object;
        }

    }

    /// <summary>
    /// Holds a batch of rights under one root object for mapping and XML.
    /// </summary>
    public class RightDTOs
    {
        public RightDTOs()
        {
            // An empty starting list lets the mapping loop add items without checking for null.
            Items = new List<RightDTO>();
        }

        public List<RightDTO> Items { get; set; }


        /// <summary>
        /// Each right becomes one DTO in enumeration order, and two entities with the same name
        /// still give two DTOs. An empty input gives empty Items, and a null input throws at
        /// foreach.
        /// </summary>
        public static RightDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.Right> Rights)
        {
            RightDTOs dtos = new RightDTOs();
            RightDTO objDTO = null;
            foreach (Jury.Domain.Entities.Right entity in Rights)
            {
                objDTO = RightDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(objDTO);
            }
            return dtos;
        }

        public static List<Jury.Domain.Entities.Right> GetDomainEntitiesFromDTOs(RightDTOs dtos)
        {
            List<Jury.Domain.Entities.Right> Rights = new List<Jury.Domain.Entities.Right>();
            Jury.Domain.Entities.Right entity = null;
            // Both dtos and dtos.Items must be non-null. The returned list is new and has the same
            // count and order.
            foreach (RightDTO dto in dtos.Items)
            {
                entity = RightDTO.GetDomainEntityFromDTO(dto);
                Rights.Add(entity);
            }
            return Rights;
        }


        public string ToXML()
        {
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Uses the same temp-then-move save. An existing target file is replaced.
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

        public static RightDTOs LoadXML(string XML)
        {
            RightDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RightDTOs>(XML);
            return Object;

        }

        public static RightDTOs LoadXMLFromFile(string file)
        {
            string Xml = File.ReadAllText(file);
            RightDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RightDTOs>(Xml);
            return Object;
        }
    }
}
