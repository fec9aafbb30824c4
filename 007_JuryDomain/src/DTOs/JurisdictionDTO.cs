/*
 * Copies Jurisdiction data between domain entities and DTOs and between DTOs and serialized text.
 * JurisdictionDTO maps eight properties one for one in both directions. JurisdictionDTOs wraps a
 * list and maps whole sequences by calling the single-item mappers for each element. Both types
 * serialize through the shared Serializer and load back from a string or from a file's text.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
	public class JurisdictionDTO
	{
		/// <summary>
		/// Leaves strings and nullable properties null, Id and CreateByUserId at 0, and CreateDate
		/// at DateTime.MinValue.
		/// </summary>
		public JurisdictionDTO()
		{
		}
		public long Id
		{ get; set; }
		public string Code
		{ get; set; }
		public string Description
		{ get; set; }
		/// <summary>
		/// Null, true and false all pass through the mappers unchanged, so callers must decide what
		/// a null Active means.
		/// </summary>
		public Nullable<bool> Active
		{ get; set; }
		public long CreateByUserId
		{ get; set; }
		public DateTime CreateDate
		{ get; set; }
		public Nullable<long> ModifyByUserId
		{ get; set; }
		public Nullable<DateTime> ModifyDate
		{ get; set; }

		/// <summary>
		/// Assigns each property straight across into a new DTO. A null item throws on the first
		/// member access.
		/// </summary>
		public static JurisdictionDTO GetDTOFromDomainEntity(Jurisdiction item)
		{
			var result = new JurisdictionDTO
			{
				Id = item.Id,
				Code = item.Code,
				Description = item.Description,
				Active = item.Active,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
			};
			return result;
		}

		/// <summary>
		/// Uses the same eight properties as GetDTOFromDomainEntity, so a property added to only
		/// one initializer is lost on that leg of a round trip.
		/// </summary>
		public static Jurisdiction GetDomainEntityFromDTO(JurisdictionDTO item)
		{
			var result = new Jurisdiction()
			{
				Id = item.Id,
				Code = item.Code,
				Description = item.Description,
				Active = item.Active,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
			};
			return result;
		}
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The temp file is written, then moved over to the target, so readers never see a partial
		/// file. An existing target is replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			// GetTempFileName creates an empty file with a unique name and returns its path, and
			// WriteAllText then overwrites it.
			var tempFilePath = Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFilePath, xml);
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static JurisdictionDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JurisdictionDTO>(xml);
		}

		public static JurisdictionDTO LoadXMLFromFile(string file)
		{
			// ReadAllText loads the entire file and throws if it is absent. The string then
			// follows the same path as LoadXML.
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<JurisdictionDTO>(body);
		}
	}

	public class JurisdictionDTOs
	{
		public JurisdictionDTOs()
		{
			Items = new List<JurisdictionDTO>();
		}
		public List<JurisdictionDTO> Items { get; set; }

		/// <summary>
		/// Maps in enumeration order, one DTO per entity. An empty input gives an empty Items list,
		/// and a null input throws.
		/// </summary>
		public static JurisdictionDTOs GetDTOsFromDomainEntities(IEnumerable<Jurisdiction> Jurisdictions)
		{
			var result = new JurisdictionDTOs();
			JurisdictionDTO item = null;
			foreach (var row in Jurisdictions)
			{
				item = JurisdictionDTO.GetDTOFromDomainEntity(row);
				result.Items.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Converts each element of dtos.Items in order into a new entity. Duplicate DTOs become
		/// separate but equal entities.
		/// </summary>
		public static List<Jurisdiction> GetDomainEntitiesFromDTOs(JurisdictionDTOs dtos)
		{
			var result = new List<Jurisdiction>();
			Jurisdiction item = null;
			foreach (var row in dtos.Items)
			{
				item = JurisdictionDTO.GetDomainEntityFromDTO(row);
				result.Add(item);
			}
			return result;
		}
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			var tempFilePath = Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFilePath, xml);
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static JurisdictionDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JurisdictionDTOs>(xml);
		}

		public static JurisdictionDTOs LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<JurisdictionDTOs>(body);
		}
	}
}
