/*
 * Wraps a list of FeeDTO objects so that a set of fees can be mapped to and from Fee entities and
 * stored as one XML document. Each element goes through FeeDTO's own static mappers in input
 * order, and the XML methods use the shared Serializer.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.DTOs
{
    [Serializable]
    public class FeeDTOs
    {
        public FeeDTOs()
        {
            this.Items = new List<FeeDTO>();
        }

        public List<FeeDTO> Items { get; set; }

        /// <summary>
        /// An empty sequence gives an empty Items list; a null sequence throws.
        /// </summary>
        public static FeeDTOs GetDTOsFromDomainEntities(IEnumerable<Entities.Fee> Fees)
        {
            FeeDTOs _DTOs = new FeeDTOs();
            FeeDTO _DTO = null;
            foreach (Entities.Fee _Entity in Fees)
            {
                _DTO = FeeDTO.GetDTOFromDomainEntity(_Entity);
                _DTOs.Items.Add(_DTO);
            }

            return _DTOs;
        }

        /// <summary>
        /// Builds a new list of entities, one per element of Items, in the same order.
        /// </summary>
        public static List<Entities.Fee> GetDomainEntitiesFromDTOs(FeeDTOs dtos)
        {
            List<Entities.Fee> _Entities = new List<Entities.Fee>();
            Entities.Fee _Entity = null;
            foreach (FeeDTO _DTO in dtos.Items)
            {
                _Entity = FeeDTO.GetDomainEntityFromDTO(_DTO);
                _Entities.Add(_Entity);
            }

            return _Entities;
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// An existing target file is replaced.
        /// </summary>
        public void SaveToXML(String file)
        {
            String s = this.ToXML();
            // GetTempFileName creates the temp file empty, and WriteAllText then fills it before
            // it is moved onto the target.
            var tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static FeeDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<FeeDTOs>(xml);
        }

        /// <summary>
        /// Reads the whole file as text; a missing file throws FileNotFoundException.
        /// </summary>
        public static FeeDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<FeeDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
