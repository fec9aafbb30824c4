/*
 * Carries a User entity's data, including its password hash, signature bytes and list of user
 * preferences, as a plain object, and maps it to and from the domain entity. Preferences are
 * copied in the same pass as the user, so one call converts the whole user together with its
 * preference children. It also serializes itself to text and files through the shared Serializer
 * and loads back from either.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class UserDTO
    {
        public UserDTO()
        {
            // UserPreferences starts empty, so the entity-to-DTO loop can Add to it and a user
            // with no preferences maps to an empty list.
            UserPreferences = new List<UserPreferenceDTO>();
        }

        public long Id { get; set; }
        public string UserName { get; set; }
        public string PasswordHash { get; set; }
        public string FullName { get; set; }
        public Nullable<long> AgentId { get; set; }
        public Nullable<bool> Active { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Signature is a byte array, so both mappers copy the reference. The DTO and the entity
        /// then share one array, and a change to its bytes through either one is seen by both.
        /// </summary>
        public byte[] Signature { get; set; }
        public string Email { get; set; }

        public List<UserPreferenceDTO> UserPreferences { get; set; }

        /// <summary>
        /// Copies the scalar fields first, then builds one UserPreferenceDTO per preference.
        /// item.UserPreferences must be non-null, since foreach over null throws.
        /// </summary>
        public static UserDTO GetDTOFromDomainEntity(User item)
        {
            var result = new UserDTO();
            result.Id = item.Id;
            result.UserName = item.UserName;
            result.PasswordHash = item.PasswordHash;
            result.FullName = item.FullName;
            result.AgentId = item.AgentId;
            result.Active = item.Active;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.Signature = item.Signature;
            result.Email = item.Email;

            foreach (var UserPreference in item.UserPreferences)
            {
                // This inline copy sets the same nine fields as
                // UserPreferenceDTO.GetDTOFromDomainEntity, so a field added there must also be
                // added here.
                var userPreferenceDTO = new UserPreferenceDTO();

                userPreferenceDTO.Id = UserPreference.Id;
                userPreferenceDTO.UserId = UserPreference.UserId;
                userPreferenceDTO.SettingKey = UserPreference.SettingKey;
                userPreferenceDTO.SettingValue = UserPreference.SettingValue;
                userPreferenceDTO.Category = UserPreference.Category;
                userPreferenceDTO.CreateByUserId = UserPreference.CreateByUserId;
                userPreferenceDTO.CreateDate = UserPreference.CreateDate;
                userPreferenceDTO.ModifyByUserId = UserPreference.ModifyByUserId;
                userPreferenceDTO.ModifyDate = UserPreference.ModifyDate;
                result.UserPreferences.Add(userPreferenceDTO);
            }
            return result;
        }

        /// <summary>
        /// Builds a new User and adds one new UserPreference per DTO. It relies on a new User
        /// exposing a non-null UserPreferences collection to Add to.
        /// </summary>
        public static User GetDomainEntityFromDTO(UserDTO item)
        {
            var result = new User();
            result.Id = item.Id;
            result.UserName = item.UserName;
            result.PasswordHash = item.PasswordHash;
            result.FullName = item.FullName;
            result.AgentId = item.AgentId;
            result.Active = item.Active;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.Signature = item.Signature;
            result.Email = item.Email;

            foreach (var userPreferenceDTO in item.UserPreferences)
            {
                var userPreference = new Jury.Domain.Entities.UserPreference();

                userPreference.Id = userPreferenceDTO.Id;
                // Preference Id and UserId are copied as stored in the DTO, not taken from the
                // parent user, so a preference keeps whatever owner id it carried.
                userPreference.UserId = userPreferenceDTO.UserId;
                userPreference.SettingKey = userPreferenceDTO.SettingKey;
                userPreference.SettingValue = userPreferenceDTO.SettingValue;
                userPreference.Category = userPreferenceDTO.Category;
                userPreference.CreateByUserId = userPreferenceDTO.CreateByUserId;
                userPreference.CreateDate = userPreferenceDTO.CreateDate;
                userPreference.ModifyByUserId = userPreferenceDTO.ModifyByUserId;
                userPreference.ModifyDate = userPreferenceDTO.ModifyDate;
                result.UserPreferences.Add(userPreference);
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
        public static UserDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserDTO>(xml);
        }
        /// <summary>
        /// Reads the whole file and deserializes it with the same call that LoadXML makes.
        /// </summary>
        public static UserDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
