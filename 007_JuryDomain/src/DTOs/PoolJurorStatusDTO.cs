/*
 * Maps pool juror status records between domain entities and transfer objects, and serializes them
 * to XML text or files. The single-status class copies its eight properties in both directions,
 * and the list class applies that copy to each element in order. Saving serializes first, writes
 * to a temporary file and moves it over the target. Loading reads the text and deserializes it
 * into the requested type.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	public class PoolJurorStatusDTO
	{
		/// <summary>
		/// The class has no nested collections, so the constructor sets nothing. Id, CreateByUserId
		/// and CreateDate default to 0, 0 and DateTime.MinValue.
		/// </summary>
		public PoolJurorStatusDTO() { }
		public System.Int64 Id { get; set; }
		public System.String Description { get; set; }
		public System.String ProgramControl { get; set; }
		public System.Nullable<System.Boolean> Active { get; set; }
		public System.Int64 CreateByUserId { get; set; }
		public System.DateTime CreateDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		/// <summary>
		/// A null item throws NullReferenceException on its first property read.
		/// </summary>
		public static PoolJurorStatusDTO GetDTOFromDomainEntity(PoolJurorStatus item)
		{
			PoolJurorStatusDTO c = new PoolJurorStatusDTO();
			c.Id = item.Id;
			c.Description = item.Description;
			c.ProgramControl = item.ProgramControl;
			c.Active = item.Active;
			c.CreateByUserId = item.CreateByUserId;
			c.CreateDate = item.CreateDate;
			c.ModifyByUserId = item.ModifyByUserId;
			c.ModifyDate = item.ModifyDate;
			return c;
		}
		/// <summary>
		/// The string fields are shared by reference with the DTO. Because strings are immutable, a
		/// change on one side cannot show up on the other.
		/// </summary>
		public static PoolJurorStatus GetDomainEntityFromDTO(PoolJurorStatusDTO item)
		{
			PoolJurorStatus c = new PoolJurorStatus();
			c.Id = item.Id;
			c.Description = item.Description;
			c.ProgramControl = item.ProgramControl;
			c.Active = item.Active;
			c.CreateByUserId = item.CreateByUserId;
			c.CreateDate = item.CreateDate;
			c.ModifyByUserId = item.ModifyByUserId;
			c.ModifyDate = item.ModifyDate;
			return c;
		}
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a temporary file and then moves it into place, replacing an existing target.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			// File.Move throws when the destination exists, so an earlier file is deleted first.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PoolJurorStatusDTO LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorStatusDTO>(xml);
		}

		public static PoolJurorStatusDTO LoadXMLFromFile(string file)
		{
			// ReadAllText loads the whole file and raises FileNotFoundException when the path does
			// not exist.
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorStatusDTO>(System.IO.File.ReadAllText(file));
		}
	}

	public class PoolJurorStatusDTOs
	{
		public PoolJurorStatusDTOs()
		{
			Items = new List<PoolJurorStatusDTO>();
		}
		public List<PoolJurorStatusDTO> Items { get; set; }
		/// <summary>
		/// Keeps the input order. An empty sequence yields an empty Items list.
		/// </summary>
		public static PoolJurorStatusDTOs GetDTOsFromDomainEntities(IEnumerable<PoolJurorStatus> PoolJurorStatuss)
		{
			PoolJurorStatusDTOs dtos = new PoolJurorStatusDTOs();
			PoolJurorStatusDTO dto = null;
			foreach (PoolJurorStatus item in PoolJurorStatuss)
			{
				dto = PoolJurorStatusDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}
		/// <summary>
		/// dtos and dtos.Items must be non-null, or the enumeration throws.
		/// </summary>
		public static List<PoolJurorStatus> GetDomainEntitiesFromDTOs(PoolJurorStatusDTOs dtos)
		{
			List<PoolJurorStatus> items = new List<PoolJurorStatus>();
			PoolJurorStatus item = null;
			foreach (PoolJurorStatusDTO dto in dtos.Items)
			{
				item = PoolJurorStatusDTO.GetDomainEntityFromDTO(dto);
				items.Add(item);
			}
			return items;
		}
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same write-then-move steps as the single status. An existing target is replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PoolJurorStatusDTOs LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorStatusDTOs>(xml);
		}

		public static PoolJurorStatusDTOs LoadXMLFromFile(string file)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorStatusDTOs>(System.IO.File.ReadAllText(file));
		}
	}
}
