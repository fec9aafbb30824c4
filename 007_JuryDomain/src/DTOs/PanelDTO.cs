/*
 * Converts a panel and its whole child tree between Jury.Domain.Entities.Panel and DTO classes,
 * and serializes the result to XML strings and files. Each converter copies the panel's scalar
 * fields and then walks two child branches, building new objects at every level. One branch holds
 * panel jurors with their questionnaire responses, and the other holds attendance records with
 * their juror rows. The child copies are written inline rather than calling the child DTO
 * converters, so the field lists here must stay in step with PanelAttendanceDTO and
 * PanelAttendanceJurorDTO. PanelDTOs applies the single-panel converters to a list in order, and
 * saving uses a temp file copied over the destination.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Root of a three-level tree: the panel, then its PanelJurors and PanelAttendances, then each
    /// juror's QuestionnaireResponses and each attendance's PanelAttendanceJurors.
    /// </summary>
    public class PanelDTO
    {
        public long Id { get; set; }
        /// <summary>
        /// The StartDate, EndDate, VoireDire and Trial dates are all nullable and copied
        /// independently; nothing here checks that a begin date comes before its end date.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public long? PoolTypeId { get; set; }
        public long? PanelTypeId { get; set; }
        public string Description { get; set; }
        public int? Size { get; set; }
        public long? JudgeId { get; set; }
        public long? CourtRoomId { get; set; }
        public string CaseNumber { get; set; }
        public DateTime? VoireDireBeginDate { get; set; }
        public DateTime? TrialBeginDate { get; set; }
        public long? PanelStatusId { get; set; }
        /// <summary>
        /// Apart from Id, CreateByUserId and CreateDate are the only non-nullable scalars, so an
        /// unfilled DTO has 0 and DateTime.MinValue there and null in every other scalar property.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        /// <summary>
        /// Seed1 to Seed4 and the Seeds string are separate properties; the converters copy each
        /// one on its own and derive none from the others.
        /// </summary>
        public long? Seed1 { get; set; }
        public long? Seed2 { get; set; }
        public long? Seed3 { get; set; }
        public long? Seed4 { get; set; }
        public long? PoolId { get; set; }
        public long? MasterPanelId { get; set; }
        public string Seeds { get; set; }
        public DateTime? VoireDireEndDate { get; set; }
        public string Disposition { get; set; }
        public DateTime? TrialEndDate { get; set; }
        /// <summary>
        /// DaysJuryAbsent and DatesJuryAbsent are stored independently, and nothing in this class
        /// keeps the count in step with the text.
        /// </summary>
        public int? DaysJuryAbsent { get; set; }
        public string DatesJuryAbsent { get; set; }
        public DateTime? DateAlternativesExcused { get; set; }
        public string AccusedName { get; set; }
        public string SequestrationDates { get; set; }
        public string DeliberationDates { get; set; }
        public bool? HoldPayment { get; set; }
        public long? QuestionnaireId { get; set; }
        /// <summary>
        /// Both lists are created by the constructor, so the converters can Add to them directly; a
        /// null assigned later makes GetDomainEntityFromDTO throw at the matching foreach.
        /// </summary>
        public List<PanelJurorDTO> PanelJurors { get; set; }
        public List<PanelAttendanceDTO> PanelAttendances { get; set; }        

        /// <summary>
        /// Creating both lists here means a panel with no jurors or attendance converts to and from
        /// entities with empty lists rather than nulls.
        /// </summary>
        public PanelDTO()
        {
            this.PanelJurors = new List<PanelJurorDTO>();
            this.PanelAttendances = new List<PanelAttendanceDTO>();
        }

        /// <summary>
        /// Builds a new DTO tree from an entity tree. Scalars are copied first, then jurors with
        /// their responses, then attendance records with their juror rows, each list in the
        /// entity's order. A null item, or a null child collection at any level, throws when the
        /// code reaches it.
        /// </summary>
        public static PanelDTO GetDTOFromDomainEntity(Jury.Domain.Entities.Panel item)
        {
            var response = new PanelDTO();
            response.Id = item.Id;
            response.StartDate = item.StartDate;
            response.EndDate = item.EndDate;
            response.PoolTypeId = item.PoolTypeId;
            response.PanelTypeId = item.PanelTypeId;
            response.Description = item.Description;
            response.Size = item.Size;
            response.JudgeId = item.JudgeId;
            response.CourtRoomId = item.CourtRoomId;
            response.CaseNumber = item.CaseNumber;
            response.VoireDireBeginDate = item.VoireDireBeginDate;
            response.TrialBeginDate = item.TrialBeginDate;
            response.PanelStatusId = item.PanelStatusId;
            response.CreateByUserId = item.CreateByUserId;
            response.CreateDate = item.CreateDate;
            response.ModifyByUserId = item.ModifyByUserId;
            response.ModifyDate = item.ModifyDate;
            response.Seed1 = item.Seed1;
            response.Seed2 = item.Seed2;
            response.Seed3 = item.Seed3;
            response.Seed4 = item.Seed4;
            response.PoolId = item.PoolId;
            response.MasterPanelId = item.MasterPanelId;
            response.Seeds = item.Seeds;
            response.VoireDireEndDate = item.VoireDireEndDate;
            response.Disposition = item.Disposition;
            response.TrialEndDate = item.TrialEndDate;
            response.DaysJuryAbsent = item.DaysJuryAbsent;
            response.DatesJuryAbsent = item.DatesJuryAbsent;
            response.DateAlternativesExcused = item.DateAlternativesExcused;
            response.AccusedName = item.AccusedName;
            response.SequestrationDates = item.SequestrationDates;
            response.DeliberationDates = item.DeliberationDates;
            response.HoldPayment = item.HoldPayment;
            response.QuestionnaireId = item.QuestionnaireId;
            // As an example, a panel with 2 jurors holding 3 and 1 questionnaire responses, plus 1
            // attendance record with 2 juror rows, gives 2 PanelJurors with 4 responses in total
            // and 1 PanelAttendance with 2 PanelAttendanceJurors.
            foreach (var childItem in item.PanelJurors)
            {
                PanelJurorDTO childResponse = new PanelJurorDTO();
                childResponse.Id = childItem.Id;
                childResponse.PanelId = childItem.PanelId;
                childResponse.JurorId = childItem.JurorId;
                childResponse.PanelJurorStatusId = childItem.PanelJurorStatusId;
                childResponse.CreateByUserId = childItem.CreateByUserId;
                childResponse.CreateDate = childItem.CreateDate;
                childResponse.ModifyByUserId = childItem.ModifyByUserId;
                childResponse.ModifyDate = childItem.ModifyDate;
                childResponse.Seat = childItem.Seat;
                // The juror DTO is added to the panel before its responses are filled in; the list
                // holds the reference, so the responses added below still appear on it.
                response.PanelJurors.Add(childResponse);
                // The Add below requires childResponse.QuestionnaireResponses to be non-null
                // straight after the PanelJurorDTO is constructed.
                foreach (var childChildItem in childItem.QuestionnaireResponses)
                {
                    QuestionnaireResponseDTO childChildResponse = new QuestionnaireResponseDTO();
                    childChildResponse.Id = childChildItem.Id;
                    childChildResponse.QuestionnaireItemId = childChildItem.QuestionnaireItemId;
                    childChildResponse.Response = childChildItem.Response;
                    childChildResponse.CreateDate = childChildItem.CreateDate;
                    childChildResponse.CreateByUserId = childChildItem.CreateByUserId;
                    childChildResponse.ModifyByUserId = childChildItem.ModifyByUserId;
                    childChildResponse.ModifyDate = childChildItem.ModifyDate;
                    // PoolJurorId and PanelJurorId are copied from the response as is; neither is
                    // reset to the parent juror's Id.
                    childChildResponse.PoolJurorId = childChildItem.PoolJurorId;
                    childChildResponse.PanelJurorId = childChildItem.PanelJurorId;
                    childResponse.QuestionnaireResponses.Add(childChildResponse);
                }
            }
            foreach (var childItem in item.PanelAttendances)
            {
                // This repeats the scalar list of PanelAttendanceDTO.GetDTOFromDomainEntity;
                // PanelAttendanceDTO's constructor creates PanelAttendanceJurors, which the nested
                // Add below depends on.
                PanelAttendanceDTO childResponse = new PanelAttendanceDTO();
                childResponse.Id = childItem.Id;
                childResponse.PanelId = childItem.PanelId;
                childResponse.AttendanceDate = childItem.AttendanceDate;
                childResponse.CreateByUserId = childItem.CreateByUserId;
                childResponse.CreateDate = childItem.CreateDate;
                childResponse.ModifyByUserId = childItem.ModifyByUserId;
                childResponse.ModifyDate = childItem.ModifyDate;
                childResponse.PartialDay = childItem.PartialDay;
                response.PanelAttendances.Add(childResponse);
                foreach (var childChildItem in childItem.PanelAttendanceJurors)
                {
                    // This duplicates PanelAttendanceJurorDTO.GetDTOFromDomainEntity field for
                    // field; a field added to those types and missed here disappears only from
                    // panel conversions.
                    PanelAttendanceJurorDTO childChildResponse = new PanelAttendanceJurorDTO();
                    childChildResponse.Id = childChildItem.Id;
                    childChildResponse.PanelAttendanceId = childChildItem.PanelAttendanceId;
                    childChildResponse.PanelJurorId = childChildItem.PanelJurorId;
                    childChildResponse.CreateByUserId = childChildItem.CreateByUserId;
                    childChildResponse.CreateDate = childChildItem.CreateDate;
                    childChildResponse.ModifyByUserId = childChildItem.ModifyByUserId;
                    childChildResponse.ModifyDate = childChildItem.ModifyDate;
                    childChildResponse.PartialDay = childChildItem.PartialDay;
                    childChildResponse.PaymentCheckId = childChildItem.PaymentCheckId;
                    childChildResponse.Miles = childChildItem.Miles;
                    childChildResponse.Parking = childChildItem.Parking;
                    childChildResponse.Meals = childChildItem.Meals;
                    childChildResponse.Lodging = childChildItem.Lodging;
                    childChildResponse.MiscFee = childChildItem.MiscFee;
                    childChildResponse.Seated = childChildItem.Seated;
                    childChildResponse.UVPaymentCheckId = childChildItem.UVPaymentCheckId;
                    childChildResponse.Perday0 = childChildItem.Perday0;
                    childChildResponse.Perday15 = childChildItem.Perday15;
                    childChildResponse.Perday30 = childChildItem.Perday30;
                    childChildResponse.UCFCheckId = childChildItem.UCFCheckId;
                    childChildResponse.OrigCheckId = childChildItem.OrigCheckId;
                    childChildResponse.OverridePay = childChildItem.OverridePay;
                    childResponse.PanelAttendanceJurors.Add(childChildResponse);
                }
            }
            return response;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity: it creates new entities at every level from the DTO's
        /// values, in the same branch order, without checking that child ids point back to this
        /// panel.
        /// </summary>
        public static Jury.Domain.Entities.Panel GetDomainEntityFromDTO(PanelDTO item)
        {
            var response = new Jury.Domain.Entities.Panel();
            response.Id = item.Id;
            response.StartDate = item.StartDate;
            response.EndDate = item.EndDate;
            response.PoolTypeId = item.PoolTypeId;
            response.PanelTypeId = item.PanelTypeId;
            response.Description = item.Description;
            response.Size = item.Size;
            response.JudgeId = item.JudgeId;
            response.CourtRoomId = item.CourtRoomId;
            response.CaseNumber = item.CaseNumber;
            response.VoireDireBeginDate = item.VoireDireBeginDate;
            response.TrialBeginDate = item.TrialBeginDate;
            response.PanelStatusId = item.PanelStatusId;
            response.CreateByUserId = item.CreateByUserId;
            response.CreateDate = item.CreateDate;
            response.ModifyByUserId = item.ModifyByUserId;
            response.ModifyDate = item.ModifyDate;
            response.Seed1 = item.Seed1;
            response.Seed2 = item.Seed2;
            response.Seed3 = item.Seed3;
            response.Seed4 = item.Seed4;
            response.PoolId = item.PoolId;
            response.MasterPanelId = item.MasterPanelId;
            response.Seeds = item.Seeds;
            response.VoireDireEndDate = item.VoireDireEndDate;
            response.Disposition = item.Disposition;
            response.TrialEndDate = item.TrialEndDate;
            response.DaysJuryAbsent = item.DaysJuryAbsent;
            response.DatesJuryAbsent = item.DatesJuryAbsent;
            response.DateAlternativesExcused = item.DateAlternativesExcused;
            response.AccusedName = item.AccusedName;
            response.SequestrationDates = item.SequestrationDates;
            response.DeliberationDates = item.DeliberationDates;
            response.HoldPayment = item.HoldPayment;
            response.QuestionnaireId = item.QuestionnaireId;
            // The Adds here and in the nested loops need the new Panel, PanelJuror and
            // PanelAttendance entities to come with non-null collections after construction; empty
            // DTO lists give entities with empty collections.
            foreach (var childItem in item.PanelJurors)
            {
                Jury.Domain.Entities.PanelJuror childResponse = new Jury.Domain.Entities.PanelJuror();
                childResponse.Id = childItem.Id;
                childResponse.PanelId = childItem.PanelId;
                childResponse.JurorId = childItem.JurorId;
                childResponse.PanelJurorStatusId = childItem.PanelJurorStatusId;
                childResponse.CreateByUserId = childItem.CreateByUserId;
                childResponse.CreateDate = childItem.CreateDate;
                childResponse.ModifyByUserId = childItem.ModifyByUserId;
                childResponse.ModifyDate = childItem.ModifyDate;
                childResponse.Seat = childItem.Seat;
                response.PanelJurors.Add(childResponse);
                foreach (var childChildItem in childItem.QuestionnaireResponses)
                {
                    Jury.Domain.Entities.QuestionnaireResponse childChildResponse = new Jury.Domain.Entities.QuestionnaireResponse();
                    childChildResponse.Id = childChildItem.Id;
                    childChildResponse.QuestionnaireItemId = childChildItem.QuestionnaireItemId;
                    childChildResponse.Response = childChildItem.Response;
                    childChildResponse.CreateDate = childChildItem.CreateDate;
                    childChildResponse.CreateByUserId = childChildItem.CreateByUserId;
                    childChildResponse.ModifyByUserId = childChildItem.ModifyByUserId;
                    childChildResponse.ModifyDate = childChildItem.ModifyDate;
                    // Link ids are copied from the DTO without being reassigned, so a response
                    // that names a different panel juror keeps that id.
                    childChildResponse.PoolJurorId = childChildItem.PoolJurorId;
                    childChildResponse.PanelJurorId = childChildItem.PanelJurorId;
                    childResponse.QuestionnaireResponses.Add(childChildResponse);
                }
            }
            foreach (var childItem in item.PanelAttendances)
            {
                Jury.Domain.Entities.PanelAttendance childResponse = new Jury.Domain.Entities.PanelAttendance();
                childResponse.Id = childItem.Id;
                childResponse.PanelId = childItem.PanelId;
                childResponse.AttendanceDate = childItem.AttendanceDate;
                childResponse.CreateByUserId = childItem.CreateByUserId;
                childResponse.CreateDate = childItem.CreateDate;
                childResponse.ModifyByUserId = childItem.ModifyByUserId;
                childResponse.ModifyDate = childItem.ModifyDate;
                childResponse.PartialDay = childItem.PartialDay;
                response.PanelAttendances.Add(childResponse);
                // Each attendance's juror rows are copied inline with the same field list as
                // PanelAttendanceJurorDTO.GetDomainEntityFromDTO, so both must change together.
                foreach (var childChildItem in childItem.PanelAttendanceJurors)
                {
                    Jury.Domain.Entities.PanelAttendanceJuror childChildResponse = new Jury.Domain.Entities.PanelAttendanceJuror();
                    childChildResponse.Id = childChildItem.Id;
                    childChildResponse.PanelAttendanceId = childChildItem.PanelAttendanceId;
                    childChildResponse.PanelJurorId = childChildItem.PanelJurorId;
                    childChildResponse.CreateByUserId = childChildItem.CreateByUserId;
                    childChildResponse.CreateDate = childChildItem.CreateDate;
                    childChildResponse.ModifyByUserId = childChildItem.ModifyByUserId;
                    childChildResponse.ModifyDate = childChildItem.ModifyDate;
                    childChildResponse.PartialDay = childChildItem.PartialDay;
                    childChildResponse.PaymentCheckId = childChildItem.PaymentCheckId;
                    childChildResponse.Miles = childChildItem.Miles;
                    childChildResponse.Parking = childChildItem.Parking;
                    childChildResponse.Meals = childChildItem.Meals;
                    childChildResponse.Lodging = childChildItem.Lodging;
                    childChildResponse.MiscFee = childChildItem.MiscFee;
                    childChildResponse.Seated = childChildItem.Seated;
                    childChildResponse.UVPaymentCheckId = childChildItem.UVPaymentCheckId;
                    childChildResponse.Perday0 = childChildItem.Perday0;
                    childChildResponse.Perday15 = childChildItem.Perday15;
                    childChildResponse.Perday30 = childChildItem.Perday30;
                    childChildResponse.UCFCheckId = childChildItem.UCFCheckId;
                    childChildResponse.OrigCheckId = childChildItem.OrigCheckId;
                    childChildResponse.OverridePay = childChildItem.OverridePay;
                    childResponse.PanelAttendanceJurors.Add(childChildResponse);
                }
            }
            return response;
        }

        /// <summary>
        /// Serializes the whole tree reachable from this DTO, including both child branches, and
        /// passes GetType() so the instance is written as its runtime class.
        /// </summary>
        public string ToXML()
        {
            string results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return results;
        }		

		/// <summary>
		/// Uses File.Copy with overwrite instead of the delete-then-Move sequence in
		/// PanelAttendanceDTO.SaveToXML, so the destination is never deleted as a separate step.
		/// </summary>
		public void SaveToXML(string file)
        {
            string xml = this.ToXML();
		    // The temp file is written and then copied over the destination path, replacing any
		    // existing file.
		    string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);
            System.IO.File.Copy(tempFile, file, true);
            // After a successful copy the temp file is removed.
            // File.Delete tolerates the missing file.
            System.IO.File.Delete(tempFile);
        }
		
		/// <summary>
		/// Builds a new tree from XML; whether the child lists come back empty or filled depends on
		/// what the string contains and on the shared Serializer.
		/// </summary>
		public static PanelDTO LoadXML(string xml)
        {
            PanelDTO results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelDTO>(xml);

            return results;
        }
		
		/// <summary>
		/// Reads the entire file into a string first; a missing file throws FileNotFoundException
		/// from ReadAllText before any parsing.
		/// </summary>
		public static PanelDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            PanelDTO results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelDTO>(xml);

            return results;
        }
    }

    /// <summary>
    /// Batch wrapper whose Items list is what ToXML and SaveToXML write, so several full panel
    /// trees share one XML document.
    /// </summary>
    public class PanelDTOs
    {
        public List<PanelDTO> Items { get; set; }

        public PanelDTOs()
        {
            this.Items = new List<PanelDTO>();
        }

        /// <summary>
        /// Converts each panel with PanelDTO.GetDTOFromDomainEntity, enumerating the input once and
        /// keeping order. An empty sequence gives an empty Items list, and a null one throws in the
        /// foreach. Each panel brings its whole child tree, so the work grows with jurors,
        /// responses and attendance rows, not only with the number of panels.
        /// </summary>
        public static PanelDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.Panel> Panels)
        {
            PanelDTOs response = new PanelDTOs();
            PanelDTO tempItem = null;
            foreach (var Panel in Panels)
            {
                tempItem = PanelDTO.GetDTOFromDomainEntity(Panel);
                response.Items.Add(tempItem);
            }
            return response;
        }

        /// <summary>
        /// Returns a plain List of new Panel entities, each with its rebuilt child tree, in Items
        /// order; a null dtos or null Items throws.
        /// </summary>
        public static List<Jury.Domain.Entities.Panel> GetDomainEntitiesFromDTOs(PanelDTOs dtos)
        {
            List<Jury.Domain.Entities.Panel> response = new List<Jury.Domain.Entities.Panel>();
            Jury.Domain.Entities.Panel tempItem = null;
            foreach (var Panel in dtos.Items)
            {
                tempItem = PanelDTO.GetDomainEntityFromDTO(Panel);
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
		    // Write to a temp file, then copy it over the destination. Saving twice to the same path
		    // overwrites the earlier file.
		    string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(tempFile, xml);
            System.IO.File.Copy(tempFile, file, true);
            System.IO.File.Delete(tempFile);
        }
		
		/// <summary>
		/// The type argument is PanelDTOs, so the XML must describe the wrapper; a document holding
		/// one panel goes through PanelDTO.LoadXML instead.
		/// </summary>
		public static PanelDTOs LoadXML(string xml)
        {
            PanelDTOs results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelDTOs>(xml);

            return results;
        }
		
		/// <summary>
		/// Reads the file into a string, then deserializes it exactly as LoadXML does; a missing
		/// path throws from ReadAllText.
		/// </summary>
		public static PanelDTOs LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            PanelDTOs results = Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PanelDTOs>(xml);

            return results;
        }
    }
}
