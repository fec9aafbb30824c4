/*
 * Collects VersionInfoDTO items in one list and converts between it and sequences of VersionInfo
 * entities, calling VersionInfoDTO's per-item mappers in a loop. Serialization to text or a file,
 * and loading back, act on the whole list.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class VersionInfoDTOs
    {
        /// <summary>
        /// Items is created empty, so a wrapper built here is never left with a null list.
        /// </summary>
        public VersionInfoDTOs()
        {
            Items = new List<VersionInfoDTO>();
        }

        public List<VersionInfoDTO> Items { get; set; }

        /// <summary>
        /// Produces one DTO per entity in enumeration order, and a null sequence throws when the
        /// loop starts.
        /// </summary>
        public static VersionInfoDTOs GetDTOsFromDomainEntities(IEnumerable<VersionInfo> VersionInfos)
        {
            var result = new VersionInfoDTOs();
            VersionInfoDTO versionInfoDTO = null;
            foreach (var VersionInfo in VersionInfos)
            {
                versionInfoDTO = VersionInfoDTO.GetDTOFromDomainEntity(VersionInfo);
                result.Items.Add(versionInfoDTO);
            }

            return result;
        }

        /// <summary>
        /// Requires non-null dtos and Items. Returns a new list of new entities, which is empty
        /// when Items is empty.
        /// </summary>
        public static List<VersionInfo> GetDomainEntitiesFromDTOs(VersionInfoDTOs dtos)
        {
            var result = new List<VersionInfo>();
            VersionInfo VersionInfoEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                VersionInfoEntity = VersionInfoDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(VersionInfoEntity);
            }

            return result;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// Serializes this wrapper and writes it to a temporary file. It then replaces any file at
        /// the target path by deleting that file and moving the temporary file there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string s = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static VersionInfoDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<VersionInfoDTOs>(xml);
        }
        public static VersionInfoDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<VersionInfoDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
