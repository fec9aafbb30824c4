/*
 * Wraps a list of PoolDTO objects in a single data-contract root so that a set of pools can be
 * serialized or stored as one XML document. The static converters map each element through
 * PoolDTO's own mappers in input order, and the XML methods follow PoolDTO's.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jury.Domain.DTOs
{
    [DataContract]
    public class PoolDTOs
    {
        public PoolDTOs()
        {
            Items = new List<PoolDTO>();
        }

        [DataMember()]
        public List<PoolDTO> Items { get; set; }


        /// <summary>
        /// One DTO per pool in enumeration order; an empty sequence gives an empty Items list,
        /// while a null sequence throws when enumerated.
        /// </summary>
        public static PoolDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.Pool> Pools)
        {
            PoolDTOs dtos = new PoolDTOs();
            PoolDTO dto = null;
            foreach (Jury.Domain.Entities.Pool item in Pools)
            {
                dto = PoolDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }

        /// <summary>
        /// Returns a plain List because entities need no wrapper; dtos and its Items list must both
        /// be non-null.
        /// </summary>
        public static List<Jury.Domain.Entities.Pool> GetDomainEntitiesFromDTOs(PoolDTOs dtos)
        {
            List<Jury.Domain.Entities.Pool> items = new List<Jury.Domain.Entities.Pool>();
            Jury.Domain.Entities.Pool item = null;
            foreach (PoolDTO dtoitem in dtos.Items)
            {
                item = PoolDTO.GetDomainEntityFromDTO(dtoitem);
                items.Add(item);
            }
            return items;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Same temp-file-then-copy sequence as PoolDTO.SaveToXML, so the target file is replaced
        /// only after the full text has been written.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = this.ToXML();
            string temp_name = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp_name, text);
            System.IO.File.Copy(temp_name, file, true);
            System.IO.File.Delete(temp_name);
        }

        public static PoolDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolDTOs>(xml);
        }

        public static PoolDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolDTOs>(xml);
        }
    }
}
