/*
 * Moves juror activity history records between History entities and serialized text. HistoryDTO
 * copies thirteen properties one for one in both directions, most of them nullable links to other
 * records that pass through unchanged, including null. HistoryDTOs wraps a list and maps whole
 * sequences by calling the single-item mappers for each element. Both types serialize through the
 * shared Serializer and can be rebuilt from a string or from a file's full text.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
	public class HistoryDTO
	{
		public HistoryDTO()
		{
		}
		/// <summary>
		/// Id and CreateByUserId are non-nullable, so a default-constructed DTO carries 0 in both,
		/// and that 0 is copied into the entity as is.
		/// </summary>
		public long Id
		{ get; set; }
		public Nullable<long> JurorId
		{ get; set; }
		public Nullable<DateTime> ActivityDate
		{ get; set; }
		public string Description
		{ get; set; }
		public long CreateByUserId
		{ get; set; }
		public DateTime CreateDate
		{ get; set; }
		public Nullable<long> ModifyByUserId
		{ get; set; }
		public Nullable<DateTime> ModifyDate
		{ get; set; }
		public string Notes
		{ get; set; }
		public Nullable<long> ActivityUserId
		{ get; set; }
		public Nullable<long> PoolJurorId
		{ get; set; }
		public Nullable<long> PaymentBatchId
		{ get; set; }
		public Nullable<long> JurorStatusId
		{ get; set; }

		/// <summary>
		/// Assigns each property straight across, so a null JurorId or ActivityDate stays null. A
		/// null item throws on the first member access.
		/// </summary>
		public static HistoryDTO GetDTOFromDomainEntity(History item)
		{
			var result = new HistoryDTO
			{
				Id = item.Id,
				JurorId = item.JurorId,
				ActivityDate = item.ActivityDate,
				Description = item.Description,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				Notes = item.Notes,
				ActivityUserId = item.ActivityUserId,
				PoolJurorId = item.PoolJurorId,
				PaymentBatchId = item.PaymentBatchId,
				JurorStatusId = item.JurorStatusId,
			};
			return result;
		}

		/// <summary>
		/// Uses the same thirteen properties as GetDTOFromDomainEntity, so both initializers must
		/// change together for a round trip to keep every value.
		/// </summary>
		public static History GetDomainEntityFromDTO(HistoryDTO item)
		{
			var result = new History()
			{
				Id = item.Id,
				JurorId = item.JurorId,
				ActivityDate = item.ActivityDate,
				Description = item.Description,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				Notes = item.Notes,
				ActivityUserId = item.ActivityUserId,
				PoolJurorId = item.PoolJurorId,
				PaymentBatchId = item.PaymentBatchId,
				JurorStatusId = item.JurorStatusId,
			};
			return result;
		}
		public string ToXML()
		{
			// Passes the runtime type, so an instance of a derived class is serialized as that
			// derived type rather than as HistoryDTO.
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The content goes to a temp file and is then moved to the target path, so the target is
		/// never left partly written. An existing file is replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			// GetTempFileName creates an empty file with a unique name and returns its path, and
			// WriteAllText then overwrites that file.
			var tempFilePath = Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFilePath, xml);
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static HistoryDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<HistoryDTO>(xml);
		}

		public static HistoryDTO LoadXMLFromFile(string file)
		{
			// ReadAllText loads the whole file into one string and throws if the file does not
			// exist. The text then goes through the same deserialization as LoadXML.
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<HistoryDTO>(body);
		}
	}

	public class HistoryDTOs
	{
		public HistoryDTOs()
		{
			// Items starts as an empty list so GetDTOsFromDomainEntities can Add without a null
			// check. The setter is public, so a caller can still replace the list.
			Items = new List<HistoryDTO>();
		}
		public List<HistoryDTO> Items { get; set; }

		/// <summary>
		/// Maps in enumeration order, one DTO per entity. An empty input gives an empty Items list,
		/// and a null input throws when the loop starts.
		/// </summary>
		public static HistoryDTOs GetDTOsFromDomainEntities(IEnumerable<History> Historys)
		{
			var result = new HistoryDTOs();
			HistoryDTO item = null;
			foreach (var row in Historys)
			{
				item = HistoryDTO.GetDTOFromDomainEntity(row);
				result.Items.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Returns a new list with no link back to dtos, so later changes to either list do not
		/// affect the other.
		/// </summary>
		public static List<History> GetDomainEntitiesFromDTOs(HistoryDTOs dtos)
		{
			var result = new List<History>();
			History item = null;
			foreach (var row in dtos.Items)
			{
				item = HistoryDTO.GetDomainEntityFromDTO(row);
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

		public static HistoryDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<HistoryDTOs>(xml);
		}

		public static HistoryDTOs LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<HistoryDTOs>(body);
		}
	}
}
