/*
 * Holds a list of zip code DTOs so that a whole set can be mapped to and from domain entities and
 * stored as a single XML document. Both mappers loop over their input in order, delegating each
 * item to ZipCodeDTO, so order and duplicates are kept.
 */
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
  public class ZipCodeDTOs
  {
    public ZipCodeDTOs()
    {
      // Items is never null on a new instance, so callers can Add without checking.
      Items = new List<ZipCodeDTO>();
    }

    public List<ZipCodeDTO> Items { get; set; }

    /// <summary>
    /// A null sequence throws at the foreach; an empty one returns an empty wrapper.
    /// </summary>
    public static ZipCodeDTOs GetDTOsFromDomainEntities(IEnumerable<Jury.Domain.Entities.ZipCode> ZipCodes)
    {
      ZipCodeDTOs dtos = new ZipCodeDTOs();
      ZipCodeDTO dto = null;
      foreach (Jury.Domain.Entities.ZipCode entity in ZipCodes)
      {
        dto = ZipCodeDTO.GetDTOFromDomainEntity(entity);
        dtos.Items.Add(dto);
      }

      return dtos;
    }

    public static List<Jury.Domain.Entities.ZipCode> GetDomainEntitiesFromDTOs(ZipCodeDTOs dtos)
    {
      List<Jury.Domain.Entities.ZipCode> entities = new List<Domain.Entities.ZipCode>();
      Jury.Domain.Entities.ZipCode entity = null;
      // A null dtos or a null Items list throws here.
      foreach (ZipCodeDTO dto in dtos.Items)
      {
        entity = ZipCodeDTO.GetDomainEntityFromDTO(dto);
        entities.Add(entity);
      }
      return entities;
    }

    public string ToXML()
    {
      return Serializer.SerializeResponse(this, this.GetType());
    }

    /// <summary>
    /// An existing target is deleted first, since File.Move would throw.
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

    public static ZipCodeDTOs LoadXML(string xml)
    {
      return Serializer.DeserializeResponse<ZipCodeDTOs>(xml);
    }

    public static ZipCodeDTOs LoadXMLFromFile(string file)
    {
      return Serializer.DeserializeResponse<ZipCodeDTOs>(File.ReadAllText(file));
    }
  }
}
