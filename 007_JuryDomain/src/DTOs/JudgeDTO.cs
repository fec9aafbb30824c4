/*
 * Maps Judge entities, together with their JudgeUser links, to and from DTOs and serialized text.
 * Each JudgeDTO holds a list of JudgeUserDTO built inline from the entity's JudgeUsers, so one
 * conversion carries a judge and all its user links. JudgeDTOs repeats the single-item mappers
 * over a sequence in order. Both types serialize through the shared Serializer and load back from
 * a string or a file.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
	public class JudgeDTO
	{
		public JudgeDTO()
		{
			// The list must exist before GetDTOFromDomainEntity runs, because that method only
			// adds to it and never assigns it.
			JudgeUsers = new List<JudgeUserDTO>();
		}
		public long Id
		{ get; set; }
		public string Code
		{ get; set; }
		public string JudgeName
		{ get; set; }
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
		public List<JudgeUserDTO> JudgeUsers { get; set; }

		/// <summary>
		/// Copies eight scalar properties, then builds one new JudgeUserDTO per element of
		/// item.JudgeUsers. A judge with three links yields a DTO whose JudgeUsers holds three new
		/// objects in the same order. A null item.JudgeUsers throws when the loop starts.
		/// </summary>
		public static JudgeDTO GetDTOFromDomainEntity(Judge item)
		{
			var dto = new JudgeDTO
			{
				Id = item.Id,
				Code = item.Code,
				JudgeName = item.JudgeName,
				Active = item.Active,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
			};
			JudgeUserDTO dtoJudgeUsers = null;
			// The seven assignments match JudgeUserDTO.GetDTOFromDomainEntity. A property added
			// there has to be added here as well, or nested links will lose it.
			foreach (var r in item.JudgeUsers)
			{
				dtoJudgeUsers = new JudgeUserDTO();
				dtoJudgeUsers.Id = r.Id;
				dtoJudgeUsers.JudgeId = r.JudgeId;
				dtoJudgeUsers.UserId = r.UserId;
				dtoJudgeUsers.CreateByUserId = r.CreateByUserId;
				dtoJudgeUsers.CreateDate = r.CreateDate;
				dtoJudgeUsers.ModifyByUserId = r.ModifyByUserId;
				dtoJudgeUsers.ModifyDate = r.ModifyDate;
				dto.JudgeUsers.Add(dtoJudgeUsers);
			}
			return dto;
		}

		/// <summary>
		/// Rebuilds the entity and its links from the DTO. This requires entity.JudgeUsers to be
		/// non-null once Judge is constructed, because the loop only adds to it.
		/// </summary>
		public static Judge GetDomainEntityFromDTO(JudgeDTO item)
		{
			var entity = new Judge
			{
				Id = item.Id,
				Code = item.Code,
				JudgeName = item.JudgeName,
				Active = item.Active,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};
			JudgeUser judgeUsers = null;
			foreach (var r in item.JudgeUsers)
			{
				judgeUsers = new JudgeUser();
				judgeUsers.Id = r.Id;
				judgeUsers.JudgeId = r.JudgeId;
				judgeUsers.UserId = r.UserId;
				judgeUsers.CreateByUserId = r.CreateByUserId;
				judgeUsers.CreateDate = r.CreateDate;
				judgeUsers.ModifyByUserId = r.ModifyByUserId;
				judgeUsers.ModifyDate = r.ModifyDate;
				// Each pass creates a fresh JudgeUser, so reusing the variable does not make list
				// elements alias one another.
				entity.JudgeUsers.Add(judgeUsers);
			}
			return entity;
		}
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Temp file first, then a move, so the target appears complete or not at all. An existing
		/// target is replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			var tempFilePath = Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFilePath, xml);
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static JudgeDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JudgeDTO>(xml);
		}

		public static JudgeDTO LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<JudgeDTO>(body);
		}
	}

	public class JudgeDTOs
	{
		public JudgeDTOs()
		{
			Items = new List<JudgeDTO>();
		}
		public List<JudgeDTO> Items { get; set; }

		/// <summary>
		/// Each Judge goes through GetDTOFromDomainEntity, so its JudgeUsers are copied too. An
		/// empty sequence yields an empty Items list.
		/// </summary>
		public static JudgeDTOs GetDTOsFromDomainEntities(IEnumerable<Judge> Judges)
		{
			var listDTOs = new JudgeDTOs();
			JudgeDTO item = null;
			foreach (var r in Judges)
			{
				item = JudgeDTO.GetDTOFromDomainEntity(r);
				listDTOs.Items.Add(item);
			}
			return listDTOs;
		}

		/// <summary>
		/// Walks dtos.Items in order and converts each element, with its nested links, into a new
		/// Judge. A null dtos or Items throws.
		/// </summary>
		public static List<Judge> GetDomainEntitiesFromDTOs(JudgeDTOs dtos)
		{
			var listEntities = new List<Judge>();
			Judge item = null;
			foreach (var r in dtos.Items)
			{
				item = JudgeDTO.GetDomainEntityFromDTO(r);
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
			// The two-argument File.Move throws when the destination exists, which is why any
			// existing target is deleted first.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static JudgeDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JudgeDTOs>(xml);
		}

		public static JudgeDTOs LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<JudgeDTOs>(body);
		}
	}
}
