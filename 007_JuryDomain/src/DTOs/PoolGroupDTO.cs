/*
 * Carries one pool group as a flat data-contract object with ten scalar fields and no child
 * collections. The two static mappers copy those fields one to one between DTO and entity, and the
 * XML methods serialize through the shared Serializer helper, either to a string or via a
 * temporary file onto disk.
 */
using System;
using System.Runtime.Serialization;

namespace Jury.Domain.DTOs
{
    [DataContract]
    public class PoolGroupDTO
    {
        /// <summary>
        /// There are no collections to set up, so every member keeps its default: null for the
        /// nullable ones, and 0 and DateTime.MinValue for the creator and creation date.
        /// </summary>
        public PoolGroupDTO()
        {
        }
        
        [DataMember()]
        public System.Int64 Id
        {
            get;
            set;
        }
        /// <summary>
        /// Links the group to its pool; both mappers copy it unchanged and never check it against a
        /// parent pool's Id.
        /// </summary>
        [DataMember()]
        public Nullable<System.Int64> PoolId
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<int> GroupNumber
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<System.DateTime> AppearanceDate
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<bool> CalledOffByPhone
        {
            get;
            set;
        }
        [DataMember()]
        public System.Int64 CreateByUserId
        {
            get;
            set;
        }
        [DataMember()]
        public System.DateTime CreateDate
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<System.Int64> ModifyByUserId
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
        [DataMember()]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Copies the same fields as the inline group loop in PoolDTO.GetDTOFromDomainEntity; a
        /// field added here must also be added there, or groups mapped as part of a pool will lack
        /// it.
        /// </summary>
        public static PoolGroupDTO GetDTOFromDomainEntity(Jury.Domain.Entities.PoolGroup item)
        {
            PoolGroupDTO dto = new PoolGroupDTO();
            dto.Id = item.Id;
            dto.PoolId = item.PoolId;
            dto.GroupNumber = item.GroupNumber;
            dto.AppearanceDate = item.AppearanceDate;
            dto.CalledOffByPhone = item.CalledOffByPhone;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Description = item.Description;
            return dto;
        }

        /// <summary>
        /// Builds a new PoolGroup entity field by field; a null DTO throws on the first read, and
        /// no field is validated or defaulted.
        /// </summary>
        public static Jury.Domain.Entities.PoolGroup GetDomainEntityFromDTO(PoolGroupDTO item)
        {
            Jury.Domain.Entities.PoolGroup domain_item = new Jury.Domain.Entities.PoolGroup();
            domain_item.Id = item.Id;
            domain_item.PoolId = item.PoolId;
            domain_item.GroupNumber = item.GroupNumber;
            domain_item.AppearanceDate = item.AppearanceDate;
            domain_item.CalledOffByPhone = item.CalledOffByPhone;
            domain_item.CreateByUserId = item.CreateByUserId;
            domain_item.CreateDate = item.CreateDate;
            domain_item.ModifyByUserId = item.ModifyByUserId;
            domain_item.ModifyDate = item.ModifyDate;
            domain_item.Description = item.Description;
            return domain_item;
        }
        public string ToXML()
        {//we internally use serializer.deserializer to be able to define the type of serialized entity
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes through a temporary file and then overwrites the target, so a failure while
        /// writing leaves any existing target file unchanged.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = this.ToXML();
            string temp_name = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp_name, text);
            System.IO.File.Copy(temp_name, file, true);
            System.IO.File.Delete(temp_name);
        }

        public static PoolGroupDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolGroupDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file and deserializes it the same way LoadXML does.
        /// </summary>
        public static PoolGroupDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolGroupDTO>(xml);
        }

    }
}
