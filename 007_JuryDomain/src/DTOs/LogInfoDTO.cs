/*
 * Moves log entries between the LogInfo domain entity and an XML-serializable DTO, one at a time
 * or as a list. LogInfoDTO copies all twelve properties one by one in both directions. LogInfoDTOs
 * calls those converters once per element and keeps the input order. Either class can render
 * itself as XML through the shared Serializer and save that XML to a file via a temporary file.
 * Either can also be rebuilt from an XML string or file.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;
using System.IO;

namespace Jury.Domain.DTOs
{
    public class LogInfoDTO
    {
        public LogInfoDTO()
        {
        }
        
        public long Id
        { get; set; } 

        /// <summary>
        /// Nullable and separate from the non-nullable CreateDate. The mappers copy the two
        /// independently, so neither is ever filled in from the other.
        /// </summary>
        public DateTime? LogTime
        { get; set; } 

        public string LogCategory
        { get; set; } 

        public string LogMessage
        { get; set; } 

        public string LogType
        { get; set; } 

        public string LogStack
        { get; set; } 

        public string LogSource
        { get; set; } 

        public long CreateByUserId
        { get; set; } 

        public DateTime CreateDate
        { get; set; } 

        public Int64? ModifyByUserId
        { get; set; } 

        public DateTime? ModifyDate
        { get; set; } 

        public string WorkstationName
        { get; set; } 
        /// <summary>
        /// Plain one-to-one copy into a new DTO, with no trimming or truncation of LogMessage or
        /// LogStack. A null item throws NullReferenceException on the first read.
        /// </summary>
        public static LogInfoDTO GetDTOFromDomainEntity(LogInfo item)
        {
            LogInfoDTO dto = new LogInfoDTO();
            dto.Id = item.Id;
            dto.LogTime = item.LogTime;
            dto.LogCategory = item.LogCategory;
            dto.LogMessage = item.LogMessage;
            dto.LogType = item.LogType;
            dto.LogStack = item.LogStack;
            dto.LogSource = item.LogSource;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.WorkstationName = item.WorkstationName;
            return dto;
        }
        /// <summary>
        /// Each call returns a new LogInfo. Id is copied unchanged, so a DTO never given an Id
        /// produces an entity whose Id is 0.
        /// </summary>
        public static LogInfo GetDomainEntityFromDTO(LogInfoDTO item)
        {
            LogInfo itemm = new LogInfo();
            itemm.Id = item.Id;
            itemm.LogTime = item.LogTime;
            itemm.LogCategory = item.LogCategory;
            itemm.LogMessage = item.LogMessage;
            itemm.LogType = item.LogType;
            itemm.LogStack = item.LogStack;
            itemm.LogSource = item.LogSource;
            itemm.CreateByUserId = item.CreateByUserId;
            itemm.CreateDate = item.CreateDate;
            itemm.ModifyByUserId = item.ModifyByUserId;
            itemm.ModifyDate = item.ModifyDate;
            itemm.WorkstationName = item.WorkstationName;
            return itemm;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// Builds the XML before touching the filesystem and writes it to a temp file. It then
        /// deletes any existing target, because the two-argument File.Move throws when the
        /// destination exists, and moves the temp file into place.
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

        public static LogInfoDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LogInfoDTO>(xml);
        }

        /// <summary>
        /// Reads the entire file into memory with File.ReadAllText, then hands the text to
        /// LoadXML's deserialize call. A missing path throws FileNotFoundException.
        /// </summary>
        public static LogInfoDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<LogInfoDTO>(File.ReadAllText(file));
        }

    }

    /// <summary>
    /// List wrapper for LogInfoDTO. Its constructor sets Items to an empty list so that items can
    /// be added straight away.
    /// </summary>
    public class LogInfoDTOs
    {
        public LogInfoDTOs()
        {
            this.Items = new List<LogInfoDTO>();
        }
        
        public List<LogInfoDTO> Items { get; set; }

        /// <summary>
        /// One DTO per entity in input order: two entities give Items.Count of 2. An empty sequence
        /// gives an empty list, and a null sequence throws at the foreach.
        /// </summary>
        public static LogInfoDTOs GetDTOsFromDomainEntities(IEnumerable<LogInfo> LogInfos)
        {
            LogInfoDTOs dtos = new LogInfoDTOs();
            LogInfoDTO dto = null;
            foreach (LogInfo item in LogInfos)
            {
                dto = LogInfoDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            return dtos;
        }
        /// <summary>
        /// Returns a plain List of new LogInfo objects in the order of dtos.Items. A null dtos or a
        /// null Items list throws NullReferenceException.
        /// </summary>
        public static List<LogInfo> GetDomainEntitiesFromDTOs(LogInfoDTOs dtos)
        {
            List<LogInfo> Items = new List<LogInfo>();
            LogInfo item = null;
            foreach (LogInfoDTO dto in dtos.Items)
            {
                item = LogInfoDTO.GetDomainEntityFromDTO(dto);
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
        /// Expects XML for the LogInfoDTOs wrapper, not for a single LogInfoDTO.
        /// </summary>
        public static LogInfoDTOs LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LogInfoDTOs>(xml);
        }

        public static LogInfoDTOs LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<LogInfoDTOs>(File.ReadAllText(file));
        }

    }
}
