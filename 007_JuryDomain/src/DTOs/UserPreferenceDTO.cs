/*
 * Represents a single user preference as a plain object with key, value, category, owner id and
 * audit fields, copying all nine fields one to one between it and the UserPreference entity. It
 * also serializes itself to text or a file through the shared Serializer and can be rebuilt from
 * either.
 */
using System;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class UserPreferenceDTO
    {
        public UserPreferenceDTO() { }

        public long Id { get; set; }
        /// <summary>
        /// UserId is carried as a plain number, and nothing here checks that it matches an existing
        /// user.
        /// </summary>
        public long UserId { get; set; }
        public string SettingKey { get; set; }
        public string SettingValue { get; set; }
        public string Category { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }

        /// <summary>
        /// Builds a new DTO from the entity with no conversion. UserDTO repeats these same
        /// assignments inline when copying a user's preferences.
        /// </summary>
        public static UserPreferenceDTO GetDTOFromDomainEntity(UserPreference item)
        {
            var result = new UserPreferenceDTO();
            result.Id = item.Id;
            result.UserId = item.UserId;
            result.SettingKey = item.SettingKey;
            result.SettingValue = item.SettingValue;
            result.Category = item.Category;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            return result;
        }

        /// <summary>
        /// Returns a new entity whose fields equal the DTO's, and a null ModifyByUserId or
        /// ModifyDate stays null.
        /// </summary>
        public static UserPreference GetDomainEntityFromDTO(UserPreferenceDTO item)
        {
            var result = new UserPreference();

            result.Id = item.Id;
            result.UserId = item.UserId;
            result.SettingKey = item.SettingKey;
            result.SettingValue = item.SettingValue;
            result.Category = item.Category;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            return result;
        }

        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
        }
        public void SaveToXML(string file)
        {
            string s = ToXML();
            // The serialized text lands in a temporary file before the existing target is deleted
            // and replaced by a move.
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static UserPreferenceDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserPreferenceDTO>(xml);
        }
        /// <summary>
        /// Pairs with SaveToXML: the saved text is read whole and given to the same deserializer as
        /// LoadXML.
        /// </summary>
        public static UserPreferenceDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<UserPreferenceDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
