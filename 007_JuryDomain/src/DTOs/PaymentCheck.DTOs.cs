/*
 * Maps payment check entities to flat DTOs that can be serialized, maps them back, and reads and
 * writes those DTOs as XML, either one at a time or as a list wrapper. PaymentCheckDTOs loops over
 * a collection and hands each element to PaymentCheckDTO's two static mapping methods, keeping the
 * order. Both types serialize through the shared Serializer using their runtime type. Both save by
 * writing a temp file first and then copying it over the target. Loading accepts either an XML
 * string or a file path.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	/// <summary>
	/// List wrapper that lets a whole set of checks be serialized as one XML document; the
	/// constructor creates Items so callers can Add to a freshly built wrapper straight away.
	/// </summary>
	public class PaymentCheckDTOs
	{
		public PaymentCheckDTOs()
		{
			Items = new List<PaymentCheckDTO>();
		}

		public List<PaymentCheckDTO> Items { get; set; }

		/// <summary>
		/// Builds a fresh wrapper and appends one DTO per entity in enumeration order; an empty
		/// sequence yields an empty Items list, and a null sequence or a null element throws.
		/// </summary>
		public static PaymentCheckDTOs GetDTOsFromDomainEntities(IEnumerable<PaymentCheck> PaymentChecks)
		{	
			PaymentCheckDTOs DTOs = new PaymentCheckDTOs();
			PaymentCheckDTO DTO = null;
			
			foreach (PaymentCheck item in PaymentChecks)
			{				
				DTO = PaymentCheckDTO.GetDTOFromDomainEntity(item);			
				DTOs.Items.Add(DTO);
			}

			return DTOs;
		}

		/// <summary>
		/// Reverse of GetDTOsFromDomainEntities: returns a new List with one entity per DTO, in
		/// Items order; dtos and its Items must be non-null or the loop throws.
		/// </summary>
		public static List<PaymentCheck> GetDomainEntitiesFromDTOs(PaymentCheckDTOs dtos)
		{
			List<PaymentCheck> PaymentChecks = new List<PaymentCheck>();
			PaymentCheck PaymentCheck = null;

			foreach (PaymentCheckDTO dto in dtos.Items)
			{
				PaymentCheck = PaymentCheckDTO.GetDomainEntityFromDTO(dto);
				PaymentChecks.Add(PaymentCheck);
			}

			return PaymentChecks;
		}

		/// <summary>
		/// Passing GetType() rather than a fixed type makes the serializer work from the instance's
		/// runtime type.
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
			// Copy with overwrite set to true replaces any existing target in one call, so no
			// earlier delete is needed; the temp file is removed afterwards.
			System.IO.File.Copy(tmp, file, true);
			System.IO.File.Delete(tmp);
		}

		public static PaymentCheckDTOs LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PaymentCheckDTOs>(xml);
		}

		/// <summary>
		/// Reads the whole file into memory as text and parses it the same way LoadXML does; a
		/// missing file throws from ReadAllText before any parsing.
		/// </summary>
		public static PaymentCheckDTOs LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PaymentCheckDTOs>(System.IO.File.ReadAllText(file));
		}
	}

	/// <summary>
	/// Flat copy of a payment check made only of properties; Id, CreateByUserId and CreateDate are
	/// non-nullable, and the rest are nullable, so a null carried over from the entity stays null
	/// rather than becoming zero.
	/// </summary>
	public class PaymentCheckDTO
	{		
		public long Id { get; set; }

		public long? PaymentBatchId { get; set; }

		public long? PoolJurorId { get; set; }

		public long? JurorId { get; set; }

		public decimal? Amount { get; set; }

		public string CalcLog { get; set; }

		public long? CheckNumber { get; set; }

		public long CreateByUserId { get; set; }

		public DateTime CreateDate { get; set; }

		public long? ModifyByUserId { get; set; }

		public DateTime? ModifyDate { get; set; }

		public int? EmployeerTotalPaidDays { get; set; }

		public int? PoolFullDays { get; set; }

		public int? PoolFullAdjustedDays { get; set; }

		public int? PoolPartialDays { get; set; }

		public int? PoolPartialAdjustedDays { get; set; }

		public int? PanelFullDays { get; set; }

		public int? PanelFullAdjustedDays { get; set; }

		public int? PanelPartialDays { get; set; }

		public int? PanelPartialAdjustedDays { get; set; }

		public long? VoucherNumber { get; set; }

		public int? PoolFullDaysPaid { get; set; }

		public int? PoolFullAdjustedDaysPaid { get; set; }

		public int? PoolPartialDaysPaid { get; set; }

		public int? PoolPartialAdjustedDaysPaid { get; set; }

		public int? PanelFullDaysPaid { get; set; }

		public int? PanelFullAdjustedDaysPaid { get; set; }

		public int? PanelPartialDaysPaid { get; set; }

		public int? PanelPartialAdjustedDaysPaid { get; set; }

		public int? Miles { get; set; }

		public decimal? MilesAmount { get; set; }

		public decimal? ServiceAmount { get; set; }

		public decimal? Parking { get; set; }

		public decimal? Meals { get; set; }

		public decimal? Lodging { get; set; }

		public decimal? MiscFee { get; set; }

		public decimal? UVAmount { get; set; }

		public DateTime? VoidDate { get; set; }

		public long? VoidByUserId { get; set; }

		public bool? ExcludeFromCCOCReport { get; set; }

		public DateTime? PaymentDate { get; set; }

		public string CheckPreFix { get; set; }

		public bool? Cashed { get; set; }

		public bool? Unclaimedfunds { get; set; }

		public long? UCFCheckId { get; set; }

		public long? UVAttendanceCountCheck { get; set; }

		public DateTime? ReconcileDate { get; set; }

		public DateTime? ClearedDate { get; set; }

		public long? ReconciledByUserId { get; set; }

		public string RefNumber { get; set; }

		public string ProcessResult { get; set; }

		/// <summary>
		/// Copies every property of the entity one to one, with no conversion or defaulting; a
		/// property added to both types must also be added here and in GetDomainEntityFromDTO, or
		/// it is silently dropped on the round trip. A null item throws on the first read.
		/// </summary>
		public static PaymentCheckDTO GetDTOFromDomainEntity(PaymentCheck item)
		{
			PaymentCheckDTO DTO = new PaymentCheckDTO();
			DTO.Id = item.Id;
			DTO.PaymentBatchId = item.PaymentBatchId;
			DTO.PoolJurorId = item.PoolJurorId;
			DTO.JurorId = item.JurorId;
			DTO.Amount = item.Amount;
			DTO.CalcLog = item.CalcLog;
			DTO.CheckNumber = item.CheckNumber;
			DTO.CreateByUserId = item.CreateByUserId;
			DTO.CreateDate = item.CreateDate;
			DTO.ModifyByUserId = item.ModifyByUserId;
			DTO.ModifyDate = item.ModifyDate;
			DTO.EmployeerTotalPaidDays = item.EmployeerTotalPaidDays;
			DTO.PoolFullDays = item.PoolFullDays;
			DTO.PoolFullAdjustedDays = item.PoolFullAdjustedDays;
			DTO.PoolPartialDays = item.PoolPartialDays;
			DTO.PoolPartialAdjustedDays = item.PoolPartialAdjustedDays;
			DTO.PanelFullDays = item.PanelFullDays;
			DTO.PanelFullAdjustedDays = item.PanelFullAdjustedDays;
			DTO.PanelPartialDays = item.PanelPartialDays;
			DTO.PanelPartialAdjustedDays = item.PanelPartialAdjustedDays;
			DTO.VoucherNumber = item.VoucherNumber;
			DTO.PoolFullDaysPaid = item.PoolFullDaysPaid;
			DTO.PoolFullAdjustedDaysPaid = item.PoolFullAdjustedDaysPaid;
			DTO.PoolPartialDaysPaid = item.PoolPartialDaysPaid;
			DTO.PoolPartialAdjustedDaysPaid = item.PoolPartialAdjustedDaysPaid;
			DTO.PanelFullDaysPaid = item.PanelFullDaysPaid;
			DTO.PanelFullAdjustedDaysPaid = item.PanelFullAdjustedDaysPaid;
			DTO.PanelPartialDaysPaid = item.PanelPartialDaysPaid;
			DTO.PanelPartialAdjustedDaysPaid = item.PanelPartialAdjustedDaysPaid;
			DTO.Miles = item.Miles;
			DTO.MilesAmount = item.MilesAmount;
			DTO.ServiceAmount = item.ServiceAmount;
			DTO.Parking = item.Parking;
			DTO.Meals = item.Meals;
			DTO.Lodging = item.Lodging;
			DTO.MiscFee = item.MiscFee;
			DTO.UVAmount = item.UVAmount;
			DTO.VoidDate = item.VoidDate;
			DTO.VoidByUserId = item.VoidByUserId;
			DTO.ExcludeFromCCOCReport = item.ExcludeFromCCOCReport;
			DTO.PaymentDate = item.PaymentDate;
			DTO.CheckPreFix = item.CheckPreFix;
			DTO.Cashed = item.Cashed;
			DTO.Unclaimedfunds = item.Unclaimedfunds;
			DTO.UCFCheckId = item.UCFCheckId;
			DTO.UVAttendanceCountCheck = item.UVAttendanceCountCheck;
			DTO.ReconcileDate = item.ReconcileDate;
			DTO.ClearedDate = item.ClearedDate;
			DTO.ReconciledByUserId = item.ReconciledByUserId;
			DTO.RefNumber = item.RefNumber;
			DTO.ProcessResult = item.ProcessResult;
			return DTO;
		}

		/// <summary>
		/// Exact inverse of GetDTOFromDomainEntity, assigning the same properties in the same order
		/// onto a new entity, so going from entity to DTO and back gives equal property values.
		/// </summary>
		public static PaymentCheck GetDomainEntityFromDTO(PaymentCheckDTO item)
		{
			PaymentCheck entity = new PaymentCheck();
			entity.Id = item.Id;
			entity.PaymentBatchId = item.PaymentBatchId;
			entity.PoolJurorId = item.PoolJurorId;
			entity.JurorId = item.JurorId;
			entity.Amount = item.Amount;
			entity.CalcLog = item.CalcLog;
			entity.CheckNumber = item.CheckNumber;
			entity.CreateByUserId = item.CreateByUserId;
			entity.CreateDate = item.CreateDate;
			entity.ModifyByUserId = item.ModifyByUserId;
			entity.ModifyDate = item.ModifyDate;
			entity.EmployeerTotalPaidDays = item.EmployeerTotalPaidDays;
			entity.PoolFullDays = item.PoolFullDays;
			entity.PoolFullAdjustedDays = item.PoolFullAdjustedDays;
			entity.PoolPartialDays = item.PoolPartialDays;
			entity.PoolPartialAdjustedDays = item.PoolPartialAdjustedDays;
			entity.PanelFullDays = item.PanelFullDays;
			entity.PanelFullAdjustedDays = item.PanelFullAdjustedDays;
			entity.PanelPartialDays = item.PanelPartialDays;
			entity.PanelPartialAdjustedDays = item.PanelPartialAdjustedDays;
			entity.VoucherNumber = item.VoucherNumber;
			entity.PoolFullDaysPaid = item.PoolFullDaysPaid;
			entity.PoolFullAdjustedDaysPaid = item.PoolFullAdjustedDaysPaid;
			entity.PoolPartialDaysPaid = item.PoolPartialDaysPaid;
			entity.PoolPartialAdjustedDaysPaid = item.PoolPartialAdjustedDaysPaid;
			entity.PanelFullDaysPaid = item.PanelFullDaysPaid;
			entity.PanelFullAdjustedDaysPaid = item.PanelFullAdjustedDaysPaid;
			entity.PanelPartialDaysPaid = item.PanelPartialDaysPaid;
			entity.PanelPartialAdjustedDaysPaid = item.PanelPartialAdjustedDaysPaid;
			entity.Miles = item.Miles;
			entity.MilesAmount = item.MilesAmount;
			entity.ServiceAmount = item.ServiceAmount;
			entity.Parking = item.Parking;
			entity.Meals = item.Meals;
			entity.Lodging = item.Lodging;
			entity.MiscFee = item.MiscFee;
			entity.UVAmount = item.UVAmount;
			entity.VoidDate = item.VoidDate;
			entity.VoidByUserId = item.VoidByUserId;
			entity.ExcludeFromCCOCReport = item.ExcludeFromCCOCReport;
			entity.PaymentDate = item.PaymentDate;
			entity.CheckPreFix = item.CheckPreFix;
			entity.Cashed = item.Cashed;
			entity.Unclaimedfunds = item.Unclaimedfunds;
			entity.UCFCheckId = item.UCFCheckId;
			entity.UVAttendanceCountCheck = item.UVAttendanceCountCheck;
			entity.ReconcileDate = item.ReconcileDate;
			entity.ClearedDate = item.ClearedDate;
			entity.ReconciledByUserId = item.ReconciledByUserId;
			entity.RefNumber = item.RefNumber;
			entity.ProcessResult = item.ProcessResult;
			return entity;
		}

		/// <summary>
		/// Serializes a single check with the same shared Serializer call that the list wrapper
		/// uses.
		/// </summary>
		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The XML string is produced before any file is created, so a serialization failure leaves
		/// both the temp folder and the target untouched; GetTempFileName creates a unique empty
		/// file that WriteAllText then overwrites.
		/// </summary>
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
		/// The generic type argument tells the serializer to build a PaymentCheckDTO, so the input
		/// should be single-check XML of the kind ToXML writes, not list XML.
		/// </summary>
		public static PaymentCheckDTO LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PaymentCheckDTO>(xml);
		}

		/// <summary>
		/// File counterpart of LoadXML; it reads the whole file as text first.
		/// </summary>
		public static PaymentCheckDTO LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PaymentCheckDTO>(System.IO.File.ReadAllText(file));
		}
	}
}
