/*
 * Wraps a list of CloseOutDTO records so a whole set can be converted to or from domain entities
 * and serialized as one XML document. Each element is converted by CloseOutDTO, and the XML
 * methods mirror those on the single-record class.
 */
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public class CloseOutDTOs
    {
        public CloseOutDTOs()
        {
            // Items starts as an empty list, so an instance serialized straight after construction
            // holds zero records rather than a null list.
            Items = new List<CloseOutDTO>();
        }

        public List<CloseOutDTO> Items { get; set; }

        /// <summary>
        /// Converts in enumeration order and keeps duplicates; an empty sequence gives an empty
        /// Items list, and a null one throws NullReferenceException.
        /// </summary>
        public static CloseOutDTOs GetDTOsFromDomainEntities(IEnumerable<Domain.Entities.CloseOut> CloseOuts)
        {
            CloseOutDTOs dtos = new CloseOutDTOs();

            CloseOutDTO item = null;
            foreach (Entities.CloseOut entity in CloseOuts)
            {
                item = CloseOutDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(item);
            }

            return dtos;
        }

        public static List<Entities.CloseOut> GetDomainEntitiesFromDTOs(CloseOutDTOs dtos)
        {
            List<Entities.CloseOut> entities = new List<Entities.CloseOut>();
            Entities.CloseOut entity = null;
            // Needs Items to be non-null: its setter is public, so a null assigned there makes
            // this foreach throw.
            foreach (CloseOutDTO item in dtos.Items)
            {
                entity = CloseOutDTO.GetDomainEntityFromDTO(item);
                entities.Add(entity);
            }

            return entities;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// Uses the same write-then-move as CloseOutDTO.SaveToXML, so an existing target file is
        /// replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string ResultXML = ToXML();
            string tempfile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempfile, ResultXML);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static CloseOutDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<CloseOutDTOs>(xml);
        }
        public static CloseOutDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<CloseOutDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
