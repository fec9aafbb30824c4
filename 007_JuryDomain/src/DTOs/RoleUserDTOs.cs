/*
 * Wraps a list of RoleUserDTO items and maps whole sequences between RoleUser entities and DTOs by
 * calling RoleUserDTO's per-item mappers in a loop, keeping order and count. The wrapper, not the
 * single items, is what gets serialized to text or a file and read back.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class RoleUserDTOs
    {
        /// <summary>
        /// A fresh wrapper has an empty, non-null Items, so the conversion loop can Add straight
        /// away.
        /// </summary>
        public RoleUserDTOs()
        {
            Items = new List<RoleUserDTO>();
        }

        public List<RoleUserDTO> Items { get; set; }

        public static RoleUserDTOs GetDTOsFromDomainEntities(IEnumerable<RoleUser> RoleUsers)
        {
            var result = new RoleUserDTOs();
            RoleUserDTO roleUserDTO = null;
            foreach (var RoleUser in RoleUsers)
            {
                roleUserDTO = RoleUserDTO.GetDTOFromDomainEntity(RoleUser);
                result.Items.Add(roleUserDTO);
            }

            return result;
        }

        /// <summary>
        /// Both dtos and its Items must be non-null. Each element becomes a new RoleUser, so three
        /// DTOs give a three-element list in the same order.
        /// </summary>
        public static List<RoleUser> GetDomainEntitiesFromDTOs(RoleUserDTOs dtos)
        {
            var result = new List<RoleUser>();
            RoleUser RoleUserEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                RoleUserEntity = RoleUserDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(RoleUserEntity);
            }

            return result;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            string s = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        /// <summary>
        /// Returns whatever the shared deserializer builds from the text for this wrapper type.
        /// </summary>
        public static RoleUserDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleUserDTOs>(xml);
        }
        public static RoleUserDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleUserDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
