/*
 * Converts JudgeUser link records between entities and DTOs and between DTOs and serialized text.
 * Each link carries the ids of a judge and a user plus audit fields, all copied one for one.
 * JudgeUserDTOs applies the same mappers over a sequence in order. Both types serialize through
 * the shared Serializer and rebuild from a string or a file's text.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
	public class JudgeUserDTO
	{
		public JudgeUserDTO()
		{
		}
		public long Id
		{ get; set; }
		public long JudgeId
		{ get; set; }
		public long UserId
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
		/// Copies seven properties into a new DTO. JudgeId and UserId are non-nullable, so a
		/// missing link shows as 0 rather than null. A null item throws.
		/// </summary>
		public static JudgeUserDTO GetDTOFromDomainEntity(JudgeUser item)
		{
			var dto = new JudgeUserDTO
			{
				Id = item.Id,
				JudgeId = item.JudgeId,
				UserId = item.UserId,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
			};
			return dto;
		}

		/// <summary>
		/// Reverse of GetDTOFromDomainEntity over the same seven properties. Both methods must gain
		/// any new property together.
		/// </summary>
		public static JudgeUser GetDomainEntityFromDTO(JudgeUserDTO item)
		{
			var entity = new JudgeUser()
			{
				Id = item.Id,
				JudgeId = item.JudgeId,
				UserId = item.UserId,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};
			return entity;
		}
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a temp file and moves it into place, so a failed write never leaves a partial
		/// target. An existing target file is replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			var tempFilePath = Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFilePath, xml);
			// The two-argument File.Move throws IOException when the destination exists, so an
			// existing target is deleted before the move.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static JudgeUserDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JudgeUserDTO>(xml);
		}

		public static JudgeUserDTO LoadXMLFromFile(string file)
		{
			// Reads the whole file into memory and throws if it is missing, then deserializes the
			// text as LoadXML does.
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<JudgeUserDTO>(body);
		}
	}

	public class JudgeUserDTOs
	{
		public JudgeUserDTOs()
		{
			// Starting Items as an empty list lets GetDTOsFromDomainEntities call Add immediately
			// without a null check.
			Items = new List<JudgeUserDTO>();
		}
		public List<JudgeUserDTO> Items { get; set; }

		/// <summary>
		/// One DTO per link, in enumeration order. Two links give two DTOs, and an empty sequence
		/// gives an empty Items list.
		/// </summary>
		public static JudgeUserDTOs GetDTOsFromDomainEntities(IEnumerable<JudgeUser> JudgeUsers)
		{
			var listDTOs = new JudgeUserDTOs();
			JudgeUserDTO item = null;
			foreach (var r in JudgeUsers)
			{
				item = JudgeUserDTO.GetDTOFromDomainEntity(r);
				listDTOs.Items.Add(item);
			}
			return listDTOs;
		}

		/// <summary>
		/// Returns a new list of new entities. A null dtos or a null Items throws when the loop
		/// starts.
		/// </summary>
		public static List<JudgeUser> GetDomainEntitiesFromDTOs(JudgeUserDTOs dtos)
		{
			var listEntities = new List<JudgeUser>();
			JudgeUser item = null;
			foreach (var r in dtos.Items)
			{
				item = JudgeUserDTO.GetDomainEntityFromDTO(r);
				listEntities.Add(item);
			}
			return listEntities;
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

		public static JudgeUserDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JudgeUserDTOs>(xml);
		}

		public static JudgeUserDTOs LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<JudgeUserDTOs>(body);
		}
	}
}
