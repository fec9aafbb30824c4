/*
 * Moves one audit row between the Audit domain entity and XML: table name and id, field name,
 * action, old and new values, plus create and modify stamps. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the same eleven properties in opposite directions. The XML methods
 * delegate to the shared Serializer, and SaveToXML writes through a temporary file before moving
 * it onto the target.
 */
namespace Jury.Domain.DTOs
{
    using Jury.Domain.Entities;
    using System;

    public class AuditDTO
    {
        public long Id { get; set; }

        public string TableName { get; set; }

        /// <summary>
        /// TableId is nullable while TableName is a plain string. Both are copied as given, so a
        /// row can name a table without giving an id.
        /// </summary>
        public long? TableId { get; set; }

        public string FieldName { get; set; }

        public string Action { get; set; }

        /// <summary>
        /// OldValue and NewValue are strings whatever type the audited field has. This class
        /// carries the text as stored and converts nothing.
        /// </summary>
        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public long CreateByUserId { get; set; }

        public System.DateTime CreateDate { get; set; }

        public long? ModifyByUserId { get; set; }

        public System.DateTime? ModifyDate { get; set; }

        #region methods

        /// <summary>
        /// A null item throws NullReferenceException on the first property read. Otherwise a fresh
        /// DTO holding all eleven values is returned.
        /// </summary>
        public static AuditDTO GetDTOFromDomainEntity(Jury.Domain.Entities.Audit item)
        {
            AuditDTO dto = new AuditDTO();

            dto.Id = item.Id;
            dto.TableName = item.TableName;
            dto.TableId = item.TableId;
            dto.FieldName = item.FieldName;
            dto.Action = item.Action;
            dto.OldValue = item.OldValue;
            dto.NewValue = item.NewValue;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            
            return dto;
        }

        /// <summary>
        /// Exact reverse of GetDTOFromDomainEntity. An unset DTO yields an entity with Id 0,
        /// CreateByUserId 0 and CreateDate DateTime.MinValue.
        /// </summary>
        public static Jury.Domain.Entities.Audit GetDomainEntityFromDTO(AuditDTO item)
        {
            Jury.Domain.Entities.Audit domainEntity = new Jury.Domain.Entities.Audit();

            domainEntity.Id = item.Id;
            domainEntity.TableName = item.TableName;
            domainEntity.TableId = item.TableId;
            domainEntity.FieldName = item.FieldName;
            domainEntity.Action = item.Action;
            domainEntity.OldValue = item.OldValue;
            domainEntity.NewValue = item.NewValue;
            domainEntity.CreateByUserId = item.CreateByUserId;
            domainEntity.CreateDate = item.CreateDate;
            domainEntity.ModifyByUserId = item.ModifyByUserId;
            domainEntity.ModifyDate = item.ModifyDate;

            return domainEntity;
        }

        /// <summary>
        /// Serializes this object instance to an XML string.
        /// </summary>
        /// <returns>A string containing the XML document.</returns>
        public string ToXML()
        {
            string returnXML = "";

            returnXML = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return returnXML;
        }

        /// <summary>
        /// An existing target file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serializing before touching the disk means a serializer failure leaves the target
            // file as it was.
            string xml = ToXML();

            // write to temporary file first to avoid having file watches get an error message when
            // the file content changes immediately after the file is created (i.e., when the file is empty).
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);

            // move the file to its new location and delete the temp file
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            // File.Move throws when the destination exists, hence the delete just before it.
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static AuditDTO LoadXML(string xml)
        {
            AuditDTO anObjectInstance = new AuditDTO();

            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AuditDTO>(xml);
            return anObjectInstance;
        }

        public static AuditDTO LoadXMLFromFile(string file)
        {
            AuditDTO anObjectInstance = new AuditDTO();
            string xml = "";

            // Throws if the file is missing, before the Serializer is reached.
            xml = System.IO.File.ReadAllText(file);
            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AuditDTO>(xml);

            return anObjectInstance;
        }

        #endregion
    }
}
