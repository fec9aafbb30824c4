/*
 * Carries one staged juror record as flat properties with no child lists, and maps it to and from
 * Entities.JurorStage and to and from XML. Compared with JurorDTO it adds a nullable JurorId. It
 * lacks LoadStatus, ExcuseStartDate, ExcuseEndDate, DateRanges, NotificationLevel, NCOAUpdateDate,
 * SequencePosition and the document, history and note lists, so those fields have no counterpart
 * here. The two mapping methods copy the same property set in opposite directions, and the XML
 * methods hand the object to the shared Serializer.
 */
using System;

namespace Jury.Domain.DTOs
{
    public class JurorStageDTO
    {
        #region Constructor
        /// <summary>
        /// Nothing needs setting up because every property is a scalar. A new instance has null
        /// strings and null nullable values, 0 for Id and CreateByUserId, and DateTime.MinValue for
        /// CreateDate.
        /// </summary>
        public JurorStageDTO()
        { }
        #endregion

        #region Properties
        public long Id { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public DateTime? DOB { get; set; }
        public string Race { get; set; }
        public string Gender { get; set; }
        public string DLNumber { get; set; }
        public string SSN { get; set; }
        public long? JurorStatusId { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public bool? Active { get; set; }
        public DateTime? DateLastSummoned { get; set; }
        public DateTime? DateLastServed { get; set; }
        public DateTime? ReScheduleDate { get; set; }
        public bool? ExcusePermanently { get; set; }
        public string Phone { get; set; }
        public string TextingNumber { get; set; }
        public string Email { get; set; }
        public string VoterCrossRefNum { get; set; }
        public string DataSource { get; set; }
        /// <summary>
        /// JurorId is a nullable key separate from Id; both mappings carry it across unchanged, so
        /// null stays null.
        /// </summary>
        public long? JurorId { get; set; }
        public string District { get; set; }
        public DateTime? DOD { get; set; }
        public string Occupation { get; set; }
        public string IdentifiesAsHispanic { get; set; }
        public string WorkPhone { get; set; }
        public int? PhoneNumberType { get; set; }
        public string ResidentialAddress1 { get; set; }
        public string ResidentialAddress2 { get; set; }
        public string ResidentialCity { get; set; }
        public string ResidentialState { get; set; }
        public string ResidentialZip { get; set; }
        #endregion

        /// <summary>
        /// Copies every property of the stage entity into a new DTO; item must be non-null. With no
        /// collections to walk, the result is a flat copy, and later edits to its values do not
        /// change item.
        /// </summary>
        public static JurorStageDTO GetDTOFromDomainEntity(Entities.JurorStage item)
        {
            JurorStageDTO dto = new JurorStageDTO();

            dto.Id = item.Id;
            dto.FirstName = item.FirstName;
            dto.MiddleName = item.MiddleName;
            dto.LastName = item.LastName;
            dto.Suffix = item.Suffix;
            dto.Address1 = item.Address1;
            dto.Address2 = item.Address2;
            dto.City = item.City;
            dto.State = item.State;
            dto.Zip = item.Zip;
            dto.DOB = item.DOB;
            dto.Race = item.Race;
            dto.Gender = item.Gender;
            dto.DLNumber = item.DLNumber;
            dto.SSN = item.SSN;
            dto.JurorStatusId = item.JurorStatusId;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.Active = item.Active;
            dto.DateLastSummoned = item.DateLastSummoned;
            dto.DateLastServed = item.DateLastServed;
            dto.ReScheduleDate = item.ReScheduleDate;
            dto.ExcusePermanently = item.ExcusePermanently;
            dto.Phone = item.Phone;
            dto.TextingNumber = item.TextingNumber;
            dto.Email = item.Email;
            dto.VoterCrossRefNum = item.VoterCrossRefNum;
            dto.DataSource = item.DataSource;
            dto.JurorId = item.JurorId;
            dto.District = item.District;
            dto.DOD = item.DOD;
            dto.Occupation = item.Occupation;
            dto.IdentifiesAsHispanic = item.IdentifiesAsHispanic;
            dto.WorkPhone = item.WorkPhone;
            dto.PhoneNumberType = item.PhoneNumberType;
            dto.ResidentialAddress1 = item.ResidentialAddress1;
            dto.ResidentialAddress2 = item.ResidentialAddress2;
            dto.ResidentialCity = item.ResidentialCity;
            dto.ResidentialState = item.ResidentialState;
            dto.ResidentialZip = item.ResidentialZip;
            
            return dto;
        }

        /// <summary>
        /// Builds a new Entities.JurorStage from the same property set. Id and JurorId are taken as
        /// given, so a DTO with Id 0 yields an entity with Id 0.
        /// </summary>
        public static Entities.JurorStage GetDomainEntityFromDTO(JurorStageDTO item)
        {
            Entities.JurorStage entity = new Entities.JurorStage();

            entity.Id = item.Id;
            entity.FirstName = item.FirstName;
            entity.MiddleName = item.MiddleName;
            entity.LastName = item.LastName;
            entity.Suffix = item.Suffix;
            entity.Address1 = item.Address1;
            entity.Address2 = item.Address2;
            entity.City = item.City;
            entity.State = item.State;
            entity.Zip = item.Zip;
            entity.DOB = item.DOB;
            entity.Race = item.Race;
            entity.Gender = item.Gender;
            entity.DLNumber = item.DLNumber;
            entity.SSN = item.SSN;
            entity.JurorStatusId = item.JurorStatusId;
            entity.CreateByUserId = item.CreateByUserId;
            entity.CreateDate = item.CreateDate;
            entity.ModifyByUserId = item.ModifyByUserId;
            entity.ModifyDate = item.ModifyDate;
            entity.Active = item.Active;
            entity.DateLastSummoned = item.DateLastSummoned;
            entity.DateLastServed = item.DateLastServed;
            entity.ReScheduleDate = item.ReScheduleDate;
            entity.ExcusePermanently = item.ExcusePermanently;
            entity.Phone = item.Phone;
            entity.TextingNumber = item.TextingNumber;
            entity.Email = item.Email;
            entity.VoterCrossRefNum = item.VoterCrossRefNum;
            entity.DataSource = item.DataSource;
            entity.JurorId = item.JurorId;
            entity.District = item.District;
            entity.DOD = item.DOD;
            entity.Occupation = item.Occupation;
            entity.IdentifiesAsHispanic = item.IdentifiesAsHispanic;
            entity.WorkPhone = item.WorkPhone;
            entity.PhoneNumberType = item.PhoneNumberType;
            entity.ResidentialAddress1 = item.ResidentialAddress1;
            entity.ResidentialAddress2 = item.ResidentialAddress2;
            entity.ResidentialCity = item.ResidentialCity;
            entity.ResidentialState = item.ResidentialState;
            entity.ResidentialZip = item.ResidentialZip;
            return entity;
        }

        #region XML
        /// <summary>
        /// Serializes this object under its runtime type through the shared Serializer.
        /// </summary>
        public string ToXML()
        {
            return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the temp file first and then copies it onto the target path, replacing any
        /// existing file, and removes the temp file.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // GetTempFileName creates the empty temp file that WriteAllText then fills.
            string temp = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(temp, xml);
            // With the overwrite flag set to true, Copy can replace an existing target, so no
            // existence check or delete is needed first, unlike the Move-based saves.
            System.IO.File.Copy(temp, file, true);
            // Copy leaves the source in place, so the temp file is removed here after the copy has
            // succeeded.
            System.IO.File.Delete(temp);
        }

        /// <summary>
        /// Parses XML into a new JurorStageDTO through the shared Serializer.
        /// </summary>
        public static JurorStageDTO LoadXML(string xml)
        {
            var ret = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<JurorStageDTO>(xml);
            return ret;
        }
        /// <summary>
        /// Reads the whole file as text and parses it with LoadXML; a missing file throws from
        /// ReadAllText before any parsing.
        /// </summary>
        public static JurorStageDTO LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            JurorStageDTO ret = JurorStageDTO.LoadXML(xml);
            return ret;
        }
        #endregion
    }
}
