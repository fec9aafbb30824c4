/*
 * Converts attendance records between the domain entities Jury.Domain.Entities.PanelAttendance and
 * PanelAttendanceJuror and flat DTO classes with settable properties. It also moves those DTOs to
 * and from XML strings and files. PanelAttendanceDTO copies a record's scalar fields and then
 * copies each juror row into its own list, in both directions, creating new objects rather than
 * sharing the source objects. PanelAttendanceDTOs wraps a list of records and hands each element
 * to the single-record converters, keeping input order. The XML methods pass the object to a
 * shared Serializer, and the file methods wrap that call in a temp-file write or a whole-file
 * read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Holds one attendance record plus its juror rows; every property has a public getter and
    /// setter, and the only constructor is parameterless.
    /// </summary>
    public class PanelAttendanceDTO
    {
        public long Id { get; set; }
        public long? PanelId { get; set; }
        public DateTime? AttendanceDate { get; set; }
        /// <summary>
        /// CreateByUserId and CreateDate are non-nullable, so a DTO that was never filled carries 0
        /// and DateTime.MinValue here rather than null, while the Modify pair stays null.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public bool? PartialDay { get; set; }
        /// <summary>
        /// Not null after construction; both converters walk this list, and a null assigned to it
        /// later makes GetDomainEntityFromDTO throw at its foreach.
        /// </summary>
        public List<PanelAttendanceJurorDTO> PanelAttendanceJurors { get; set; }        

        public PanelAttendanceDTO()
        {
            // Creating the list here lets GetDTOFromDomainEntity call Add without a null check,
            // and a record with no jurors converts to an empty list.
            this.PanelAttendanceJurors = new List<PanelAttendanceJurorDTO>();
        }

        /// <summary>
        /// Builds a new DTO from an entity by copying each scalar field, then adding one new
        /// PanelAttendanceJurorDTO per juror row in the entity's order. A null item throws
        /// NullReferenceException on the first property read, and a null juror collection throws in
        /// the foreach.
        /// </summary>
        public static PanelAttendanceDTO GetDTOFromDomainEntity(Jury.Domain.Entities.PanelAttendance item)
        {
            var response = new PanelAttendanceDTO();
            response.Id = item.Id;
            response.PanelId = item.PanelId;
            response.AttendanceDate = item.AttendanceDate;
            response.CreateByUserId = item.CreateByUserId;
            response.CreateDate = item.CreateDate;
            response.ModifyByUserId = item.ModifyByUserId;
            response.ModifyDate = item.ModifyDate;
            response.PartialDay = item.PartialDay;
            // The juror copy is written out inline with the same field list as
            // PanelAttendanceJurorDTO.GetDTOFromDomainEntity and the nested loop in PanelDTO, so a
            // field added to the juror types has to be added in each place or it is not carried
            // here. For example, an entity with three juror rows yields a DTO with three new child
            // DTOs whose Ids match one for one.
            foreach (var childItem in item.PanelAttendanceJurors)
            {
                PanelAttendanceJurorDTO childResponse = new PanelAttendanceJurorDTO();
                childResponse.Id = childItem.Id;
                // The child's PanelAttendanceId comes from the child as is, not from the parent's
                // Id, so a mismatch between the two survives the conversion.
                childResponse.PanelAttendanceId = childItem.PanelAttendanceId;
                childResponse.PanelJurorId = childItem.PanelJurorId;
                childResponse.CreateByUserId = childItem.CreateByUserId;
                childResponse.CreateDate = childItem.CreateDate;
                childResponse.ModifyByUserId = childItem.ModifyByUserId;
                childResponse.ModifyDate = childItem.ModifyDate;
                childResponse.PartialDay = childItem.PartialDay;
                childResponse.PaymentCheckId = childItem.PaymentCheckId;
                childResponse.Miles = childItem.Miles;
                childResponse.Parking = childItem.Parking;
                childResponse.Meals = childItem.Meals;
                childResponse.Lodging = childItem.Lodging;
                childResponse.MiscFee = childItem.MiscFee;
                childResponse.Seated = childItem.Seated;
                childResponse.UVPaymentCheckId = childItem.UVPaymentCheckId;
                childResponse.Perday0 = childItem.Perday0;
                childResponse.Perday15 = childItem.Perday15;
                childResponse.Perday30 = childItem.Perday30;
                childResponse.UCFCheckId = childItem.UCFCheckId;
                childResponse.OrigCheckId = childItem.OrigCheckId;
                childResponse.OverridePay = childItem.OverridePay;
                response.PanelAttendanceJurors.Add(childResponse);
            }
            return response;
        }

        /// <summary>
        /// Reverse of GetDTOFromDomainEntity: builds a new entity and new child entities from the
        /// DTO's values, with no check of ids, dates or amounts.
        /// </summary>
        public static Jury.Domain.Entities.PanelAttendance GetDomainEntityFromDTO(PanelAttendanceDTO item)
        {
            var response = new Jury.Domain.Entities.PanelAttendance();
            response.Id = item.Id;
            response.PanelId = item.PanelId;
            response.AttendanceDate = item.AttendanceDate;
            response.CreateByUserId = item.CreateByUserId;
            response.CreateDate = item.CreateDate;
            response.ModifyByUserId = item.ModifyByUserId;
            response.ModifyDate = item.ModifyDate;
            response.PartialDay = item.PartialDay;
            // The Add below needs the new entity's PanelAttendanceJurors collection to exist right
            // after construction; an empty DTO list gives an entity with no juror rows.
            foreach (var childItem in item.PanelAttendanceJurors)
            {
                Jury.Domain.Entities.PanelAttendanceJuror childResponse = new Jury.Domain.Entities.PanelAttendanceJuror();
                childResponse.Id = childItem.Id;
                childResponse.PanelAttendanceId = childItem.PanelAttendanceId;
                childResponse.PanelJurorId = childItem.PanelJurorId;
                childResponse.CreateByUserId = childItem.CreateByUserId;
                childResponse.CreateDate = childItem.CreateDate;
                childResponse.ModifyByUserId = childItem.ModifyByUserId;
                childResponse.ModifyDate = childItem.ModifyDate;
                childResponse.PartialDay = childItem.PartialDay;
                childResponse.PaymentCheckId = childItem.PaymentCheckId;
                childResponse.Miles = childItem.Miles;
                childResponse.Parking = childItem.Parking;
                childResponse.Meals = childItem.Meals;
                childResponse.Lodging = childItem.Lodging;
                childResponse.MiscFee = childItem.MiscFee;
                childResponse.Seated = childItem.Seated;
                childResponse.UVPaymentCheckId = childItem.UVPaymentCheckId;
                childResponse.Perday0 = childItem.Perday0;
                childResponse.Perday15 = childItem.Perday15;
                childResponse.Perday30 = childItem.Perday30;
                childResponse.UCFCheckId = childItem.UCFCheckId;
                childResponse.OrigCheckId = childItem.OrigCheckId;
                childResponse.OverridePay = childItem.OverridePay;
                response.PanelAttendanceJurors.Add(childResponse);
            }
            return response;
        }

        /// <summary>
        /// Passes the runtime type from GetType(), so an instance of a derived class is serialized
        /// as that class rather than as a plain PanelAttendanceDTO.
        /// </summary>
        public string ToXML()
        {
            string results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return results;
        }		

		/// <summary>
		/// The XML is written to a fresh temp file first, so the destination path is only touched
		/// after the full text has been written out.
		/// </summary>
		public void SaveToXML(string file)
        {
            string xml = this.ToXML();
		    // GetTempFileName creates an empty, uniquely named file in the current user's temp
		    // folder and returns its path; WriteAllText then overwrites it.
		    string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);
            // File.Move throws IOException when the target already exists, so a previous save is
            // deleted first.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
		
		/// <summary>
		/// Parses an XML string, such as one returned by ToXML, into a new PanelAttendanceDTO; all
		/// parsing is left to the shared Serializer, and this method adds no checks.
		/// </summary>
		public static PanelAttendanceDTO LoadXML(string xml)
        {
            PanelAttendanceDTO results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceDTO>(xml);

            return results;
        }
		
		/// <summary>
		/// Reads the whole file into memory before parsing; a missing file makes ReadAllText throw
		/// FileNotFoundException before the Serializer is called.
		/// </summary>
		public static PanelAttendanceDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            PanelAttendanceDTO results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceDTO>(xml);

            return results;
        }
    }

    /// <summary>
    /// Batch wrapper whose Items list is what its ToXML and SaveToXML write, so several attendance
    /// records are stored as one XML document.
    /// </summary>
    public class PanelAttendanceDTOs
    {
        public List<PanelAttendanceDTO> Items { get; set; }

        public PanelAttendanceDTOs()
        {
            this.Items = new List<PanelAttendanceDTO>();
        }

        /// <summary>
        /// Converts each entity with PanelAttendanceDTO.GetDTOFromDomainEntity, enumerating the
        /// input once and keeping its order. An empty sequence yields an empty Items list, and a
        /// null sequence throws in the foreach.
        /// </summary>
        public static PanelAttendanceDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.PanelAttendance> PanelAttendances)
        {
            PanelAttendanceDTOs response = new PanelAttendanceDTOs();
            PanelAttendanceDTO tempItem = null;
            foreach (var PanelAttendance in PanelAttendances)
            {
                tempItem = PanelAttendanceDTO.GetDTOFromDomainEntity(PanelAttendance);
                response.Items.Add(tempItem);
            }
            return response;
        }

        /// <summary>
        /// Returns a plain List rather than a wrapper, holding one new entity per DTO in Items
        /// order; a null dtos or null Items throws.
        /// </summary>
        public static List<Jury.Domain.Entities.PanelAttendance> GetDomainEntitiesFromDTOs(PanelAttendanceDTOs dtos)
        {
            List<Jury.Domain.Entities.PanelAttendance> response = new List<Jury.Domain.Entities.PanelAttendance>();
            Jury.Domain.Entities.PanelAttendance tempItem = null;
            foreach (var PanelAttendance in dtos.Items)
            {
                tempItem = PanelAttendanceDTO.GetDomainEntityFromDTO(PanelAttendance);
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
		    // This uses the same temp-file-then-move scheme as the single record, replacing an
		    // existing target.
		    string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }
		
		/// <summary>
		/// The type argument is PanelAttendanceDTOs, so the XML is expected to describe the wrapper
		/// and its Items, not a single record.
		/// </summary>
		public static PanelAttendanceDTOs LoadXML(string xml)
        {
            PanelAttendanceDTOs results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceDTOs>(xml);

            return results;
        }
		
		/// <summary>
		/// Same as LoadXML after reading the whole file into a string; a missing path throws from
		/// ReadAllText.
		/// </summary>
		public static PanelAttendanceDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            PanelAttendanceDTOs results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelAttendanceDTOs>(xml);

            return results;
        }
    }
}
