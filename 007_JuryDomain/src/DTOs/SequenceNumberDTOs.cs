/*
 * Groups SequenceNumberDTO items in one list and converts whole collections of SequenceNumber
 * entities to and from it, handing each element to SequenceNumberDTO's mappers. The wrapper is the
 * unit that is serialized, saved to a file, and loaded back.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class SequenceNumberDTOs
    {
        /// <summary>
        /// Items is created here, so a new wrapper never has a null list and an empty source gives
        /// zero items.
        /// </summary>
        public SequenceNumberDTOs()
        {
            Items = new List<SequenceNumberDTO>();
        }

        public List<SequenceNumberDTO> Items { get; set; }

        /// <summary>
        /// Each entity yields one new DTO, appended in enumeration order. A null element fails
        /// inside the per-item mapper when its Id is read.
        /// </summary>
        public static SequenceNumberDTOs GetDTOsFromDomainEntities(IEnumerable<SequenceNumber> SequenceNumbers)
        {
            var result = new SequenceNumberDTOs();
            SequenceNumberDTO sequenceNumberDTO = null;
            foreach (var SequenceNumber in SequenceNumbers)
            {
                sequenceNumberDTO = SequenceNumberDTO.GetDTOFromDomainEntity(SequenceNumber);
                result.Items.Add(sequenceNumberDTO);
            }

            return result;
        }

        public static List<SequenceNumber> GetDomainEntitiesFromDTOs(SequenceNumberDTOs dtos)
        {
            var result = new List<SequenceNumber>();
            SequenceNumber SequenceNumberEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                SequenceNumberEntity = SequenceNumberDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(SequenceNumberEntity);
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
            // The text goes to a temporary file first, so the target is only touched after the
            // full content has been written.
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static SequenceNumberDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SequenceNumberDTOs>(xml);
        }
        public static SequenceNumberDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SequenceNumberDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
