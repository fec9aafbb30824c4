/*
 * Carries the seventeen properties of a GLNumber between domain entities and serialized text.
 * GLNumberDTO copies them one for one in either direction, and GLNumberDTOs applies that copy to
 * each element of a sequence, keeping input order. Both types turn themselves into a string
 * through the shared Serializer and rebuild from a string or a file. A typical path runs entity to
 * DTO to text or file, then back through LoadXML and GetDomainEntityFromDTO.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jury.Domain.DTOs
{
	public class GLNumberDTO
	{
		/// <summary>
		/// Leaves every property at its default: null for the strings and nullable types, 0 for Id
		/// and CreateByUserId, and DateTime.MinValue for CreateDate.
		/// </summary>
		public GLNumberDTO()
		{
		}
		public long Id
		{ get; set; }
		public string Code
		{ get; set; }
		public string Description
		{ get; set; }
		public string GLNumber1
		{ get; set; }
		/// <summary>
		/// Has three states, null, true or false, and both mappers pass null through as null rather
		/// than folding it to false.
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
		public string ReportCategory
		{ get; set; }
		public Nullable<bool> DonateAccount
		{ get; set; }
		public string DonationName
		{ get; set; }
		public string Address1
		{ get; set; }
		public string Address2
		{ get; set; }
		public string City
		{ get; set; }
		public string State
		{ get; set; }
		public string Zip
		{ get; set; }

		/// <summary>
		/// Copies property by property into a new DTO, with no validation or trimming. Strings are
		/// shared by reference, which is harmless because strings are immutable. A null item throws
		/// NullReferenceException on the first member access.
		/// </summary>
		public static GLNumberDTO GetDTOFromDomainEntity(GLNumber item)
		{
			var result = new GLNumberDTO
			{
				Id = item.Id,
				Code = item.Code,
				Description = item.Description,
				GLNumber1 = item.GLNumber1,
				Active = item.Active,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				ReportCategory = item.ReportCategory,
				DonateAccount = item.DonateAccount,
				DonationName = item.DonationName,
				Address1 = item.Address1,
				Address2 = item.Address2,
				City = item.City,
				State = item.State,
				Zip = item.Zip,
			};
			return result;
		}

		/// <summary>
		/// Mirrors GetDTOFromDomainEntity over the same seventeen properties. A property added to
		/// one initializer but not the other is silently dropped on that leg of a round trip.
		/// </summary>
		public static GLNumber GetDomainEntityFromDTO(GLNumberDTO item)
		{
			var result = new GLNumber()
			{
				Id = item.Id,
				Code = item.Code,
				Description = item.Description,
				GLNumber1 = item.GLNumber1,
				Active = item.Active,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				ReportCategory = item.ReportCategory,
				DonateAccount = item.DonateAccount,
				DonationName = item.DonationName,
				Address1 = item.Address1,
				Address2 = item.Address2,
				City = item.City,
				State = item.State,
				Zip = item.Zip,
			};
			return result;
		}
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The XML is written to a fresh temp file first and then moved into place. The target file
		/// is therefore not left half-written if WriteAllText fails. An existing target file is
		/// replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			var tempFilePath = Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFilePath, xml);
			// The two-argument File.Move throws IOException when the destination exists, so any
			// existing target is deleted before the move.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFilePath, file);
			System.IO.File.Delete(tempFilePath);
		}

		public static GLNumberDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<GLNumberDTO>(xml);
		}

		public static GLNumberDTO LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<GLNumberDTO>(body);
		}
	}

	public class GLNumberDTOs
	{
		public GLNumberDTOs()
		{
			Items = new List<GLNumberDTO>();
		}
		public List<GLNumberDTO> Items { get; set; }

		/// <summary>
		/// Enumerates the sequence once, in order, through GetDTOFromDomainEntity. Three entities
		/// give an Items list of three DTOs in the same order, an empty sequence gives an empty
		/// Items, and a null sequence throws.
		/// </summary>
		public static GLNumberDTOs GetDTOsFromDomainEntities(IEnumerable<GLNumber> GLNumbers)
		{
			var result = new GLNumberDTOs();
			GLNumberDTO item = null;
			foreach (var row in GLNumbers)
			{
				item = GLNumberDTO.GetDTOFromDomainEntity(row);
				result.Items.Add(item);
			}
			return result;
		}

		/// <summary>
		/// Builds one new entity per element of dtos.Items, in order. Duplicate DTOs become
		/// separate but equal entities, and a null dtos or Items throws.
		/// </summary>
		public static List<GLNumber> GetDomainEntitiesFromDTOs(GLNumberDTOs dtos)
		{
			var result = new List<GLNumber>();
			GLNumber item = null;
			foreach (var row in dtos.Items)
			{
				item = GLNumberDTO.GetDomainEntityFromDTO(row);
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

		public static GLNumberDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<GLNumberDTOs>(xml);
		}

		public static GLNumberDTOs LoadXMLFromFile(string file)
		{
			var body = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<GLNumberDTOs>(body);
		}
	}
}
