/*
 * Wraps a list of ReportDTO objects so reports can be mapped between DTOs and domain Report
 * entities in bulk, and saved or loaded as one XML document. Mapping of each element is delegated
 * to the static mappers on ReportDTO.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
    public class ReportDTOs
    {
        public ReportDTOs()
        {
            // Items begins empty so the loop in GetDTOsFromDomainEntities can add to it directly.
            Items = new List<ReportDTO>();
        }

        public List<ReportDTO> Items { get; set; }


        /// <summary>
        /// Calls ReportDTO.GetDTOFromDomainEntity once per report in enumeration order, so four
        /// reports give four items. A null sequence throws at foreach.
        /// </summary>
        public static ReportDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.Report> Reports)
        {
            ReportDTOs dtos = new ReportDTOs();
            ReportDTO objDTO = null;
            foreach (Jury.Domain.Entities.Report entity in Reports)
            {
                objDTO = ReportDTO.GetDTOFromDomainEntity(entity);
                dtos.Items.Add(objDTO);
            }
            return dtos;
        }

        public static List<Jury.Domain.Entities.Report> GetDomainEntitiesFromDTOs(ReportDTOs dtos)
        {
            List<Jury.Domain.Entities.Report> Reports = new List<Jury.Domain.Entities.Report>();
            Jury.Domain.Entities.Report entity = null;
            // Requires dtos and dtos.Items to be non-null. Each DTO becomes one Report through
            // ReportDTO.GetDomainEntityFromDTO, and order is kept.
            foreach (ReportDTO dto in dtos.Items)
            {
                entity = ReportDTO.GetDomainEntityFromDTO(dto);
                Reports.Add(entity);
            }
            return Reports;
        }


        public string ToXML()
        {
            // Hands the whole wrapper, with its Items, to the serializer as one object of its
            // runtime type.
            string XML = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, GetType());
            return XML;
        }

        /// <summary>
        /// The XML is written fully to a temp file before being moved to the target, replacing an
        /// existing file.
        /// </summary>
        public void SaveToXML(string file)
        {
            string XML = ToXML();
            string TempFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(TempFile, XML);
            if (File.Exists(file)) File.Delete(file);
            File.Move(TempFile, file);
            File.Delete(TempFile);
        }

        public static ReportDTOs LoadXML(string XML)
        {
            ReportDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<ReportDTOs>(XML);
            return Object;

        }

        public static ReportDTOs LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and deserializes it as the wrapper type, just as
            // LoadXML does with a string.
            string Xml = File.ReadAllText(file);
            ReportDTOs Object = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<ReportDTOs>(Xml);
            return Object;
        }
    }
}
