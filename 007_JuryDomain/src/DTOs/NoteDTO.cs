/*
 * Carries notes between the Note domain entity and an XML-serializable DTO, for one note or a
 * list. NoteDTO copies all nineteen properties one by one in both directions. NoteDTOs converts a
 * whole sequence by calling those methods per element, keeping order. Both classes serialize
 * through the shared Serializer, save that XML by writing a temp file and moving it onto the
 * target path, and load from an XML string or file.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;
using System.IO;

namespace Jury.Domain.DTOs
{
    public class NoteDTO
    {
        public NoteDTO()
        {
        }
        
        public long Id
        { get; set; } 

        /// <summary>
        /// Related records are held only as nullable key values. The DTO carries no object
        /// references, and the mappers copy these keys without checking that any related record
        /// exists.
        /// </summary>
        public Int64? JurorId
        { get; set; } 

        public DateTime? NoteDate
        { get; set; } 

        public string Description
        { get; set; } 

        public long CreateByUserId
        { get; set; } 

        public DateTime CreateDate
        { get; set; } 

        public Int64? ModifyByUserId
        { get; set; } 

        public DateTime? ModifyDate
        { get; set; } 

        public Int64? PoolJurorId
        { get; set; } 

        public Boolean? ExcuseQueue
        { get; set; } 

        /// <summary>
        /// Copied as a raw nullable number. Nothing in this class interprets or validates it.
        /// </summary>
        public Int32? ExcuseStatus
        { get; set; } 

        /// <summary>
        /// LockDate and LockByUserId are copied as plain values. Nothing in these classes sets,
        /// clears or checks a lock.
        /// </summary>
        public DateTime? LockDate
        { get; set; } 

        public Int64? LockByUserId
        { get; set; } 

        public Int64? PaymentBatchId
        { get; set; } 

        public Int64? JurorStatusId
        { get; set; } 

        public DateTime? PostponeDate
        { get; set; } 

        public Boolean? ExcusePermanent
        { get; set; } 

        public string ExcuseSource
        { get; set; } 

        public string Comment
        { get; set; } 
        /// <summary>
        /// Copies every property into a new DTO unchanged. A null item throws
        /// NullReferenceException at the first read.
        /// </summary>
        public static NoteDTO GetDTOFromDomainEntity(Note item)
        {
            NoteDTO dto = new NoteDTO();
            dto.Id = item.Id;
            dto.JurorId = item.JurorId;
            dto.NoteDate = item.NoteDate;
            dto.Description = item.Description;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.PoolJurorId = item.PoolJurorId;
            dto.ExcuseQueue = item.ExcuseQueue;
            dto.ExcuseStatus = item.ExcuseStatus;
            dto.LockDate = item.LockDate;
            dto.LockByUserId = item.LockByUserId;
            dto.PaymentBatchId = item.PaymentBatchId;
            dto.JurorStatusId = item.JurorStatusId;
            dto.PostponeDate = item.PostponeDate;
            dto.ExcusePermanent = item.ExcusePermanent;
            dto.ExcuseSource = item.ExcuseSource;
            dto.Comment = item.Comment;
            return dto;
        }
        /// <summary>
        /// Returns a new Note on each call, with Id and every foreign key copied as they are. A DTO
        /// with JurorId null yields a Note with JurorId null.
        /// </summary>
        public static Note GetDomainEntityFromDTO(NoteDTO item)
        {
            Note itemm = new Note();
            itemm.Id = item.Id;
            itemm.JurorId = item.JurorId;
            itemm.NoteDate = item.NoteDate;
            itemm.Description = item.Description;
            itemm.CreateByUserId = item.CreateByUserId;
            itemm.CreateDate = item.CreateDate;
            itemm.ModifyByUserId = item.ModifyByUserId;
            itemm.ModifyDate = item.ModifyDate;
            itemm.PoolJurorId = item.PoolJurorId;
            itemm.ExcuseQueue = item.ExcuseQueue;
            itemm.ExcuseStatus = item.ExcuseStatus;
            itemm.LockDate = item.LockDate;
            itemm.LockByUserId = item.LockByUserId;
            itemm.PaymentBatchId = item.PaymentBatchId;
            itemm.JurorStatusId = item.JurorStatusId;
            itemm.PostponeDate = item.PostponeDate;
            itemm.ExcusePermanent = item.ExcusePermanent;
            itemm.ExcuseSource = item.ExcuseSource;
            itemm.Comment = item.Comment;
            return itemm;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// Builds the XML before any file is touched and writes it to a temp file. It then removes
        /// any existing target, because the two-argument File.Move throws when the destination
        /// exists, and moves the temp file in.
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

        public static NoteDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<NoteDTO>(xml);
        }

        /// <summary>
        /// Reads the full file with File.ReadAllText, then deserializes. A missing file throws
        /// FileNotFoundException before the Serializer runs.
        /// </summary>
        public static NoteDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<NoteDTO>(File.ReadAllText(file));
        }

    }

    /// <summary>
    /// List wrapper for NoteDTO. The constructor gives Items an empty list so the converters can
    /// add to it directly.
    /// </summary>
    public class NoteDTOs
    {
        public NoteDTOs()
        {
            this.Items = new List<NoteDTO>();
        }
        
        public List<NoteDTO> Items { get; set; }

        /// <summary>
        /// One DTO per Note in input order: four notes, including duplicates, give four DTOs. An
        /// empty sequence gives an empty list, a null sequence throws at the foreach, and a null
        /// element throws in NoteDTO.GetDTOFromDomainEntity.
        /// </summary>
        public static NoteDTOs GetDTOsFromDomainEntities(IEnumerable<Note> Notes)
        {
            NoteDTOs dtos = new NoteDTOs();
            NoteDTO dto = null;
            foreach (Note item in Notes)
            {
                dto = NoteDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Returns a plain List of new Note entities in the order of dtos.Items. A null dtos or a
        /// null Items list throws NullReferenceException.
        /// </summary>
        public static List<Note> GetDomainEntitiesFromDTOs(NoteDTOs dtos)
        {
            List<Note> Items = new List<Note>();
            Note item = null;
            foreach (NoteDTO dto in dtos.Items)
            {
                item = NoteDTO.GetDomainEntityFromDTO(dto);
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
        /// Expects XML for the NoteDTOs wrapper, not for a single NoteDTO.
        /// </summary>
        public static NoteDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<NoteDTOs>(xml);
        }

        public static NoteDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<NoteDTOs>(File.ReadAllText(file));
        }

    }
}
