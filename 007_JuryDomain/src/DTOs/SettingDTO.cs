/*
 * Represents a Setting entity as a plain object, mapping the key, value, category, description and
 * audit fields one to one in both directions. Serialization to text or to a file, and loading
 * back, go through the shared Serializer with this runtime type.
 */
using System;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.DTOs
{
    public partial class SettingDTO
    {
        public SettingDTO() { }

        public long Id { get; set; }
        /// <summary>
        /// SettingKey and SettingValue are copied unchanged by both mappers, and nothing here
        /// checks for empty or duplicate keys.
        /// </summary>
        public string SettingKey { get; set; }
        public string SettingValue { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }

        public static SettingDTO GetDTOFromDomainEntity(Setting item)
        {
            var result = new SettingDTO();
            result.Id = item.Id;
            result.SettingKey = item.SettingKey;
            result.SettingValue = item.SettingValue;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.Category = item.Category;
            result.Description = item.Description;
            return result;
        }

        /// <summary>
        /// Creates a new Setting with all nine properties taken from the DTO, including Id, so the
        /// result carries the DTO's identity rather than a fresh one.
        /// </summary>
        public static Setting GetDomainEntityFromDTO(SettingDTO item)
        {
            var result = new Setting();

            result.Id = item.Id;
            result.SettingKey = item.SettingKey;
            result.SettingValue = item.SettingValue;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.Category = item.Category;
            result.Description = item.Description;
            return result;
        }

        /// <summary>
        /// Passing GetType() hands the serializer the runtime type of this instance.
        /// </summary>
        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
        }
        /// <summary>
        /// Writes through a temporary file and then replaces the target. Any existing file at the
        /// path is deleted before the move.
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
        /// <summary>
        /// Reverses ToXML by handing the text to the shared deserializer typed as SettingDTO.
        /// </summary>
        public static SettingDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SettingDTO>(xml);
        }
        public static SettingDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SettingDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
