/*
 * Maps pool type records, which carry header titles, signer and contact details, default times and
 * description formats, between domain entities and transfer objects. The records are also
 * serialized to XML text or files. Both mapping directions copy the same 36 properties one by one
 * with no conversion, and the list class runs that mapping on each element in order. Saving
 * serializes first, writes to a temporary file and then moves it over the target. Loading reads
 * the file or string and deserializes it back into the same type.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	/// <summary>
	/// Times, end-date defaults and allowed deferred days are stored as strings, so this class does
	/// no parsing or checking. Whatever text the entity holds passes through unchanged.
	/// </summary>
	public class PoolTypeDTO
	{
		public PoolTypeDTO() { }
		public System.Int64 Id { get; set; }
		public System.String Description { get; set; }
		public System.String ProgramControl { get; set; }
		public System.Nullable<System.Boolean> Active { get; set; }
		public System.Int64 CreateByUserId { get; set; }
		public System.DateTime CreateDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		/// <summary>
		/// FeeId, JurisdictionId and DefaultQuestionaireId are nullable keys copied as plain ids.
		/// No related objects are loaded or mapped here.
		/// </summary>
		public System.Nullable<System.Int64> FeeId { get; set; }
		public System.Nullable<System.Int64> JurisdictionId { get; set; }
		public System.String Title1 { get; set; }
		public System.String Title2 { get; set; }
		public System.String Title3 { get; set; }
		public System.String Title4 { get; set; }
		public System.String JuryCommisioner { get; set; }
		public System.String JuryCommisionerTitle { get; set; }
		public System.String Signer { get; set; }
		public System.String SignerTitle { get; set; }
		public System.String Address1 { get; set; }
		public System.String Address2 { get; set; }
		public System.String City { get; set; }
		public System.String State { get; set; }
		public System.String Zip { get; set; }
		public System.String Phone { get; set; }
		public System.String Fax { get; set; }
		public System.String Email { get; set; }
		public System.String DefaultEndTime { get; set; }
		public System.String DefaultStartTime { get; set; }
		/// <summary>
		/// The description formats are carried verbatim, and nothing in this class fills them in or
		/// checks them.
		/// </summary>
		public System.String PoolDescriptionFormat { get; set; }
		public System.String PanelDescriptionFormat { get; set; }
		public System.String MasterPoolEndDateDefault { get; set; }
		public System.String ServicePoolEndDateDefault { get; set; }
		public System.String PanelEndDateDefault { get; set; }
		public System.String District { get; set; }
		public System.Nullable<System.Int64> DefaultQuestionaireId { get; set; }
		public System.String AllowedDeferredDays { get; set; }
		/// <summary>
		/// Copies all 36 properties onto a new DTO. A property added to both the entity and the DTO
		/// must also be added here and in GetDomainEntityFromDTO, or it keeps its default value
		/// without any error.
		/// </summary>
		public static PoolTypeDTO GetDTOFromDomainEntity(PoolType item)
		{
			PoolTypeDTO c = new PoolTypeDTO();
			c.Id = item.Id;
			c.Description = item.Description;
			c.ProgramControl = item.ProgramControl;
			c.Active = item.Active;
			c.CreateByUserId = item.CreateByUserId;
			c.CreateDate = item.CreateDate;
			c.ModifyByUserId = item.ModifyByUserId;
			c.ModifyDate = item.ModifyDate;
			c.FeeId = item.FeeId;
			c.JurisdictionId = item.JurisdictionId;
			c.Title1 = item.Title1;
			c.Title2 = item.Title2;
			c.Title3 = item.Title3;
			c.Title4 = item.Title4;
			c.JuryCommisioner = item.JuryCommisioner;
			c.JuryCommisionerTitle = item.JuryCommisionerTitle;
			c.Signer = item.Signer;
			c.SignerTitle = item.SignerTitle;
			c.Address1 = item.Address1;
			c.Address2 = item.Address2;
			c.City = item.City;
			c.State = item.State;
			c.Zip = item.Zip;
			c.Phone = item.Phone;
			c.Fax = item.Fax;
			c.Email = item.Email;
			c.DefaultEndTime = item.DefaultEndTime;
			c.DefaultStartTime = item.DefaultStartTime;
			c.PoolDescriptionFormat = item.PoolDescriptionFormat;
			c.PanelDescriptionFormat = item.PanelDescriptionFormat;
			c.MasterPoolEndDateDefault = item.MasterPoolEndDateDefault;
			c.ServicePoolEndDateDefault = item.ServicePoolEndDateDefault;
			c.PanelEndDateDefault = item.PanelEndDateDefault;
			c.District = item.District;
			c.DefaultQuestionaireId = item.DefaultQuestionaireId;
			c.AllowedDeferredDays = item.AllowedDeferredDays;
			return c;
		}
		/// <summary>
		/// Reverse of GetDTOFromDomainEntity over the same property set. A null item throws on its
		/// first read.
		/// </summary>
		public static PoolType GetDomainEntityFromDTO(PoolTypeDTO item)
		{
			PoolType c = new PoolType();
			c.Id = item.Id;
			c.Description = item.Description;
			c.ProgramControl = item.ProgramControl;
			c.Active = item.Active;
			c.CreateByUserId = item.CreateByUserId;
			c.CreateDate = item.CreateDate;
			c.ModifyByUserId = item.ModifyByUserId;
			c.ModifyDate = item.ModifyDate;
			c.FeeId = item.FeeId;
			c.JurisdictionId = item.JurisdictionId;
			c.Title1 = item.Title1;
			c.Title2 = item.Title2;
			c.Title3 = item.Title3;
			c.Title4 = item.Title4;
			c.JuryCommisioner = item.JuryCommisioner;
			c.JuryCommisionerTitle = item.JuryCommisionerTitle;
			c.Signer = item.Signer;
			c.SignerTitle = item.SignerTitle;
			c.Address1 = item.Address1;
			c.Address2 = item.Address2;
			c.City = item.City;
			c.State = item.State;
			c.Zip = item.Zip;
			c.Phone = item.Phone;
			c.Fax = item.Fax;
			c.Email = item.Email;
			c.DefaultEndTime = item.DefaultEndTime;
			c.DefaultStartTime = item.DefaultStartTime;
			c.PoolDescriptionFormat = item.PoolDescriptionFormat;
			c.PanelDescriptionFormat = item.PanelDescriptionFormat;
			c.MasterPoolEndDateDefault = item.MasterPoolEndDateDefault;
			c.ServicePoolEndDateDefault = item.ServicePoolEndDateDefault;
			c.PanelEndDateDefault = item.PanelEndDateDefault;
			c.District = item.District;
			c.DefaultQuestionaireId = item.DefaultQuestionaireId;
			c.AllowedDeferredDays = item.AllowedDeferredDays;
			return c;
		}
		public string ToXML()
		{
			// Uses the runtime type, so the serializer sees the actual object type rather than the
			// declared one.
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes the XML to a temporary file and then moves it to the target name, replacing an
		/// existing file.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			// The temp file is created only after serialization has succeeded, so a serializer
			// failure leaves no file behind.
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			// File.Move throws when the destination exists, so an earlier file is deleted before
			// the move.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PoolTypeDTO LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolTypeDTO>(xml);
		}

		public static PoolTypeDTO LoadXMLFromFile(string file)
		{
			// ReadAllText loads the whole file at once and throws FileNotFoundException if the
			// path is missing.
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolTypeDTO>(System.IO.File.ReadAllText(file));
		}
	}

	public class PoolTypeDTOs
	{
		public PoolTypeDTOs()
		{
			Items = new List<PoolTypeDTO>();
		}
		public List<PoolTypeDTO> Items { get; set; }
		/// <summary>
		/// Converts in enumeration order, so Items[i] matches the i-th pool type. An empty input
		/// gives an empty list.
		/// </summary>
		public static PoolTypeDTOs GetDTOsFromDomainEntities(IEnumerable<PoolType> PoolTypes)
		{
			PoolTypeDTOs dtos = new PoolTypeDTOs();
			PoolTypeDTO dto = null;
			foreach (PoolType item in PoolTypes)
			{
				dto = PoolTypeDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}
		/// <summary>
		/// Requires a non-null dtos with a non-null Items list, and returns new entities in the
		/// same order.
		/// </summary>
		public static List<PoolType> GetDomainEntitiesFromDTOs(PoolTypeDTOs dtos)
		{
			List<PoolType> items = new List<PoolType>();
			PoolType item = null;
			foreach (PoolTypeDTO dto in dtos.Items)
			{
				item = PoolTypeDTO.GetDomainEntityFromDTO(dto);
				items.Add(item);
			}
			return items;
		}
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same write-then-move steps as the single pool type. An existing target file is
		/// replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			// An existing target must be removed first because File.Move does not overwrite.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PoolTypeDTOs LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolTypeDTOs>(xml);
		}

		public static PoolTypeDTOs LoadXMLFromFile(string file)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolTypeDTOs>(System.IO.File.ReadAllText(file));
		}
	}
}
