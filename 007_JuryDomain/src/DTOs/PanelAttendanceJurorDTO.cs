/*
 * Converts single juror attendance rows between Jury.Domain.Entities.PanelAttendanceJuror and a
 * flat DTO, and serializes that DTO to XML strings and files. Each converter creates a fresh
 * object and copies every field one to one, passing nullable values through unchanged.
 * PanelAttendanceJurorDTOs extends the converters and XML methods to a list by handing each
 * element to the single-row methods, keeping order. This DTO has no child list, so unlike
 * PanelAttendanceDTO its conversions involve no loops.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// One row per juror per attendance record, tied to its parents only by the PanelAttendanceId
    /// and PanelJurorId values rather than by object references.
    /// </summary>
    public class PanelAttendanceJurorDTO
    {
        public long Id { get; set; }
        public long? PanelAttendanceId { get; set; }
        public long? PanelJurorId { get; set; }
        /// <summary>
        /// The non-nullable create fields default to 0 and DateTime.MinValue on a DTO that was
        /// never filled; every property after ModifyByUserId can hold null.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public bool? PartialDay { get; set; }
        /// <summary>
        /// The nullable amount, count and flag fields below stay null when unset, and both
        /// converters pass null through rather than turning it into zero or false.
        /// </summary>
        public long? PaymentCheckId { get; set; }
        public int? Miles { get; set; }
        public decimal? Parking { get; set; }
        public decimal? Meals { get; set; }
        public decimal? Lodging { get; set; }
        public decimal? MiscFee { get; set; }
        public bool? Seated { get; set; }
        public long? UVPaymentCheckId { get; set; }
        public int? Perday0 { get; set; }
        public int? Perday15 { get; set; }
        public int? Perday30 { get; set; }
        public long? UCFCheckId { get; set; }
        public long? OrigCheckId { get; set; }
        public bool? OverridePay { get; set; }
       

        /// <summary>
        /// Empty because there is no collection to create; every nullable property starts as null
        /// and every string-free value type at its default.
        /// </summary>
        public PanelAttendanceJurorDTO()
        {
        }

        /// <summary>
        /// Copies every field in the same order as the inline juror copies in PanelAttendanceDTO
        /// and PanelDTO. Those copies do not call this method, so a field added here must also be
        /// added there or panel and attendance conversions will not carry it. A null item throws
        /// NullReferenceException at the first read.
        /// </summary>
        public static PanelAttendanceJurorDTO GetDTOFromDomainEntity(Jury.Domain.Entities.PanelAttendanceJuror item)
        {
            var response = new PanelAttendanceJurorDTO();
            response.Id = item.Id;
            response.PanelAttendanceId = item.PanelAttendanceId;
            response.PanelJurorId = item.PanelJurorId;
            response.CreateByUserId = item.CreateByUserId;
            response.CreateDate = item.CreateDate;
            response.ModifyByUserId = item.ModifyByUserId;
            response.ModifyDate = item.ModifyDate;
            response.PartialDay = item.PartialDay;
            response.PaymentCheckId = item.PaymentCheckId;
            response.Miles = item.Miles;
            response.Parking = item.Parking;
            response.Meals = item.Meals;
            response.Lodging = item.Lodging;
            response.MiscFee = item.MiscFee;
            response.Seated = item.Seated;
            response.UVPaymentCheckId = item.UVPaymentCheckId;
            response.Perday0 = item.Perday0;
            response.Perday15 = item.Perday15;
            response.Perday30 = item.Perday30;
            response.UCFCheckId = item.UCFCheckId;
            response.OrigCheckId = item.OrigCheckId;
            response.OverridePay = item.OverridePay;
            return response;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity; the returned entity is a new object, and no value is
        /// checked or defaulted, so an unset nullable field stays null on the entity.
        /// </summary>
        public static Jury.Domain.Entities.PanelAttendanceJuror GetDomainEntityFromDTO(PanelAttendanceJurorDTO item)
        {
            var response = new Jury.Domain.Entities.PanelAttendanceJuror();
            response.Id = item.Id;
            response.PanelAttendanceId = item.PanelAttendanceId;
            response.PanelJurorId = item.PanelJurorId;
            response.CreateByUserId = item.CreateByUserId;
            response.CreateDate = item.CreateDate;
            response.ModifyByUserId = item.ModifyByUserId;
            response.ModifyDate = item.ModifyDate;
            response.PartialDay = item.PartialDay;
            response.PaymentCheckId = item.PaymentCheckId;
            response.Miles = item.Miles;
            response.Parking = item.Parking;
            response.Meals = item.Meals;
            response.Lodging = item.Lodging;
            response.MiscFee = item.MiscFee;
            response.Seated = item.Seated;
            response.UVPaymentCheckId = item.UVPaymentCheckId;
            response.Perday0 = item.Perday0;
            response.Perday15 = item.Perday15;
            response.Perday30 = item.Perday30;
            response.UCFCheckId = item.UCFCheckId;
            response.OrigCheckId = item.OrigCheckId;
            response.OverridePay = item.OverridePay;
            return response;
        }

        /// <summary>
        /// Passes GetType(), so the instance is serialized as its runtime class rather than as the
        /// declared type.
        /// </summary>
        public string ToXML()
        {
            string results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return results;
        }		

		/// <summary>
		/// Writes to a temp file, then replaces the destination; the destination is deleted only
		/// after the temp file holds the full XML.
		/// </summary>
		public void SaveToXML(string file)
        {
            string xml = this.ToXML();
		    string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);
            // Move throws if the file already exists, so an earlier save is deleted first.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
		
		/// <summary>
		/// Returns whatever the shared Serializer builds from the string; this method adds no
		/// checks of its own.
		/// </summary>
		public static PanelAttendanceJurorDTO LoadXML(string xml)
        {
            PanelAttendanceJurorDTO results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceJurorDTO>(xml);

            return results;
        }
		
		/// <summary>
		/// ReadAllText loads the whole file into memory; a missing path throws
		/// FileNotFoundException before deserialization starts.
		/// </summary>
		public static PanelAttendanceJurorDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            PanelAttendanceJurorDTO results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceJurorDTO>(xml);

            return results;
        }
    }

    /// <summary>
    /// List wrapper whose Items list is what ToXML and SaveToXML write, so a batch of juror rows
    /// becomes one XML document.
    /// </summary>
    public class PanelAttendanceJurorDTOs
    {
        public List<PanelAttendanceJurorDTO> Items { get; set; }

        public PanelAttendanceJurorDTOs()
        {
            this.Items = new List<PanelAttendanceJurorDTO>();
        }

        /// <summary>
        /// Enumerates the input once and converts each row with the single-row method, keeping
        /// order. For example, four entities give four DTOs with matching Ids in the same order.
        /// Empty input gives an empty Items list, and null input throws in the foreach.
        /// </summary>
        public static PanelAttendanceJurorDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.PanelAttendanceJuror> PanelAttendanceJurors)
        {
            PanelAttendanceJurorDTOs response = new PanelAttendanceJurorDTOs();
            PanelAttendanceJurorDTO tempItem = null;
            foreach (var PanelAttendanceJuror in PanelAttendanceJurors)
            {
                tempItem = PanelAttendanceJurorDTO.GetDTOFromDomainEntity(PanelAttendanceJuror);
                response.Items.Add(tempItem);
            }
            return response;
        }

        /// <summary>
        /// Returns a plain List of new entities in Items order; a null dtos or null Items throws at
        /// the foreach.
        /// </summary>
        public static List<Jury.Domain.Entities.PanelAttendanceJuror> GetDomainEntitiesFromDTOs(PanelAttendanceJurorDTOs dtos)
        {
            List<Jury.Domain.Entities.PanelAttendanceJuror> response = new List<Jury.Domain.Entities.PanelAttendanceJuror>();
            Jury.Domain.Entities.PanelAttendanceJuror tempItem = null;
            foreach (var PanelAttendanceJuror in dtos.Items)
            {
                tempItem = PanelAttendanceJurorDTO.GetDomainEntityFromDTO(PanelAttendanceJuror);
                response.Add(tempItem);
            }
            return response;
        }

        public string ToXML()
        {
            string results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return results;
        }		

		public void SaveToXML(string file)
        {
            string xml = this.ToXML();
		    // Same write-then-move scheme as the single record. An existing destination is
		    // replaced.
		    string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
		
		/// <summary>
		/// The type argument is the wrapper, so the XML must describe a PanelAttendanceJurorDTOs
		/// with its Items, not a single row.
		/// </summary>
		public static PanelAttendanceJurorDTOs LoadXML(string xml)
        {
            PanelAttendanceJurorDTOs results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceJurorDTOs>(xml);

            return results;
        }
		
		/// <summary>
		/// Reads the file into a string and then deserializes it the same way LoadXML does.
		/// </summary>
		public static PanelAttendanceJurorDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            PanelAttendanceJurorDTOs results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceJurorDTOs>(xml);

            return results;
        }
    }
}
