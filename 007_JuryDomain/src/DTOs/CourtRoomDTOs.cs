/*
 * Holds a list of CourtRoomDTO records so a set of court rooms converts to or from domain entities
 * and round-trips through XML as one document. Each element is converted by CourtRoomDTO in order,
 * and nothing else is shared between calls.
 */
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public class CourtRoomDTOs
    {
        public CourtRoomDTOs()
        {
            Items = new List<CourtRoomDTO>();
        }

        public List<CourtRoomDTO> Items { get; set; }

        /// <summary>
        /// Every entity yields its own DTO, so duplicates in the input stay duplicates; an empty
        /// input returns an empty Items list, and a null one throws.
        /// </summary>
        public static CourtRoomDTOs GetDTOsFromDomainEntities(IEnumerable<Domain.Entities.CourtRoom> CourtRooms)
        {
            CourtRoomDTOs dtos = new CourtRoomDTOs();

            CourtRoomDTO item = null;
            foreach (Entities.CourtRoom entity in CourtRooms)
            {
                item = CourtRoomDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(item);
            }

            return dtos;
        }

        /// <summary>
        /// Returns a new List of new entity objects on each call, in the order of Items, so
        /// changing it does not affect dtos.
        /// </summary>
        public static List<Entities.CourtRoom> GetDomainEntitiesFromDTOs(CourtRoomDTOs dtos)
        {
            List<Entities.CourtRoom> entities = new List<Entities.CourtRoom>();
            Entities.CourtRoom entity = null;
            foreach (CourtRoomDTO item in dtos.Items)
            {
                entity = CourtRoomDTO.GetDomainEntityFromDTO(item);
                entities.Add(entity);
            }

            return entities;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// An existing target file is deleted first, since File.Move throws IOException if it exists.
        /// </summary>
        public void SaveToXML(string file)
        {
            string ResultXML = ToXML();
            // GetTempFileName creates the empty file before returning its path, so each save gets
            // its own temp path.
            string tempfile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempfile, ResultXML);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        public static CourtRoomDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<CourtRoomDTOs>(xml);
        }
        public static CourtRoomDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<CourtRoomDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
