/*
 * Maps roles between the domain Role entity and a DTO tree that also carries the role's right
 * links and user links, and serializes that tree to and from XML. Both mappers walk the RoleRights
 * and RoleUsers collections and copy each child field by field inline, so a whole role travels
 * with its links as one object. ToXML and SaveToXML write the tree, and LoadXML and
 * LoadXMLFromFile read it back. GetDomainEntityFromDTO then rebuilds the entity children from the
 * DTO lists. RoleDTOs applies the same mapping to each role in a batch.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public class RoleDTO
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public RoleDTO()
        {
            // Both child lists must exist before GetDTOFromDomainEntity adds to them. Starting
            // them empty also means a role with no links maps to empty lists rather than null.
            RoleRights = new List<RoleRightDTO>();
            RoleUsers = new List<RoleUserDTO>();
        }



        public System.Int64 Id { get; set; }
        public System.String RoleName { get; set; }
        public System.String RoleDescription { get; set; }
        public Nullable<System.Boolean> Active { get; set; }
        public System.Int64 CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<System.Int64> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public List<RoleRightDTO> RoleRights { get; set; }
        public List<RoleUserDTO> RoleUsers { get; set; }

        /// <summary>
        /// Convierte una entidad de dominio en una entidad DTO
        /// </summary>
        /// <param name="item">Entidad del dominio</param>
        /// <returns>Entidad DTO</returns>
        public static RoleDTO GetDTOFromDomainEntity(Jury.Domain.Entities.Role item)
        {
            // Copies the scalar fields first, then the two child collections. item.RoleRights and
            // item.RoleUsers must both be non-null, or the foreach throws.
            RoleDTO dto = new RoleDTO();
            dto.Id = item.Id;
            dto.RoleName = item.RoleName;
            dto.RoleDescription = item.RoleDescription;
            dto.Active = item.Active;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            foreach (Jury.Domain.Entities.RoleRight t in item.RoleRights)
            {
                // Each link gets a new RoleRightDTO with the same seven fields that
                // RoleRightDTO.GetDTOFromDomainEntity copies, written out inline. A field added to
                // RoleRightDTO has to be added here as well.
                RoleRightDTO tempObj = new RoleRightDTO();
                tempObj.Id = t.Id;
                tempObj.RoleId = t.RoleId;
                tempObj.RightId = t.RightId;
                tempObj.CreateByUserId = t.CreateByUserId;
                tempObj.CreateDate = t.CreateDate;
                tempObj.ModifyByUserId = t.ModifyByUserId;
                tempObj.ModifyDate = t.ModifyDate;
                dto.RoleRights.Add(tempObj);
            }
            foreach (Jury.Domain.Entities.RoleUser t in item.RoleUsers)
            {
                // Copies each user link the same way into a new RoleUserDTO: Id, RoleId, UserId
                // and the four audit fields. For example, a role with two rights and three users
                // yields a RoleRights count of 2 and a RoleUsers count of 3, in source order.
                RoleUserDTO tempObj = new RoleUserDTO();
                tempObj.Id = t.Id;
                tempObj.RoleId = t.RoleId;
                tempObj.UserId = t.UserId;
                tempObj.CreateByUserId = t.CreateByUserId;
                tempObj.CreateDate = t.CreateDate;
                tempObj.ModifyByUserId = t.ModifyByUserId;
                tempObj.ModifyDate = t.ModifyDate;
                dto.RoleUsers.Add(tempObj);
            }
            return dto;
        }

        /// <summary>
        /// Convierte una entidad DTO en una entidad de dominio.
        /// </summary>
        /// <param name="item">Entidad DTO</param>
        /// <returns>Entidad de Dominio</returns>
        public static Jury.Domain.Entities.Role GetDomainEntityFromDTO(RoleDTO item)
        {
            // Builds the entity in the reverse direction. Children are added to entity.RoleRights
            // and entity.RoleUsers, so those collections must already be non-null on a new Role.
            Jury.Domain.Entities.Role entity = new Jury.Domain.Entities.Role();
            entity.Id = item.Id;
            entity.RoleName = item.RoleName;
            entity.RoleDescription = item.RoleDescription;
            entity.Active = item.Active;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            // Reads item.RoleRights, which the constructor sets. If a caller sets it to null, this
            // loop throws.
            foreach (RoleRightDTO t in item.RoleRights)
            {
                // Each child entity receives only field values, so its link to the parent is the
                // copied RoleId value, not an object reference.
                Jury.Domain.Entities.RoleRight tempObj = new Jury.Domain.Entities.RoleRight();
                tempObj.Id = t.Id;
                tempObj.RoleId = t.RoleId;
                tempObj.RightId = t.RightId;
                tempObj.CreateByUserId = t.CreateByUserId;
                tempObj.CreateDate = t.CreateDate;
                tempObj.ModifyByUserId = t.ModifyByUserId;
                tempObj.ModifyDate = t.ModifyDate;
                entity.RoleRights.Add(tempObj);
            }
            foreach (RoleUserDTO t in item.RoleUsers)
            {
                // Uses the same field-by-field copy for user links. The child's RoleId is taken
                // from the DTO as it is, not from the parent's Id, so the two can differ if the
                // DTO was built that way.
                Jury.Domain.Entities.RoleUser tempObj = new Jury.Domain.Entities.RoleUser();
                tempObj.Id = t.Id;
                tempObj.RoleId = t.RoleId;
                tempObj.UserId = t.UserId;
                tempObj.CreateByUserId = t.CreateByUserId;
                tempObj.CreateDate = t.CreateDate;
                tempObj.ModifyByUserId = t.ModifyByUserId;
                tempObj.ModifyDate = t.ModifyDate;
                entity.RoleUsers.Add(tempObj);
            }
            return entity;
        }

        public string ToXML()
        {
            // Hands the whole object, with its child lists as properties, to the serializer along
            // with its runtime type.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Writes to a temp file and moves it into place, replacing an existing target.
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

        public static RoleDTO LoadXML(string XML)
        {
            RoleDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleDTO>(XML);
            return Object;

        }

        public static RoleDTO LoadXMLFromFile(string file)
        {
            string Xml = File.ReadAllText(file);
            RoleDTO Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleDTO>(Xml);
            return Object;
        }

    }

    public class RoleDTOs
    {
        public RoleDTOs()
        {
            // Items starts empty for the Add calls below.
            Items = new List<RoleDTO>();
        }

        public List<RoleDTO> Items { get; set; }


        /// <summary>
        /// Each role goes through RoleDTO.GetDTOFromDomainEntity, so its children are mapped too.
        /// Three roles give three DTOs in order, and an empty sequence gives an empty list.
        /// </summary>
        public static RoleDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.Role> Roles)
        {
            RoleDTOs dtos = new RoleDTOs();
            RoleDTO objDTO = null;
            foreach (Jury.Domain.Entities.Role entity in Roles)
            {
                objDTO = RoleDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(objDTO);
            }
            return dtos;
        }

        public static List<Jury.Domain.Entities.Role> GetDomainEntitiesFromDTOs(RoleDTOs dtos)
        {
            List<Jury.Domain.Entities.Role> Roles = new List<Jury.Domain.Entities.Role>();
            Jury.Domain.Entities.Role entity = null;
            // dtos.Items must be non-null, and so must each DTO's child lists, because
            // GetDomainEntityFromDTO iterates them.
            foreach (RoleDTO dto in dtos.Items)
            {
                entity = RoleDTO.GetDomainEntityFromDTO(dto);
                Roles.Add(entity);
            }
            return Roles;
        }


        public string ToXML()
        {
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// Uses the same temp-then-move save. An existing target is replaced.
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

        public static RoleDTOs LoadXML(string XML)
        {
            RoleDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleDTOs>(XML);
            return Object;

        }

        public static RoleDTOs LoadXMLFromFile(string file)
        {
            string Xml = File.ReadAllText(file);
            RoleDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleDTOs>(Xml);
            return Object;
        }
    }
}
