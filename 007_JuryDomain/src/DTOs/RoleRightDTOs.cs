/*
 * Holds a list of RoleRightDTO items and converts between that list and RoleRight domain entities,
 * handing each element to RoleRightDTO's per-item mappers. The same list can be turned into
 * serialized text, written to a file, and read back from text or a file through the shared
 * Serializer, so SaveToXML and LoadXMLFromFile round-trip the same content.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class RoleRightDTOs
    {
        /// <summary>
        /// Items starts empty rather than null, so the mapping loops can Add to it at once and an
        /// empty input yields an empty list.
        /// </summary>
        public RoleRightDTOs()
        {
            Items = new List<RoleRightDTO>();
        }

        public List<RoleRightDTO> Items { get; set; }

        /// <summary>
        /// Order and duplicates are kept: each entity gives one DTO, in enumeration order, and a
        /// null sequence throws when the foreach starts.
        /// </summary>
        public static RoleRightDTOs GetDTOsFromDomainEntities(IEnumerable<RoleRight> RoleRights)
        {
            var result = new RoleRightDTOs();
            RoleRightDTO roleRightDTO = null;
            foreach (var RoleRight in RoleRights)
            {
                roleRightDTO = RoleRightDTO.GetDTOFromDomainEntity(RoleRight);
                result.Items.Add(roleRightDTO);
            }

            return result;
        }

        public static List<RoleRight> GetDomainEntitiesFromDTOs(RoleRightDTOs dtos)
        {
            var result = new List<RoleRight>();
            RoleRight RoleRightEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                RoleRightEntity = RoleRightDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(RoleRightEntity);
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
        public static RoleRightDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleRightDTOs>(xml);
        }
        public static RoleRightDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleRightDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
