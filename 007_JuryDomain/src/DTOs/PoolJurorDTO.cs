/*
 * Converts pool juror records between the domain entity and a flat transfer object, and turns that
 * object into XML text or files and back. Each mapping method copies every scalar property one by
 * one and rebuilds the nested questionnaire responses as new objects, so the entity and the DTO
 * never hold the same response instances. The list wrapper runs the single-record mapping on each
 * element in input order. Saving first calls ToXML, writes the text to a temporary file and then
 * moves that file over the target path. Loading reads the text back and deserializes it into the
 * same type.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.DTOs
{
	/// <summary>
	/// Most fields are nullable, so a missing value stays null through mapping and serialization.
	/// Id, CreateByUserId and CreateDate are value types, so when they are not set they default to
	/// 0, 0 and DateTime.MinValue.
	/// </summary>
	public class PoolJurorDTO
	{
		/// <summary>
		/// Starts with an empty response list so the mapping loop can add to it at once, and a
		/// juror with no responses reads as empty rather than null.
		/// </summary>
		public PoolJurorDTO()
		{
			QuestionnaireResponses = new List<QuestionnaireResponseDTO>();
		}
		public System.Int64 Id { get; set; }
		public System.Nullable<System.Int64> PoolId { get; set; }
		public System.Nullable<System.Int64> JurorId { get; set; }
		public System.Nullable<System.Boolean> EmployeerPaid { get; set; }
		public System.Nullable<System.Boolean> CheckedIn { get; set; }
		public System.Nullable<System.Int64> PoolJurorStatusId { get; set; }
		public System.Int64 CreateByUserId { get; set; }
		public System.DateTime CreateDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		public System.Nullable<System.Int32> JurorNumber { get; set; }
		public System.Nullable<System.Int32> GroupNumber { get; set; }
		public System.Nullable<System.Int32> EmployeerPaidDays { get; set; }
		public System.Nullable<System.Boolean> DonatePay { get; set; }
		public System.Nullable<System.Int64> DonatePayToId { get; set; }
		public System.Nullable<System.Boolean> Active { get; set; }
		public System.Nullable<System.Boolean> ReturnedAndQualified { get; set; }
		public System.Nullable<System.Int64> MovedToPoolId { get; set; }
		public System.Nullable<System.Int64> MovedFromPoolId { get; set; }
		public System.Nullable<System.Boolean> Excused { get; set; }
		public System.Nullable<System.Boolean> ExcusedNotPaid { get; set; }
		public System.String ExcuseDesc { get; set; }
		public System.Nullable<System.Boolean> Resummoned { get; set; }
		public System.Nullable<System.Boolean> DoesNotWantToReceivePayment { get; set; }
		public System.Nullable<System.Decimal> NotWantedPaymentAmount { get; set; }
		public System.Nullable<System.Boolean> OnlineCheckedIn { get; set; }
		public System.Nullable<System.DateTime> CheckoutDate { get; set; }
		public System.String Address1 { get; set; }
		public System.String Address2 { get; set; }
		public System.String City { get; set; }
		public System.String State { get; set; }
		public System.String Zip { get; set; }
		public System.Nullable<System.Boolean> SentToAddressCheck { get; set; }
		public System.Nullable<System.Int64> OrigPoolId { get; set; }
		public System.Nullable<System.Boolean> SkipFTA { get; set; }
		public System.Nullable<System.Boolean> PanelMove { get; set; }
		public System.String MileStatus { get; set; }
		public System.String MileXML { get; set; }
		public System.Nullable<System.Int32> MilesAway { get; set; }
		public System.Nullable<System.Boolean> QuestionnaireReturned { get; set; }
		public System.String DebitCardID { get; set; }
		public System.Nullable<System.Boolean> SkipDigitalPayment { get; set; }
		public System.Nullable<System.Boolean> Custom1 { get; set; }
		public System.Nullable<System.Boolean> Custom2 { get; set; }
		public System.Nullable<System.Boolean> Custom3 { get; set; }
		/// <summary>
		/// Holds DTO copies, not the entity's own response objects. If this is set to null,
		/// GetDomainEntityFromDTO throws when it enumerates the list.
		/// </summary>
		public List<QuestionnaireResponseDTO> QuestionnaireResponses { get; set; }
		/// <summary>
		/// Builds a new DTO from the entity. A null item throws NullReferenceException on the first
		/// property read, and item.QuestionnaireResponses must be non-null for the loop below.
		/// </summary>
		public static PoolJurorDTO GetDTOFromDomainEntity(PoolJuror item)
		{
			PoolJurorDTO c = new PoolJurorDTO();
			c.Id = item.Id;
			c.PoolId = item.PoolId;
			c.JurorId = item.JurorId;
			c.EmployeerPaid = item.EmployeerPaid;
			c.CheckedIn = item.CheckedIn;
			c.PoolJurorStatusId = item.PoolJurorStatusId;
			c.CreateByUserId = item.CreateByUserId;
			c.CreateDate = item.CreateDate;
			c.ModifyByUserId = item.ModifyByUserId;
			c.ModifyDate = item.ModifyDate;
			c.JurorNumber = item.JurorNumber;
			c.GroupNumber = item.GroupNumber;
			c.EmployeerPaidDays = item.EmployeerPaidDays;
			c.DonatePay = item.DonatePay;
			c.DonatePayToId = item.DonatePayToId;
			c.Active = item.Active;
			c.ReturnedAndQualified = item.ReturnedAndQualified;
			c.MovedToPoolId = item.MovedToPoolId;
			c.MovedFromPoolId = item.MovedFromPoolId;
			c.Excused = item.Excused;
			c.ExcusedNotPaid = item.ExcusedNotPaid;
			c.ExcuseDesc = item.ExcuseDesc;
			c.Resummoned = item.Resummoned;
			c.DoesNotWantToReceivePayment = item.DoesNotWantToReceivePayment;
			c.NotWantedPaymentAmount = item.NotWantedPaymentAmount;
			c.OnlineCheckedIn = item.OnlineCheckedIn;
			c.CheckoutDate = item.CheckoutDate;
			c.Address1 = item.Address1;
			c.Address2 = item.Address2;
			c.City = item.City;
			c.State = item.State;
			c.Zip = item.Zip;
			c.SentToAddressCheck = item.SentToAddressCheck;
			c.OrigPoolId = item.OrigPoolId;
			c.SkipFTA = item.SkipFTA;
			c.PanelMove = item.PanelMove;
			c.MileStatus = item.MileStatus;
			c.MileXML = item.MileXML;
			c.MilesAway = item.MilesAway;
			c.QuestionnaireReturned = item.QuestionnaireReturned;
			c.DebitCardID = item.DebitCardID;
			c.SkipDigitalPayment = item.SkipDigitalPayment;
			c.Custom1 = item.Custom1;
			c.Custom2 = item.Custom2;
			c.Custom3 = item.Custom3;
			// Each response becomes a new DTO with its nine fields copied. For example, an entity
			// with three responses gives a DTO whose list holds three new objects in the same
			// order.
			QuestionnaireResponseDTO q;
			foreach (QuestionnaireResponse z in item.QuestionnaireResponses)
			{
				q = new QuestionnaireResponseDTO();
				q.Id = z.Id;
				q.QuestionnaireItemId = z.QuestionnaireItemId;
				q.Response = z.Response;
				q.CreateDate = z.CreateDate;
				q.CreateByUserId = z.CreateByUserId;
				q.ModifyByUserId = z.ModifyByUserId;
				q.ModifyDate = z.ModifyDate;
				q.PoolJurorId = z.PoolJurorId;
				q.PanelJurorId = z.PanelJurorId;
				c.QuestionnaireResponses.Add(q);
			}
			return c;
		}
		/// <summary>
		/// Builds a new entity from the DTO. Id is copied as it is, so a DTO with Id 0 gives an
		/// entity with Id 0.
		/// </summary>
		public static PoolJuror GetDomainEntityFromDTO(PoolJurorDTO item)
		{
			PoolJuror c = new PoolJuror();
			c.Id = item.Id;
			c.PoolId = item.PoolId;
			c.JurorId = item.JurorId;
			c.EmployeerPaid = item.EmployeerPaid;
			c.CheckedIn = item.CheckedIn;
			c.PoolJurorStatusId = item.PoolJurorStatusId;
			c.CreateByUserId = item.CreateByUserId;
			c.CreateDate = item.CreateDate;
			c.ModifyByUserId = item.ModifyByUserId;
			c.ModifyDate = item.ModifyDate;
			c.JurorNumber = item.JurorNumber;
			c.GroupNumber = item.GroupNumber;
			c.EmployeerPaidDays = item.EmployeerPaidDays;
			c.DonatePay = item.DonatePay;
			c.DonatePayToId = item.DonatePayToId;
			c.Active = item.Active;
			c.ReturnedAndQualified = item.ReturnedAndQualified;
			c.MovedToPoolId = item.MovedToPoolId;
			c.MovedFromPoolId = item.MovedFromPoolId;
			c.Excused = item.Excused;
			c.ExcusedNotPaid = item.ExcusedNotPaid;
			c.ExcuseDesc = item.ExcuseDesc;
			c.Resummoned = item.Resummoned;
			c.DoesNotWantToReceivePayment = item.DoesNotWantToReceivePayment;
			c.NotWantedPaymentAmount = item.NotWantedPaymentAmount;
			c.OnlineCheckedIn = item.OnlineCheckedIn;
			c.CheckoutDate = item.CheckoutDate;
			c.Address1 = item.Address1;
			c.Address2 = item.Address2;
			c.City = item.City;
			c.State = item.State;
			c.Zip = item.Zip;
			c.SentToAddressCheck = item.SentToAddressCheck;
			c.OrigPoolId = item.OrigPoolId;
			c.SkipFTA = item.SkipFTA;
			c.PanelMove = item.PanelMove;
			c.MileStatus = item.MileStatus;
			c.MileXML = item.MileXML;
			c.MilesAway = item.MilesAway;
			c.QuestionnaireReturned = item.QuestionnaireReturned;
			c.DebitCardID = item.DebitCardID;
			c.SkipDigitalPayment = item.SkipDigitalPayment;
			c.Custom1 = item.Custom1;
			c.Custom2 = item.Custom2;
			c.Custom3 = item.Custom3;
			// Responses are added to the collection that new PoolJuror() provides. Nothing here
			// creates that collection, so the entity constructor must leave it non-null.
			QuestionnaireResponse q;
			foreach (QuestionnaireResponseDTO z in item.QuestionnaireResponses)
			{
				q = new QuestionnaireResponse();
				q.Id = z.Id;
				q.QuestionnaireItemId = z.QuestionnaireItemId;
				q.Response = z.Response;
				q.CreateDate = z.CreateDate;
				q.CreateByUserId = z.CreateByUserId;
				q.ModifyByUserId = z.ModifyByUserId;
				q.ModifyDate = z.ModifyDate;
				q.PoolJurorId = z.PoolJurorId;
				q.PanelJurorId = z.PanelJurorId;
				c.QuestionnaireResponses.Add(q);
			}
			return c;
		}
		/// <summary>
		/// Passes the runtime type rather than typeof(PoolJurorDTO), so the serializer sees the
		/// actual type of the object.
		/// </summary>
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a temporary file first and then moves it to the target. A failed write never
		/// leaves a half-written file at the target path. An earlier file at the target is
		/// replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			// Serializing before touching the file system means a serializer exception leaves both
			// the target and the temp folder unchanged.
			var xml = ToXML();
			// GetTempFileName creates an empty file with a unique name in the user's temp folder,
			// and WriteAllText then overwrites it.
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			// File.Move throws when the destination already exists, so an older file is deleted
			// first.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			// If the temp folder and the target are on different volumes, File.Move copies the
			// file and then deletes the source.
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		/// <summary>
		/// Counterpart of ToXML for text that is already in memory.
		/// </summary>
		public static PoolJurorDTO LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorDTO>(xml);
		}

		public static PoolJurorDTO LoadXMLFromFile(string file)
		{
			// Reads the whole file into one string before deserializing. A missing file raises
			// FileNotFoundException from ReadAllText.
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorDTO>(System.IO.File.ReadAllText(file));
		}
	}

	/// <summary>
	/// Wraps a list of pool juror DTOs so a whole set can be serialized as one object.
	/// </summary>
	public class PoolJurorDTOs
	{
		public PoolJurorDTOs()
		{
			Items = new List<PoolJurorDTO>();
		}
		public List<PoolJurorDTO> Items { get; set; }
		/// <summary>
		/// Converts in enumeration order, so Items[i] matches the i-th entity. An empty sequence
		/// gives an empty Items list, and a null one throws.
		/// </summary>
		public static PoolJurorDTOs GetDTOsFromDomainEntities(IEnumerable<PoolJuror> PoolJurors)
		{
			PoolJurorDTOs dtos = new PoolJurorDTOs();
			PoolJurorDTO dto = null;
			foreach (PoolJuror item in PoolJurors)
			{
				dto = PoolJurorDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}
		/// <summary>
		/// Returns a plain list of new entities. Both dtos and dtos.Items must be non-null.
		/// </summary>
		public static List<PoolJuror> GetDomainEntitiesFromDTOs(PoolJurorDTOs dtos)
		{
			List<PoolJuror> items = new List<PoolJuror>();
			PoolJuror item = null;
			foreach (PoolJurorDTO dto in dtos.Items)
			{
				item = PoolJurorDTO.GetDomainEntityFromDTO(dto);
				items.Add(item);
			}
			return items;
		}
		public string ToXML()
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same write-then-move steps as the single-record version. An existing target file is
		/// replaced.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			var tempFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tempFile, xml);
			// File.Move fails when the destination exists, which is why the existing file is
			// deleted before the move.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PoolJurorDTOs LoadXML(string xml)
		{
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorDTOs>(xml);
		}

		public static PoolJurorDTOs LoadXMLFromFile(string file)
		{
			// Reads the entire file into memory and then deserializes it as the list type.
			return Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<PoolJurorDTOs>(System.IO.File.ReadAllText(file));
		}
	}
}
