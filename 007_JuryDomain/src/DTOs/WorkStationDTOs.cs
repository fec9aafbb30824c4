/*
 * Wraps a list of workstation DTOs so that a whole set can be mapped to and from domain entities,
 * and saved or loaded as one XML document. Both static mappers walk their input in order and call
 * the single-item mappers, so output order matches input order and duplicates are kept.
 */
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
  public class WorkStationDTOs
  {
    public WorkStationDTOs()
    {
      // Items starts as an empty list rather than null, so a new wrapper can be filled with Add
      // straight away.
      Items = new List<WorkStationDTO>();
    }

    public List<WorkStationDTO> Items { get; set; }

    public static WorkStationDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.WorkStation> WorkStations)
    {
      WorkStationDTOs dtos = new WorkStationDTOs();
      WorkStationDTO dto = null;
      // A null WorkStations throws when the loop starts; an empty sequence gives a wrapper with no
      // items.
      foreach (Jury.Domain.Entities.WorkStation entity in WorkStations)
      {
        dto = WorkStationDTO.GetDTOFromDomainEntity(entity);
        dtos.Items.Add(dto);
      }

      return dtos;
    }

    public static List<Jury.Domain.Entities.WorkStation> GetDomainEntitiesFromDTOs(WorkStationDTOs dtos)
    {
      List<Jury.Domain.Entities.WorkStation> entities = new List<Domain.Entities.WorkStation>();
      Jury.Domain.Entities.WorkStation entity = null;
      // dtos and dtos.Items must both be non-null, or the loop throws; each item is converted
      // independently.
      foreach (WorkStationDTO dto in dtos.Items)
      {
        entity = WorkStationDTO.GetDomainEntityFromDTO(dto);
        entities.Add(entity);
      }
      return entities;
    }

    public string ToXML()
    {
      return Serializer.SerializeResponse(this, this.GetType());
    }

    /// <summary>
    /// As with the single DTO, an existing target file is deleted first and so replaced.
    /// </summary>
    public void SaveToXML(string file)
    {
      string resp = ToXML();
      //write to temp file first
      string tempFileName = Path.GetTempFileName();
      File.WriteAllText(tempFileName, resp);

      //move temp file to destination personal file
      if (File.Exists(file)) File.Delete(file);
      File.Move(tempFileName, file);

      //delete temp file
      File.Delete(tempFileName);
    }

    public static WorkStationDTOs LoadXML(string xml)
    {
      return Serializer.DeserializeResponse<WorkStationDTOs>(xml);
    }

    public static WorkStationDTOs LoadXMLFromFile(string file)
    {
      return Serializer.DeserializeResponse<WorkStationDTOs>(File.ReadAllText(file));
    }
  }
}
