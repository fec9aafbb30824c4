/*
 * Mirrors a RoleUser entity as a flat object of plain properties and copies values field by field
 * in both directions. The two mappers set the same seven properties, so a field added to one must
 * be added to the other. It also serializes itself to text and files through the shared Serializer
 * and can be rebuilt from either.
 */
using System;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public partial class RoleUserDTO
    {
        public RoleUserDTO() { }

        public long Id { get; set; }
        public long RoleId { get; set; }
        public long UserId { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }

        /// <summary>
        /// Copies every field as-is, nulls included, and a null item throws on the first read.
        /// </summary>
        public static RoleUserDTO GetDTOFromDomainEntity(RoleUser item)
        {
            var result = new RoleUserDTO();
            result.Id = item.Id;
            result.RoleId = item.RoleId;
            result.UserId = item.UserId;
            result.CreateByUserId = item.CreateByUserId;
            result.CreateDate = item.CreateDate;
            result.ModifyByUserId = item.ModifyByUserId;
            result.ModifyDate = item.ModifyDate;
            return result;
        }

        public static RoleUser GetDomainEntityFromDTO(RoleUserDTO item)
        {
            var result = new RoleUser();

            result.Id = item.Id;
            result.RoleId = item.RoleId;
            result.UserId = item.UserId;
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
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, s);
            // The old target is removed first because File.Move fails when the destination exists.
            // Writing to a temporary file beforehand means a serialization or write error leaves
            // the old file in place.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
        public static RoleUserDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleUserDTO>(xml);
        }
        /// <summary>
        /// Reads the whole file and passes it to the same deserializer as LoadXML, so it reads back
        /// what SaveToXML wrote.
        /// </summary>
        public static RoleUserDTO LoadXMLFromFile(string file)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<RoleUserDTO>(System.IO.File.ReadAllText(file));
        }
    }
}
