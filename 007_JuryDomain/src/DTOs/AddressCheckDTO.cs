/*
 * Moves one address-check record between the AddressCheck domain entity and XML.
 * GetDTOFromDomainEntity and GetDomainEntityFromDTO copy every property of this class, one
 * assignment each, in opposite directions. An entity can therefore go to a DTO and back with every
 * listed value intact. ToXML hands the instance to the shared Serializer. SaveToXML writes that
 * text to a temporary file and moves it onto the target, and LoadXML and LoadXMLFromFile rebuild a
 * DTO from a string or a file through the same Serializer. No state is kept between calls: each
 * method works only on its argument or on this instance.
 */
namespace Jury.Domain.DTOs
{
    using Jury.Domain.Entities;
    using System;

    /// <summary>
    /// Every member is a public get/set auto-property, and the class has an implicit parameterless
    /// constructor. The mappers and the load methods rely on that constructor when they create
    /// instances.
    /// </summary>
    public class AddressCheckDTO
    {
        /// <summary>
        /// Non-nullable, so a DTO created with new holds 0 until it is set. The mappers pass the
        /// value through in both directions without assigning or checking it.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// JurorID and PoolJurorID are nullable and independent of each other. A record may carry
        /// either one, both or neither, and null survives the round trip unchanged.
        /// </summary>
        public long? JurorID { get; set; }

        public long? PoolJurorID { get; set; }

        /// <summary>
        /// JobStatus is a nullable int, while JobError and JobID are free text. Nothing in this
        /// class reads or interprets them; it only copies and serializes them.
        /// </summary>
        public int? JobStatus { get; set; }

        public string JobError { get; set; }

        public string JobID { get; set; }

        /// <summary>
        /// The Input* group holds the address as submitted. The Standardized*, NCOAMatch* and DPV*
        /// groups below repeat the same address1/address2/city/state/zip shape. Each group is
        /// copied on its own, so no value here is derived from another.
        /// </summary>
        public string InputName { get; set; }

        public string InputAddress1 { get; set; }

        public string InputAddress2 { get; set; }

        public string InputCity { get; set; }

        public string InputState { get; set; }

        public string InputZip { get; set; }

        public string StandardizedAddress1 { get; set; }

        public string StandardizedAddress2 { get; set; }

        public string StandardizedCity { get; set; }

        public string StandardizedState { get; set; }

        public string StandardizedZip { get; set; }

        public string StandardizedUSPSFootNotes { get; set; }

        public string NCOAMatchName { get; set; }

        public string NCOAMatchAddress1 { get; set; }

        public string NCOAMatchAddress2 { get; set; }

        public string NCOAMatchCity { get; set; }

        public string NCOAMatchState { get; set; }

        public string NCOAMatchZip { get; set; }

        public string NCOAMatchCarrierRoute { get; set; }

        public string NCOAMatchBarcodeDigits { get; set; }

        /// <summary>
        /// Held as a string rather than a bool, so whatever text the entity holds is carried
        /// through unchanged; no conversion happens in this class.
        /// </summary>
        public string NCOAMatchCOAFound { get; set; }

        public string NCOAReturnCode { get; set; }

        public string NCOAReturnCodeDesc { get; set; }

        public string NCOAExtendedReturnCodes { get; set; }

        /// <summary>
        /// The Diagnostics* codes and their descriptions are separate strings, copied
        /// independently. A code can therefore arrive without its description, or the reverse.
        /// </summary>
        public string DiagnosticsReliability { get; set; }

        public string DiagnosticsServiceFlags { get; set; }

        public string DiagnosticsDiscountCode { get; set; }

        public string DiagnosticsDiscountDescription { get; set; }

        public string DiagnosticsStatusCode { get; set; }

        public string DiagnosticsStatusDescription { get; set; }

        public string DiagnosticsStatusLongDescription { get; set; }

        public string AddressResultType { get; set; }

        public string ErrorType { get; set; }

        public string ErrorTypeCode { get; set; }

        public string ErrorDesc { get; set; }

        public string ErrorDescCode { get; set; }

        public string ErrorDescription { get; set; }

        /// <summary>
        /// CreateByUserId and CreateDate are not nullable. A DTO that was never filled carries 0
        /// and DateTime.MinValue, and GetDomainEntityFromDTO hands those values to the entity as
        /// they are.
        /// </summary>
        public long CreateByUserId { get; set; }

        public System.DateTime CreateDate { get; set; }

        /// <summary>
        /// Unlike the Create pair, the Modify pair is nullable and may be absent; null is copied
        /// through in both directions.
        /// </summary>
        public long? ModifyByUserId { get; set; }

        public System.DateTime? ModifyDate { get; set; }

        public string DPVAddress1 { get; set; }

        public string DPVAddress2 { get; set; }

        public string DPVCity { get; set; }

        public string DPVState { get; set; }

        public string DPVZip { get; set; }

        public string DPVBarcodeDigits { get; set; }

        public string CarrierRoute { get; set; }

        public string CongressCode { get; set; }

        public string CountyCode { get; set; }

        public string CountyName { get; set; }

        public string FragmentHouse { get; set; }

        public string FragmentPreDir { get; set; }

        public string FragmentStreet { get; set; }

        public string FragmentSuffix { get; set; }

        public string FragmentPostDir { get; set; }

        public string FragmentUnit { get; set; }

        /// <summary>
        /// Fragment is its own property, not assembled from the Fragment* parts around it; each is
        /// copied separately.
        /// </summary>
        public string Fragment { get; set; }

        public string FragmentPMBPrefix { get; set; }

        public string FragmentPMBNumber { get; set; }

        public string DPV { get; set; }

        public string DPVDesc { get; set; }

        public string DPVNotes { get; set; }

        public string DPVNotesDesc { get; set; }

        public string Corrections { get; set; }

        public string CorrectionsDesc { get; set; }

        public string Debug { get; set; }

        public string DPVErrorType { get; set; }

        public string DPVErrorTypeCode { get; set; }

        public string DPVErrorDesc { get; set; }

        public string DPVErrorDescCode { get; set; }

        public string DPVErrorDescription { get; set; }

        /// <summary>
        /// DPVStatus and JobStatus are the only integer properties among the check results. Both
        /// are nullable and copied as-is.
        /// </summary>
        public int? DPVStatus { get; set; }

        public string DPVError { get; set; }

        #region methods

        /// <summary>
        /// Builds a new DTO by copying each entity property in turn. A property added to both types
        /// must also be added here and in GetDomainEntityFromDTO. If it is not, it stays at its
        /// default and nothing reports it.
        /// </summary>
        public static AddressCheckDTO GetDTOFromDomainEntity(Jury.Domain.Entities.AddressCheck item)
        {
            AddressCheckDTO dto = new AddressCheckDTO();

            // item is dereferenced here first, so a null entity throws NullReferenceException
            // before any DTO is returned.
            dto.Id = item.Id;
            dto.JurorID = item.JurorID;
            dto.PoolJurorID = item.PoolJurorID;
            dto.JobStatus = item.JobStatus;
            dto.JobError = item.JobError;
            dto.JobID = item.JobID;
            dto.InputName = item.InputName;
            dto.InputAddress1 = item.InputAddress1;
            dto.InputAddress2 = item.InputAddress2;
            dto.InputCity = item.InputCity;
            dto.InputState = item.InputState;
            dto.InputZip = item.InputZip;
            dto.StandardizedAddress1 = item.StandardizedAddress1;
            dto.StandardizedAddress2 = item.StandardizedAddress2;
            dto.StandardizedCity = item.StandardizedCity;
            dto.StandardizedState = item.StandardizedState;
            dto.StandardizedZip = item.StandardizedZip;
            dto.StandardizedUSPSFootNotes = item.StandardizedUSPSFootNotes;
            dto.NCOAMatchName = item.NCOAMatchName;
            dto.NCOAMatchAddress1 = item.NCOAMatchAddress1;
            dto.NCOAMatchAddress2 = item.NCOAMatchAddress2;
            dto.NCOAMatchCity = item.NCOAMatchCity;
            dto.NCOAMatchState = item.NCOAMatchState;
            dto.NCOAMatchZip = item.NCOAMatchZip;
            dto.NCOAMatchCarrierRoute = item.NCOAMatchCarrierRoute;
            dto.NCOAMatchBarcodeDigits = item.NCOAMatchBarcodeDigits;
            dto.NCOAMatchCOAFound = item.NCOAMatchCOAFound;
            dto.NCOAReturnCode = item.NCOAReturnCode;
            dto.NCOAReturnCodeDesc = item.NCOAReturnCodeDesc;
            dto.NCOAExtendedReturnCodes = item.NCOAExtendedReturnCodes;
            dto.DiagnosticsReliability = item.DiagnosticsReliability;
            dto.DiagnosticsServiceFlags = item.DiagnosticsServiceFlags;
            dto.DiagnosticsDiscountCode = item.DiagnosticsDiscountCode;
            dto.DiagnosticsDiscountDescription = item.DiagnosticsDiscountDescription;
            dto.DiagnosticsStatusCode = item.DiagnosticsStatusCode;
            dto.DiagnosticsStatusDescription = item.DiagnosticsStatusDescription;
            dto.DiagnosticsStatusLongDescription = item.DiagnosticsStatusLongDescription;
            dto.AddressResultType = item.AddressResultType;
            dto.ErrorType = item.ErrorType;
            dto.ErrorTypeCode = item.ErrorTypeCode;
            dto.ErrorDesc = item.ErrorDesc;
            dto.ErrorDescCode = item.ErrorDescCode;
            dto.ErrorDescription = item.ErrorDescription;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.DPVAddress1 = item.DPVAddress1;
            dto.DPVAddress2 = item.DPVAddress2;
            dto.DPVCity = item.DPVCity;
            dto.DPVState = item.DPVState;
            dto.DPVZip = item.DPVZip;
            dto.DPVBarcodeDigits = item.DPVBarcodeDigits;
            dto.CarrierRoute = item.CarrierRoute;
            dto.CongressCode = item.CongressCode;
            dto.CountyCode = item.CountyCode;
            dto.CountyName = item.CountyName;
            dto.FragmentHouse = item.FragmentHouse;
            dto.FragmentPreDir = item.FragmentPreDir;
            dto.FragmentStreet = item.FragmentStreet;
            dto.FragmentSuffix = item.FragmentSuffix;
            dto.FragmentPostDir = item.FragmentPostDir;
            dto.FragmentUnit = item.FragmentUnit;
            dto.Fragment = item.Fragment;
            dto.FragmentPMBPrefix = item.FragmentPMBPrefix;
            dto.FragmentPMBNumber = item.FragmentPMBNumber;
            dto.DPV = item.DPV;
            dto.DPVDesc = item.DPVDesc;
            dto.DPVNotes = item.DPVNotes;
            dto.DPVNotesDesc = item.DPVNotesDesc;
            dto.Corrections = item.Corrections;
            dto.CorrectionsDesc = item.CorrectionsDesc;
            dto.Debug = item.Debug;
            dto.DPVErrorType = item.DPVErrorType;
            dto.DPVErrorTypeCode = item.DPVErrorTypeCode;
            dto.DPVErrorDesc = item.DPVErrorDesc;
            dto.DPVErrorDescCode = item.DPVErrorDescCode;
            dto.DPVErrorDescription = item.DPVErrorDescription;
            dto.DPVStatus = item.DPVStatus;
            dto.DPVError = item.DPVError;
            
            // Every copied value is a string or a value type. Reassigning a property on the entity
            // or on the DTO afterwards does not change the other object.
            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity, with the same property list in the same order. For
        /// example, a DTO with JurorID 5 and PoolJurorID null yields an entity with 5 and null, and
        /// mapping that entity back gives the same DTO values.
        /// </summary>
        public static Jury.Domain.Entities.AddressCheck GetDomainEntityFromDTO(AddressCheckDTO item)
        {
            Jury.Domain.Entities.AddressCheck domainEntity = new Jury.Domain.Entities.AddressCheck();

            // A null DTO throws NullReferenceException here, before the new entity is returned.
            domainEntity.Id = item.Id;
            domainEntity.JurorID = item.JurorID;
            domainEntity.PoolJurorID = item.PoolJurorID;
            domainEntity.JobStatus = item.JobStatus;
            domainEntity.JobError = item.JobError;
            domainEntity.JobID = item.JobID;
            domainEntity.InputName = item.InputName;
            domainEntity.InputAddress1 = item.InputAddress1;
            domainEntity.InputAddress2 = item.InputAddress2;
            domainEntity.InputCity = item.InputCity;
            domainEntity.InputState = item.InputState;
            domainEntity.InputZip = item.InputZip;
            domainEntity.StandardizedAddress1 = item.StandardizedAddress1;
            domainEntity.StandardizedAddress2 = item.StandardizedAddress2;
            domainEntity.StandardizedCity = item.StandardizedCity;
            domainEntity.StandardizedState = item.StandardizedState;
            domainEntity.StandardizedZip = item.StandardizedZip;
            domainEntity.StandardizedUSPSFootNotes = item.StandardizedUSPSFootNotes;
            domainEntity.NCOAMatchName = item.NCOAMatchName;
            domainEntity.NCOAMatchAddress1 = item.NCOAMatchAddress1;
            domainEntity.NCOAMatchAddress2 = item.NCOAMatchAddress2;
            domainEntity.NCOAMatchCity = item.NCOAMatchCity;
            domainEntity.NCOAMatchState = item.NCOAMatchState;
            domainEntity.NCOAMatchZip = item.NCOAMatchZip;
            domainEntity.NCOAMatchCarrierRoute = item.NCOAMatchCarrierRoute;
            domainEntity.NCOAMatchBarcodeDigits = item.NCOAMatchBarcodeDigits;
            domainEntity.NCOAMatchCOAFound = item.NCOAMatchCOAFound;
            domainEntity.NCOAReturnCode = item.NCOAReturnCode;
            domainEntity.NCOAReturnCodeDesc = item.NCOAReturnCodeDesc;
            domainEntity.NCOAExtendedReturnCodes = item.NCOAExtendedReturnCodes;
            domainEntity.DiagnosticsReliability = item.DiagnosticsReliability;
            domainEntity.DiagnosticsServiceFlags = item.DiagnosticsServiceFlags;
            domainEntity.DiagnosticsDiscountCode = item.DiagnosticsDiscountCode;
            domainEntity.DiagnosticsDiscountDescription = item.DiagnosticsDiscountDescription;
            domainEntity.DiagnosticsStatusCode = item.DiagnosticsStatusCode;
            domainEntity.DiagnosticsStatusDescription = item.DiagnosticsStatusDescription;
            domainEntity.DiagnosticsStatusLongDescription = item.DiagnosticsStatusLongDescription;
            domainEntity.AddressResultType = item.AddressResultType;
            domainEntity.ErrorType = item.ErrorType;
            domainEntity.ErrorTypeCode = item.ErrorTypeCode;
            domainEntity.ErrorDesc = item.ErrorDesc;
            domainEntity.ErrorDescCode = item.ErrorDescCode;
            domainEntity.ErrorDescription = item.ErrorDescription;
            domainEntity.CreateByUserId = item.CreateByUserId;
            domainEntity.CreateDate = item.CreateDate;
            domainEntity.ModifyByUserId = item.ModifyByUserId;
            domainEntity.ModifyDate = item.ModifyDate;
            domainEntity.DPVAddress1 = item.DPVAddress1;
            domainEntity.DPVAddress2 = item.DPVAddress2;
            domainEntity.DPVCity = item.DPVCity;
            domainEntity.DPVState = item.DPVState;
            domainEntity.DPVZip = item.DPVZip;
            domainEntity.DPVBarcodeDigits = item.DPVBarcodeDigits;
            domainEntity.CarrierRoute = item.CarrierRoute;
            domainEntity.CongressCode = item.CongressCode;
            domainEntity.CountyCode = item.CountyCode;
            domainEntity.CountyName = item.CountyName;
            domainEntity.FragmentHouse = item.FragmentHouse;
            domainEntity.FragmentPreDir = item.FragmentPreDir;
            domainEntity.FragmentStreet = item.FragmentStreet;
            domainEntity.FragmentSuffix = item.FragmentSuffix;
            domainEntity.FragmentPostDir = item.FragmentPostDir;
            domainEntity.FragmentUnit = item.FragmentUnit;
            domainEntity.Fragment = item.Fragment;
            domainEntity.FragmentPMBPrefix = item.FragmentPMBPrefix;
            domainEntity.FragmentPMBNumber = item.FragmentPMBNumber;
            domainEntity.DPV = item.DPV;
            domainEntity.DPVDesc = item.DPVDesc;
            domainEntity.DPVNotes = item.DPVNotes;
            domainEntity.DPVNotesDesc = item.DPVNotesDesc;
            domainEntity.Corrections = item.Corrections;
            domainEntity.CorrectionsDesc = item.CorrectionsDesc;
            domainEntity.Debug = item.Debug;
            domainEntity.DPVErrorType = item.DPVErrorType;
            domainEntity.DPVErrorTypeCode = item.DPVErrorTypeCode;
            domainEntity.DPVErrorDesc = item.DPVErrorDesc;
            domainEntity.DPVErrorDescCode = item.DPVErrorDescCode;
            domainEntity.DPVErrorDescription = item.DPVErrorDescription;
            domainEntity.DPVStatus = item.DPVStatus;
            domainEntity.DPVError = item.DPVError;

            return domainEntity;
        }

        /// <summary>
        /// Serializes this object instance to an XML string.
        /// </summary>
        /// <returns>A string containing the XML document.</returns>
        public string ToXML()
        {
            string returnXML = "";

            // Passes the runtime type rather than typeof(AddressCheckDTO), so a derived instance
            // is serialized as its own type. The text format is whatever the shared Serializer
            // produces.
            returnXML = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());

            return returnXML;
        }

        /// <summary>
        /// An existing target file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serializing before any file call means a serializer exception leaves the temp folder
            // and the target file untouched.
            string xml = ToXML();

            // write to temporary file first to avoid having file watches get an error message when
            // the file content changes immediately after the file is created (i.e., when the file is empty).
            string tempFile = System.IO.Path.GetTempFileName();
            // Path.GetTempFileName has already created an empty file in the user's temp folder,
            // and WriteAllText replaces its content with the XML.
            System.IO.File.WriteAllText(tempFile, xml);

            // move the file to its new location and delete the temp file
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            // File.Move throws if the destination exists, which is why the target is deleted
            // first. If this move throws, the old target is already gone and the XML remains in
            // the temp file.
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        /// <summary>
        /// Rebuilds a DTO from XML text through the same Serializer that ToXML uses. How malformed
        /// text is handled is decided by that Serializer.
        /// </summary>
        public static AddressCheckDTO LoadXML(string xml)
        {
            AddressCheckDTO anObjectInstance = new AddressCheckDTO();

            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AddressCheckDTO>(xml);
            return anObjectInstance;
        }

        public static AddressCheckDTO LoadXMLFromFile(string file)
        {
            AddressCheckDTO anObjectInstance = new AddressCheckDTO();
            string xml = "";

            // ReadAllText loads the whole file at once and throws if the path does not exist, so a
            // missing file fails before deserialization. This is the reading counterpart of
            // SaveToXML.
            xml = System.IO.File.ReadAllText(file);
            anObjectInstance = Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<AddressCheckDTO>(xml);

            return anObjectInstance;
        }

        #endregion
    }
}
