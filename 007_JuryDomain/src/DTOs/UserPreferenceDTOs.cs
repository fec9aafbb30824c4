/*
 * Holds a flat list of UserPreferenceDTO items and converts between it and sequences of
 * UserPreference entities, one element at a time through UserPreferenceDTO's mappers. Unlike
 * UserDTO, which nests preferences under a user, this list stands alone. The list as a whole is
 * serialized to text or a file and loaded back.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class UserPreferenceDTOs
    {
        /// <summary>
        /// Items begins empty, never null, so the conversion loop can add to it immediately.
        /// </summary>
        public UserPreferenceDTOs()
        {
            Items = new List<UserPreferenceDTO>();
        }

        public List<UserPreferenceDTO> Items { get; set; }

        /// <summary>
        /// Order follows the source enumeration and duplicates are kept. An empty source gives an
        /// empty Items.
        /// </summary>
        public static UserPreferenceDTOs GetDTOsFromDomainEntities(IEnumerable<UserPreference> UserPreferences)
        {
            var result = new UserPreferenceDTOs();
            UserPreferenceDTO userPreferenceDTO = null;
            foreach (var UserPreference in UserPreferences)
            {
                userPreferenceDTO = UserPreferenceDTO.GetDTOFromDomainEntity(UserPreference);
                result.Items.Add(userPreferenceDTO);
            }

            return result;
        }

        public static List<UserPreference> GetDomainEntitiesFromDTOs(UserPreferenceDTOs dtos)
        {
            var result = new List<UserPreference>();
            UserPreference UserPreferenceEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                UserPreferenceEntity = UserPreferenceDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(UserPreferenceEntity);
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
            // Writing to a temporary file first leaves any existing target intact if serialization
            // or the write throws.
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static UserPreferenceDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserPreferenceDTOs>(xml);
        }
        public static UserPreferenceDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserPreferenceDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
