/*
 * Copies a VersionInfo entity's version strings and audit fields into a plain object and back,
 * seven fields in each direction, and lets that object be serialized to text or a file and
 * restored through the shared Serializer.
 */
using System;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class VersionInfoDTO
    {
        public VersionInfoDTO() { }

        public long Id { get; set; }
        /// <summary>
        /// DBVersion and WindowsVersion are free-form strings. The mappers copy them unchanged, and
        /// nothing here parses or compares them.
        /// </summary>
        public string DBVersion { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string WindowsVersion { get; set; }

        /// <summary>
        /// Builds a new DTO from the entity, and a null item throws on the first property read.
        /// </summary>
        public static VersionInfoDTO GetDTOFromDomainEntity(VersionInfo item)
        {
            var result = new VersionInfoDTO();
            result.Id = item.Id;
            result.DBVersion = item.DBVersion;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.WindowsVersion = item.WindowsVersion;

            return result;
        }

        /// <summary>
        /// The returned entity keeps the DTO's Id, so mapping back yields an object with the same
        /// identity as the one first converted.
        /// </summary>
        public static VersionInfo GetDomainEntityFromDTO(VersionInfoDTO item)
        {
            var result = new VersionInfo();
            result.Id = item.Id;
            result.DBVersion = item.DBVersion;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            result.WindowsVersion = item.WindowsVersion;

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
            // The delete is needed because File.Move refuses to overwrite an existing destination.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static VersionInfoDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<VersionInfoDTO>(xml);
        }
        /// <summary>
        /// A missing file throws from ReadAllText before deserialization starts.
        /// </summary>
        public static VersionInfoDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<VersionInfoDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
