/*
 * Copies a workstation record between the domain entity and a plain data object, and turns that
 * object into XML text or a file and back through the shared Serializer. The two static mappers
 * mirror each other: each of the DTO's properties is read from one side and written to the
 * same-named property on the other. A new field must therefore be added to the class and to both
 * mappers, or it drops out of a round trip. ToXML feeds SaveToXML, while LoadXML and
 * LoadXMLFromFile rebuild a DTO from text or from a file's contents.
 */
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.IO;

namespace Jury.Domain.DTOs
{
  public class WorkStationDTO
  {
    public WorkStationDTO() { }

    public long Id { get; set; }

    public Nullable<Int64> ApplicationLoginID { get; set; }

    public String ApplicationLoginUser { get; set; }

    public String ApplicationLoginFullName { get; set; }

    public String ApplicationVersion { get; set; }

    public String WorkstationName { get; set; }

    public String NetworkDomain { get; set; }

    public String NetworkLogin { get; set; }

    public String OSName { get; set; }

    public String OSEdition { get; set; }

    public String OSServicePack { get; set; }

    public String OSVersion { get; set; }

    public String OSBits { get; set; }

    public String ProcessorBits { get; set; }

    public String ProgramBits { get; set; }

    public String NETFrameWorkVersion { get; set; }

    public String ScreenResolution { get; set; }

    /// <summary>
    /// Memory and disk figures are held as strings, so whatever text the entity holds passes
    /// through both mappers unchanged, with no unit conversion.
    /// </summary>
    public String AvailableMemory { get; set; }

    public String TotalMemory { get; set; }

    public String InstallPath { get; set; }

    public String ApplicationMemoryUsage { get; set; }

    public String TotalHardDriveSpace { get; set; }

    public String AvailableHardDriveSpace { get; set; }

    public Nullable<DateTime> FirstLogon { get; set; }

    public Nullable<DateTime> LastLogon { get; set; }

    public Nullable<DateTime> LastLogoff { get; set; }

    public Nullable<Boolean> LoggedOn { get; set; }

    /// <summary>
    /// CreateByUserId and CreateDate are non-nullable, so a freshly constructed DTO carries 0 and
    /// DateTime.MinValue until they are set; the Modify pair starts as null instead.
    /// </summary>
    public Int64 CreateByUserId { get; set; }

    public DateTime CreateDate { get; set; }

    public Nullable<Int64> ModifyByUserId { get; set; }

    public Nullable<DateTime> ModifyDate { get; set; }

    public String CrystalViewerVersion { get; set; }

    public String CPU { get; set; }

    public String GraphicsCard { get; set; }

    /// <summary>
    /// Builds a new DTO and assigns each property from item in turn; a null item throws
    /// NullReferenceException on the first read of item.Id. Strings and nullable values are copied
    /// as they are, with no trimming or defaulting.
    /// </summary>
    public static WorkStationDTO GetDTOFromDomainEntity(Jury.Domain.Entities.WorkStation item)
    {
      WorkStationDTO wTO = new WorkStationDTO();
      wTO.Id = item.Id;
      wTO.ApplicationLoginID = item.ApplicationLoginID;
      wTO.ApplicationLoginUser = item.ApplicationLoginUser;
      wTO.ApplicationLoginFullName = item.ApplicationLoginFullName;
      wTO.ApplicationVersion = item.ApplicationVersion;
      wTO.WorkstationName = item.WorkstationName;
      wTO.NetworkDomain = item.NetworkDomain;
      wTO.NetworkLogin = item.NetworkLogin;
      wTO.OSName = item.OSName;
      wTO.OSEdition = item.OSEdition;
      wTO.OSServicePack = item.OSServicePack;
      wTO.OSVersion = item.OSVersion;
      wTO.OSBits = item.OSBits;
      wTO.ProcessorBits = item.ProcessorBits;
      wTO.ProgramBits = item.ProgramBits;
      wTO.NETFrameWorkVersion = item.NETFrameWorkVersion;
      wTO.ScreenResolution = item.ScreenResolution;
      wTO.AvailableMemory = item.AvailableMemory;
      wTO.TotalMemory = item.TotalMemory;
      wTO.InstallPath = item.InstallPath;
      wTO.ApplicationMemoryUsage = item.ApplicationMemoryUsage;
      wTO.TotalHardDriveSpace = item.TotalHardDriveSpace;
      wTO.AvailableHardDriveSpace = item.AvailableHardDriveSpace;
      wTO.FirstLogon = item.FirstLogon;
      wTO.LastLogon = item.LastLogon;
      wTO.LastLogoff = item.LastLogoff;
      wTO.LoggedOn = item.LoggedOn;
      wTO.CreateByUserId = item.CreateByUserId;
      wTO.CreateDate = item.CreateDate;
      wTO.ModifyByUserId = item.ModifyByUserId;
      wTO.ModifyDate = item.ModifyDate;
      wTO.CrystalViewerVersion = item.CrystalViewerVersion;
      wTO.CPU = item.CPU;
      wTO.GraphicsCard = item.GraphicsCard;
      return wTO;
    }

    /// <summary>
    /// Builds a fresh entity with its parameterless constructor, so any entity property not listed
    /// here keeps that constructor's default. The DTO's Id is carried over as it stands, including
    /// 0.
    /// </summary>
    public static Jury.Domain.Entities.WorkStation GetDomainEntityFromDTO(WorkStationDTO item)
    {
      Jury.Domain.Entities.WorkStation workStation = new Jury.Domain.Entities.WorkStation();
      workStation.Id = item.Id;
      workStation.ApplicationLoginID = item.ApplicationLoginID;
      workStation.ApplicationLoginUser = item.ApplicationLoginUser;
      workStation.ApplicationLoginFullName = item.ApplicationLoginFullName;
      workStation.ApplicationVersion = item.ApplicationVersion;
      workStation.WorkstationName = item.WorkstationName;
      workStation.NetworkDomain = item.NetworkDomain;
      workStation.NetworkLogin = item.NetworkLogin;
      workStation.OSName = item.OSName;
      workStation.OSEdition = item.OSEdition;
      workStation.OSServicePack = item.OSServicePack;
      workStation.OSVersion = item.OSVersion;
      workStation.OSBits = item.OSBits;
      workStation.ProcessorBits = item.ProcessorBits;
      workStation.ProgramBits = item.ProgramBits;
      workStation.NETFrameWorkVersion = item.NETFrameWorkVersion;
      workStation.ScreenResolution = item.ScreenResolution;
      workStation.AvailableMemory = item.AvailableMemory;
      workStation.TotalMemory = item.TotalMemory;
      workStation.InstallPath = item.InstallPath;
      workStation.ApplicationMemoryUsage = item.ApplicationMemoryUsage;
      workStation.TotalHardDriveSpace = item.TotalHardDriveSpace;
      workStation.AvailableHardDriveSpace = item.AvailableHardDriveSpace;
      workStation.FirstLogon = item.FirstLogon;
      workStation.LastLogon = item.LastLogon;
      workStation.LastLogoff = item.LastLogoff;
      workStation.LoggedOn = item.LoggedOn;
      workStation.CreateByUserId = item.CreateByUserId;
      workStation.CreateDate = item.CreateDate;
      workStation.ModifyByUserId = item.ModifyByUserId;
      workStation.ModifyDate = item.ModifyDate;
      workStation.CrystalViewerVersion = item.CrystalViewerVersion;
      workStation.CPU = item.CPU;
      workStation.GraphicsCard = item.GraphicsCard;
      return workStation;
    }

    public string ToXML()
    {
      // Passing this.GetType() rather than typeof(WorkStationDTO) makes the serializer use the
      // runtime type of the instance.
      return Serializer.SerializeResponse(this, this.GetType());
    }

    /// <summary>
    /// File.Move throws IOException when the destination exists, so an existing destination is
    /// deleted first.
    /// </summary>
    public void SaveToXML(string file)
    {
      // Serializing comes first, so a failure here leaves both the temp location and the target
      // file untouched.
      string resp = ToXML();
      //write to temp file first
      string tempFileName = Path.GetTempFileName();
      // Path.GetTempFileName has already created an empty file; this overwrites it with the XML.
      // The target is touched only after this write succeeds, so a failed write leaves an existing
      // target in place.
      File.WriteAllText(tempFileName, resp);

      //move temp file to destination personal file
      if (File.Exists(file)) File.Delete(file);
      // Between the Delete above and this Move the target path does not exist, so anything reading
      // it at that moment finds no file.
      File.Move(tempFileName, file);

      //delete temp file
      File.Delete(tempFileName);
    }

    /// <summary>
    /// Takes XML text, not a path; use LoadXMLFromFile for a file on disk.
    /// </summary>
    public static WorkStationDTO LoadXML(string xml)
    {
      return Serializer.DeserializeResponse<WorkStationDTO>(xml);
    }

    public static WorkStationDTO LoadXMLFromFile(string file)
    {
      // File.ReadAllText loads the whole file into one string, which then goes to the same
      // deserializer call that LoadXML uses.
      return Serializer.DeserializeResponse<WorkStationDTO>(File.ReadAllText(file));
    }
  }
}
