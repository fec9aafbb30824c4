/*
 * Maps pool attendance entities, together with their attendance-juror children, to DTOs that can
 * be serialized, maps them back, and reads and writes them as XML, one at a time or as a list. The
 * list wrapper hands each element to PoolAttendanceDTO's static mapping methods. Those methods
 * copy the parent's scalar properties, then walk the child collection and build one child object
 * per entry, in order. The child copying is written out inline, field by field, rather than
 * calling PoolAttendanceJurorDTO's own mapping methods, so the two copies must be kept in step.
 */
using System;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	public class PoolAttendanceDTOs
	{
		public PoolAttendanceDTOs()
		{
			Items = new List<PoolAttendanceDTO>();
		}

		public List<PoolAttendanceDTO> Items { get; set; }

		/// <summary>
		/// Produces one DTO per entity in enumeration order, each carrying its own children; an
		/// empty input gives empty Items, and a null input throws.
		/// </summary>
		public static PoolAttendanceDTOs GetDTOsFromDomainEntities(IEnumerable<PoolAttendance> PoolAttendances)
		{	
			PoolAttendanceDTOs DTOs = new PoolAttendanceDTOs();
			PoolAttendanceDTO DTO = null;
			
			foreach (PoolAttendance item in PoolAttendances)
			{				
				DTO = PoolAttendanceDTO.GetDTOFromDomainEntity(item);			
				DTOs.Items.Add(DTO);
			}

			return DTOs;
		}

		/// <summary>
		/// Rebuilds each parent entity together with its children, in Items order; dtos.Items must
		/// be non-null.
		/// </summary>
		public static List<PoolAttendance> GetDomainEntitiesFromDTOs(PoolAttendanceDTOs dtos)
		{
			List<PoolAttendance> PoolAttendances = new List<PoolAttendance>();
			PoolAttendance PoolAttendance = null;

			foreach (PoolAttendanceDTO dto in dtos.Items)
			{
				PoolAttendance = PoolAttendanceDTO.GetDomainEntityFromDTO(dto);
				PoolAttendances.Add(PoolAttendance);
			}

			return PoolAttendances;
		}

		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Overwrites the target through Copy with overwrite set to true; if ToXML or the temp
		/// write throws, the target keeps its old contents.
		/// </summary>
		public void SaveToXML(string file)
		{
			// Create a temp file path and then copy it to the desired file path
			string xml = this.ToXML();
			string tmp = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tmp, xml);
			System.IO.File.Copy(tmp, file, true);
			System.IO.File.Delete(tmp);
		}

		public static PoolAttendanceDTOs LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceDTOs>(xml);
		}

		/// <summary>
		/// Reads the full file text and parses it as LoadXML does.
		/// </summary>
		public static PoolAttendanceDTOs LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceDTOs>(System.IO.File.ReadAllText(file));
		}
	}

	/// <summary>
	/// Unlike the flat DTOs, this one carries a nested list of child DTOs that travels with the
	/// parent through mapping and serialization.
	/// </summary>
	public class PoolAttendanceDTO
	{		
		public long Id { get; set; }

		public long? PoolId { get; set; }

		public DateTime? AttendanceDate { get; set; }

		public long CreateByUserId { get; set; }

		public DateTime CreateDate { get; set; }

		public long? ModifyByUserId { get; set; }

		public DateTime? ModifyDate { get; set; }

		public bool? PartialDay { get; set; }

		public List<PoolAttendanceJurorDTO>  PoolAttendanceJurors { get; set; }
		
		
		/// <summary>
		/// Creating the child list here lets a freshly built DTO be appended to at once, and lets
		/// GetDomainEntityFromDTO loop over it without a null check.
		/// </summary>
		public PoolAttendanceDTO()
		{
			PoolAttendanceJurors = new List<PoolAttendanceJurorDTO>();
		}

		/// <summary>
		/// Copies the scalar properties, then builds one PoolAttendanceJurorDTO per child in the
		/// entity's order; an entity with no children gives an empty list, while a null child
		/// collection or a null child throws. For example, an attendance with two jurors yields a
		/// DTO whose PoolAttendanceJurors has two entries, each with its PoolAttendanceId copied as
		/// stored rather than set from the parent's Id.
		/// </summary>
		public static PoolAttendanceDTO GetDTOFromDomainEntity(PoolAttendance item)
		{
			PoolAttendanceDTO DTO = new PoolAttendanceDTO();
			DTO.Id = item.Id;
			DTO.PoolId = item.PoolId;
			DTO.AttendanceDate = item.AttendanceDate;
			DTO.CreateByUserId = item.CreateByUserId;
			DTO.CreateDate = item.CreateDate;
			DTO.ModifyByUserId = item.ModifyByUserId;
			DTO.ModifyDate = item.ModifyDate;
			DTO.PartialDay = item.PartialDay;
			 
			

			// These are the same assignments as in PoolAttendanceJurorDTO.GetDTOFromDomainEntity;
			// a field added there must be added here too, or it is lost for children reached
			// through a parent.
			PoolAttendanceJurorDTO tempPoolAttendanceJurorDTO;
			foreach(PoolAttendanceJuror attendanceJuror in item.PoolAttendanceJurors)
			{
				tempPoolAttendanceJurorDTO = new PoolAttendanceJurorDTO();
				tempPoolAttendanceJurorDTO.Id = attendanceJuror.Id;
				tempPoolAttendanceJurorDTO.PoolAttendanceId = attendanceJuror.PoolAttendanceId;
				tempPoolAttendanceJurorDTO.PoolJurorId = attendanceJuror.PoolJurorId;
				tempPoolAttendanceJurorDTO.CreateByUserId = attendanceJuror.CreateByUserId;
				tempPoolAttendanceJurorDTO.CreateDate = attendanceJuror.CreateDate;
				tempPoolAttendanceJurorDTO.ModifyByUserId = attendanceJuror.ModifyByUserId;
				tempPoolAttendanceJurorDTO.ModifyDate = attendanceJuror.ModifyDate;
				tempPoolAttendanceJurorDTO.PartialDay = attendanceJuror.PartialDay;
				tempPoolAttendanceJurorDTO.PaymentCheckId = attendanceJuror.PaymentCheckId;
				tempPoolAttendanceJurorDTO.Miles = attendanceJuror.Miles;
				tempPoolAttendanceJurorDTO.Parking = attendanceJuror.Parking;
				tempPoolAttendanceJurorDTO.Meals = attendanceJuror.Meals;
				tempPoolAttendanceJurorDTO.Lodging = attendanceJuror.Lodging;
				tempPoolAttendanceJurorDTO.MiscFee = attendanceJuror.MiscFee;
				tempPoolAttendanceJurorDTO.UVPaymentCheckId = attendanceJuror.UVPaymentCheckId;
				tempPoolAttendanceJurorDTO.Perday0 = attendanceJuror.Perday0;
				tempPoolAttendanceJurorDTO.Perday15 = attendanceJuror.Perday15;
				tempPoolAttendanceJurorDTO.Perday30 = attendanceJuror.Perday30;
				tempPoolAttendanceJurorDTO.UCFCheckId = attendanceJuror.UCFCheckId;
				tempPoolAttendanceJurorDTO.OrigCheckId = attendanceJuror.OrigCheckId;
				tempPoolAttendanceJurorDTO.CheckoutDate = attendanceJuror.CheckoutDate;
				tempPoolAttendanceJurorDTO.OverridePay = attendanceJuror.OverridePay;
				DTO.PoolAttendanceJurors.Add(tempPoolAttendanceJurorDTO);
			}
			return DTO;
		}

		/// <summary>
		/// Inverse of GetDTOFromDomainEntity; children are appended to entity.PoolAttendanceJurors,
		/// so this relies on new PoolAttendance() leaving that collection non-null, and on
		/// item.PoolAttendanceJurors being non-null, as the constructor ensures.
		/// </summary>
		public static PoolAttendance GetDomainEntityFromDTO(PoolAttendanceDTO item)
		{
			PoolAttendance entity = new PoolAttendance();
			entity.Id = item.Id;
			entity.PoolId = item.PoolId;
			entity.AttendanceDate = item.AttendanceDate;
			entity.CreateByUserId = item.CreateByUserId;
			entity.CreateDate = item.CreateDate;
			entity.ModifyByUserId = item.ModifyByUserId;
			entity.ModifyDate = item.ModifyDate;
			entity.PartialDay = item.PartialDay;
			
			
			// get the Child's (PoolAttendanceJurors) DTO

			PoolAttendanceJuror tempPoolAttendanceJuror;
			// Mirrors PoolAttendanceJurorDTO.GetDomainEntityFromDTO line for line; keep both in
			// step when child fields change.
			foreach(PoolAttendanceJurorDTO attendanceJurorDTO in item.PoolAttendanceJurors)
			{
			tempPoolAttendanceJuror = new PoolAttendanceJuror();
			tempPoolAttendanceJuror.Id = attendanceJurorDTO.Id;
			tempPoolAttendanceJuror.PoolAttendanceId = attendanceJurorDTO.PoolAttendanceId;
			tempPoolAttendanceJuror.PoolJurorId = attendanceJurorDTO.PoolJurorId;
			tempPoolAttendanceJuror.CreateByUserId = attendanceJurorDTO.CreateByUserId;
			tempPoolAttendanceJuror.CreateDate = attendanceJurorDTO.CreateDate;
			tempPoolAttendanceJuror.ModifyByUserId = attendanceJurorDTO.ModifyByUserId;
			tempPoolAttendanceJuror.ModifyDate = attendanceJurorDTO.ModifyDate;
			tempPoolAttendanceJuror.PartialDay = attendanceJurorDTO.PartialDay;
			tempPoolAttendanceJuror.PaymentCheckId = attendanceJurorDTO.PaymentCheckId;
			tempPoolAttendanceJuror.Miles = attendanceJurorDTO.Miles;
			tempPoolAttendanceJuror.Parking = attendanceJurorDTO.Parking;
			tempPoolAttendanceJuror.Meals = attendanceJurorDTO.Meals;
			tempPoolAttendanceJuror.Lodging = attendanceJurorDTO.Lodging;
			tempPoolAttendanceJuror.MiscFee = attendanceJurorDTO.MiscFee;
			tempPoolAttendanceJuror.UVPaymentCheckId = attendanceJurorDTO.UVPaymentCheckId;
			tempPoolAttendanceJuror.Perday0 = attendanceJurorDTO.Perday0;
			tempPoolAttendanceJuror.Perday15 = attendanceJurorDTO.Perday15;
			tempPoolAttendanceJuror.Perday30 = attendanceJurorDTO.Perday30;
			tempPoolAttendanceJuror.UCFCheckId = attendanceJurorDTO.UCFCheckId;
			tempPoolAttendanceJuror.OrigCheckId = attendanceJurorDTO.OrigCheckId;
			tempPoolAttendanceJuror.CheckoutDate = attendanceJurorDTO.CheckoutDate;
			tempPoolAttendanceJuror.OverridePay = attendanceJurorDTO.OverridePay;
			// Children keep the DTO's order; duplicates are not detected, and each one becomes its
			// own entity.
			entity.PoolAttendanceJurors.Add(tempPoolAttendanceJuror);
			}

			return entity;
		}

		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same save-to-temp-then-copy approach as the list wrapper, writing this single attendance
		/// and its children.
		/// </summary>
		public void SaveToXML(string file)
		{
			// Create a temp file path and then copy it to the desired file path
			string xml = this.ToXML();
			string tmp = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tmp, xml);
			System.IO.File.Copy(tmp, file, true);
			System.IO.File.Delete(tmp);
		}

		public static PoolAttendanceDTO LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceDTO>(xml);
		}

		/// <summary>
		/// Reads the full file text and parses a single attendance along with its children.
		/// </summary>
		public static PoolAttendanceDTO LoadXMLFromFile(string file)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolAttendanceDTO>(System.IO.File.ReadAllText(file));
		}
	}
}
