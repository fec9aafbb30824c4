/*
 * Wraps a list of PoolGroupDTO objects in a single data-contract root so that several groups
 * serialize as one XML document. Its converters delegate each element to PoolGroupDTO's mappers in
 * input order, and its XML methods match those of PoolGroupDTO.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jury.Domain.DTOs
{
    [DataContract]
    public class PoolGroupDTOs
    {
        public PoolGroupDTOs()
        {
            Items = new List<PoolGroupDTO>();
        }

        [DataMember()]
        public List<PoolGroupDTO> Items { get; set; }


        /// <summary>
        /// One DTO per group in enumeration order; an empty sequence yields an empty Items list,
        /// and a null one throws when enumerated.
        /// </summary>
        public static PoolGroupDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.PoolGroup> PoolGroups)
        {
            PoolGroupDTOs dtos = new PoolGroupDTOs();
            PoolGroupDTO dto = null;
            foreach (Jury.Domain.Entities.PoolGroup item in PoolGroups)
            {
                dto = PoolGroupDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Returns a plain List of new entities; dtos and Items must be non-null, and a null
        /// element makes PoolGroupDTO.GetDomainEntityFromDTO throw.
        /// </summary>
        public static List<Jury.Domain.Entities.PoolGroup> GetDomainEntitiesFromDTOs(PoolGroupDTOs dtos)
        {
            List<Jury.Domain.Entities.PoolGroup> items = new List<Jury.Domain.Entities.PoolGroup>();
            Jury.Domain.Entities.PoolGroup item = null;
            foreach (PoolGroupDTO dtoitem in dtos.Items)
            {
                item = PoolGroupDTO.GetDomainEntityFromDTO(dtoitem);
                items.Add(item);
            }
            return items;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-file-then-copy sequence as PoolGroupDTO.SaveToXML; if the copy fails, the
        /// temporary file is not deleted.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = this.ToXML();
            string temp_name = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp_name, text);
            System.IO.File.Copy(temp_name, file, true);
            System.IO.File.Delete(temp_name);
        }

        public static PoolGroupDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolGroupDTOs>(xml);
        }

        public static PoolGroupDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolGroupDTOs>(xml);
        }
    }
}
