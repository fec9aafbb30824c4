/*
 * Copies a zip code record, with its city, state, county and optional jurisdiction, between the
 * domain entity and a plain data object. The two static mappers mirror each other property for
 * property, and the object can be written to XML text or a file and read back through the shared
 * Serializer. SaveToXML writes to a temp file before replacing the target.
 */
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.IO;

namespace Jury.Domain.DTOs
{
  public class ZipCodeDTO
  {
    public ZipCodeDTO() { }

    public long Id { get; set; }

    public String ZipCode1 { get; set; }

    public String City { get; set; }

    public String State { get; set; }

    public String County { get; set; }

    public Nullable<Int64> JurisdictionId { get; set; }

    /// <summary>
    /// Non-nullable, so a new DTO holds 0 here and DateTime.MinValue in CreateDate until they are
    /// assigned.
    /// </summary>
    public Int64 CreateByUserId { get; set; }

    public DateTime CreateDate { get; set; }

    public Nullable<Int64> ModifyByUserId { get; set; }

    public Nullable<DateTime> ModifyDate { get; set; }

    /// <summary>
    /// Assigns each DTO property from item; a null item throws NullReferenceException when item.Id
    /// is read.
    /// </summary>
    public static ZipCodeDTO GetDTOFromDomainEntity(Jury.Domain.Entities.ZipCode item)
    {
      ZipCodeDTO zipCdeTO = new ZipCodeDTO();
      zipCdeTO.Id = item.Id;
      zipCdeTO.ZipCode1 = item.ZipCode1;
      zipCdeTO.City = item.City;
      zipCdeTO.State = item.State;
      zipCdeTO.County = item.County;
      zipCdeTO.JurisdictionId = item.JurisdictionId;
      zipCdeTO.CreateByUserId = item.CreateByUserId;
      zipCdeTO.CreateDate = item.CreateDate;
      zipCdeTO.ModifyByUserId = item.ModifyByUserId;
      zipCdeTO.ModifyDate = item.ModifyDate;
      return zipCdeTO;
    }

    /// <summary>
    /// Returns a new entity, so entity properties not copied here keep their constructor defaults.
    /// </summary>
    public static Jury.Domain.Entities.ZipCode GetDomainEntityFromDTO(ZipCodeDTO item)
    {
      Jury.Domain.Entities.ZipCode zipCode = new Jury.Domain.Entities.ZipCode();
      zipCode.Id = item.Id;
      zipCode.ZipCode1 = item.ZipCode1;
      zipCode.City = item.City;
      zipCode.State = item.State;
      zipCode.County = item.County;
      zipCode.JurisdictionId = item.JurisdictionId;
      zipCode.CreateByUserId = item.CreateByUserId;
      zipCode.CreateDate = item.CreateDate;
      zipCode.ModifyByUserId = item.ModifyByUserId;
      zipCode.ModifyDate = item.ModifyDate;
      return zipCode;
    }

    public string ToXML()
    {
      return Serializer.SerializeResponse(this, this.GetType());
    }

    /// <summary>
    /// An existing file is deleted first, because File.Move does not overwrite.
    /// </summary>
    public void SaveToXML(string file)
    {
      string resp = ToXML();
      //write to temp file first
      string tempFileName = Path.GetTempFileName();
      // The XML lands in the temp file first, so a failed write leaves any existing target
      // untouched.
      File.WriteAllText(tempFileName, resp);

      //move temp file to destination personal file
      if (File.Exists(file)) File.Delete(file);
      File.Move(tempFileName, file);

      //delete temp file
      File.Delete(tempFileName);
    }

    public static ZipCodeDTO LoadXML(string xml)
    {
      return Serializer.DeserializeResponse<ZipCodeDTO>(xml);
    }

    /// <summary>
    /// Reads the whole file as text and deserializes it, as LoadXML does.
    /// </summary>
    public static ZipCodeDTO LoadXMLFromFile(string file)
    {
      return Serializer.DeserializeResponse<ZipCodeDTO>(File.ReadAllText(file));
    }
  }
}
