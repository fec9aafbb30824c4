/*
 * Maps individual attendance-juror entities to flat DTOs and back, and reads and writes them as
 * XML, one at a time or as a list wrapper. The wrapper loops over a collection and calls
 * PoolAttendanceJurorDTO's static mapping methods for each element, keeping the order.
 * PoolAttendanceDTO also fills this DTO type inline when it copies a parent's children, so the
 * property set is mirrored in two places. Saving serializes first, writes a temp file, and copies
 * it over the target.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	public class PoolAttendanceJurorDTOs
	{
		public PoolAttendanceJurorDTOs()
		{
			Items = new List<PoolAttendanceJurorDTO>();
		}

		public List<PoolAttendanceJurorDTO> Items { get; set; }

		/// <summary>
		/// Flattens a standalone collection of jurors; an empty sequence gives empty Items, and a
		/// null sequence or a null element throws.
		/// </summary>
		public static PoolAttendanceJurorDTOs GetDTOsFromDomainEntities(IEnumerable<PoolAttendanceJuror> PoolAttendanceJurors)
		{	
			PoolAttendanceJurorDTOs DTOs = new PoolAttendanceJurorDTOs();
			PoolAttendanceJurorDTO DTO = null;
			
			foreach (PoolAttendanceJuror item in PoolAttendanceJurors)
			{				
				DTO = PoolAttendanceJurorDTO.GetDTOFromDomainEntity(item);			
				DTOs.Items.Add(DTO);
			}

			return DTOs;
		}

		/// <summary>
		/// Returns one new entity per DTO, in Items order; dtos and Items must be non-null.
		/// </summary>
		public static List<PoolAttendanceJuror> GetDomainEntitiesFromDTOs(PoolAttendanceJurorDTOs dtos)
		{
			List<PoolAttendanceJuror> PoolAttendanceJurors = new List<PoolAttendanceJuror>();
			PoolAttendanceJuror PoolAttendanceJuror = null;

			foreach (PoolAttendanceJurorDTO dto in dtos.Items)
			{
				PoolAttendanceJuror = PoolAttendanceJurorDTO.GetDomainEntityFromDTO(dto);
				PoolAttendanceJurors.Add(PoolAttendanceJuror);
			}

			return PoolAttendanceJurors;
		}

		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		public void SaveToXML(string file)
		{
			// Create a temp file path and then move it to the desired file path
			string xml = this.ToXML();
			string tmp = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tmp, xml);
			// Copy with overwrite set to true replaces an existing target, and the temp file is
			// deleted afterwards.
			System.IO.File.Copy(tmp, file, true);
			System.IO.File.Delete(tmp);
		}

		public static PoolAttendanceJurorDTOs LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceJurorDTOs>(xml);
		}

		public static PoolAttendanceJurorDTOs LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceJurorDTOs>(System.IO.File.ReadAllText(file));
		}
	}

	/// <summary>
	/// Flat record of one attendance entry; only Id, CreateByUserId and CreateDate are
	/// non-nullable, so the other values carry null through unchanged in both mapping directions.
	/// </summary>
	public class PoolAttendanceJurorDTO
	{		
		public long Id { get; set; }

		public long? PoolAttendanceId { get; set; }

		public long? PoolJurorId { get; set; }

		public long CreateByUserId { get; set; }

		public DateTime CreateDate { get; set; }

		public long? ModifyByUserId { get; set; }

		public DateTime? ModifyDate { get; set; }

		public bool? PartialDay { get; set; }

		public long? PaymentCheckId { get; set; }

		public int? Miles { get; set; }

		public decimal? Parking { get; set; }

		public decimal? Meals { get; set; }

		public decimal? Lodging { get; set; }

		public decimal? MiscFee { get; set; }

		public long? UVPaymentCheckId { get; set; }

		public int? Perday0 { get; set; }

		public int? Perday15 { get; set; }

		public int? Perday30 { get; set; }

		public long? UCFCheckId { get; set; }

		public long? OrigCheckId { get; set; }

		public DateTime ? CheckoutDate { get; set; }

		public bool? OverridePay { get; set; }

		/// <summary>
		/// Copies each property one to one, with no conversion;
		/// PoolAttendanceDTO.GetDTOFromDomainEntity repeats these same assignments inline, so a new
		/// property must be added in both places. A null item throws on first access.
		/// </summary>
		public static PoolAttendanceJurorDTO GetDTOFromDomainEntity(PoolAttendanceJuror item)
		{
			PoolAttendanceJurorDTO DTO = new PoolAttendanceJurorDTO();
			DTO.Id = item.Id;
			DTO.PoolAttendanceId = item.PoolAttendanceId;
			DTO.PoolJurorId = item.PoolJurorId;
			DTO.CreateByUserId = item.CreateByUserId;
			DTO.CreateDate = item.CreateDate;
			DTO.ModifyByUserId = item.ModifyByUserId;
			DTO.ModifyDate = item.ModifyDate;
			DTO.PartialDay = item.PartialDay;
			DTO.PaymentCheckId = item.PaymentCheckId;
			DTO.Miles = item.Miles;
			DTO.Parking = item.Parking;
			DTO.Meals = item.Meals;
			DTO.Lodging = item.Lodging;
			DTO.MiscFee = item.MiscFee;
			DTO.UVPaymentCheckId = item.UVPaymentCheckId;
			DTO.Perday0 = item.Perday0;
			DTO.Perday15 = item.Perday15;
			DTO.Perday30 = item.Perday30;
			DTO.UCFCheckId = item.UCFCheckId;
			DTO.OrigCheckId = item.OrigCheckId;
			DTO.CheckoutDate = item.CheckoutDate;
			DTO.OverridePay = item.OverridePay;
			return DTO;
		}

		/// <summary>
		/// Inverse mapping onto a new entity; for example, a DTO with Miles 12 and Meals null gives
		/// an entity with Miles 12 and Meals null, since nullable values pass through unchanged.
		/// </summary>
		public static PoolAttendanceJuror GetDomainEntityFromDTO(PoolAttendanceJurorDTO item)
		{
			PoolAttendanceJuror entity = new PoolAttendanceJuror();
			entity.Id = item.Id;
			entity.PoolAttendanceId = item.PoolAttendanceId;
			entity.PoolJurorId = item.PoolJurorId;
			entity.CreateByUserId = item.CreateByUserId;
			entity.CreateDate = item.CreateDate;
			entity.ModifyByUserId = item.ModifyByUserId;
			entity.ModifyDate = item.ModifyDate;
			entity.PartialDay = item.PartialDay;
			entity.PaymentCheckId = item.PaymentCheckId;
			entity.Miles = item.Miles;
			entity.Parking = item.Parking;
			entity.Meals = item.Meals;
			entity.Lodging = item.Lodging;
			entity.MiscFee = item.MiscFee;
			entity.UVPaymentCheckId = item.UVPaymentCheckId;
			entity.Perday0 = item.Perday0;
			entity.Perday15 = item.Perday15;
			entity.Perday30 = item.Perday30;
			entity.UCFCheckId = item.UCFCheckId;
			entity.OrigCheckId = item.OrigCheckId;
			entity.CheckoutDate = item.CheckoutDate;
			entity.OverridePay = item.OverridePay;
			return entity;
		}

		/// <summary>
		/// Serializes this single entry by its runtime type through the shared Serializer.
		/// </summary>
		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		public void SaveToXML(string file)
		{
			// Create a temp file path and then move it to the desired file path
			string xml = this.ToXML();
			string tmp = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tmp, xml);
			System.IO.File.Copy(tmp, file, true);
			System.IO.File.Delete(tmp);
		}

		/// <summary>
		/// Builds a DTO from XML written by ToXML; the type argument selects PoolAttendanceJurorDTO
		/// as the result type.
		/// </summary>
		public static PoolAttendanceJurorDTO LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceJurorDTO>(xml);
		}

		/// <summary>
		/// Reads the whole file as text, then parses it as LoadXML does; a missing file throws
		/// before any parsing.
		/// </summary>
		public static PoolAttendanceJurorDTO LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceJurorDTO>(System.IO.File.ReadAllText(file));
		}
	}
}
