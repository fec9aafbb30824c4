/*
 * Carries one pool as a data-contract object that can cross a service boundary or be saved as XML:
 * its scalar settings plus its attendance days, each day's juror records, its groups, and its
 * jurors with their questionnaire responses. GetDTOFromDomainEntity and GetDomainEntityFromDTO
 * copy every scalar by hand and rebuild each child collection as new objects, two levels deep
 * (attendance then its jurors, juror then its responses), so the two sides never share child
 * instances. ToXML and LoadXML round-trip the object through the shared Serializer helper, and the
 * file variants add disk reads and writes on top of them. A field added to an entity has to be
 * copied in both mapping methods or it is lost on the trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jury.Domain.DTOs
{
    /// <summary>
    /// Only members marked DataMember are serialized; every property here carries the attribute,
    /// while the mapping and XML helpers are methods and add nothing to the payload.
    /// </summary>
    [DataContract]
    public class PoolDTO
    {
        /// <summary>
        /// Starts all three child lists empty so GetDTOFromDomainEntity, and any caller building a
        /// DTO by hand, can call Add without a null check; a pool with no children maps to empty
        /// lists rather than null.
        /// </summary>
        public PoolDTO()
        {
            this.PoolAttendances = new List<PoolAttendanceDTO>();
            this.PoolGroups = new List<PoolGroupDTO>();
            this.PoolJurors = new List<PoolJurorDTO>();
        }
        
        /// <summary>
        /// Key of the pool, copied as is in both directions; neither mapper generates or checks it,
        /// so on a new DTO it stays 0 unless the caller sets it.
        /// </summary>
        [DataMember()]
        public System.Int64 Id
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable members like this one pass null through both mappers unchanged; no default
        /// value is substituted at any point.
        /// </summary>
        [DataMember()]
        public Nullable<System.Int64> PoolTypeId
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
        [DataMember()]
        public Nullable<System.DateTime> StartDate
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<System.DateTime> EndDate
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<int> Size
        {
            get;
            set;
        }
        [DataMember()]
        public Nullable<bool> PullFromReScheduledJurors
        {
            get;
            set;
        }
        /// <summary>
        /// The create pair is non-nullable and defaults to 0 and DateTime.MinValue on a new DTO,
        /// while the modify pair stays null until set; the mappers copy all four verbatim and never
        /// stamp a user or time themselves.
        /// </summary>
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
        /// <summary>
        /// Seed1 to Seed4 and the Seeds string are separate members copied independently; nothing
        /// in this class keeps them consistent with one another.
        /// </summary>
        [DataMember()]
        public Nullable<long> Seed1 { get; set; }
        [DataMember()]
        public Nullable<long> Seed2 { get; set; }
        [DataMember()]
        public Nullable<long> Seed3 { get; set; }
        [DataMember()]
        public Nullable<long> Seed4 { get; set; }
        [DataMember()]
        public Nullable<long> MasterPoolId { get; set; }
        [DataMember()]
        public Nullable<long> JurisdictionId { get; set; }
        [DataMember()]
        public string Seeds { get; set; }
        [DataMember()]
        public Nullable<long> QuestionnaireId { get; set; }
        /// <summary>
        /// These three lists receive the children appended by GetDTOFromDomainEntity, one entry per
        /// source child in source enumeration order.
        /// </summary>
        [DataMember()]
        public List<PoolAttendanceDTO> PoolAttendances { get; set; }
        [DataMember()]
        public List<PoolGroupDTO> PoolGroups { get; set; }
        [DataMember()]
        public List<PoolJurorDTO> PoolJurors { get; set; }

        /// <summary>
        /// Builds a new DTO from a Pool entity. Each child collection on the entity, and the nested
        /// ones on every attendance and juror, is enumerated, so each must be non-null: a foreach
        /// over a null collection throws NullReferenceException.
        /// </summary>
        public static PoolDTO GetDTOFromDomainEntity(Jury.Domain.Entities.Pool item)
        {
            PoolDTO dto = new PoolDTO();
            dto.Id = item.Id;
            dto.PoolTypeId = item.PoolTypeId;
            dto.Description = item.Description;
            dto.StartDate = item.StartDate;
            dto.EndDate = item.EndDate;
            dto.Size = item.Size;
            dto.PullFromReScheduledJurors = item.PullFromReScheduledJurors;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Seed1 = item.Seed1;
            dto.Seed2 = item.Seed2;
            dto.Seed3 = item.Seed3;
            dto.Seed4 = item.Seed4;
            dto.MasterPoolId = item.MasterPoolId;
            dto.JurisdictionId = item.JurisdictionId;
            dto.Seeds = item.Seeds;
            dto.QuestionnaireId = item.QuestionnaireId;
            // Example: a pool with 2 attendance days holding 3 juror records each yields 2
            // PoolAttendanceDTO objects, each with 3 PoolAttendanceJurorDTO entries in its own
            // list.
            foreach (Jury.Domain.Entities.PoolAttendance domain_item in item.PoolAttendances)
            {
                PoolAttendanceDTO pa_dto = new PoolAttendanceDTO();
                pa_dto.Id = domain_item.Id;
                pa_dto.PoolId = domain_item.PoolId;
                pa_dto.AttendanceDate = domain_item.AttendanceDate;
                pa_dto.CreateByUserId = domain_item.CreateByUserId;
                pa_dto.CreateDate = domain_item.CreateDate;
                pa_dto.ModifyByUserId = domain_item.ModifyByUserId;
                pa_dto.ModifyDate = domain_item.ModifyDate;
                pa_dto.PartialDay = domain_item.PartialDay;
                dto.PoolAttendances.Add(pa_dto);
                // Relies on PoolAttendanceDTO exposing a non-null PoolAttendanceJurors list right
                // after construction, since records are appended to it directly.
                foreach (Jury.Domain.Entities.PoolAttendanceJuror pa_juror in domain_item.PoolAttendanceJurors)
                {
                    PoolAttendanceJurorDTO pa_juror_dto = new PoolAttendanceJurorDTO();
                    pa_juror_dto.Id = pa_juror.Id;
                    pa_juror_dto.PoolAttendanceId = pa_juror.PoolAttendanceId;
                    pa_juror_dto.PoolJurorId = pa_juror.PoolJurorId;
                    pa_juror_dto.CreateByUserId = pa_juror.CreateByUserId;
                    pa_juror_dto.CreateDate = pa_juror.CreateDate;
                    pa_juror_dto.ModifyByUserId = pa_juror.ModifyByUserId;
                    pa_juror_dto.ModifyDate = pa_juror.ModifyDate;
                    pa_juror_dto.PartialDay = pa_juror.PartialDay;
                    // Check identifiers, expense amounts and per-day values are copied verbatim;
                    // no totals are computed or validated during mapping.
                    pa_juror_dto.PaymentCheckId = pa_juror.PaymentCheckId;
                    pa_juror_dto.Miles = pa_juror.Miles;
                    pa_juror_dto.Parking = pa_juror.Parking;
                    pa_juror_dto.Meals = pa_juror.Meals;
                    pa_juror_dto.Lodging = pa_juror.Lodging;
                    pa_juror_dto.MiscFee = pa_juror.MiscFee;
                    pa_juror_dto.UVPaymentCheckId = pa_juror.UVPaymentCheckId;
                    pa_juror_dto.Perday0 = pa_juror.Perday0;
                    pa_juror_dto.Perday15 = pa_juror.Perday15;
                    pa_juror_dto.Perday30 = pa_juror.Perday30;
                    pa_juror_dto.UCFCheckId = pa_juror.UCFCheckId;
                    pa_juror_dto.OrigCheckId = pa_juror.OrigCheckId;
                    pa_juror_dto.CheckoutDate = pa_juror.CheckoutDate;
                    pa_juror_dto.OverridePay = pa_juror.OverridePay;
                    pa_dto.PoolAttendanceJurors.Add(pa_juror_dto);
                }
            }
            // Groups are copied inline with the same ten fields that
            // PoolGroupDTO.GetDTOFromDomainEntity copies, not by calling it, so a group field
            // added in one place must be added here as well.
            foreach (Jury.Domain.Entities.PoolGroup domain_item in item.PoolGroups)
            {
                PoolGroupDTO qj_dto = new PoolGroupDTO();
                qj_dto.Id = domain_item.Id;
                qj_dto.PoolId = domain_item.PoolId;
                qj_dto.GroupNumber = domain_item.GroupNumber;
                qj_dto.AppearanceDate = domain_item.AppearanceDate;
                qj_dto.CalledOffByPhone = domain_item.CalledOffByPhone;
                qj_dto.CreateByUserId = domain_item.CreateByUserId;
                qj_dto.CreateDate = domain_item.CreateDate;
                qj_dto.ModifyByUserId = domain_item.ModifyByUserId;
                qj_dto.ModifyDate = domain_item.ModifyDate;
                qj_dto.Description = domain_item.Description;
                dto.PoolGroups.Add(qj_dto);
            }
            // Each juror's PoolId is taken from the juror itself, not from dto.Id, so a juror
            // whose PoolId differs from the pool's Id keeps its own value in the DTO.
            foreach (Jury.Domain.Entities.PoolJuror domain_item in item.PoolJurors)
            {
                PoolJurorDTO qj_dto = new PoolJurorDTO();
                qj_dto.Id = domain_item.Id;
                qj_dto.PoolId = domain_item.PoolId;
                qj_dto.JurorId = domain_item.JurorId;
                qj_dto.EmployeerPaid = domain_item.EmployeerPaid;
                qj_dto.CheckedIn = domain_item.CheckedIn;
                qj_dto.PoolJurorStatusId = domain_item.PoolJurorStatusId;
                qj_dto.CreateByUserId = domain_item.CreateByUserId;
                qj_dto.CreateDate = domain_item.CreateDate;
                qj_dto.ModifyByUserId = domain_item.ModifyByUserId;
                qj_dto.ModifyDate = domain_item.ModifyDate;
                qj_dto.JurorNumber = domain_item.JurorNumber;
                qj_dto.GroupNumber = domain_item.GroupNumber;
                qj_dto.EmployeerPaidDays = domain_item.EmployeerPaidDays;
                qj_dto.DonatePay = domain_item.DonatePay;
                qj_dto.DonatePayToId = domain_item.DonatePayToId;
                qj_dto.Active = domain_item.Active;
                qj_dto.ReturnedAndQualified = domain_item.ReturnedAndQualified;
                qj_dto.MovedToPoolId = domain_item.MovedToPoolId;
                qj_dto.MovedFromPoolId = domain_item.MovedFromPoolId;
                qj_dto.Excused = domain_item.Excused;
                qj_dto.ExcusedNotPaid = domain_item.ExcusedNotPaid;
                qj_dto.ExcuseDesc = domain_item.ExcuseDesc;
                qj_dto.Resummoned = domain_item.Resummoned;
                qj_dto.DoesNotWantToReceivePayment = domain_item.DoesNotWantToReceivePayment;
                qj_dto.NotWantedPaymentAmount = domain_item.NotWantedPaymentAmount;
                qj_dto.OnlineCheckedIn = domain_item.OnlineCheckedIn;
                qj_dto.CheckoutDate = domain_item.CheckoutDate;
                qj_dto.Address1 = domain_item.Address1;
                qj_dto.Address2 = domain_item.Address2;
                qj_dto.City = domain_item.City;
                qj_dto.State = domain_item.State;
                qj_dto.Zip = domain_item.Zip;
                qj_dto.SentToAddressCheck = domain_item.SentToAddressCheck;
                qj_dto.OrigPoolId = domain_item.OrigPoolId;
                qj_dto.SkipFTA = domain_item.SkipFTA;
                qj_dto.PanelMove = domain_item.PanelMove;
                qj_dto.MileStatus = domain_item.MileStatus;
                qj_dto.MileXML = domain_item.MileXML;
                qj_dto.MilesAway = domain_item.MilesAway;
                qj_dto.QuestionnaireReturned = domain_item.QuestionnaireReturned;
                qj_dto.DebitCardID = domain_item.DebitCardID;
                qj_dto.SkipDigitalPayment = domain_item.SkipDigitalPayment;
                qj_dto.Custom1 = domain_item.Custom1;
                qj_dto.Custom2 = domain_item.Custom2;
                qj_dto.Custom3 = domain_item.Custom3;
                dto.PoolJurors.Add(qj_dto);
                // Responses go into that juror DTO's QuestionnaireResponses list, which must exist
                // after construction; PoolJurorId and PanelJurorId are copied from each response,
                // not derived from the juror being processed.
                foreach (Jury.Domain.Entities.QuestionnaireResponse qr in domain_item.QuestionnaireResponses)
                {
                    QuestionnaireResponseDTO qr_dto = new QuestionnaireResponseDTO();
                    qr_dto.Id = qr.Id;
                    qr_dto.QuestionnaireItemId = qr.QuestionnaireItemId;
                    qr_dto.Response = qr.Response;
                    qr_dto.CreateDate = qr.CreateDate;
                    qr_dto.CreateByUserId = qr.CreateByUserId;
                    qr_dto.ModifyByUserId = qr.ModifyByUserId;
                    qr_dto.ModifyDate = qr.ModifyDate;
                    qr_dto.PoolJurorId = qr.PoolJurorId;
                    qr_dto.PanelJurorId = qr.PanelJurorId;
                    qj_dto.QuestionnaireResponses.Add(qr_dto);
                }
            }
            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity that builds a new Pool entity and new child entities.
        /// It appends to the entity's three collections and to each attendance's and juror's nested
        /// collection, so the entity constructors must create those; the DTO lists must also be
        /// non-null, which the DTO constructor provides unless a caller assigns null.
        /// </summary>
        public static Jury.Domain.Entities.Pool GetDomainEntityFromDTO(PoolDTO item)
        {
            Jury.Domain.Entities.Pool domain_item = new Jury.Domain.Entities.Pool();
            domain_item.Id = item.Id;
            domain_item.PoolTypeId = item.PoolTypeId;
            domain_item.Description = item.Description;
            domain_item.StartDate = item.StartDate;
            domain_item.EndDate = item.EndDate;
            domain_item.Size = item.Size;
            domain_item.PullFromReScheduledJurors = item.PullFromReScheduledJurors;
            domain_item.CreateByUserId = item.CreateByUserId;
            domain_item.CreateDate = item.CreateDate;
            domain_item.ModifyByUserId = item.ModifyByUserId;
            domain_item.ModifyDate = item.ModifyDate;
            domain_item.Seed1 = item.Seed1;
            domain_item.Seed2 = item.Seed2;
            domain_item.Seed3 = item.Seed3;
            domain_item.Seed4 = item.Seed4;
            domain_item.MasterPoolId = item.MasterPoolId;
            domain_item.JurisdictionId = item.JurisdictionId;
            domain_item.Seeds = item.Seeds;
            domain_item.QuestionnaireId = item.QuestionnaireId;
            // Example: a DTO with 1 attendance of 4 juror records, 2 groups and 5 jurors yields an
            // entity with exactly the same counts, every child a newly created object.
            foreach (PoolAttendanceDTO pa_dto in item.PoolAttendances)
            {
                Jury.Domain.Entities.PoolAttendance pa = new Jury.Domain.Entities.PoolAttendance();
                pa.Id = pa_dto.Id;
                pa.PoolId = pa_dto.PoolId;
                pa.AttendanceDate = pa_dto.AttendanceDate;
                pa.CreateByUserId = pa_dto.CreateByUserId;
                pa.CreateDate = pa_dto.CreateDate;
                pa.ModifyByUserId = pa_dto.ModifyByUserId;
                pa.ModifyDate = pa_dto.ModifyDate;
                pa.PartialDay = pa_dto.PartialDay;
                domain_item.PoolAttendances.Add(pa);
                // Attendance juror records keep their own PoolAttendanceId and PoolJurorId;
                // nothing here links them to the attendance or juror objects being built.
                foreach (PoolAttendanceJurorDTO pa_juror_dto in pa_dto.PoolAttendanceJurors)
                {
                    Jury.Domain.Entities.PoolAttendanceJuror pa_juror = new Jury.Domain.Entities.PoolAttendanceJuror();
                    pa_juror.Id = pa_juror_dto.Id;
                    pa_juror.PoolAttendanceId = pa_juror_dto.PoolAttendanceId;
                    pa_juror.PoolJurorId = pa_juror_dto.PoolJurorId;
                    pa_juror.CreateByUserId = pa_juror_dto.CreateByUserId;
                    pa_juror.CreateDate = pa_juror_dto.CreateDate;
                    pa_juror.ModifyByUserId = pa_juror_dto.ModifyByUserId;
                    pa_juror.ModifyDate = pa_juror_dto.ModifyDate;
                    pa_juror.PartialDay = pa_juror_dto.PartialDay;
                    pa_juror.PaymentCheckId = pa_juror_dto.PaymentCheckId;
                    pa_juror.Miles = pa_juror_dto.Miles;
                    pa_juror.Parking = pa_juror_dto.Parking;
                    pa_juror.Meals = pa_juror_dto.Meals;
                    pa_juror.Lodging = pa_juror_dto.Lodging;
                    pa_juror.MiscFee = pa_juror_dto.MiscFee;
                    pa_juror.UVPaymentCheckId = pa_juror_dto.UVPaymentCheckId;
                    pa_juror.Perday0 = pa_juror_dto.Perday0;
                    pa_juror.Perday15 = pa_juror_dto.Perday15;
                    pa_juror.Perday30 = pa_juror_dto.Perday30;
                    pa_juror.UCFCheckId = pa_juror_dto.UCFCheckId;
                    pa_juror.OrigCheckId = pa_juror_dto.OrigCheckId;
                    pa_juror.CheckoutDate = pa_juror_dto.CheckoutDate;
                    pa_juror.OverridePay = pa_juror_dto.OverridePay;
                    pa.PoolAttendanceJurors.Add(pa_juror);
                }
            }
            // Same inline group copy as in GetDTOFromDomainEntity and
            // PoolGroupDTO.GetDomainEntityFromDTO; the three field lists must stay in step.
            foreach (PoolGroupDTO qj_dto in item.PoolGroups)
            {
                Jury.Domain.Entities.PoolGroup qj_item = new Jury.Domain.Entities.PoolGroup();
                qj_item.Id = qj_dto.Id;
                qj_item.PoolId = qj_dto.PoolId;
                qj_item.GroupNumber = qj_dto.GroupNumber;
                qj_item.AppearanceDate = qj_dto.AppearanceDate;
                qj_item.CalledOffByPhone = qj_dto.CalledOffByPhone;
                qj_item.CreateByUserId = qj_dto.CreateByUserId;
                qj_item.CreateDate = qj_dto.CreateDate;
                qj_item.ModifyByUserId = qj_dto.ModifyByUserId;
                qj_item.ModifyDate = qj_dto.ModifyDate;
                qj_item.Description = qj_dto.Description;
                domain_item.PoolGroups.Add(qj_item);
            }
            // Copies the same juror field list as the loop in GetDTOFromDomainEntity, in the
            // opposite direction; a field left out of either loop is dropped on that leg of the
            // round trip.
            foreach (PoolJurorDTO qj_dto in item.PoolJurors)
            {
                Jury.Domain.Entities.PoolJuror qj_item = new Jury.Domain.Entities.PoolJuror();
                qj_item.Id = qj_dto.Id;
                qj_item.PoolId = qj_dto.PoolId;
                qj_item.JurorId = qj_dto.JurorId;
                qj_item.EmployeerPaid = qj_dto.EmployeerPaid;
                qj_item.CheckedIn = qj_dto.CheckedIn;
                qj_item.PoolJurorStatusId = qj_dto.PoolJurorStatusId;
                qj_item.CreateByUserId = qj_dto.CreateByUserId;
                qj_item.CreateDate = qj_dto.CreateDate;
                qj_item.ModifyByUserId = qj_dto.ModifyByUserId;
                qj_item.ModifyDate = qj_dto.ModifyDate;
                qj_item.JurorNumber = qj_dto.JurorNumber;
                qj_item.GroupNumber = qj_dto.GroupNumber;
                qj_item.EmployeerPaidDays = qj_dto.EmployeerPaidDays;
                qj_item.DonatePay = qj_dto.DonatePay;
                qj_item.DonatePayToId = qj_dto.DonatePayToId;
                qj_item.Active = qj_dto.Active;
                qj_item.ReturnedAndQualified = qj_dto.ReturnedAndQualified;
                qj_item.MovedToPoolId = qj_dto.MovedToPoolId;
                qj_item.MovedFromPoolId = qj_dto.MovedFromPoolId;
                qj_item.Excused = qj_dto.Excused;
                qj_item.ExcusedNotPaid = qj_dto.ExcusedNotPaid;
                qj_item.ExcuseDesc = qj_dto.ExcuseDesc;
                qj_item.Resummoned = qj_dto.Resummoned;
                qj_item.DoesNotWantToReceivePayment = qj_dto.DoesNotWantToReceivePayment;
                qj_item.NotWantedPaymentAmount = qj_dto.NotWantedPaymentAmount;
                qj_item.OnlineCheckedIn = qj_dto.OnlineCheckedIn;
                qj_item.CheckoutDate = qj_dto.CheckoutDate;
                qj_item.Address1 = qj_dto.Address1;
                qj_item.Address2 = qj_dto.Address2;
                qj_item.City = qj_dto.City;
                qj_item.State = qj_dto.State;
                qj_item.Zip = qj_dto.Zip;
                qj_item.SentToAddressCheck = qj_dto.SentToAddressCheck;
                qj_item.OrigPoolId = qj_dto.OrigPoolId;
                qj_item.SkipFTA = qj_dto.SkipFTA;
                qj_item.PanelMove = qj_dto.PanelMove;
                qj_item.MileStatus = qj_dto.MileStatus;
                qj_item.MileXML = qj_dto.MileXML;
                qj_item.MilesAway = qj_dto.MilesAway;
                qj_item.QuestionnaireReturned = qj_dto.QuestionnaireReturned;
                qj_item.DebitCardID = qj_dto.DebitCardID;
                qj_item.SkipDigitalPayment = qj_dto.SkipDigitalPayment;
                qj_item.Custom1 = qj_dto.Custom1;
                qj_item.Custom2 = qj_dto.Custom2;
                qj_item.Custom3 = qj_dto.Custom3;
                domain_item.PoolJurors.Add(qj_item);
                // Each response entity is added to the juror entity created just above, so the
                // nesting mirrors the DTO exactly.
                foreach (QuestionnaireResponseDTO qr_dto in qj_dto.QuestionnaireResponses)
                {
                    Jury.Domain.Entities.QuestionnaireResponse qr = new Jury.Domain.Entities.QuestionnaireResponse();
                    qr.Id = qr_dto.Id;
                    qr.QuestionnaireItemId = qr_dto.QuestionnaireItemId;
                    qr.Response = qr_dto.Response;
                    qr.CreateDate = qr_dto.CreateDate;
                    qr.CreateByUserId = qr_dto.CreateByUserId;
                    qr.ModifyByUserId = qr_dto.ModifyByUserId;
                    qr.ModifyDate = qr_dto.ModifyDate;
                    qr.PoolJurorId = qr_dto.PoolJurorId;
                    qr.PanelJurorId = qr_dto.PanelJurorId;
                    qj_item.QuestionnaireResponses.Add(qr);
                }
            }
            return domain_item;
        }
        /// <summary>
        /// The string produced here is the form that LoadXML and LoadXMLFromFile read back.
        /// </summary>
        public string ToXML()
        {//we internally use serializer.deserializer to be able to define the type of serialized entity
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the XML to a fresh temporary file, copies it over the target with overwrite
        /// enabled, then deletes the temporary file. If serialization or the temporary write
        /// throws, the target is left as it was; if Copy throws, Delete is never reached and the
        /// temporary file stays behind.
        /// </summary>
        public void SaveToXML(string file)
        {
            string text = this.ToXML();
            string temp_name = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp_name, text);
            System.IO.File.Copy(temp_name, file, true);
            System.IO.File.Delete(temp_name);
        }

        /// <summary>
        /// Inverse of ToXML for a string already in memory; the outcome on malformed input is
        /// whatever the Serializer helper does.
        /// </summary>
        public static PoolDTO LoadXML(string xml)
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolDTO>(xml);
        }

        /// <summary>
        /// Reads the whole file into memory and deserializes it the same way LoadXML does, so a
        /// file written by SaveToXML loads back into an equivalent PoolDTO.
        /// </summary>
        public static PoolDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolDTO>(xml);
        }

    }
}
