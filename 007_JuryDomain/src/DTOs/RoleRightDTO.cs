/*
 * Maps a single role-to-right link, held as RoleId and RightId plus audit fields, between the
 * domain RoleRight entity and a DTO that can be serialized to XML. The mappers copy seven fields
 * in each direction. ToXML, SaveToXML and the two load methods move the DTO to and from text or a
 * file.
 */
using System;
using System.Security;
using System.IO;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public class RoleRightDTO
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public RoleRightDTO()
        {
        }



        /// <summary>
        /// Id, RoleId and RightId are plain Int64 values, and nothing here checks that the
        /// referenced role or right exists.
        /// </summary>
        public System.Int64 Id { get; set; }
        public System.Int64 RoleId { get; set; }
        public System.Int64 RightId { get; set; }
        public System.Int64 CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<System.Int64> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }

        /// <summary>
        /// Convierte una entidad de dominio en una entidad DTO
        /// </summary>
        /// <param name="item">Entidad del dominio</param>
        /// <returns>Entidad DTO</returns>
        public static RoleRightDTO GetDTOFromDomainEntity(Jury.Domain.Entities.RoleRight item)
        {
            // Copies all seven fields. A null item throws NullReferenceException at the first
            // read.
            RoleRightDTO dto = new RoleRightDTO();
            dto.Id = item.Id;
            dto.RoleId = item.RoleId;
            dto.RightId = item.RightId;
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
        public static Jury.Domain.Entities.RoleRight GetDomainEntityFromDTO(RoleRightDTO item)
        {
            // Copies the same seven fields in reverse. RoleDTO performs the identical copy inline
            // for each of its links.
            Jury.Domain.Entities.RoleRight entity = new Jury.Domain.Entities.RoleRight();
            entity.Id = item.Id;
            entity.RoleId = item.RoleId;
            entity.RightId = item.RightId;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            return entity;
        }

        public string ToXML()
        {
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Writes the XML to a temp file, then copies it over the target, replacing any existing
        /// file, and deletes the temp file.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            // Copy with overwrite set to true replaces the target in one call, so unlike the
            // Move-based saves, no existence check or delete is needed first. The temp file stays
            // behind and is removed on the next line.
            File.Copy(TempFile, file, true);
            File.Delete(TempFile);
        }

        public static RoleRightDTO LoadXML(string XML)
        {
            RoleRightDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleRightDTO>(XML);
            return Object;

        }

        public static RoleRightDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file as text, then deserializes it the same way LoadXML does.
            string Xml = File.ReadAllText(file);
            RoleRightDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleRightDTO>(Xml);
            return Object;
        }

    }

}
