/*
 * Carries outgoing email and text notification records between the Notification entity and an
 * XML-serializable DTO, singly and as lists. NotificationDTO copies all twenty properties one by
 * one in both directions. NotificationDTOs runs those copies over each element in order. Both
 * classes render XML through the shared Serializer, save it to a file by writing a temp file and
 * moving it onto the target, and rebuild themselves from XML text or a file.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;
using System.IO;

namespace Jury.Domain.DTOs
{
    public class NotificationDTO
    {
        public NotificationDTO()
        {
        }
        
        public long Id
        { get; set; } 

        public string EmailToName
        { get; set; } 

        public string EmailToEmail
        { get; set; } 

        public string EmailSubject
        { get; set; } 

        public string EmailBody
        { get; set; } 

        /// <summary>
        /// Nullable, so a null value is distinct from false. Consumers must decide how to treat a
        /// body whose format was never set.
        /// </summary>
        public Boolean? EmailBodyIsHtml
        { get; set; } 

        public string TextNumber
        { get; set; } 

        public string TextMessage
        { get; set; } 

        /// <summary>
        /// EmailStatus and TextStatus are raw nullable numbers, tracked separately for the two
        /// channels. Nothing in these classes interprets them.
        /// </summary>
        public Int32? EmailStatus
        { get; set; } 

        public Int32? TextStatus
        { get; set; } 

        public long CreateByUserId
        { get; set; } 

        public DateTime CreateDate
        { get; set; } 

        public Int64? ModifyByUserId
        { get; set; } 

        public DateTime? ModifyDate
        { get; set; } 

        /// <summary>
        /// A byte array is a reference type. The mapping methods assign the same array instance
        /// rather than copying its contents.
        /// </summary>
        public byte[] Attachment
        { get; set; } 

        public string AttachmentName
        { get; set; } 

        public string EmailError
        { get; set; } 

        public string TextError
        { get; set; } 

        public string EmailFrom
        { get; set; } 

        public string EmailFromName
        { get; set; } 
        /// <summary>
        /// Creates a new DTO and copies each property unchanged. A null item throws
        /// NullReferenceException at the first read.
        /// </summary>
        public static NotificationDTO GetDTOFromDomainEntity(Notification item)
        {
            NotificationDTO dto = new NotificationDTO();
            dto.Id = item.Id;
            dto.EmailToName = item.EmailToName;
            dto.EmailToEmail = item.EmailToEmail;
            dto.EmailSubject = item.EmailSubject;
            dto.EmailBody = item.EmailBody;
            dto.EmailBodyIsHtml = item.EmailBodyIsHtml;
            dto.TextNumber = item.TextNumber;
            dto.TextMessage = item.TextMessage;
            dto.EmailStatus = item.EmailStatus;
            dto.TextStatus = item.TextStatus;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            // Only the array reference is copied, so the DTO and the entity share one buffer, and
            // changing a byte through either is visible in both.
            dto.Attachment = item.Attachment;
            dto.AttachmentName = item.AttachmentName;
            dto.EmailError = item.EmailError;
            dto.TextError = item.TextError;
            dto.EmailFrom = item.EmailFrom;
            dto.EmailFromName = item.EmailFromName;
            return dto;
        }
        /// <summary>
        /// Returns a new Notification each time, with all twenty properties copied as they are,
        /// including the error text fields.
        /// </summary>
        public static Notification GetDomainEntityFromDTO(NotificationDTO item)
        {
            Notification itemm = new Notification();
            itemm.Id = item.Id;
            itemm.EmailToName = item.EmailToName;
            itemm.EmailToEmail = item.EmailToEmail;
            itemm.EmailSubject = item.EmailSubject;
            itemm.EmailBody = item.EmailBody;
            itemm.EmailBodyIsHtml = item.EmailBodyIsHtml;
            itemm.TextNumber = item.TextNumber;
            itemm.TextMessage = item.TextMessage;
            itemm.EmailStatus = item.EmailStatus;
            itemm.TextStatus = item.TextStatus;
            itemm.CreateByUserId = item.CreateByUserId;
            itemm.CreateDate = item.CreateDate;
            itemm.ModifyByUserId = item.ModifyByUserId;
            itemm.ModifyDate = item.ModifyDate;
            // As in GetDTOFromDomainEntity, the entity receives the DTO's own array instance, not
            // a copy.
            itemm.Attachment = item.Attachment;
            itemm.AttachmentName = item.AttachmentName;
            itemm.EmailError = item.EmailError;
            itemm.TextError = item.TextError;
            itemm.EmailFrom = item.EmailFrom;
            itemm.EmailFromName = item.EmailFromName;
            return itemm;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// ToXML runs before any file work, so a serialization failure leaves an existing target
        /// unchanged. The target is deleted before the move because the two-argument File.Move
        /// throws when the destination exists.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xmlString = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(tempFile, xmlString);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        public static NotificationDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<NotificationDTO>(xml);
        }

        /// <summary>
        /// Reads the full file into memory, including any attachment data inside the XML, before
        /// deserializing. A missing file throws FileNotFoundException.
        /// </summary>
        public static NotificationDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<NotificationDTO>(File.ReadAllText(file));
        }

    }

    /// <summary>
    /// Wraps many NotificationDTO items in one object for a single XML document. Items starts as an
    /// empty list.
    /// </summary>
    public class NotificationDTOs
    {
        public NotificationDTOs()
        {
            this.Items = new List<NotificationDTO>();
        }
        
        public List<NotificationDTO> Items { get; set; }

        /// <summary>
        /// Converts in input order, one DTO per entity: five entities give five DTOs. An empty
        /// sequence gives an empty Items list, and a null sequence throws at the foreach.
        /// </summary>
        public static NotificationDTOs GetDTOsFromDomainEntities(IEnumerable<Notification> Notifications)
        {
            NotificationDTOs dtos = new NotificationDTOs();
            NotificationDTO dto = null;
            foreach (Notification item in Notifications)
            {
                dto = NotificationDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Returns a plain List of new Notification entities in the order of dtos.Items. A null
        /// dtos or a null Items list throws NullReferenceException.
        /// </summary>
        public static List<Notification> GetDomainEntitiesFromDTOs(NotificationDTOs dtos)
        {
            List<Notification> Items = new List<Notification>();
            Notification item = null;
            foreach (NotificationDTO dto in dtos.Items)
            {
                item = NotificationDTO.GetDomainEntityFromDTO(dto);
                Items.Add(item);
            }
            return Items;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        public void SaveToXML(string file)
        {
            string xmlString = ToXML();
            string tempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(tempFile, xmlString);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempFile, file);
            File.Delete(tempFile);
        }

        /// <summary>
        /// Expects the wrapper's XML, not that of a single NotificationDTO.
        /// </summary>
        public static NotificationDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<NotificationDTOs>(xml);
        }

        public static NotificationDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<NotificationDTOs>(File.ReadAllText(file));
        }

    }
}
