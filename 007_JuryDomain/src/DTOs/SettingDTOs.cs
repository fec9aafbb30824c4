/*
 * Holds a list of SettingDTO items and converts between it and sequences of Setting entities by
 * applying SettingDTO's per-item mappers in a loop, preserving order. The list as a whole can be
 * serialized to text or a file and restored from either.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class SettingDTOs
    {
        /// <summary>
        /// Starting with an empty list means a wrapper with no settings still has a non-null Items.
        /// </summary>
        public SettingDTOs()
        {
            Items = new List<SettingDTO>();
        }

        public List<SettingDTO> Items { get; set; }

        public static SettingDTOs GetDTOsFromDomainEntities(IEnumerable<Setting> Settings)
        {
            var result = new SettingDTOs();
            SettingDTO settingDTO = null;
            foreach (var Setting in Settings)
            {
                settingDTO = SettingDTO.GetDTOFromDomainEntity(Setting);
                result.Items.Add(settingDTO);
            }

            return result;
        }

        /// <summary>
        /// Returns a new list with one new Setting per DTO, and an empty Items gives an empty list.
        /// </summary>
        public static List<Setting> GetDomainEntitiesFromDTOs(SettingDTOs dtos)
        {
            var result = new List<Setting>();
            Setting SettingEntity = null;
            foreach (var itemDTO in dtos.Items)
            {
                SettingEntity = SettingDTO.GetDomainEntityFromDTO(itemDTO);
                result.Add(SettingEntity);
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
            // Replacing an existing file needs this delete because File.Move throws when the
            // destination exists.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static SettingDTOs LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SettingDTOs>(xml);
        }
        /// <summary>
        /// Reads the whole file before deserializing, so a missing file throws from ReadAllText.
        /// </summary>
        public static SettingDTOs LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<SettingDTOs>(System.IO.File.ReadAllText(file));
        }
    }
}
