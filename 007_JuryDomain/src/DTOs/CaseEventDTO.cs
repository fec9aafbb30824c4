/*
 * Moves one case event between the CaseEvent domain entity and XML. The event carries a type and
 * date, juror counts requested and supplied, optional links by id to panel type, judge, courtroom,
 * pool and panel, plus cancelled and approved flags. The two static mappers copy the same nineteen
 * properties in opposite directions. ToXML, SaveToXML, LoadXML and LoadXMLFromFile move the
 * instance to and from XML text or files through the shared Serializer, with saves going through a
 * temporary file.
 */
namespace Jury.Domain.DTOs
{
    using Jury.Domain.Entities;
    using System;

    public class CaseEventDTO
    {
        public long Id { get; set; }

        public string EventType { get; set; }

        /// <summary>
        /// Nullable, so an event can exist without a date; null is copied through unchanged.
        /// </summary>
        public System.DateTime? EventDate { get; set; }

        public int? JurorsRequested { get; set; }

        /// <summary>
        /// All the linked ids are nullable longs with no check here that they refer to anything;
        /// they are copied as numbers only.
        /// </summary>
        public long? PanelTypeId { get; set; }

        public long? JudgeId { get; set; }

        public long? CourtRoomId { get; set; }

        public string CaseNumber { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// A bool? has three states, so null is kept distinct from false through both mappers and
        /// serialization by this class.
        /// </summary>
        public bool? Cancelled { get; set; }

        public long? PoolId { get; set; }

        public long? PanelId { get; set; }

        public long CreateByUserId { get; set; }

        public System.DateTime CreateDate { get; set; }

        public long? ModifyByUserId { get; set; }

        public System.DateTime? ModifyDate { get; set; }

        /// <summary>
        /// JurorsSupplied and JurorsRequested are both nullable ints copied independently; nothing
        /// here compares them.
        /// </summary>
        public int? JurorsSupplied { get; set; }

        /// <summary>
        /// CancelledDate is a separate value from Cancelled. The mappers copy each one as given
        /// without relating them.
        /// </summary>
        public System.DateTime? CancelledDate { get; set; }

        /// <summary>
        /// Approved is three-state like Cancelled; null passes through as null.
        /// </summary>
        public bool? Approved { get; set; }

        #region methods

        /// <summary>
        /// A null item throws NullReferenceException at the first read. Otherwise every property
        /// lands on a new DTO.
        /// </summary>
        public static CaseEventDTO GetDTOFromDomainEntity(Jury.Domain.Entities.CaseEvent item)
        {
            CaseEventDTO dto = new CaseEventDTO();

            dto.Id = item.Id;
            dto.EventType = item.EventType;
            dto.EventDate = item.EventDate;
            dto.JurorsRequested = item.JurorsRequested;
            dto.PanelTypeId = item.PanelTypeId;
            dto.JudgeId = item.JudgeId;
            dto.CourtRoomId = item.CourtRoomId;
            dto.CaseNumber = item.CaseNumber;
            dto.Description = item.Description;
            dto.Cancelled = item.Cancelled;
            dto.PoolId = item.PoolId;
            dto.PanelId = item.PanelId;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.JurorsSupplied = item.JurorsSupplied;
            dto.CancelledDate = item.CancelledDate;
            dto.Approved = item.Approved;
            
            return dto;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity with the same list. For example, a DTO with Cancelled
        /// null, Approved false and JurorsRequested 12 gives an entity with null, false and 12.
        /// </summary>
        public static Jury.Domain.Entities.CaseEvent GetDomainEntityFromDTO(CaseEventDTO item)
        {
            Jury.Domain.Entities.CaseEvent domainEntity = new Jury.Domain.Entities.CaseEvent();

            domainEntity.Id = item.Id;
            domainEntity.EventType = item.EventType;
            domainEntity.EventDate = item.EventDate;
            domainEntity.JurorsRequested = item.JurorsRequested;
            domainEntity.PanelTypeId = item.PanelTypeId;
            domainEntity.JudgeId = item.JudgeId;
            domainEntity.CourtRoomId = item.CourtRoomId;
            domainEntity.CaseNumber = item.CaseNumber;
            domainEntity.Description = item.Description;
            domainEntity.Cancelled = item.Cancelled;
            domainEntity.PoolId = item.PoolId;
            domainEntity.PanelId = item.PanelId;
            domainEntity.CreateByUserId = item.CreateByUserId;
            domainEntity.CreateDate = item.CreateDate;
            domainEntity.ModifyByUserId = item.ModifyByUserId;
            domainEntity.ModifyDate = item.ModifyDate;
            domainEntity.JurorsSupplied = item.JurorsSupplied;
            domainEntity.CancelledDate = item.CancelledDate;
            domainEntity.Approved = item.Approved;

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
            // Serializing first means a failure here leaves the target file as it was.
            string xml = ToXML();

            // write to temporary file first to avoid having file watches get an error message when
            // the file content changes immediately after the file is created (i.e., when the file is empty).
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);

            // move the file to its new location and delete the temp file
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // Move throws if the destination exists, so the target is deleted just before. If Move
            // fails, the XML remains in the temp file.
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static CaseEventDTO LoadXML(string xml)
        {
            CaseEventDTO anObjectInstance = new CaseEventDTO();

            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<CaseEventDTO>(xml);
            return anObjectInstance;
        }

        public static CaseEventDTO LoadXMLFromFile(string file)
        {
            CaseEventDTO anObjectInstance = new CaseEventDTO();
            string xml = "";

            // Reads the whole file as text and throws on a missing path; the text then goes to the
            // same Serializer that LoadXML uses.
            xml = System.IO.File.ReadAllText(file);
            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<CaseEventDTO>(xml);

            return anObjectInstance;
        }

        #endregion
    }
}
